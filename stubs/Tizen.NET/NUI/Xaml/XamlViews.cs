// Stand-in for the NUI members that the XAML layouts set: ImageView (keeps its ResourceUrl, draws nothing), Extents,
// a View's cell alignments, a Button's text style, state and Command (a tap executes it with its CommandParameter).
using System.Windows.Input;
using Tizen.NUI.BaseComponents;

namespace Tizen.NUI
{
    public class Extents
    {
        public Extents(ushort start, ushort end, ushort top, ushort bottom)
        {
            Start = start;
            End = end;
            Top = top;
            Bottom = bottom;
        }

        public ushort Start { get; }
        public ushort End { get; }
        public ushort Top { get; }
        public ushort Bottom { get; }
    }
}

namespace Tizen.NUI.BaseComponents
{
    public partial class View
    {
        public HorizontalAlignment CellHorizontalAlignment { get; set; }
        public VerticalAlignment CellVerticalAlignment { get; set; }
        public bool IsEnabled { get; set; } = true;
    }

    public class ImageView : View
    {
        public string ResourceUrl { get; set; }
    }
}

namespace Tizen.NUI.Components
{
    public partial class Button
    {
        public Button() => Clicked += (sender, e) => Command?.Execute(CommandParameter);

        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
        public bool IsSelectable { get; set; }
        public HorizontalAlignment TextAlignment { get; set; }
        public Color TextColor { get; set; }
        public Extents TextPadding { get; set; }
    }
}
