/*
 * A Tizen NUI widget shows two stacked buttons that act on running instances of another widget
 * application, named by a fixed app ID. OnCreate lays out the buttons and creates the
 * WidgetControl. The click handlers and OnResume later read that shared static control, so they
 * rely on OnCreate having set it first. Each action lists the target's instances, touches only the
 * first, and on an empty list only logs. Main registers MyWidget as the widget type and runs the
 * application.
 */
using System;
using System.Collections.Generic;
using Tizen.Applications;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

namespace WidgetApp
{
    class MyWidget : Tizen.NUI.Widget
    {
        private static string _logTag = "WidgetMulti2";
        private Button changePeriodButton = null;
        private Button getContentButton = null;
        /// <summary>
        /// Static, so it is shared by every MyWidget object, and each OnCreate replaces it with a
        /// new control for the same app ID.
        /// </summary>
        private static WidgetControl _control;
        private static string _widgetAppId = "org.tizen.example.WidgetMulti.Tizen";
        /// <summary>
        /// Width and height are static too, so the latest OnCreate's window size wins for all
        /// instances.
        /// </summary>
        private static int width;
        private static int height;
        protected override void OnCreate(string contentInfo, Tizen.NUI.Window window)
        {
            Tizen.Log.Warn(_logTag, "OnCreate");
            width = window.WindowSize.Width;
            // Half the window height, so the two buttons split the window vertically; a 360x360
            // window gives two 360x180 buttons, the second placed at y=180.
            height = window.WindowSize.Height / 2;
            try
            {
                base.OnCreate(contentInfo, window);

                changePeriodButton = new Button();
                changePeriodButton.Position = new Position(0.0f, 0.0f, 0.0f);
                changePeriodButton.Size = new Size(width, height, 0.0f);
                changePeriodButton.Text = "ChangePeriod Test";
                changePeriodButton.Focusable = true;
                changePeriodButton.Clicked += ChangePeriod_Clicked;
                window.Add(changePeriodButton);

                getContentButton = new Button();
                // Starts exactly where the first button ends, at y equal to its height.
                getContentButton.Position = new Position(0.0f, height, 0.0f);
                getContentButton.Size = new Size(width, height, 0.0f);
                getContentButton.Text = "GetContent Test";
                getContentButton.Focusable = true;
                getContentButton.Clicked += GetContent_Clicked;
                window.Add(getContentButton);

                // Created after both buttons; if an earlier step throws, the catch only logs and
                // this assignment is skipped, so _control keeps its previous value.
                _control = new WidgetControl(_widgetAppId);
            }
            catch (Exception e)
            {
                Tizen.Log.Warn(_logTag,"exception "+e);
            }
        }
        private void ChangePeriod_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The instance list is fetched again on each click, so it reflects instances
                // created or destroyed since the last action.
                IList<WidgetControl.Instance> instanceList = _control.GetInstances() as IList<WidgetControl.Instance>;

                Tizen.Log.Warn(_logTag, "instance count :" + instanceList.Count);
                if (instanceList.Count > 0)
                {
                    // Only the first instance gets the new period value of 2; any other instances
                    // keep theirs.
                    instanceList[0].ChangePeriod(2);
                }
                Tizen.Log.Warn(_logTag, "ChangePeriod done");
            }
            catch (Exception ex)
            {
                Tizen.Log.Warn(_logTag,"exception "+ex);
            }
        }
        private void GetContent_Clicked(object sender, EventArgs e)
        {
            try
            {
                IList<WidgetControl.Instance> instanceList = _control.GetInstances() as IList<WidgetControl.Instance>;

                Tizen.Log.Warn(_logTag, "instance count :" + instanceList.Count);
                if (instanceList.Count > 0)
                {
                    // The returned content bundle is not inspected; only the fact that the call
                    // returned is logged.
                    Bundle bundle = instanceList[0].GetContent();
                    Tizen.Log.Warn(_logTag, "GetContent done");
                }
            }
            catch (Exception ex)
            {
                Tizen.Log.Warn(_logTag,"exception "+ex);
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            Tizen.Log.Warn(_logTag, "OnPause");
        }

        protected override void OnResume()
        {
            base.OnResume();
            Tizen.Log.Warn(_logTag, "OnResume !!!!");

            IList<WidgetControl.Instance> instanceList = _control.GetInstances() as IList<WidgetControl.Instance>;

            // A one-item bundle is built on each resume and sent as new content to the target
            // widget.
            Bundle bundle = new Bundle();
            bundle.AddItem("key", "data");
            try
            {
                Tizen.Log.Warn(_logTag, "instance count :" + instanceList.Count);
                if (instanceList.Count > 0)
                {
                    // The second argument is the force flag, and it is set here; as in the
                    // handlers, only the first instance is updated.
                    instanceList[0].ChangeContent(bundle, true);
                }
            }
            catch (Exception e)
            {
                Tizen.Log.Warn(_logTag,"exception "+e);
            }
        }

        protected override void OnResize(Tizen.NUI.Window window)
        {
            base.OnResize(window);
            Tizen.Log.Warn(_logTag, "OnResize");
        }

        protected override void OnUpdate(string contentInfo, int isForce)
        {
            base.OnUpdate(contentInfo, isForce);
            Tizen.Log.Warn(_logTag, "OnUpdate - isForce(" + isForce + ")");
        }

        protected override void OnTerminate(string contentInfo, TerminationType type)
        {
            base.OnTerminate(contentInfo, type);
            Tizen.Log.Warn(_logTag, "OnTerminate");
        }
    }

    class Program : Tizen.NUI.NUIWidgetApplication
    {
        /// <summary>
        /// Passes the widget class to the base application, which creates MyWidget objects from
        /// that type.
        /// </summary>
        public Program(Type type) : base(type)
        {
        }

        static void Main(string[] args)
        {
            Program p = new Program(typeof(MyWidget));
            p.Run(args);
        }
    }
}
