/*
 * Builds this view from its compiled XAML layout and binds it to MainViewModel.Instance.
 */
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Binding;
using Tizen.NUI.Xaml;

namespace IMESample
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IME_KEYBOARD_LAYOUT_QWERTY_FULL_LAND : View
    {
        public IME_KEYBOARD_LAYOUT_QWERTY_FULL_LAND()
        {
            InitializeComponent();
            // Set once the XAML elements exist, so their bindings resolve against this context.
            BindingContext = MainViewModel.Instance;
        }
    }
}
