/*
 * Persists a list of strings as a JSON array in drawing.json beside the executing assembly and
 * reads it back; Write and Read share the one static path, so whatever Write stores is what the
 * next Read returns.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using System.Reflection;


namespace AutoDWF.NET.Util
{
    public class DrawingJsonHelper
    {
        /// <summary>
        /// Resolved once, from the folder holding the loaded assembly rather than the current
        /// working directory.
        /// </summary>
        private static string jsonPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "drawing.json");

        /// <summary>
        /// 存储要发布的图纸信息
        /// </summary>
        /// <param name="drawingJson">需要存储的json集合</param>
        public static void Write(IList<string> drawingJson)
        {
            // Opening a StreamWriter on a path replaces any earlier file, so each Write discards
            // the previously stored list.
            using (StreamWriter sw = new StreamWriter(jsonPath))
            {
                JsonSerializer js = new JsonSerializer();
                js.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
                JsonWriter jw = new JsonTextWriter(sw);
                js.Serialize(jw, drawingJson);
               
            }
        }


        /// <summary>
        /// 读取要发布的图纸信息
        /// </summary>
        /// <returns>图纸信息JOSN集合</returns>
        public static IList<string> Read()
        {
            IList<string> json = null;
            // Throws if the file does not exist yet, so Write must have run before the first Read.
            using (StreamReader sr = new StreamReader(jsonPath))
            {
                JsonSerializer js = new JsonSerializer();
                js.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
                JsonReader jr = new JsonTextReader(sr);
                json = (List<string>)js.Deserialize(jr, typeof(List<string>));

            }
            return json;
        }
        
    }
}
