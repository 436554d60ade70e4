/*
 * Runs the RPC port stub and proxy service apps with an app control request, then compares each
 * app's whole log, with carriage returns removed and trimmed, to exact expected lines.
 */
using NUnit.Framework;

namespace Tests
{
    // 005 RpcPortStub2 and 010 RpcPortProxy2: the service apps of the RPC port suite.
    public class RpcPortTests
    {
        [Test]
        public void StubFinishesAndIsDisposed()
        {
            string output = AppRun.Run("RpcPortStub2", new string[0], "appcontrol Test finish");

            Assert.AreEqual("D/RPCPortStub2: Finish\nD/RPCPortStub2: OnTerminatedEvent", output.Replace("\r", "").Trim());
        }

        [Test]
        public void ProxyWithoutPrivilegesIsRefusedAndRepliesThenFinishes()
        {
            string output = AppRun.Run("RpcPortProxy2", new string[0], "appcontrol Test finish");

            // Without its privileges the proxy's connection is refused, yet it still replies
            // Succeeded to its launcher before finishing.
            Assert.AreEqual("D/RPCPortProxy: Connecting\nD/RPCPortProxy: PermissionDeniedException happened\nhost: reply to launcher: Succeeded\nD/RPCPortProxy: Finish", output.Replace("\r", "").Trim());
        }
    }
}
