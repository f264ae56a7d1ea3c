// Stand-in for the AutoDWF tool, the separate program that the plug-in reports to: its main window
// "AutoDWF", its 消息触发 button and one log box, made in the user32 stand-in's window table.
using System;
using System.Runtime.InteropServices;
using AutoDWF.NET.Util;

public static class AutoDWFTool
{
    delegate IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

    [DllImport("libuser32.so")]
    static extern IntPtr CreateWindow(string className, string text, IntPtr parent, WndProc proc);

    [DllImport("libuser32.so")]
    static extern int DestroyWindow(IntPtr hwnd);

    // Held here so that the delegate lives as long as the windows that call it.
    static readonly WndProc windowProc = WindowProc;

    public static IntPtr MainWindow { get; private set; }
    public static IntPtr Button { get; private set; }
    public static IntPtr LogBox { get; private set; }
    public static int Clicks { get; private set; }
    public static COPYDATASTRUCT? LastCopyData { get; private set; }

    /// <param name="vs2015">true for the class names of the tool built with vs2015, else vs2012's</param>
    public static void Start(bool vs2015 = false)
    {
        string app = vs2015 ? ".app.0.b7ab7b" : ".app.0.378734a";
        Clicks = 0;
        LastCopyData = null;
        MainWindow = CreateWindow("WindowsForms10.Window.8" + app, "AutoDWF", IntPtr.Zero, windowProc);
        Button = CreateWindow("WindowsForms10.BUTTON" + app, "消息触发", MainWindow, windowProc);
        LogBox = CreateWindow("WindowsForms10.EDIT" + app, "开始发布。", MainWindow, windowProc);
    }

    public static void Stop()
    {
        DestroyWindow(MainWindow);
    }

    static IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam)
    {
        if (msg == ProcessHelper.WM_CLICK && hwnd == Button)
            Clicks++;
        if (msg == ProcessHelper.WM_COPYDATA && hwnd == MainWindow)
            LastCopyData = Marshal.PtrToStructure<COPYDATASTRUCT>(lParam);
        return IntPtr.Zero;
    }
}
