/*
 * Runs a Tizen widget application whose widget shows a single white, centered text label. Main
 * hands the widget type to WidgetApplication, which creates widget instances and drives their
 * lifecycle callbacks. OnCreate draws the label once at the size it is given, while the other
 * callbacks pass through to the base class and only log.
 */
using System;
using Tizen;
using Tizen.Applications;
using ElmSharp;

namespace WidgetApp
{
    class MyWidget : Tizen.Applications.WidgetBase
    {
        /// <summary>
        /// One log tag shared by every instance, taken from the running application's id.
        /// </summary>
        private static string _logTag = Application.Current.ApplicationInfo.ApplicationId;

        public override void OnCreate(Bundle content, int w, int h)
        {
            Log.Warn(_logTag, "OnCreate - w(" + w + "), h(" + h + ")");
            try
            {
                base.OnCreate(content, w, h);
                Label label = new Label(Window);
                label.Color = Color.White;
                label.Text = "<align=center>WidgetApp</align>";
                // Fills the whole widget area reported to OnCreate.
                label.Resize(w, h);
                label.Show();
            }
            catch (Exception e)
            {
                // Failures while building the label are logged and swallowed rather than
                // propagated.
                Log.Warn(_logTag, "exception " + e);
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            Log.Debug(_logTag, "OnPause");
        }

        public override void OnResume()
        {
            base.OnResume();
            Log.Debug(_logTag, "OnResume");
        }

        public override void OnResize(int w, int h)
        {
            base.OnResize(w, h);
            Log.Debug(_logTag, "OnResize - w(" + w + "), h(" + h + ")");
        }

        public override void OnUpdate(Bundle content, bool isForce)
        {
            base.OnUpdate(content, isForce);
            Log.Debug(_logTag, "OnUpdate - isForce(" + isForce + ")");
        }

        public override void OnDestroy(WidgetDestroyType reason, Bundle content)
        {
            base.OnDestroy(reason, content);
            Log.Debug(_logTag, "OnDestroy");
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            // Only the type is passed, and the framework constructs the widget objects itself.
            WidgetApplication app = new WidgetApplication(typeof(MyWidget));
            app.Run(args);
        }
    }
}
