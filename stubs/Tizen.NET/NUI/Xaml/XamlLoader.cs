// Stand-in for Tizen.NUI.Xaml's loader (what InitializeComponent calls) and XamlCompilation: reads the view's embedded
// <Class>.xaml onto it; elements become objects, attributes set properties by reflection from their text or bind them
// ("{Binding Path}"), an Owner.Property element sets that property, x:Name fills the root's field of that name.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Tizen.NUI.BaseComponents;

namespace Tizen.NUI.Xaml
{
    public enum XamlCompilationOptions
    {
        Compile,
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) => XamlCompilationOptions = xamlCompilationOptions;

        public XamlCompilationOptions XamlCompilationOptions { get; }
    }

    public static class Extensions
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";

        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            using (Stream stream = callingType.Assembly.GetManifestResourceStream(callingType.Name + ".xaml"))
                Fill(view, XElement.Load(stream), view);
            return view;
        }

        private static void Fill(object target, XElement element, object root)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (attribute.Name == X + "Name")
                    root.GetType().GetField(attribute.Value, BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(root, target);
                if (attribute.Name.Namespace == X)
                    continue;
                PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName);
                if (attribute.Value.StartsWith("{Binding "))
                    ((View)target).SetBinding(property, attribute.Value.Substring(9).TrimEnd('}').Trim());
                else
                    property.SetValue(target, Convert(attribute.Value, property.PropertyType));
            }
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains('.'))
                    target.GetType().GetProperty(name.Substring(name.IndexOf('.') + 1)).SetValue(target, Create(child.Elements().Single(), root));
                else
                    ((View)target).Add((View)Create(child, root));
            }
        }

        // The default namespace holds the NUI views; a "clr-namespace:NS;..." prefix names the namespace of the type.
        private static object Create(XElement element, object root)
        {
            string ns = element.Name.NamespaceName;
            string[] names = ns.StartsWith("clr-namespace:") ? new[] { ns.Substring(14).Split(';')[0] } : new[] { "Tizen.NUI.BaseComponents", "Tizen.NUI" };
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => names.Select(n => a.GetType(n + "." + element.Name.LocalName))).First(t => t != null);
            object created = Activator.CreateInstance(type);
            Fill(created, element, root);
            return created;
        }

        // Text to a value: numbers, bools and enums parsed; "#RRGGBB" a colour; a name a static member of the type
        // (Color.Black); "a,b,..." the type's constructor that takes as many values.
        private static object Convert(string text, Type type)
        {
            if (type == typeof(string) || type == typeof(object))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type.IsPrimitive)
                return global::System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            if (text.StartsWith("#"))
                return new Color(Hex(text, 1), Hex(text, 3), Hex(text, 5), 1);
            PropertyInfo named = type.GetProperty(text, BindingFlags.Public | BindingFlags.Static);
            if (named != null)
                return named.GetValue(null);
            string[] parts = text.Split(',');
            ConstructorInfo constructor = type.GetConstructors().First(c => c.GetParameters().Length >= parts.Length && c.GetParameters().Count(p => !p.IsOptional) <= parts.Length);
            return constructor.Invoke(constructor.GetParameters().Select((p, i) => i < parts.Length ? Convert(parts[i].Trim(), p.ParameterType) : p.DefaultValue).ToArray());
        }

        private static float Hex(string text, int start) => int.Parse(text.Substring(start, 2), NumberStyles.HexNumber) / 255f;
    }
}
