/*
 * Runs a Tizen widget that shows a centered white "WidgetApp" label. Main passes the MyWidget type
 * to WidgetApplication, which then drives the lifecycle overrides. OnCreate builds a Conformant,
 * then a Box, then the Label inside the widget's Window. Every override calls its base method
 * first and then logs, so the log records the order of callbacks.
 */
using System;
using ElmSharp;
using Tizen;
using Tizen.Applications;

namespace WidgetApp
{
    class MyWidget : WidgetBase
    {
        /// <summary>
        /// Read once, when the class is first used, and used as the tag for every log line.
        /// </summary>
        private static string _logTag = Application.Current.ApplicationInfo.ApplicationId;

        public override void OnCreate(Bundle content, int w, int h)
        {
            Log.Warn(_logTag, "OnCreate - w(" + w + "), h(" + h + ")");

            // Any failure while building the UI is only logged and never rethrown, so the widget
            // can stay blank without failing.
            try
            {
                base.OnCreate(content, w, h);

                var conform = new Conformant(Window);
                conform.Show();

                var label = new Label(Window);
                label.Color = Color.White;
                label.Text = "<align=center>WidgetApp</align>";
                //MUST call function Resize after setting the text.
                label.Resize(w, h);
                //You must call Show before setting the content.
                label.Show();

                // An alignment of -1 with a weight of 1 makes the box fill the conformant in both
                // directions.
                var box = new Box(Window)
                {
                    AlignmentX = -1,
                    AlignmentY = -1,
                    WeightX = 1,
                    WeightY = 1
                };
                box.Show();
                // The label goes into the box, and the box becomes the conformant's single
                // content.
                box.PackEnd(label);
                conform.SetContent(box);
            }
            catch (Exception e)
            {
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

            Log.Debug(_logTag, "OnUpdate - isForce(" + isForce.ToString() + ")");
        }

        public override void OnDestroy(WidgetDestroyType reason, Bundle content)
        {
            base.OnDestroy(reason, content);

            //Called when the view is destroyed
            Log.Debug(_logTag, "OnDestroy");
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            // The runtime creates MyWidget instances from this type.
            var app = new WidgetApplication(typeof(MyWidget));
            app.Run(args);
        }
    }
}
