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
            string output = new AppRun("EventListener.Tizen").Send("enable org.tizen.example.A", "disable org.tizen.example.B", "click Exit").WaitFor("OnTerminate()").Finish();

            StringAssert.Contains("I/[EventListener]: [EventEnabled] ApplicationId: org.tizen.example.A\nI/[EventListener]: [EventEnabled] EventState: Started", output);
            StringAssert.Contains("I/EventListener: [EventDisabled] ApplicationId: org.tizen.example.B\nI/EventListener: [EventDisabled] EventState: Completed", output);
            StringAssert.EndsWith("I/EventListener: Call Exit()\nI/[EventListener]: OnPause()\nI/[EventListener]: OnTerminate()", output.TrimEnd());
        }

        [Test]
        public void NuiManualTestsPassEachLifeCycleStepAndExitOnBackKey()
        {
            string output = new AppRun("NUIApplicationsManualTests").Send("pause", "resume", "locale ko_KR", "lowmemory SoftWarning", "key XF86Back").WaitFor("[OnTerminate][NUIApplication] Pass").Finish();

            StringAssert.StartsWith("I/Tag: ========== Hello, ImageSample ==========", output);
            Assert.That(TestCases(output), Is.EqualTo(new[] { "OnPreCreate", "OnCreate", "OnAppControlReceived", "OnResume", "OnPause", "OnResume", "OnLocaleChanged", "OnLowMemory", "OnPause", "OnTerminate" }));
        }

        [TestCase("WidgetApplicationWearableSample")]
        [TestCase("WidgetApplicationSample")]
        public void WidgetSampleFollowsHostEvents(string name)
        {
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
            string output = AppRun.Run(name, new string[0], "click GetInstances Test", "click InstanceId Test", "click ChangeContent Test", "click Exit Test", "click SetTitle Test", "pause", "resume");
            string w = "\nW/" + name + ": ";

            StringAssert.Contains("instance count :1" + w + "instance " + appId + ":1" + w + "GetInstances done", output);
            StringAssert.Contains("InstanceId done : " + appId + ":1", output);
            StringAssert.Contains("ChangeContent done" + w + "OnUpdate - isForce(1)" + w + "Exit Deprecated : please press back key" + w + "SetTitle Deprecated", output);
            StringAssert.EndsWith("OnResume !!!!" + w + "instance count :1" + w + "OnUpdate - isForce(1)" + w + "OnPause" + w + "OnTerminate", output.TrimEnd());
        }

        [Test]
        public void WidgetMulti2SeesNoWidgetMultiInstances()
        {
            string output = AppRun.Run("WidgetMulti2", new string[0], "click ChangePeriod Test", "click GetContent Test");

            StringAssert.Contains("instance count :0\nW/WidgetMulti2: instance count :0\nW/WidgetMulti2: ChangePeriod done\nW/WidgetMulti2: instance count :0\nW/WidgetMulti2: OnPause", output);
            StringAssert.DoesNotContain("exception", output);
        }

        // Needs the widget app built into out/ (its label is the view's Title). The tap goes through 022's button box.
        [TestCase("WidgetViewWearableSample", "WidgetApplicationWearableSample", "tap 140 210")]
        [TestCase("WidgetViewSample", "WidgetApplicationSample", "tap 10 1730")]
        public void WidgetViewerAddsChecksAndDeletesTheView(string name, string widget, string tapPause)
        {
            string output = AppRun.Run(name, new string[0], "click Add", tapPause, "click Resume", "click Resize", "click Delete", "key XF86Back");

            StringAssert.Contains("widget view Title: " + widget + "\nE/TCT: [TestCase][Title][WidgetView] Pass", output);
            StringAssert.Contains("[Effect][WidgetView] Pass\nF/NUIWidget: Widget view has been created!\nF/NUIWidget: Widget view added triggered\nE/TCT: [TestCase][WidgetAdded][WidgetView] Pass", output);
            StringAssert.Contains("[PauseWidget][WidgetView] Pass", output);
            StringAssert.Contains("[WidgetStateFaulted][WidgetView] Pass\nF/NUIWidget: Widget view has been resumed!\nF/NUIWidget: Widget view has been resized!", output);
            StringAssert.Contains("[TerminateWidget][WidgetView] Pass\nF/NUIWidget: Widget view has been removed!\nF/NUIWidget: ", output);
            StringAssert.Contains("[WidgetDeleted][WidgetView] Pass\nI/Key: XF86Back", output);
            Assert.That(Regex.Matches(output, "Pass").Count, Is.EqualTo(23));
            StringAssert.DoesNotContain("Fail", output);
        }

        private static string[] TestCases(string output) => Regex.Matches(output, @"\[TestCase\]\[(\w+)\]").Select(m => m.Groups[1].Value).ToArray();
    }
}
