using Tizen.NUI;
using Tizen.NUI.Components;

namespace EventListener
{
    // The shared app: an NUI application whose window holds an Exit button that tells the AppEvent.
    public class App : NUIApplication
    {
        public interface IAppEvent
        {
            void OnButtonPressed();
        }

        public IAppEvent AppEvent { get; set; }

        protected override void OnCreate()
        {
            base.OnCreate();
            var exitButton = new Button
            {
                Text = "Exit",
                Size = new Size(400, 100),
                Position = new Position(340, 910),
            };
            exitButton.Clicked += (sender, e) => AppEvent?.OnButtonPressed();
            Window.Instance.Add(exitButton);
        }
    }
}
