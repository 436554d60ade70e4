// Stand-in for Tizen.Applications.WidgetApplication and WidgetBase: at launch the app creates its one widget instance of the given
// type (content: the launch extras as a Bundle; a 360x360 ElmSharp window), known to the device's widget service; pause/resume,
// "resize W H", "update true|false [key value]...", "key NAME" and the end reach it.
using System;
using ElmSharp;

namespace Tizen.Applications
{
    public enum WidgetDestroyType
    {
        Permanent,
        Temporary,
    }

    public abstract class WidgetBase
    {
        public Window Window { get; } = new Window(WidgetService.Size.Width, WidgetService.Size.Height);

        public virtual void OnCreate(Bundle content, int w, int h)
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnResize(int w, int h)
        {
        }

        public virtual void OnUpdate(Bundle content, bool isForce)
        {
        }

        public virtual void OnDestroy(WidgetDestroyType reason, Bundle content)
        {
        }
    }

    public class WidgetApplication : UIApplication, IWidgetInstance
    {
        private readonly Type _widgetType;
        private WidgetBase _instance;
        private Bundle _content;

        public WidgetApplication(Type widgetType)
        {
            _widgetType = widgetType;
        }

        // The launch creates the instance; a later app control is the app's own.
        internal override void Launch(ReceivedAppControl appControl, string componentId)
        {
            if (_instance != null)
            {
                base.Launch(appControl, componentId);
                return;
            }
            _content = appControl.ExtraData.ToBundle();
            _instance = (WidgetBase)Activator.CreateInstance(_widgetType);
            WidgetService.Serve(this);
            _instance.OnCreate(_content, _instance.Window.Width, _instance.Window.Height);
        }

        string IWidgetInstance.Content => _content.Encode();

        void IWidgetInstance.Update(Bundle content, bool force) => _instance.OnUpdate(_content = content, force);

        internal override void Foreground()
        {
            base.Foreground();
            _instance.OnResume();
        }

        internal override void Background()
        {
            _instance.OnPause();
            base.Background();
        }

        // The app ends, not the viewer: the instance goes for now, with its content.
        internal override void Terminate()
        {
            _instance.OnDestroy(WidgetDestroyType.Temporary, _content);
            base.Terminate();
        }

        internal override bool HandleEvent(string verb, string[] words)
        {
            switch (verb)
            {
                case "resize" when words.Length == 2:
                    int w = int.Parse(words[0]);
                    int h = int.Parse(words[1]);
                    _instance.Window.Resize(w, h);
                    _instance.OnResize(w, h);
                    return true;
                case "key" when words.Length == 1:
                    _instance.Window.PressKey(words[0]);
                    return true;
            }
            return base.HandleEvent(verb, words);
        }
    }
}
