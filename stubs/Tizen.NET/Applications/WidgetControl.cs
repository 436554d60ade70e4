// Stand-in for Tizen.Applications.WidgetControl: in-process only, the instances of a widget app are the NUI widget
// instances running in this program when it is that app; ChangeContent reaches the instance's OnUpdate on the app's loop.
using System.Collections.Generic;
using System.Linq;
using Tizen.NUI;

namespace Tizen.Applications
{
    public class WidgetControl
    {
        private readonly string _widgetId;

        public WidgetControl(string widgetId) => _widgetId = widgetId;

        public IEnumerable<Instance> GetInstances() => Widget.Running.Where(w => _widgetId == ApplicationInfo.Own.ApplicationId).Select(w => new Instance(w)).ToList();

        public class Instance
        {
            private readonly Widget _widget;

            internal Instance(Widget widget) => _widget = widget;

            public string Id => _widget.Id;

            public void ChangeContent(Bundle data, bool force)
            {
                string contentInfo = data.Encode();
                Host.Post(() => _widget.Update(contentInfo, force));
            }

            public void ChangePeriod(double period) => _widget.Period = period;

            public Bundle GetContent() => Bundle.Decode(_widget.ContentInfo);
        }
    }
}
