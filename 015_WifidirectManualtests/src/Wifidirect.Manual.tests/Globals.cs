/*
 * Exposes one compile-time string constant, read through the type without any instance.
 */
using Tizen.Network.WiFiDirect;
using Tizen.NUI;



namespace Tizen.Network.WiFiDirect.Tests
{
    public class Globals
    {
        public Globals()
        {
        }

        public const string LogTag = "Tizen.Network.WiFiDirect";
    }

}
