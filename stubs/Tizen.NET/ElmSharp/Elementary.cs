// Stand-in for ElmSharp.Elementary and ElmSharp.Color: there is no toolkit to start, so Initialize and ThemeOverlay only note that they were called.
namespace ElmSharp
{
    public static class Elementary
    {
        internal static bool IsInitialized { get; private set; }

        internal static bool HasThemeOverlay { get; private set; }

        public static void Initialize() => IsInitialized = true;

        public static void ThemeOverlay() => HasThemeOverlay = true;
    }

    public struct Color
    {
        public static readonly Color White = new Color(255, 255, 255, 255);

        internal Color(int r, int g, int b, int a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        internal int R { get; }
        internal int G { get; }
        internal int B { get; }
        internal int A { get; }
    }
}
