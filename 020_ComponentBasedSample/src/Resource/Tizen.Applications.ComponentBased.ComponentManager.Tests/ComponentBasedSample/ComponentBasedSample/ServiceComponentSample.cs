/*
 * Defines a service component that logs its creation with its ComponentId and returns true. Start
 * commands and destruction are first handed to the ServiceComponent base, and are logged only
 * after that base handling returns.
 */
using Tizen.Applications;
using Tizen.Applications.ComponentBased;
using Tizen.Applications.ComponentBased.Common;

namespace ComponentBasedSample
{
    public class ServiceComponentSample : ServiceComponent
    {
        static private string LogTag = "ComponentBasedSample";

        public override bool OnCreate()
        {
            Tizen.Log.Info(LogTag, "OnCreate() " + ComponentId);
            return true;
        }

        public override void OnStartCommand(AppControl appControl, bool restarted)
        {
            base.OnStartCommand(appControl, restarted);
            Tizen.Log.Info(LogTag, "OnStartCommand()");
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            Tizen.Log.Info(LogTag, "OnDestroy()");
        }
    }
}
