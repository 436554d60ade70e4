// Stand-in for Tizen.Uix.InputMethod.InputMethodEditor: the host prints the text the IME commits and the keys it sends.
using Tizen.Applications;

namespace Tizen.Uix.InputMethod
{
    public enum KeyCode
    {
        BackSpace,
        Return,
    }

    public enum KeyMask
    {
        Pressed,
    }

    public static class InputMethodEditor
    {
        public static void Commit(string str) => Host.Print("commit " + str);

        public static void SendKeyEvent(KeyCode keyCode, KeyMask keyMask, bool forwardKey = false) => Host.Print("key " + keyCode);
    }
}
