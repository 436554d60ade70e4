// Stand-in for Tizen.Applications.ComponentBased.Common.ServiceComponent: a component without a window,
// driven by NUIComponentApplication (created, started by each app control that reaches it, destroyed at the end).
namespace Tizen.Applications.ComponentBased.Common
{
    public abstract class ServiceComponent
    {
        public string ComponentId { get; internal set; }

        public virtual bool OnCreate() => true;

        public virtual void OnStartCommand(AppControl appControl, bool restarted)
        {
        }

        public virtual void OnDestroy()
        {
        }
    }
}
