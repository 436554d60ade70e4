// Stand-in for Tizen.NUI's views (BaseHandle, View, TextLabel, Button, FocusManager, Animation): no renderer; a view keeps
// what is set on it and its children; the host's "click"/"tap" lines reach the Buttons (see NUIApplication.cs).
using System;
using System.Collections.Generic;
using Tizen.NUI.BaseComponents;

namespace Tizen.NUI
{
    // "if (handle)": true for a live object.
    public class BaseHandle
    {
        /// <summary>
        /// Tizen.NUI also counts a handle with no native body, as after Dispose, as false; this
        /// stub tests only for null.
        /// </summary>
        public static bool operator true(BaseHandle handle) => handle is not null;

        public static bool operator false(BaseHandle handle) => handle is null;
    }

    public class FocusManager
    {
        public static FocusManager Instance { get; } = new FocusManager();

        internal View CurrentFocusView { get; private set; }

        /// <summary>
        /// Any non-null view is accepted here, while Tizen.NUI returns false for a view that is not
        /// focusable or not on the window.
        /// </summary>
        public bool SetCurrentFocusView(View view)
        {
            CurrentFocusView = view;
            return view != null;
        }
    }

    // Keeps the keyframes it is given; Play and Stop only mark it, nothing draws them.
    public class Animation : BaseHandle
    {
        private readonly List<(View Target, string Property, object Value, int Start, int End)> _keyFrames = new List<(View, string, object, int, int)>();

        public Animation(int durationMilliSeconds) => Duration = durationMilliSeconds;

        public enum EndActions
        {
            Discard,
        }

        public int Duration { get; }
        public bool Looping { get; set; }
        public EndActions EndAction { get; set; }
        internal bool Stopped { get; private set; }

        public void AnimateTo(View target, string property, object destinationValue, int startTime, int endTime) => _keyFrames.Add((target, property, destinationValue, startTime, endTime));

        public void Play() => Stopped = false;

        public void Stop() => Stopped = true;
    }
}

namespace Tizen.NUI.BaseComponents
{
    public partial class View : BaseHandle, IDisposable
    {
        private readonly List<View> _children = new List<View>();

        internal View Parent { get; private set; }
        internal IReadOnlyList<View> Children => _children;

        public Position Position { get; set; } = new Position(0, 0);
        public Size Size { get; set; } = new Size(0, 0);
        public Position ParentOrigin { get; set; } = new Position(0, 0);
        public Position PivotPoint { get; set; } = new Position(0, 0);
        public bool PositionUsesPivotPoint { get; set; }
        public Color BackgroundColor { get; set; }
        public bool Focusable { get; set; }
        public View LeftFocusableView { get; set; }
        public View RightFocusableView { get; set; }
        public View UpFocusableView { get; set; }
        public View DownFocusableView { get; set; }

        public Position2D Position2D
        {
            get => new Position2D((int)Position.X, (int)Position.Y);
            set => Position = new Position(value.X, value.Y);
        }

        public Size2D Size2D
        {
            get => new Size2D((int)Size.Width, (int)Size.Height);
            set => Size = new Size(value.Width, value.Height);
        }

        public void Add(View child)
        {
            child.Parent?.Remove(child);
            _children.Add(child);
            child.Parent = this;
        }

        public void Remove(View child)
        {
            if (_children.Remove(child))
                child.Parent = null;
        }

        /// <summary>
        /// Only detaches the view from its parent, unlike Tizen.NUI, which also frees the native
        /// object.
        /// </summary>
        public void Dispose() => Parent?.Remove(this);
    }

    public partial class TextLabel : View
    {
        public TextLabel()
        {
        }

        public TextLabel(string text) => Text = text;

        public string Text { get; set; } = "";
        public string FontFamily { get; set; }
        public bool MultiLine { get; set; }
        public float PointSize { get; set; }
        public Color TextColor { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }

        // The text's size on one line at the screen's 72 DPI (1 pt = 1 px): glyphs 0.6 em wide, lines 1.2 em high.
        public Size2D NaturalSize2D => new Size2D((int)MathF.Round(Text.Length * PointSize * 0.6f), (int)MathF.Round(PointSize * 1.2f));
    }
}

namespace Tizen.NUI.Components
{
    public class ClickedEventArgs : EventArgs
    {
    }

    public partial class Button : View
    {
        public string Text { get; set; } = "";
        public float PointSize { get; set; }
        public float CornerRadius { get; set; }

        public event EventHandler<ClickedEventArgs> Clicked;

        internal void Click() => Clicked?.Invoke(this, new ClickedEventArgs());
    }
}
