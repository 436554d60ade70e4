/*
 * Builds a keyboard layout view from its XAML markup and sets MainViewModel.Instance as its
 * binding context.
 */
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Binding;
using Tizen.NUI.Components;
using Tizen.NUI.Xaml;

namespace IMESample
{
    public partial class IME_KEYBOARD_LAYOUT_QWERTY_FULL_PORT : View
    {
        public IME_KEYBOARD_LAYOUT_QWERTY_FULL_PORT()
        {
            this.InitializeComponent();
            // Bindings declared in the markup, loaded just above, take their values from this
            // object.
            this.BindingContext = MainViewModel.Instance;
        }
    }
}
