/*
 * Each test gets its own tool windows from the constructor, because xUnit builds a new instance
 * per test, and Dispose destroys them. The tests cover five things: the copy-data message
 * SendPublishResult hands the tool, the single button click from SendPublishOver, the timestamped
 * finish line appended to the log box and nowhere else, the not-running case, and the vs2015 class
 * names.
 */
using System;
using System.Globalization;
using System.Text;
using Xunit;

namespace AutoDWF.NET.Util.Tests
{
    public class ProcessHelperTests : IDisposable
    {
        public ProcessHelperTests() { AutoDWFTool.Start(); }

        public void Dispose() { AutoDWFTool.Stop(); }

        static string TextOf(IntPtr hwnd)
        {
            var sb = new StringBuilder(100000);
            ProcessHelper.GetWindowText(hwnd, sb, sb.Capacity);
            return sb.ToString();
        }

        [Fact]
        public void SendPublishResultHandsTheToolTheText()
        {
            string message = "已发布 2 张图纸";
            Assert.True(ProcessHelper.SendPublishResult(message));
            COPYDATASTRUCT received = AutoDWFTool.LastCopyData.Value;
            Assert.Equal((IntPtr)100, received.dwData);
            // cbData counts the Encoding.Default bytes plus one terminating null. Under UTF-8, the
            // six CJK characters take 3 bytes each and the three others 1 each, so 21 + 1 = 22.
            Assert.Equal(Encoding.Default.GetBytes(message).Length + 1, received.cbData);
            Assert.Equal(message, received.lpData);
        }

        [Fact]
        public void SendPublishOverClicksTheButtonOnce()
        {
            Assert.True(ProcessHelper.SendPublishOver());
            Assert.Equal(1, AutoDWFTool.Clicks);
        }

        [Fact]
        public void ChildWindowProcessAppendsTheFinishLineToTheLogBoxOnly()
        {
            ProcessHelper.EnumChildWindows(AutoDWFTool.MainWindow, ProcessHelper.callBackEnumChildWindows, 0);
            // The log should read: the box's starting text, CRLF, a time, four spaces, then the
            // finish text.
            string log = TextOf(AutoDWFTool.LogBox), before = "开始发布。\r\n", after = "    发布已经完成。";
            Assert.StartsWith(before, log);
            Assert.EndsWith(after, log);
            // ParseExact throws unless the middle part is a long-time ("T") string in the current
            // culture, and the throw fails the test.
            DateTime.ParseExact(log.Substring(before.Length, log.Length - before.Length - after.Length), "T", CultureInfo.CurrentCulture);
            // The button keeps its text, which shows the callback changed only the edit box.
            Assert.Equal("消息触发", TextOf(AutoDWFTool.Button));
        }

        [Fact]
        public void ALongLogIsKeptWholeWhenTheFinishLineIsAppended()
        {
            for (int i = 0; i < 600; i++)
                ProcessHelper.ChildWindowProcess(AutoDWFTool.LogBox, 0);
            // Splitting on the finish text gives one more piece than there are occurrences.
            // TextOf's 100000-character buffer keeps the read from being the part that truncates.
            Assert.Equal(600, TextOf(AutoDWFTool.LogBox).Split(new[] { "发布已经完成。" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void NothingIsSentWhenTheToolIsNotRunning()
        {
            AutoDWFTool.Stop();
            // With no tool window, the search gives IntPtr.Zero and both sends report false.
            Assert.Equal(IntPtr.Zero, ProcessHelper.SearchAutoDWFWindow());
            Assert.False(ProcessHelper.SendPublishOver());
            Assert.False(ProcessHelper.SendPublishResult("已发布 1 张图纸"));
        }

        [Fact]
        public void TheVs2015BuildOfTheToolIsFoundAndClicked()
        {
            AutoDWFTool.Stop();
            // Restarting with vs2015 swaps the class-name suffix, and the search must still find
            // the main window.
            AutoDWFTool.Start(vs2015: true);
            Assert.Equal(AutoDWFTool.MainWindow, ProcessHelper.SearchAutoDWFWindow());
            Assert.True(ProcessHelper.SendPublishOver());
            Assert.Equal(1, AutoDWFTool.Clicks);
        }
    }
}
