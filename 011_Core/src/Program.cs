using Tizen.NUI;

namespace IMESample
{
    // The keyboard program: shows on the window the FULL layout that fits its orientation, bound to MainViewModel.Instance.
    internal class Program : NUIApplication
    {
        protected override void OnCreate()
        {
            base.OnCreate();
            Size2D size = Window.Instance.WindowSize;
            Window.Instance.Add(size.Width < size.Height ? new IME_KEYBOARD_LAYOUT_QWERTY_FULL_PORT() : new IME_KEYBOARD_LAYOUT_QWERTY_FULL_LAND());
        }

        private static void Main(string[] args) => new Program().Run(args);
    }
}
