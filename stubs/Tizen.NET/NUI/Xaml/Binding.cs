// Stand-in for Tizen.NUI.Binding: a view's BindingContext (passed on to its children) and its bindings, each a
// property set from a path on the context ("Name" or "Name[i]") and set again when the context notifies that name;
// Command runs its action; BindableProperty is only named.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Input;

namespace Tizen.NUI.Binding
{
    public class BindableProperty
    {
    }

    public class Command : ICommand
    {
        private readonly Action<object> _execute;

        public Command(Action<object> execute) => _execute = execute;

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute(parameter);
    }
}

namespace Tizen.NUI.BaseComponents
{
    public partial class View
    {
        private readonly List<(PropertyInfo Property, string Path)> _bindings = new List<(PropertyInfo, string)>();
        private object _bindingContext;

        public object BindingContext
        {
            get => _bindingContext;
            set
            {
                if (_bindingContext is INotifyPropertyChanged old)
                    old.PropertyChanged -= OnContextChanged;
                _bindingContext = value;
                if (value is INotifyPropertyChanged source)
                    source.PropertyChanged += OnContextChanged;
                Apply(null);
                foreach (View child in Children)
                    child.BindingContext = value;
            }
        }

        internal void SetBinding(PropertyInfo property, string path)
        {
            _bindings.Add((property, path));
            Apply(path);
        }

        private void OnContextChanged(object sender, PropertyChangedEventArgs e) => Apply(e.PropertyName);

        // Sets the bound properties whose path starts with that name (all of them for null or "").
        private void Apply(string name)
        {
            if (_bindingContext == null)
                return;
            foreach ((PropertyInfo property, string path) in _bindings)
            {
                int bracket = path.IndexOf('[');
                string member = bracket < 0 ? path : path.Substring(0, bracket);
                if (!string.IsNullOrEmpty(name) && name != member)
                    continue;
                object value = _bindingContext.GetType().GetProperty(member).GetValue(_bindingContext);
                property.SetValue(this, bracket < 0 ? value : ((IList)value)[int.Parse(path.Substring(bracket + 1, path.Length - bracket - 2))]);
            }
        }
    }
}
