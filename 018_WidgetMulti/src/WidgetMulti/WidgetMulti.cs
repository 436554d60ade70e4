/*
 * A Tizen NUI widget whose window holds six stacked buttons; their click handlers and the resume
 * callback use a WidgetControl bound to a fixed widget app id to list its running instances and
 * log their ids or push new content to them. OnCreate builds the layout and then creates the
 * control. The handlers and OnResume all read the control from a static field, so they depend on
 * OnCreate having reached its last step. Program hands the widget type to NUIWidgetApplication and
 * starts it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Tizen.Applications;
using Tizen.NUI;
using Tizen.NUI.Components;
using Tizen.NUI.BaseComponents;

using static Tizen.Applications.WidgetControl;

namespace WidgetApp
{
    /// <summary>
    /// Each instance of this type handles one widget window; the lifecycle overrides call the base
    /// class first and then log at Warn level, as every other message here does.
    /// </summary>
    class MyWidget : Widget
    {
        private static string _logTag = "WidgetMulti";
        private Button exitButton = null;
        private Button setContentButton = null;
        private Button setTitleButton = null;
        private Button changeContentButton = null;
        private Button instanceIdButton = null;
        private Button getInstancesButton = null;
        /// <summary>
        /// Static, so one control is shared by every MyWidget instance, and each OnCreate replaces
        /// it.
        /// </summary>
        private static WidgetControl _control;
        /// <summary>
        /// Static like the control, so the most recent OnCreate sets the button size for all
        /// instances.
        /// </summary>
        private static int width;
        private static int height;

        /// <summary>
        /// Used only to build the WidgetControl, so the instances that the handlers see are those
        /// of this app id.
        /// </summary>
        private static string _widgetAppId = "org.tizen.example.WidgetMulti.Tizen";

        /// <summary>
        /// Splits the window into six equal horizontal bands and gives one button to each band,
        /// from top to bottom.
        /// </summary>
        protected override void OnCreate(string contentInfo, Window window)
        {
            Tizen.Log.Warn(_logTag, "OnCreate");
            width = window.WindowSize.Width;
            // Integer division drops the remainder, so a 360x361 window gives bands 60 high and
            // leaves one pixel unused at the bottom.
            height = window.WindowSize.Height / 6;
            try
            {
                // Inside the try, so an exception from the base setup is logged rather than
                // stopping the widget.
                base.OnCreate(contentInfo, window);

                //Exit Button
                exitButton = new Button();
                // Each button is placed at (0, height * index) and is the full window width, so
                // the tops of the six buttons run 0, 60, 120, 180, 240 and 300 for a band height
                // of 60.
                exitButton.Position = new Position(0, 0);
                exitButton.Size = new Size(width, height);
                exitButton.Text = "Exit Test";
                exitButton.Focusable = true;
                exitButton.Clicked += Exit_Clicked;
                window.Add(exitButton);

                //SetContent Button
                setContentButton = new Button();
                setContentButton.Position = new Position(0, height);
                setContentButton.Size = new Size(width, height);
                setContentButton.Text = "SetContent Test";
                setContentButton.Focusable = true;
                setContentButton.Clicked += SetContent_Clicked;
                window.Add(setContentButton);

                //SetTitle Button
                setTitleButton = new Button();
                setTitleButton.Position = new Position(0, height * 2);
                setTitleButton.Size = new Size(width, height);
                setTitleButton.Text = "SetTitle Test";
                setTitleButton.Focusable = true;
                setTitleButton.Clicked += SetTitle_Clicked;
                window.Add(setTitleButton);

                //ChangeContent Button
                changeContentButton = new Button();
                changeContentButton.Position = new Position(0, height * 3);
                changeContentButton.Size = new Size(width, height);
                changeContentButton.Text = "ChangeContent Test";
                changeContentButton.Focusable = true;
                changeContentButton.Clicked += ChangeContent_Clicked;
                window.Add(changeContentButton);

                //InstanceId Button
                instanceIdButton = new Button();
                instanceIdButton.Position = new Position(0, height * 4);
                instanceIdButton.Size = new Size(width, height);
                instanceIdButton.Text = "InstanceId Test";
                instanceIdButton.Focusable = true;
                instanceIdButton.Clicked += InstanceId_Clicked;
                window.Add(instanceIdButton);

                //GetInstances Button
                getInstancesButton = new Button();
                getInstancesButton.Position = new Position(0, height * 5);
                getInstancesButton.Size = new Size(width, height);
                getInstancesButton.Text = "GetInstances Test";
                getInstancesButton.Focusable = true;
                getInstancesButton.Clicked += GetInstances_Clicked;
                window.Add(getInstancesButton);

                // Created only after all six buttons have been added to the window; an exception
                // earlier in the block skips this assignment.
                _control = new WidgetControl(_widgetAppId);
            }
            catch (Exception err)
            {
                // The exception is logged and not rethrown, so any buttons added before the
                // failure stay on screen.
                Tizen.Log.Warn(_logTag, "exception " + err);
            }
        }

        /// <summary>
        /// Only writes a log line asking for the back key instead; the handler has no other effect.
        /// </summary>
        void Exit_Clicked(object sender, EventArgs e)
        {
            try
            {
                Tizen.Log.Warn(_logTag, "Exit Deprecated : please press back key");
            }
            catch (Exception err)
            {
                Tizen.Log.Warn(_logTag, "exception " + err);
            }
        }
        /// <summary>
        /// Like the Set Title handler below, it only logs a message and changes no content.
        /// </summary>
        void SetContent_Clicked(object sender, EventArgs e)
        {
            try
            {
                Tizen.Log.Warn(_logTag, "SetContent Deprecated");
            }
            catch (Exception err)
            {
                Tizen.Log.Warn(_logTag, "exception " + err);
            }
        }
        void SetTitle_Clicked(object sender, EventArgs e)
        {
            try
            {
                Tizen.Log.Warn(_logTag, "SetTitle Deprecated");
            }
            catch (Exception err)
            {
                Tizen.Log.Warn(_logTag, "exception " + err);
            }
        }

        void ChangePeriod_Clicked(object sender, EventArgs e)
        {
            try
            {
                IList<Instance> instanceList = _control.GetInstances() as IList<Instance>;

                Tizen.Log.Warn(_logTag, "instance count :" + instanceList.Count);
                if (instanceList.Count > 0)
                {
                    instanceList[0].ChangePeriod(2);
                }
                Tizen.Log.Warn(_logTag, "ChangePeriod done");
            }
            catch (Exception err)
            {
                Tizen.Log.Warn(_logTag, "exception " + err);
            }
        }

        /// <summary>
        /// Pushes one shared bundle, whose "key" entry is "ChangedData", to every instance that the
        /// control reports.
        /// </summary>
        void ChangeContent_Clicked(object sender, EventArgs e)
        {
            // This call is outside any try, unlike in the other handlers, so an exception thrown
            // here is not logged by this method.
            IList<Instance> instanceList = _control.GetInstances() as IList<Instance>;

            Bundle data = new Bundle();

            data.AddItem("key", "ChangedData");

            Tizen.Log.Warn(_logTag, "instance count :" + instanceList.Count);

            // The try sits inside the loop, so a failure on one instance is logged and the
            // remaining instances still receive the content.
            foreach (Instance instance in instanceList)
            {
                try
                {
                    // The same bundle object is passed to each instance, with true for the force
                    // argument.
                    instance.ChangeContent(data, true);
                }
                catch (Exception err)
                {
                    Tizen.Log.Warn(_logTag, "exception " + err);
                }
            }
            Tizen.Log.Warn(_logTag, "ChangeContent done");
        }

        void GetContent_Clicked(object sender, EventArgs e)
        {
            try
            {
                IList<Instance> instanceList = _control.GetInstances() as IList<Instance>;

                Tizen.Log.Warn(_logTag, "instance count :" + instanceList.Count);

                if (instanceList.Count > 0)
                {
                    Bundle data = instanceList[0].GetContent();
                    Tizen.Log.Warn(_logTag, "GetContent done");
                }
            }
            catch (Exception err)
            {
                Tizen.Log.Warn(_logTag, "exception " + err);
            }
        }

        /// <summary>
        /// Logs only the id of the first instance that the control returns; with an empty list,
        /// only the count of zero is logged.
        /// </summary>
        void InstanceId_Clicked(object sender, EventArgs e)
        {
            try
            {
                IList<Instance> instanceList = _control.GetInstances() as IList<Instance>;

                Tizen.Log.Warn(_logTag, "instance count :" + instanceList.Count);

                if (instanceList.Count > 0)
                {
                    Tizen.Log.Warn(_logTag, "InstanceId done : " + instanceList[0].Id);

                }
            }
            catch (Exception err)
            {
                Tizen.Log.Warn(_logTag, "exception " + err);
            }
        }

        /// <summary>
        /// Logs the count, then one id per instance in list order, then a done line; an empty list
        /// gives just a count of zero and the done line.
        /// </summary>
        void GetInstances_Clicked(object sender, EventArgs e)
        {
            try
            {
                IList<Instance> instanceList = _control.GetInstances() as IList<Instance>;

                Tizen.Log.Warn(_logTag, "instance count :" + instanceList.Count);

                foreach (Instance instance in instanceList)
                {
                    Tizen.Log.Warn(_logTag, "instance " + instance.Id);
                }
                Tizen.Log.Warn(_logTag, "GetInstances done");
            }
            catch (Exception err)
            {
                Tizen.Log.Warn(_logTag, "exception " + err);
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            Tizen.Log.Warn(_logTag, "OnPause");
        }

        /// <summary>
        /// Each resume pushes a bundle whose "key" entry is "data" to the first listed instance, so
        /// content set with the Change Content button is replaced there on the next resume.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            Tizen.Log.Warn(_logTag, "OnResume !!!!");

            // example
            IList<Instance> instanceList = _control.GetInstances() as IList<Instance>;
            Bundle data = new Bundle();
            data.AddItem("key", "data");
            try
            {
                Tizen.Log.Warn(_logTag, "instance count :" + instanceList.Count);
                // When no instances exist, nothing is sent and only the count is logged.
                if (instanceList.Count > 0)
                {
                    instanceList[0].ChangeContent(data, true);
                }
            }
            catch (Exception err)
            {
                Tizen.Log.Warn(_logTag, "exception " + err);
            }
        }

        protected override void OnResize(Window window)
        {
            base.OnResize(window);
            Tizen.Log.Warn(_logTag, "OnResize");
        }

        /// <summary>
        /// isForce arrives as an int and is logged as its number, not converted to a bool.
        /// </summary>
        protected override void OnUpdate(string contentInfo, int isForce)
        {
            base.OnUpdate(contentInfo, isForce);
            Tizen.Log.Warn(_logTag, "OnUpdate - isForce(" + isForce + ")");
        }

        /// <summary>
        /// Only the base handling and a log line run here; the buttons and the static control are
        /// not cleared.
        /// </summary>
        protected override void OnTerminate(string contentInfo, TerminationType type)
        {
            base.OnTerminate(contentInfo, type);
            Tizen.Log.Warn(_logTag, "OnTerminate");
        }
    }

    /// <summary>
    /// Creates the widget type that is passed to its constructor, which lets Main choose MyWidget.
    /// </summary>
    class Program : NUIWidgetApplication
    {
        public Program(Type type) : base(type)
        {
        }

        static void Main(string[] args)
        {
            // typeof(MyWidget) is the type used for each widget instance; Run then starts the
            // application with the command-line arguments.
            Program p = new Program(typeof(MyWidget));
            p.Run(args);
        }
    }
}
