// Stand-in for Tizen.NUI.NUIComponentApplication and NUIFrameComponent: an app of frame and service components,
// each created when an app control first reaches it, restarted by a later one, stopped and destroyed at the end.
using System;
using System.Collections.Generic;
using System.Linq;
using Tizen.Applications;
using Tizen.Applications.ComponentBased.Common;

namespace Tizen.NUI
{
    public class NUIComponentApplication : Application
    {
        private readonly IDictionary<Type, string> _components;
        private readonly Dictionary<string, object> _created = new Dictionary<string, object>();

        public NUIComponentApplication(IDictionary<Type, string> typeInfo) => _components = typeInfo;

        // The component of that id (null: the first one) gets the app control, created first if it is not yet.
        internal override void Launch(ReceivedAppControl appControl, string componentId)
        {
            var entry = componentId == null ? _components.First() : _components.FirstOrDefault(c => c.Value == componentId);
            if (entry.Key == null)
            {
                Host.Print("no component " + componentId);
                return;
            }
            bool restarted = _created.TryGetValue(entry.Value, out object component);
            if (!restarted)
            {
                component = Activator.CreateInstance(entry.Key);
                bool created;
                if (component is NUIFrameComponent newFrame)
                {
                    newFrame.ComponentId = entry.Value;
                    created = newFrame.OnCreate();
                }
                else
                {
                    var service = (ServiceComponent)component;
                    service.ComponentId = entry.Value;
                    created = service.OnCreate();
                }
                if (!created)
                    return;
                _created.Add(entry.Value, component);
            }
            if (component is NUIFrameComponent frame)
            {
                frame.OnStart(appControl, restarted);
                frame.SetResumed(IsResumed);
            }
            else
            {
                ((ServiceComponent)component).OnStartCommand(appControl, restarted);
            }
        }

        internal override void Foreground() => _created.Values.OfType<NUIFrameComponent>().ToList().ForEach(f => f.SetResumed(true));

        internal override void Background() => _created.Values.OfType<NUIFrameComponent>().ToList().ForEach(f => f.SetResumed(false));

        internal override void Terminate()
        {
            foreach (object component in _created.Values)
            {
                if (component is NUIFrameComponent frame)
                {
                    frame.SetResumed(false);
                    frame.OnStop();
                    frame.OnDestroy();
                }
                else
                {
                    ((ServiceComponent)component).OnDestroy();
                }
            }
            _created.Clear();
            base.Terminate();
        }
    }

    public abstract class NUIFrameComponent
    {
        private bool _resumed;

        public string ComponentId { get; internal set; }

        public virtual bool OnCreate() => true;

        public virtual void OnStart(AppControl appControl, bool restarted)
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroy()
        {
        }

        internal void SetResumed(bool resumed)
        {
            if (_resumed == resumed)
                return;
            _resumed = resumed;
            if (resumed)
                OnResume();
            else
                OnPause();
        }
    }
}
