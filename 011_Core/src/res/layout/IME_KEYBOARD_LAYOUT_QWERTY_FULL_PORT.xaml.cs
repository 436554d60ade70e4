using System;
using System.Runtime.CompilerServices;
using Specific = global::System.Action<global::Tizen.NUI.BaseComponents.View, global::Tizen.NUI.Binding.BindableProperty, object>;
using global::Tizen.NUI;
using global::Tizen.NUI.BaseComponents;
using global::Tizen.NUI.Binding;
using global::Tizen.NUI.Components;
using global::Tizen.NUI.Xaml;


namespace IMESample
{
    public partial class IME_KEYBOARD_LAYOUT_QWERTY_FULL_PORT : global::Tizen.NUI.BaseComponents.View
    {
        public IME_KEYBOARD_LAYOUT_QWERTY_FULL_PORT()
        {
            this.InitializeComponent();
            this.BindingContext = MainViewModel.Instance;
        }
    }
}
