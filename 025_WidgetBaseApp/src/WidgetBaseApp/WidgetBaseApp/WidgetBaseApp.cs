/*
 * Builds a Tizen NUI widget whose window holds six full-width buttons stacked in equal horizontal
 * bands. Clicking a button either logs a message or queries the widget instances known to a
 * WidgetControl created for a fixed widget app id. OnCreate fills the static size fields, lays out
 * the buttons and then creates that shared control, which the instance handlers and OnResume read
 * afterwards. The other lifecycle overrides call the base method and then log. Program starts the
 * widget application with MyWidget as the widget type.
 */
using System;
using System.Collections.Generic;

using Tizen.Applications;
using Tizen.NUI;
using Tizen.NUI.Components;

namespace WidgetApp
{
    class MyWidget : Tizen.NUI.Widget
    {
        /// <summary>
        /// Tag under which every message of this class is written with Tizen.Log.Warn, so filtering
        /// the log on it shows the whole trace.
        /// </summary>
        private static string _logTag = "WidgetBaseApp";
        /// <summary>
        /// App id passed to the WidgetControl in OnCreate; instance counts, ids and content changes
        /// all refer to widgets of this id.
        /// </summary>
        private static string _widgetAppId = "org.tizen.example.WidgetBaseApp.Tizen";

        /// <summary>
        /// Each of the six button fields is assigned once in OnCreate and keeps its Clicked handler
        /// for the widget's lifetime.
        /// </summary>
        private Tizen.NUI.Components.Button exitButton = null;
        private Tizen.NUI.Components.Button setContentButton = null;
        private Tizen.NUI.Components.Button setTitleButton = null;
        private Tizen.NUI.Components.Button changeContentButton = null;
        private Tizen.NUI.Components.Button instanceIdButton = null;
        private Tizen.NUI.Components.Button getInstancesButton = null;

        /// <summary>
        /// Static, so every MyWidget object shares one control, and the latest OnCreate overwrites
        /// it.
        /// </summary>
        static Tizen.Applications.WidgetControl _control;
        /// <summary>
        /// Band size for the buttons: width is the full window width, height a sixth of the window
        /// height.
        /// </summary>
        static int width;
        static int height;

        protected override void OnCreate(string contentInfo, Window window)
        {
            Tizen.Log.Warn(_logTag, "OnCreate");
            width = window.WindowSize.Width;
            // Integer division truncates, so a window 100 pixels high gives bands of 16, the last
            // button ends at 96 and 4 pixels stay empty at the bottom.
            height = window.WindowSize.Height / 6;

            try
            {
                // The base setup runs before any view is added to the window.
                base.OnCreate(contentInfo, window);

                #region Exit_Button
                exitButton = new Tizen.NUI.Components.Button();
                exitButton.Position = new Position(0.0f, 0.0f, 0.0f);
                exitButton.Size = new Size(width, height, 0.0f);
                exitButton.Text = "Exit Test";
                exitButton.Focusable = true;
                exitButton.Clicked += Exit_Clicked;
                window.Add(exitButton);
                #endregion

                #region SetContent_Button
                setContentButton = new Tizen.NUI.Components.Button();
                // Each button's y offset is its index times the band height, so with height 60 the
                // buttons sit at 0, 60, 120, 180, 240 and 300.
                setContentButton.Position = new Position(0.0f, height, 0.0f);
                setContentButton.Size = new Size(width, height, 0.0f);
                setContentButton.Text = "SetContent Test";
                setContentButton.Focusable = true;
                setContentButton.Clicked += SetContent_Clicked;
                window.Add(setContentButton);
                #endregion

                #region SetTitle_Button
                setTitleButton = new Tizen.NUI.Components.Button();
                setTitleButton.Position = new Position(0.0f, height * 2, 0.0f);
                setTitleButton.Size = new Size(width, height, 0.0f);
                setTitleButton.Text = "SetTitle Test";
                setTitleButton.Focusable = true;
                setTitleButton.Clicked += SetTitle_Clicked;
                window.Add(setTitleButton);

                #endregion

                #region ChangeContent_Button
                changeContentButton = new Tizen.NUI.Components.Button();
                changeContentButton.Position = new Position(0.0f, height * 3, 0.0f);
                changeContentButton.Size = new Size(width, height, 0.0f);
                changeContentButton.Text = "ChangeContent Test";
                changeContentButton.Focusable = true;
                changeContentButton.Clicked += ChangeContent_Clicked;
                window.Add(changeContentButton);
                #endregion

                #region InstanceId_Button
                instanceIdButton = new Tizen.NUI.Components.Button();
                instanceIdButton.Position = new Position(0.0f, height * 4, 0.0f);
                instanceIdButton.Size = new Size(width, height, 0.0f);
                instanceIdButton.Text = "InstanceId Test";
                instanceIdButton.Focusable = true;
                instanceIdButton.Clicked += InstanceId_Clicked;
                window.Add(instanceIdButton);
                #endregion

                #region GetInstances_Button
                getInstancesButton = new Tizen.NUI.Components.Button();
                getInstancesButton.Position = new Position(0.0f, height * 5, 0.0f);
                getInstancesButton.Size = new Size(width, height, 0.0f);
                getInstancesButton.Text = "GetInstances Test";
                getInstancesButton.Focusable = true;
                getInstancesButton.Clicked += GetInstances_Clicked;
                window.Add(getInstancesButton);
                #endregion

                // Created last in the try block, so if building any button throws, this line is
                // skipped and the field keeps its earlier value.
                _control = new Tizen.Applications.WidgetControl(_widgetAppId);


            }
            catch (Exception e)
            {
                // Any setup failure is only logged; the window keeps whatever buttons were added
                // before it.
                Tizen.Log.Warn(_logTag, "exception " + e);

            }
        }

        /// <summary>
        /// Only writes a log message pointing to the back key; nothing is closed.
        /// </summary>
        private void Exit_Clicked(object sender, EventArgs e)
        {
            try
            {
                Tizen.Log.Warn(_logTag, "Exit Deprecated : please press back key");
            }
            catch (Exception ex)
            {
                Tizen.Log.Warn(_logTag, "exception " + ex);
            }
        }

        /// <summary>
        /// Only logs; no content is set.
        /// </summary>
        private void SetContent_Clicked(object sender, EventArgs e)
        {
            try
            {
                Tizen.Log.Warn(_logTag, "SetContent Deprecated");
            }
            catch (Exception ex)
            {
                Tizen.Log.Warn(_logTag, "exception " + ex);
            }
        }

        /// <summary>
        /// Only logs; no title is set.
        /// </summary>
        private void SetTitle_Clicked(object sender, EventArgs e)
        {

            try
            {
                Tizen.Log.Warn(_logTag, "SetTitle Deprecated");
            }
            catch (Exception ex)
            {
                Tizen.Log.Warn(_logTag, "exception " + ex);
            }
        }

        private void ChangePeriod_Clicked(object sender, EventArgs e)
        {
            try
            {
                var list = _control.GetInstances() as IList<WidgetControl.Instance>;
                Tizen.Log.Warn(_logTag, "instance count :" + list.Count);
                if (list.Count > 0)
                {
                    list[0].ChangePeriod(2.0);
                }
                Tizen.Log.Warn(_logTag, "ChangePeriod done");
            }
            catch (Exception ex)
            {
                Tizen.Log.Warn(_logTag, "exception " + ex);
            }
        }

        /// <summary>
        /// One bundle with item "key" set to "ChangedData" is built and sent to every instance.
        /// Each send has its own try, so a failure on one instance is logged and the loop goes on
        /// with the next. Getting the list and building the bundle sit outside any try, so an
        /// exception there leaves the handler.
        /// </summary>
        private void ChangeContent_Clicked(object sender, EventArgs e)
        {
            var list = _control.GetInstances() as IList<WidgetControl.Instance>;
            Bundle updateBundle = new Bundle();
            updateBundle.AddItem("key", "ChangedData");
            Tizen.Log.Warn(_logTag, "instance count :" + list.Count);
            foreach (var item in list)
            {
                try
                {
                    item.ChangeContent(updateBundle, true);
                }

                catch (Exception ex)
                {
                    Tizen.Log.Warn(_logTag, "exception " + ex);
                }
            }
            // Logged after the loop even when some sends failed or the list was empty.
            Tizen.Log.Warn(_logTag, "ChangeContent done");
        }

        private void GetContent_Clicked(object sender, EventArgs e)
        {
            try
            {
                var list = _control.GetInstances() as IList<WidgetControl.Instance>;
                Tizen.Log.Warn(_logTag, "instance count :" + list.Count);
                if (list.Count > 0)
                {
                    var data = list[0].GetContent();
                    Tizen.Log.Warn(_logTag, "GetContent done");
                }
            }
            catch (Exception ex)
            {
                Tizen.Log.Warn(_logTag, "exception " + ex);
            }
        }

        /// <summary>
        /// Reports only the first instance's Id; with an empty list just the count of 0 is logged.
        /// </summary>
        private void InstanceId_Clicked(object sender, EventArgs e)
        {
            try
            {
                var list = _control.GetInstances() as IList<WidgetControl.Instance>;
                Tizen.Log.Warn(_logTag, "instance count :" + list.Count);
                if (list.Count > 0)
                {
                    Tizen.Log.Warn(_logTag, "InstanceId done : " + list[0].Id);
                }
            }
            catch (Exception ex)
            {
                Tizen.Log.Warn(_logTag, "exception " + ex);
            }
        }

        /// <summary>
        /// Logs the count, then one line per instance id, then a closing message; an empty list
        /// gives the count and the closing line only.
        /// </summary>
        private void GetInstances_Clicked(object sender, EventArgs e)
        {
            try
            {
                var list = _control.GetInstances() as IList<WidgetControl.Instance>;
                Tizen.Log.Warn(_logTag, "instance count :" + list.Count);
                foreach (var item in list)
                {
                    Tizen.Log.Warn(_logTag, "instance " + item.Id);
                }
                Tizen.Log.Warn(_logTag, "GetInstances done");
            }
            catch (Exception ex)
            {
                Tizen.Log.Warn(_logTag, "exception " + ex);
            }

        }


        /// <summary>
        /// The base call comes first, then the log line.
        /// </summary>
        protected override void OnPause()
        {
            // Called when the Window is paused (not visible to the user).
            base.OnPause();
            Tizen.Log.Warn(_logTag, "OnPause");
        }

        /// <summary>
        /// On every resume a bundle with "key" set to "data" is sent to the first instance only, if
        /// one exists.
        /// </summary>
        protected override void OnResume()
        {
            // Called when the window is resumed (visible to the user).
            base.OnResume();
            Tizen.Log.Warn(_logTag, "OnResume !!!!");

            // The list and the bundle are made before the try, so only the count log and the send
            // are guarded.
            var list = _control.GetInstances() as IList<WidgetControl.Instance>;
            Bundle updateBundle = new Bundle();
            updateBundle.AddItem("key", "data");

            try
            {
                Tizen.Log.Warn(_logTag, "instance count :" + list.Count);
                if (list.Count > 0)
                {
                    // The same flag true is passed as in ChangeContent_Clicked; other instances
                    // keep their content.
                    list[0].ChangeContent(updateBundle, true);
                }
            }
            catch (Exception ex)
            {
                Tizen.Log.Warn(_logTag, "exception " + ex);

            }

        }

        /// <summary>
        /// Passes the resized window to the base without relaying out the buttons, so their
        /// positions and sizes stay as computed in OnCreate.
        /// </summary>
        protected override void OnResize(Window window)
        {
            base.OnResize(window);
            Tizen.Log.Warn(_logTag, "OnResize");

        }

        /// <summary>
        /// Logs the isForce value received with the update; contentInfo is only passed to the base.
        /// </summary>
        protected override void OnUpdate(string contentInfo, int isForce)
        {
            base.OnUpdate(contentInfo, isForce);
            Tizen.Log.Warn(_logTag, "OnUpdate - isForce(" + isForce + ")");
        }

        /// <summary>
        /// The base handles the termination first; only the event itself is logged.
        /// </summary>
        protected override void OnTerminate(string contentInfo, TerminationType type)
        {
            base.OnTerminate(contentInfo, type);
            Tizen.Log.Warn(_logTag, "OnTerminate");
        }
    }

    /// <summary>
    /// Hosts the widget: the type given to the constructor is handed to the base, which creates
    /// widgets of that type.
    /// </summary>
    class Program : Tizen.NUI.NUIWidgetApplication
    {
        public Program(Type type) : base(type)
        {
        }

        static void Main(string[] args)
        {
            // typeof(MyWidget) makes MyWidget the widget class the application creates.
            Program program = new Program(typeof(MyWidget));
            // Run passes the command-line arguments to the application framework and starts it.
            program.Run(args);
        }
    }
}
