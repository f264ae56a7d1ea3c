/*
 * Sorts the command-line arguments into .dwg drawings and other paths, then drives the AutoDWF
 * tool's windows in the order the calls need. The tool is started before anything is sent to it,
 * and stopped last. The drawing list is saved and read back. The publish result and publish-over
 * click go to the tool, the finish line is appended to its log box through child-window
 * enumeration, and the DWG thumbnail control and the remaining paths are registered.
 */
using System;
using System.Linq;
using System.Text;
using AutoDWF.NET.Util;

// Plays the plug-in's part: publishes the .dwg arguments, reports to the AutoDWF tool stand-in and
// registers the other arguments.
static class Program
{
    static void Main(string[] args)
    {
        // The match ignores case, so "PLAN.DWG" counts as a drawing.
        var drawings = args.Where(a => a.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase)).ToList();
        // Except is a set difference, so a control path given twice is registered once.
        string[] controls = args.Except(drawings).ToArray();

        // No tool window exists yet, so the tests show this returns false.
        Console.WriteLine("SendPublishResult before the tool runs: " + ProcessHelper.SendPublishResult("无"));
        AutoDWFTool.Start();

        DrawingJsonHelper.Write(drawings);
        Console.WriteLine("Drawings read back: " + string.Join(", ", DrawingJsonHelper.Read()));

        bool sent = ProcessHelper.SendPublishResult("已发布 " + drawings.Count + " 张图纸");
        // LastCopyData stays null when nothing reached the tool, hence the null-conditional.
        Console.WriteLine("SendPublishResult: " + sent + ", the tool received: " + AutoDWFTool.LastCopyData?.lpData);

        Console.WriteLine("SendPublishOver: " + ProcessHelper.SendPublishOver() + ", clicks: " + AutoDWFTool.Clicks);

        ProcessHelper.EnumChildWindows(AutoDWFTool.MainWindow, ProcessHelper.callBackEnumChildWindows, 0);
        // Win32 GetWindowText copies at most Capacity - 1 characters, so a longer log is cut off.
        var log = new StringBuilder(1000);
        ProcessHelper.GetWindowText(AutoDWFTool.LogBox, log, log.Capacity);
        Console.WriteLine("Log box: " + log);

        RegsvrHelper.RegsvrDWGThumbnail();
        RegsvrHelper.Regsvr(controls);
        Console.WriteLine("Registering DWGThumbnail2.0/DWGThumbnail.ocx and " + controls.Length + " more into regsvr32.txt");
        AutoDWFTool.Stop();
    }
}
