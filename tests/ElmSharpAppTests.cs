/*
 * Drives the watch app in real time, waiting for printed lines between inputs, and runs each
 * widget app with one fixed list of events. Both checks compare the order of logged life-cycle
 * lines.
 */
using System.Threading;
using NUnit.Framework;

namespace Tests
{
    // 002 WatchAppTest and the ElmSharp widget apps 004, 012, 014, 016.
    public class ElmSharpAppTests
    {
        [Test]
        public void WatchTicksLogsAmbientModeWithoutTicksAndExitsOnBackKey()
        {
            // The second WaitFor allows 11 seconds for the first time tick to appear after the
            // tick-type line.
            var run = new AppRun("WatchAppTest").WaitFor(" Ambient Tick Type : NoTick").WaitFor("TimeEventArgs hour : ", 11);
            run.Send("ambient on").WaitFor("AmbientEventArgs mode : True");
            // The program stays in ambient mode for 1.5 s, so any tick printed during that time
            // would fall between the "mode : True" and "mode : False" lines that 633 searches.
            Thread.Sleep(1500);
            string output = run.Send("ambient off", "key XF86Back").WaitFor("[TestCase][TCT] OnTerminate").Finish();

            StringAssert.Contains("W/WATCH: [TestCase][TCT] OnResume\nW/WATCH: [TestCase][TCT] ResumedEvent", output);
            StringAssert.Contains("W/WATCH: [TestCase][TCT] OnTick\nW/WATCH: [TestCase][TCT] TimeTickEvent", output);
            // The seconds field must end in 5 and be followed directly by the line end. For
            // example, "10 : 42 : 35" followed by a newline matches.
            StringAssert.IsMatch(@"TimeEventArgs hour : \d+ : \d+ : \d?5\n", output);
            int on = output.IndexOf("mode : True"), off = output.IndexOf("mode : False");
            Assert.That(off, Is.GreaterThan(on));
            StringAssert.DoesNotContain("Tick", output.Substring(on, off - on));
            StringAssert.EndsWith("OnPause\nW/WATCH: [TestCase][TCT] PausedEvent\nW/WATCH: [TestCase][TCT] OnTerminate", output.TrimEnd());
        }

        [TestCase("WidgetApp")]
        [TestCase("WidgetCtrlSample2")]
        [TestCase("WidgetCtrlSample.Tizen")]
        [TestCase("WidgetCtrlSample1.Tizen")]
        public void WidgetInstanceLivesThroughPauseResumeResizeUpdate(string name)
        {
            // "ImageIdx 1" is passed as a launch extra. The widget is created at 360 by 360 and
            // the resize line becomes w(200), h(100). After the update, closing input yields one
            // more OnPause and then OnDestroy, and only OnCreate is logged at the W level.
            string output = AppRun.Run(name, new[] { "ImageIdx", "1" }, "pause", "resume", "resize 200 100", "update true text bye");

            string tag = "/org.tizen.example." + name + ": ";
            Assert.AreEqual("W" + tag + "OnCreate - w(360), h(360)\nD" + tag + "OnResume\nD" + tag + "OnPause\nD" + tag + "OnResume\nD" + tag
                + "OnResize - w(200), h(100)\nD" + tag + "OnUpdate - isForce(True)\nD" + tag + "OnPause\nD" + tag + "OnDestroy", output.Replace("\r", "").Trim());
        }
    }
}
