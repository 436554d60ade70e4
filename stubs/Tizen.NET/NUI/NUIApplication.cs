// Stand-in for Tizen.NUI.NUIApplication, NUIWidgetApplication and Widget: the UI life cycle of Application.cs plus the
// host's "key NAME", "click TEXT", "tap X Y" on the app's window; a widget app creates its one widget instance at
// launch (a 360x360 window, the launch extras as its content), makes it known to the device's widget service, passes
// pause/resume/exit on, resizes it on "resize W H" and updates it on "update true|false [key value]...".
using System;
using System.Globalization;
using Tizen.Applications;
using Tizen.NUI.Components;

namespace Tizen.NUI
{
    public class NUIApplication : UIApplication
    {
        // The window that the host's key, click and tap lines reach.
        internal virtual Window EventWindow => Window.Instance;

        internal override bool HandleEvent(string verb, string[] words)
        {
            Button button;
            switch (verb)
            {
                case "key":
                    EventWindow.PressKey(words[0]);
                    return true;
                case "click":
                    button = EventWindow.FindButton(string.Join(" ", words));
                    break;
                case "tap":
                    button = EventWindow.ButtonAt(float.Parse(words[0], CultureInfo.InvariantCulture), float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                default:
                    return base.HandleEvent(verb, words);
            }
            if (button == null)
                Host.Print("no button for: " + verb + " " + string.Join(" ", words));
            button?.Click();
            return true;
        }
    }

    public class NUIWidgetApplication : NUIApplication, IWidgetInstance
    {
        private readonly Type _widgetType;
        private Widget _widget;

        public NUIWidgetApplication(Type widgetType) => _widgetType = widgetType;

        internal override Window EventWindow => _widget?.Window ?? base.EventWindow;

        internal override void Launch(ReceivedAppControl appControl, string componentId)
        {
            if (_widget != null)
            {
                base.Launch(appControl, componentId);
                return;
            }
            // Creates only one instance per app here, whereas Tizen's NUIWidgetApplication creates
            // a Widget for each instance that a widget viewer adds.
            _widget = (Widget)Activator.CreateInstance(_widgetType);
            WidgetService.Serve(this);
            _widget.Create(appControl.ExtraData.ToBundle().Encode(), new Window(WidgetService.Size.Width, WidgetService.Size.Height));
        }

        string IWidgetInstance.Content => _widget.ContentInfo;

        void IWidgetInstance.Update(Bundle content, bool force) => _widget.Update(content.Encode(), force);

        internal override void Foreground()
        {
            base.Foreground();
            _widget?.Resume();
        }

        internal override void Background()
        {
            _widget?.Pause();
            base.Background();
        }

        internal override void Terminate()
        {
            _widget?.Terminate();
            base.Terminate();
        }

        internal override bool HandleEvent(string verb, string[] words)
        {
            if (verb != "resize" || _widget == null)
                return base.HandleEvent(verb, words);
            _widget.Resize(int.Parse(words[0]), int.Parse(words[1]));
            return true;
        }
    }

    public abstract class Widget
    {
        public enum TerminationType
        {
            Permanent,
            Temporary,
        }

        internal Window Window { get; private set; }
        internal string ContentInfo { get; private set; }

        public void SetContentInfo(string contentInfo)
        {
            ContentInfo = contentInfo;
            WidgetService.ContentSet(contentInfo);
        }

        protected virtual void OnCreate(string contentInfo, Window window)
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnResize(Window window)
        {
        }

        protected virtual void OnUpdate(string contentInfo, int force)
        {
        }

        protected virtual void OnTerminate(string contentInfo, TerminationType type)
        {
        }

        internal void Create(string contentInfo, Window window)
        {
            ContentInfo = contentInfo;
            Window = window;
            OnCreate(contentInfo, window);
        }

        internal void Pause() => OnPause();

        internal void Resume() => OnResume();

        internal void Resize(int width, int height)
        {
            Window.WindowSize = new Size2D(width, height);
            OnResize(Window);
        }

        internal void Update(string contentInfo, bool force)
        {
            ContentInfo = contentInfo;
            OnUpdate(contentInfo, force ? 1 : 0);
        }

        /// <summary>
        /// Always reports Temporary here; Tizen's widget framework passes Permanent when the widget
        /// instance is removed for good.
        /// </summary>
        internal void Terminate() => OnTerminate(ContentInfo, TerminationType.Temporary);
    }
}
