// Stand-in for Tizen.Applications.WidgetControl: the running instances of a widget app wherever they run, reached through
// the device's widget service (WidgetService.cs); ChangeContent reaches the instance's OnUpdate on its program's loop.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Tizen.Applications
{
    public class WidgetControl
    {
        private readonly string _widgetId;

        public WidgetControl(string widgetId) => _widgetId = widgetId;

        public IEnumerable<Instance> GetInstances() => WidgetService.Instances(_widgetId).Select(id => new Instance(id)).ToList();

        public class Instance
        {
            internal Instance(string id) => Id = id;

            public string Id { get; }

            public void ChangeContent(Bundle data, bool force) => WidgetService.Send(Id, "update " + force + " " + string.Join(" ", data.Words));

            public void ChangePeriod(double period) => WidgetService.Send(Id, "period " + period.ToString(CultureInfo.InvariantCulture));

            public Bundle GetContent() => Bundle.Decode(WidgetService.Send(Id, "content"));
        }
    }
}
