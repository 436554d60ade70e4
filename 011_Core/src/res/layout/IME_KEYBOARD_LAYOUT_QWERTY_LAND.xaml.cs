/*
 * Builds a view from its XAML markup, then binds it to MainViewModel.Instance.
 */
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;
using Tizen.NUI.Binding;
using Tizen.NUI.Xaml;

namespace IMESample {
    public partial class IME_KEYBOARD_LAYOUT_QWERTY_LAND : View {
        public IME_KEYBOARD_LAYOUT_QWERTY_LAND() {
            InitializeComponent();
            // Set after InitializeComponent, so the child elements created from the XAML exist and
            // inherit this context.
            BindingContext = MainViewModel.Instance;
        }
    }
}
