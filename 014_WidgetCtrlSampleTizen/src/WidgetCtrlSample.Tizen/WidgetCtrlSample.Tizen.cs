/*
 * Runs a Tizen widget: Main gives the MyWidget type to WidgetApplication, which drives its
 * lifecycle callbacks. OnCreate shows a white, centered label sized to the widget, and every other
 * override calls its base handler first and then logs the event.
 */
using ElmSharp;
using System;
using Tizen.Applications;

namespace WidgetApp
{
    class MyWidget : WidgetBase
    {
        /// <summary>
        /// Evaluated once, on first use of MyWidget, and shared by all instances as the log tag.
        /// </summary>
        static string _logTag = Application.Current.ApplicationInfo.ApplicationId;

        public override void OnCreate(Bundle content, int w, int h)
        {
            Tizen.Log.Warn(_logTag, $"OnCreate - w({w}), h({h})");

            try
            {
                // Runs before the label is built, because the label uses the base class's Window
                // as its parent.
                base.OnCreate(content, w, h);
                Label label = new Label(Window);
                label.Color = Color.White;
                label.Text = "<align=center>WidgetApp</align>";
                // Sized only to the creation size, because OnResize does not resize the label.
                label.Resize(w, h);
                label.Show();
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so the widget can stay without its
                // label.
                Tizen.Log.Warn(_logTag, "exception " + e);
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            Tizen.Log.Debug(_logTag, "OnPause");
        }

        public override void OnResume()
        {
            base.OnResume();
            Tizen.Log.Debug(_logTag, "OnResume");
        }

        public override void OnResize(int w, int h)
        {
            base.OnResize(w, h);
            Tizen.Log.Debug(_logTag, $"OnResize - w({w}), h({h})");
        }

        public override void OnUpdate(Bundle content, bool isForce)
        {
            base.OnUpdate(content, isForce);
            Tizen.Log.Debug(_logTag, $"OnUpdate - isForce({isForce.ToString()})");
        }

        public override void OnDestroy(WidgetDestroyType reason, Bundle content)
        {
            base.OnDestroy(reason, content);
            Tizen.Log.Debug(_logTag, "OnDestroy");
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            var app = new WidgetApplication(typeof(MyWidget));
            app.Run(args);
        }
    }
}
