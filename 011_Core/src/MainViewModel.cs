using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Tizen.Applications;
using Tizen.NUI.Binding;
using Tizen.Uix.InputMethod;

namespace IMESample
{
    // The keyboard behind the layouts: the 26 keys show the letters (either case) or a page of symbols; a key commits
    // its text to the input method, shift switches the case (the symbol page: SymText), the layout key switches letters
    // and symbols (LayoutString names the other set), backspace and return send those keys.
    public class MainViewModel : INotifyPropertyChanged
    {
        private const string Letters = "qwertyuiopasdfghjklzxcvbnm";
        private static readonly string[] Symbols = { "1234567890@#$%&-+()*\"':;!?", "~`|•√π÷×¶∆£€¥^°={}\\<>_©®[]" };
        private readonly string _images = Application.Current?.DirectoryInfo.Resource + "images/";
        private bool _upper;
        private int _page = -1;

        public MainViewModel()
        {
            PressButton = new Command(text => InputMethodEditor.Commit((string)text));
            ShiftButton = new Command(_ => Show(_page < 0 ? !_upper : _upper, _page < 0 ? -1 : 1 - _page));
            LayoutButton = new Command(_ => Show(_upper, _page < 0 ? 0 : -1));
            BackSpaceButton = new Command(_ => InputMethodEditor.SendKeyEvent(KeyCode.BackSpace, KeyMask.Pressed));
            ReturnButton = new Command(_ => InputMethodEditor.SendKeyEvent(KeyCode.Return, KeyMask.Pressed));
            Show(false, -1);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public static MainViewModel Instance { get; } = new MainViewModel();

        public string[] MainLabel { get; private set; }
        public string SymText => _page < 0 ? "" : _page + 1 + "/2";
        public string LayoutString => _page < 0 ? "?123" : "abc";
        public string ShiftImage => _page < 0 ? _images + (_upper ? "shift_on.png" : "shift.png") : "";
        public string BackSpaceImage => _images + "backspace.png";
        public string SpaceImage => _images + "space.png";
        public string ReturnImage => _images + "return.png";
        public ICommand PressButton { get; }
        public ICommand ShiftButton { get; }
        public ICommand BackSpaceButton { get; }
        public ICommand LayoutButton { get; }
        public ICommand ReturnButton { get; }

        // Shows the letters (page -1, upper or lower case) or a page of symbols; every bound property may change.
        private void Show(bool upper, int page)
        {
            _upper = upper;
            _page = page;
            string keys = page >= 0 ? Symbols[page] : upper ? Letters.ToUpperInvariant() : Letters;
            MainLabel = keys.Select(c => c.ToString()).ToArray();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        }
    }
}
