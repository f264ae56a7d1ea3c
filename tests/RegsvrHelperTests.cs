/*
 * Checks that Regsvr and RegsvrDWGThumbnail each register their paths, with the thumbnail resolved
 * beside the library's assembly, by polling regsvr32.txt until all three paths show up.
 */
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace AutoDWF.NET.Util.Tests
{
    public class RegsvrHelperTests
    {
        [Fact]
        public void EachControlIsRegisteredInItsOwnRun()
        {
            // Removes lines from earlier runs so that only this test's registrations are counted.
            File.Delete("regsvr32.txt");
            string first = Path.GetTempFileName(), second = Path.GetTempFileName();
            string thumbnail = Path.Combine(Path.GetDirectoryName(typeof(RegsvrHelper).Assembly.Location), "DWGThumbnail2.0/DWGThumbnail.ocx");

            RegsvrHelper.Regsvr(first, second);
            RegsvrHelper.RegsvrDWGThumbnail();

            string[] registered = new string[0];
            // Polls for up to 50 × 100 ms = 5 s, stopping once three lines are present, because
            // the registrations finish on their own time.
            for (int i = 0; i < 50 && registered.Length < 3; i++)
            {
                Thread.Sleep(100);
                if (File.Exists("regsvr32.txt")) registered = File.ReadAllLines("regsvr32.txt");
            }
            // Both sides are sorted because the runs may complete in any order.
            Assert.Equal(new[] { first, second, thumbnail }.OrderBy(p => p), registered.OrderBy(p => p));
        }
    }
}
