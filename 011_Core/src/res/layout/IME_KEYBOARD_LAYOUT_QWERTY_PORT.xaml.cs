/*
 * Loads this view's markup through InitializeComponent, then binds its elements to
 * MainViewModel.Instance.
 */
namespace IMESample
{
    public partial class IME_KEYBOARD_LAYOUT_QWERTY_PORT : Tizen.NUI.BaseComponents.View
    {
        public IME_KEYBOARD_LAYOUT_QWERTY_PORT()
        {
            InitializeComponent();
            this.BindingContext = MainViewModel.Instance;
        }
    }
}
