/*
 * Defines a frame component whose lifecycle callbacks each write a line under the shared log tag.
 * Apart from OnCreate, each then passes control to the NUIFrameComponent base so its default
 * handling still runs. OnCreate logs the ComponentId and returns true without calling the base.
 */
using Tizen.Applications;
using Tizen.NUI;

namespace ComponentBasedSample
{
    public class FrameComponentSample : NUIFrameComponent
    {
        /// <summary>
        /// Every class here uses this same tag, so all their entries appear under one log filter.
        /// </summary>
        static private string LogTag = "ComponentBasedSample";

        public override bool OnCreate()
        {
            Tizen.Log.Info(LogTag, "OnCreate() " + ComponentId);
            return true;
        }

        public override void OnStart(AppControl appControl, bool restarted)
        {
            Tizen.Log.Info(LogTag, "OnStart()");
            // Here the log line comes before the base call, while the service components log after
            // theirs.
            base.OnStart(appControl, restarted);
        }

        public override void OnResume()
        {
            Tizen.Log.Info(LogTag, "OnResume()");
            base.OnResume();
        }

        public override void OnPause()
        {
            Tizen.Log.Info(LogTag, "OnPause()");
            base.OnPause();
        }

        public override void OnStop()
        {
            Tizen.Log.Info(LogTag, "OnStop()");
            base.OnStop();
        }

        public override void OnDestroy()
        {
            Tizen.Log.Info(LogTag, "OnDestroy()");
            base.OnDestroy();
        }
    }
}
