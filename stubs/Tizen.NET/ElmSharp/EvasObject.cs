// Stand-in for ElmSharp's objects (EvasObject, Window, Conformant, Box, Label): no renderer, each keeps what is set on it; a window raises KeyUp for the keys grabbed on it.
using System;
using System.Collections.Generic;

namespace ElmSharp
{
    public abstract class EvasObject
    {
        protected EvasObject(EvasObject parent)
        {
            Parent = parent;
        }

        internal EvasObject Parent { get; }
        internal bool IsVisible { get; private set; }
        internal int Width { get; private set; }
        internal int Height { get; private set; }

        public double AlignmentX { get; set; }
        public double AlignmentY { get; set; }
        public double WeightX { get; set; }
        public double WeightY { get; set; }

        public void Show() => IsVisible = true;

        public void Resize(int w, int h)
        {
            Width = w;
            Height = h;
        }
    }

    public class Window : EvasObject
    {
        private readonly HashSet<string> _grabbedKeys = new HashSet<string>();

        /// <summary>
        /// Takes a size where ElmSharp's public Window constructor takes a name.
        /// </summary>
        internal Window(int width, int height) : base(null)
        {
            Resize(width, height);
        }

        public event EventHandler<EvasKeyEventArgs> KeyUp;

        /// <summary>
        /// The exclusive flag is ignored here; in EFL an exclusive grab also keeps the key from
        /// reaching other windows.
        /// </summary>
        public void KeyGrab(string keyname, bool exclusive) => _grabbedKeys.Add(keyname);

        // The host presses and releases a key on this window: only a grabbed key reaches the app.
        internal void PressKey(string keyName)
        {
            if (_grabbedKeys.Contains(keyName))
                KeyUp?.Invoke(this, new EvasKeyEventArgs(keyName));
        }
    }

    public class EvasKeyEventArgs : EventArgs
    {
        internal EvasKeyEventArgs(string keyName)
        {
            KeyName = keyName;
        }

        public string KeyName { get; }
    }

    public class Conformant : EvasObject
    {
        public Conformant(Window parent) : base(parent)
        {
        }

        internal EvasObject Content { get; private set; }

        public void SetContent(EvasObject content) => Content = content;
    }

    public class Box : EvasObject
    {
        public Box(EvasObject parent) : base(parent)
        {
        }

        internal List<EvasObject> Children { get; } = new List<EvasObject>();

        public void PackEnd(EvasObject content) => Children.Add(content);
    }

    public class Label : EvasObject
    {
        public Label(EvasObject parent) : base(parent)
        {
        }

        public string Text { get; set; }

        public Color Color { get; set; }
    }
}
