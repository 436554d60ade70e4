/*
 * Runs the Application program once, with a launch extra and two system events sent on standard
 * input, and checks its combined standard output and error for each life-cycle step, the app's
 * info and the events. It also checks the order in which some of these lines appear.
 */
using NUnit.Framework;

namespace Tests
{
    // 003 Application: the life cycle, the app's info and the system events that arrive while it waits.
    public class ApplicationTests
    {
        [Test]
        public void LaunchLogsLifeCycleInfoAndEventsThenExits()
        {
            // "color red" is passed as one key and value pair of launch extras. The locale and
            // low-memory lines are written to the program's input, and Run's Finish then closes
            // that input and waits for the program to end.
            string output = AppRun.Run("Application", new[] { "color", "red" }, "locale ko_KR", "lowmemory SoftWarning");

            StringAssert.Contains("D/TCT: [TestCase][Run][Application] Pass\nD/TCT: [TestCase][OnCreate][Application] Pass\nD/TCT: Application::Created_Event_Test", output);
            StringAssert.Contains("ReceivedAppControl Type: Tizen.Applications.ReceivedAppControl", output);
            StringAssert.Contains("[TestCase][AppControlReceived_Event_Test][Application] Pass", output);
            StringAssert.Contains("ApplicationInfo.ApplicationId = org.tizen.example.Application", output);
            StringAssert.Contains("ApplicationInfo.Label = Application", output);
            StringAssert.Contains("DirectoryInfo.Data = ", output);
            StringAssert.Contains("[Info] Current == this : True", output);
            StringAssert.Contains("Current value of Locale : ko_KR", output);
            StringAssert.Contains("LowMemory_Event_Test: LowMemoryStatus.SoftWarning", output);
            // Per the test's condition, the Exit pass line must appear before the line for the
            // locale event that was sent on input.
            Assert.That(output.IndexOf("[Exit][Application] Pass"), Is.LessThan(output.IndexOf("Locale : ko_KR")));
            // Because input is closed only after both events, the three terminate lines have to be
            // the very last output, once trailing whitespace is trimmed.
            StringAssert.EndsWith("[TestCase][OnTerminate][Application] Pass\nD/TCT: Application::Terminated_Event_Test\nD/TCT: [TestCase][Terminated_Event_Test][Application] Pass", output.TrimEnd());
        }
    }
}
