/*
 * Registers COM controls silently by launching regsvr32 with the /s switch. It does this either
 * for the DWGThumbnail control in a fixed subfolder beside the assembly or for each path passed
 * in.
 */
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace AutoDWF.NET.Util
{
    public class RegsvrHelper
    {
        public static void RegsvrDWGThumbnail()
        {
            // Built from the assembly's folder, so the control must ship in a DWGThumbnail2.0
            // subfolder next to it.
            string execPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "DWGThumbnail2.0\\DWGThumbnail.ocx");
            System.Diagnostics.Process exe = new System.Diagnostics.Process();
            exe.StartInfo.FileName = "regsvr32.exe";    //exe名字
            // The path is wrapped in quotes so a folder name with spaces stays one argument.
            exe.StartInfo.Arguments = "/s \"" + execPath + "\"";      //参数
            exe.StartInfo.UseShellExecute = false;  //不是用系统外壳程序启动 
            exe.StartInfo.RedirectStandardInput = true; //重定向输入
            exe.StartInfo.RedirectStandardOutput = true; //重定向输出
            exe.StartInfo.RedirectStandardError = true;  //重定向错误输出
            exe.StartInfo.CreateNoWindow = true;  //不显示窗
            // Start does not wait for regsvr32 to exit, and Dispose only frees the process handle,
            // so the method returns before registration finishes and its outcome is never
            // observed.
            exe.Start();
            exe.Dispose();  //释放进程句柄
        }

        public static void Regsvr(params string[] list) 
        {
            // Each path starts its own regsvr32 process without waiting, so registrations may run
            // at the same time; an empty list starts none.
            foreach (string reg in list)
            {
                System.Diagnostics.Process exe = new System.Diagnostics.Process();
                exe.StartInfo.FileName = "regsvr32.exe";    //exe名字
                exe.StartInfo.Arguments = "/s \"" + reg + "\"";      //参数
                exe.StartInfo.UseShellExecute = false;  //不是用系统外壳程序启动 
                exe.StartInfo.RedirectStandardInput = true; //重定向输入
                exe.StartInfo.RedirectStandardOutput = true; //重定向输出
                exe.StartInfo.RedirectStandardError = true;  //重定向错误输出
                exe.StartInfo.CreateNoWindow = true;  //不显示窗
                exe.Start();
                exe.Dispose();  //释放进程句柄
            }
        }

    }
}
