// Stand-in for Tizen.NUI.Window and Key: a window keeps its size, color and views (the screen window has the device's
// screen size, Tizen's screen.width and screen.height keys in information.ini, 1080x1920 when absent; 72 DPI); the host's
// "key", "click" and "tap" lines act on it (a KeyEvent Down then Up; a Button's Clicked).
using System;
using System.Collections.Generic;
using System.Linq;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

namespace Tizen.NUI
{
    public class Key
    {
        internal Key(string name, StateType state)
        {
            KeyPressedName = name;
            State = state;
        }

        public enum StateType
        {
            Down,
            Up,
        }

        public string KeyPressedName { get; }
        public StateType State { get; }
    }

    public partial class Window : BaseHandle
    {
        private static Window _instance;
        private readonly View _root = new View();

        internal Window(int width, int height) => WindowSize = new Size2D(width, height);

        public class KeyEventArgs : EventArgs
        {
            internal KeyEventArgs(Key key) => Key = key;

            public Key Key { get; }
        }

        public static Window Instance => _instance ??= new Window(Screen("width", 1080), Screen("height", 1920));

        public event EventHandler<KeyEventArgs> KeyEvent;

        public Size2D WindowSize { get; set; }
        public Size Size => new Size(WindowSize.Width, WindowSize.Height);
        public Vector2 Dpi => new Vector2(72, 72);
        public Color BackgroundColor { get; set; }

        public void Add(View view) => _root.Add(view);

        public void Remove(View view) => _root.Remove(view);

        private static int Screen(string side, int absent) => Tizen.System.Information.TryGetValue("http://tizen.org/feature/screen." + side, out int size) ? size : absent;

        internal void PressKey(string name)
        {
            KeyEvent?.Invoke(this, new KeyEventArgs(new Key(name, Key.StateType.Down)));
            KeyEvent?.Invoke(this, new KeyEventArgs(new Key(name, Key.StateType.Up)));
        }

        // The first Button whose Text is the text, or null.
        internal Button FindButton(string text) => Buttons(_root).FirstOrDefault(b => b.Text == text);

        // The topmost Button (the last one drawn) whose box, Positions summed over its parents, holds the point; or null.
        internal Button ButtonAt(float x, float y) => Buttons(_root).LastOrDefault(b => Holds(b, x, y));

        // The Buttons in drawing order: a view before its children, a child before its later siblings.
        private static IEnumerable<Button> Buttons(View view)
        {
            foreach (View child in view.Children)
            {
                if (child is Button button)
                    yield return button;
                foreach (Button inner in Buttons(child))
                    yield return inner;
            }
        }

        private static bool Holds(View view, float x, float y)
        {
            for (View v = view; v != null; v = v.Parent)
            {
                x -= v.Position.X;
                y -= v.Position.Y;
            }
            return x >= 0 && y >= 0 && x < view.Size.Width && y < view.Size.Height;
        }
    }
}
