// Stand-in for Tizen.Applications.DirectoryInfo: the app's folders, under its folder in out/.
namespace Tizen.Applications
{
    public class DirectoryInfo
    {
        private readonly ApplicationInfo _app = ApplicationInfo.Own;

        public string Data => _app.Folder("data/");
        public string Cache => _app.Folder("cache/");
        public string Resource => _app.Folder("res/");
        public string SharedData => _app.SharedDataPath;
        public string SharedResource => _app.SharedResourcePath;
        public string SharedTrusted => _app.SharedTrustedPath;
        public string ExternalData => _app.Folder("external/data/");
        public string ExternalCache => _app.Folder("external/cache/");
        public string ExternalSharedData => _app.ExternalSharedDataPath;
        public string ExpansionPackageResource => _app.Folder("res/expansion/");
    }
}
