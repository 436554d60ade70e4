// What the Tizen XAML tool generates from IME_KEYBOARD_LAYOUT_QWERTY_FULL_LAND.xaml: the fields of its x:Name elements and InitializeComponent,
// which loads the embedded layout onto the view.
using Tizen.NUI.Components;
using Tizen.NUI.Xaml;

namespace IMESample
{
    public partial class IME_KEYBOARD_LAYOUT_QWERTY_FULL_LAND
    {
        private Button shift_button, backspace_button, layout_button, space_button, enter_button;

        private void InitializeComponent() => this.LoadFromXaml(typeof(IME_KEYBOARD_LAYOUT_QWERTY_FULL_LAND));
    }
}
