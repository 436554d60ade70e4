/*
 * Runs the two component-based programs with host lines on standard input and compares their
 * logged life-cycle calls, in order, with a fixed list. The port test also collects every message
 * its service sends back to the caller's port and checks each command's reply.
 */
using System.Linq;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace Tests
{
    // 006 ComponentPortTest and 020 ComponentBasedSample: the component-based apps.
    public class ComponentTests
    {
        /// <summary>
        /// Split on spaces, Caller plus a command name gives three key and value pairs: caller,
        /// message-port and command. For example, Caller + "Sender_GET" ends in "command
        /// Sender_GET", which is why the constant ends with a space.
        /// </summary>
        private const string Caller = "caller org.tizen.example.ComponentPortTest.Tests message-port TestPort command ";

        [Test]
        public void PortServiceAnswersEachCommandWithResultZero()
        {
            string[] commands = { "Send_CHECK_WITHOUT_EXCEPTION", "SendAndReceive_CHECK_WITHOUT_EXCEPTION", "SendAndReceiveAsync_CHECK_WITHOUT_EXCEPTION",
                "Send_CHECK_WITH_UNAUTHORIZEDACCESSEXCEPTION", "SendAndReceive_CHECK_WITH_UNAUTHORIZEDACCESSEXCEPTION", "SendAndReceiveAsync_CHECK_WITH_UNAUTHORIZEDACCESSEXCEPTION",
                "Send_WITH_EMPTYSTRING_AND_CHECK_ARGUMENTEXCEPTION", "SendAndReceive_WITH_EMPTYSTRING_AND_CHECK_ARGUMENTEXCEPTION", "SendAndReceiveAsync_WITH_EMPTYSTRING_AND_CHECK_ARGUMENTEXCEPTION",
                "Sender_GET", "Request_GET", "IsReplyRequested_CHECK", "Reply_SET_AND_GET" };
            // Both runs start at once. The idle run gets no extras and no input lines, and its
            // expected log at 520 shows the service reporting that it has no extra data.
            var idle = new AppRun("ComponentPortTest");
            var run = new AppRun("ComponentPortTest", (Caller + "RequestReceived_CHECK").Split(' '));
            // Each command is sent as an appcontrol line with the same caller pairs, and a bare
            // "appcontrol" line ends the list. Removing "\r" lets the "\n"-joined expectations
            // match on any newline convention.
            string output = run.Send(commands.Select(c => "appcontrol " + Caller + c).Append("appcontrol").ToArray()).Finish().Replace("\r", "");

            // The capture group is the payload of each message that the host reports for the
            // caller's port. The test expects 14 of them in order: the launch extra's command
            // first, then the 13 sent commands, each answered with result "0".
            var results = Regex.Matches(output, "host: message to org.tizen.example.ComponentPortTest.Tests port TestPort: (.*)").Select(m => m.Groups[1].Value);
            CollectionAssert.AreEqual(new[] { "RequestReceived_CHECK" }.Concat(commands).Select(c => "{\"command\":\"" + c + "\",\"result\":\"0\"}"), results);
            StringAssert.Contains("OnRequestReceived() Sender: org.tizen.example.ComponentPortTest\nI/ServicePort: Command: Sender_GET", output);
            StringAssert.EndsWith("I/ServicePort: OnDestroy()", output.TrimEnd());
            // idle.Finish is called only after the first run has ended, and its whole output must
            // be exactly these five lines.
            Assert.AreEqual("I/ServicePort: Main()\nI/ServicePort: OnCreate()\nI/ServicePort: OnStartCommand()\nW/ServicePort: Failed to get extra data\nI/ServicePort: OnDestroy()", idle.Finish().Replace("\r", "").Trim());
        }

        [Test]
        public void ComponentsAreCreatedStartedPausedAndDestroyed()
        {
            // The frame component is created at launch, before any host line. The two service
            // components start from their appcontrol lines, pause and resume act on the frame, and
            // the last appcontrol targets the frame again.
            string output = AppRun.Run("ComponentBasedSample", new string[0], "appcontrol @org.tizen.example.service-component", "appcontrol @org.tizen.example.bg-service-component",
                "pause", "resume", "appcontrol @org.tizen.example.frame-component");

            // Joining with "\n" and then replacing every "\n" with "\nI/ComponentBasedSample: "
            // prefixes each line, and the literal supplies the first prefix. The expected list
            // gives the repeated frame launch an OnStart without a new OnCreate, and three
            // OnDestroy calls at the end.
            Assert.AreEqual("I/ComponentBasedSample: " + string.Join("\n", "Main()", "OnCreate() org.tizen.example.frame-component", "OnStart()", "OnResume()",
                "OnCreate() org.tizen.example.service-component", "OnStartCommand()", "OnCreate() org.tizen.example.bg-service-component", "OnStartCommand()",
                "OnPause()", "OnResume()", "OnStart()", "OnPause()", "OnStop()", "OnDestroy()", "OnDestroy()", "OnDestroy()").Replace("\n", "\nI/ComponentBasedSample: "),
                output.Replace("\r", "").Trim());
        }
    }
}
