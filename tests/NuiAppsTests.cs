/*
 * Drives each NUI sample app through AppRun with scripted host events, such as lifecycle changes,
 * clicks, taps and keys, and checks the log text the app writes. Most tests chain Send, WaitFor
 * and Finish on one AppRun. They then match exact log fragments, or the ordered list of test-case
 * names that TestCases pulls out with a regular expression. Some tests run two programs side by
 * side, or kill a widget program's process by the id found in its log. Others first take a copy of
 * an app from AppRun.Copy and edit its information.ini to change the device it sees.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace Tests
{
    // The NUI apps (001, 007, 017, 018, 019, 022, 024, 025, 026) driven by host events on the NUI stand-in.
    public class NuiAppsTests
    {
        [Test]
        public void EventListenerLogsEnableDisableAndExitsOnItsButton()
        {
            // Exit is clicked last, so the output must end with the Exit line followed by OnPause
            // and OnTerminate. The enable and disable lines use different tag spellings,
            // [EventListener] and EventListener, and both are matched exactly as written.
            string output = new AppRun("EventListener.Tizen").Send("enable org.tizen.example.A", "disable org.tizen.example.B", "click Exit").WaitFor("OnTerminate()").Finish();

            StringAssert.Contains("I/[EventListener]: [EventEnabled] ApplicationId: org.tizen.example.A\nI/[EventListener]: [EventEnabled] EventState: Started", output);
            StringAssert.Contains("I/EventListener: [EventDisabled] ApplicationId: org.tizen.example.B\nI/EventListener: [EventDisabled] EventState: Completed", output);
            StringAssert.EndsWith("I/EventListener: Call Exit()\nI/[EventListener]: OnPause()\nI/[EventListener]: OnTerminate()", output.TrimEnd());
        }

        [Test]
        public void NuiManualTestsPassEachLifeCycleStepSkipBadLinesAndExitOnBackKey()
        {
            // The unknown low-memory level and the tap without numbers are expected to be reported
            // by the host and skipped. The test-case sequence therefore lists only the valid
            // events, with OnPause and OnTerminate added after the back key.
            string output = new AppRun("NUIApplicationsManualTests").Send("pause", "resume", "lowmemory Bogus", "tap a b", "locale ko_KR", "lowmemory SoftWarning", "key XF86Back").WaitFor("[OnTerminate][NUIApplication] Pass").Finish();

            StringAssert.StartsWith("I/Tag: ========== Hello, ImageSample ==========", output);
            // Both complaints must appear in send order directly before the locale test case,
            // which shows the run carried on past each rejected line.
            StringAssert.Contains("host: cannot read: lowmemory Bogus\nhost: cannot read: tap a b\nE/TCT: [TestCase][OnLocaleChanged]", output);
            Assert.That(TestCases(output), Is.EqualTo(new[] { "OnPreCreate", "OnCreate", "OnAppControlReceived", "OnResume", "OnPause", "OnResume", "OnLocaleChanged", "OnLowMemory", "OnPause", "OnTerminate" }));
        }

        [TestCase("WidgetApplicationWearableSample")]
        [TestCase("WidgetApplicationSample")]
        public void WidgetSampleFollowsHostEvents(string name)
        {
            // The ImageIdx=3 argument is what the widget reports as its content info. The expected
            // list has OnCreate, OnTerminate and Exit twice each, and an OnUpdate before each
            // OnResume, so any change in how often the sample logs these breaks the equality.
            string output = AppRun.Run(name, new[] { "ImageIdx", "3" }, "pause", "resume", "resize 400 200", "locale ko_KR", "lowbattery CriticalLow", "lowmemory SoftWarning", "region en_US");

            StringAssert.Contains("F/NUIWidget: Widget Instance content info is 3\nF/NUIWidget: text width: 36, height: 6", output);
            StringAssert.Contains("Current value of LowBatteryStatus : CriticalLow", output);
            Assert.That(TestCases(output), Is.EqualTo(new[]
            {
                "Run", "OnPreCreate", "OnCreate", "OnCreate", "OnUpdate", "OnResume", "OnPause", "OnUpdate", "OnResume", "OnResize",
                "OnLocaleChanged", "OnLowBattery", "OnLowMemory", "OnRegionFormatChanged", "OnPause", "OnTerminate", "OnTerminate", "Exit", "Exit",
            }));
        }

        [TestCase("WidgetMulti", "org.tizen.example.WidgetMulti.Tizen")]
        [TestCase("WidgetBaseApp", "org.tizen.example.WidgetBaseApp.Tizen")]
        public void WidgetMultiButtonsReachItsOwnInstance(string name, string appId)
        {
            var run = new AppRun(name);
            string output = run.Send("click GetInstances Test", "click InstanceId Test", "click ChangeContent Test", "click Exit Test", "click SetTitle Test", "update false", "pause", "resume").Finish();
            // w separates consecutive lines of this app's log, and id joins the app id with the
            // run's Id. For example, an Id of 1234 gives appId + ":1234", the instance id the
            // sample must print.
            string w = "\nW/" + name + ": ", id = appId + ":" + run.Id;

            StringAssert.Contains("instance count :1" + w + "instance " + id + w + "GetInstances done", output);
            StringAssert.Contains("InstanceId done : " + id, output);
            // The buttons are clicked in this order, so their lines must follow one another.
            // ChangeContent is followed by a forced update, isForce(1), while the later "update
            // false" gives isForce(0).
            StringAssert.Contains("ChangeContent done" + w + "OnUpdate - isForce(1)" + w + "Exit Deprecated : please press back key" + w + "SetTitle Deprecated" + w + "OnUpdate - isForce(0)", output);
            // After pause and resume, the widget logs its instance count and a forced update
            // before the final OnPause and OnTerminate, which close the output.
            StringAssert.EndsWith("OnResume !!!!" + w + "instance count :1" + w + "OnUpdate - isForce(1)" + w + "OnPause" + w + "OnTerminate", output.TrimEnd());
        }

        [Test]
        public void WidgetMulti2ReachesTheWidgetMultiProgramWhileItRuns()
        {
            // WidgetMulti must reach OnResume before WidgetMulti2 starts, because WidgetMulti2's
            // buttons act on the running WidgetMulti instance.
            var multi = new AppRun("WidgetMulti").WaitFor("OnResume !!!!");
            var multi2 = new AppRun("WidgetMulti2").Send("click GetContent Test", "click ChangePeriod Test").WaitFor("ChangePeriod done");
            // WidgetMulti's updates are collected only after WidgetMulti2 logs ChangePeriod done.
            // This second WaitFor, given 5, must see an unforced update after two forced ones.
            string updates = multi.WaitFor("OnUpdate - isForce(0)", 5).Finish();
            // WidgetMulti has finished by this point, so the last GetContent click is expected to
            // make WidgetMulti2 log an instance count of 0.
            string output = multi2.Send("click GetContent Test").Finish();

            StringAssert.Contains("instance count :1\nW/WidgetMulti: OnUpdate - isForce(1)\nW/WidgetMulti: OnUpdate - isForce(1)\nW/WidgetMulti: OnUpdate - isForce(0)", updates);
            StringAssert.Contains("OnResume !!!!\nW/WidgetMulti2: instance count :1\nW/WidgetMulti2: instance count :1\nW/WidgetMulti2: GetContent done\nW/WidgetMulti2: instance count :1\nW/WidgetMulti2: ChangePeriod done\nW/WidgetMulti2: instance count :0\nW/WidgetMulti2: OnPause", output);
            StringAssert.DoesNotContain("exception", output);
        }

        // The viewer runs the widget app built into out/ (its label is the view's Title) as its own program, whose lines
        // appear in the viewer's output. The tap goes through 022's button box.
        [TestCase("WidgetViewWearableSample", "WidgetApplicationWearableSample", "tap 140 210")]
        [TestCase("WidgetViewSample", "WidgetApplicationSample", "tap 10 1730")]
        public void WidgetViewerRunsItsWidgetThroughPauseResumeResizeAndDelete(string name, string widget, string tapPause)
        {
            // Add is clicked, and the run waits for the content string and then the widget's
            // resume pass before any other control is touched.
            var run = new AppRun(name).Send("click Add").WaitFor("Get content string 1").WaitFor("[OnResume][Widget] Pass");
            // The pause tap's coordinates differ between the two viewers. After Delete passes, the
            // back key ends the viewer.
            string output = run.Send(tapPause, "click Resume", "click Resize", "click Delete").WaitFor("[WidgetDeleted][WidgetView] Pass").Send("key XF86Back").Finish();

            StringAssert.Contains("widget view Title: " + widget + "\n", output);
            StringAssert.Contains("F/NUIWidget: Widget Instance is OnCreate! {\"ImageIdx\":\"1\"}\n", output);
            // With the WidgetView or WidgetViewManager suffix, TestCases returns the viewer's own
            // checks in log order, and they must match this full list exactly.
            Assert.That(string.Join(" ", TestCases(output, "WidgetView(?:Manager)?")), Is.EqualTo("WidgetView WidgetViewManager AddWidget WidgetID InstanceID ContentInfo Title "
                + "UpdatePeriod LoadingText RetryText Effect WidgetAdded WidgetViewEventArgs WidgetViewEventArgs.WidgetView WidgetContentUpdated PauseWidget ResumeWidget "
                + "ActivateFaultedWidget Preview WidgetStateFaulted PermanentDelete CancelTouchEvent TerminateWidget WidgetDeleted"));
            // The Widget suffix picks out the widget program's lifecycle lines. Only the start and
            // end of that sequence are fixed, so the middle may vary.
            StringAssert.StartsWith("OnCreate OnUpdate OnResume", string.Join(" ", TestCases(output, "Widget")));
            StringAssert.EndsWith("OnPause OnUpdate OnResume OnResize OnPause OnTerminate", string.Join(" ", TestCases(output, "Widget")));
            StringAssert.DoesNotContain("Fail", output);
        }

        [Test]
        public void WidgetViewerEndEndsItsWidgetProgram()
        {
            string output = new AppRun("WidgetViewWearableSample").Send("click Add").WaitFor("[OnResume][Widget] Pass").Send("key XF86Back").Finish();

            // Searching only the text after the XF86Back key line shows that the widget's
            // OnTerminate pass came after the viewer was ended.
            StringAssert.Contains("[OnTerminate][Widget] Pass", output.Substring(output.IndexOf("I/Key: XF86Back")));
        }

        [Test]
        public void WidgetViewerTellsOfAWidgetProgramEndingOnItsOwn()
        {
            var run = new AppRun("WidgetViewSample").Send("click Add").WaitFor("[OnResume][Widget] Pass");
            // The logged InstanceID ends in the widget program's process id. For example,
            // "InstanceID: app:4321" gives 4321, and killing that process must make the viewer
            // report a faulted widget rather than a deletion.
            Process.GetProcessById(int.Parse(Regex.Match(run.Output, @"InstanceID: \S+:(\d+)").Groups[1].Value)).Kill();
            string output = run.WaitFor("[WidgetFaulted][WidgetView] Pass").Finish();

            StringAssert.DoesNotContain("[WidgetDeleted]", output);
        }

        // Also on a device whose information lacks the widget feature: a key that cannot be read is no "not supported".
        [TestCase(false)]
        [TestCase(true)]
        public void WidgetViewerWithoutItsWidgetAppInstalledHasItsCreationAborted(bool withoutFeatureKey)
        {
            // The viewer runs from the directory Copy returns, and its information.ini there is
            // what gets edited.
            string viewer = AppRun.Copy("WidgetViewSample"), information = Path.Combine(viewer, "information.ini");
            if (withoutFeatureKey)
                File.WriteAllLines(information, File.ReadAllLines(information).Where(line => !line.Contains("shell.appwidget")));
            string output = AppRun.Run(viewer, new string[0], "click Add");

            StringAssert.Contains("[WidgetCreationAborted][WidgetView] Pass", output);
            StringAssert.DoesNotContain("[WidgetAdded]", output);
        }

        // On the emulator the viewer's buttons sit 150 higher: Add at 1470 to 1570 on the 1920 screen.
        [Test]
        public void WidgetViewerOnTheEmulatorRaisesItsButtons()
        {
            string viewer = AppRun.Copy("WidgetViewSample");
            // Appending an Emulator model name to the copied information.ini moves the viewer's
            // buttons up. A tap at y 1480 then falls inside Add's band of 1470 to 1570.
            File.AppendAllLines(Path.Combine(viewer, "information.ini"), new[] { "http://tizen.org/system/model_name=Emulator" });

            StringAssert.Contains("[WidgetCreationAborted][WidgetView] Pass", AppRun.Run(viewer, new string[0], "tap 10 1480"));
        }

        /// <summary>
        /// Returns, in log order, the name between the second pair of brackets of each [TestCase]
        /// marker whose third bracket matches suffix. For example, "[TestCase][OnPause][Widget]"
        /// with suffix Widget yields OnPause. Names may contain dots, as
        /// WidgetViewEventArgs.WidgetView does.
        /// </summary>
        private static string[] TestCases(string output, string suffix = "\\w+") => Regex.Matches(output, @"\[TestCase\]\[([\w.]+)\]\[" + suffix + @"\]").Select(m => m.Groups[1].Value).ToArray();
    }
}
