// Stand-in for Tizen.Applications.ApplicationInfo: read from the tizen-manifest.xml of an app folder in
// out/ (the stand-in device's app folder, where the programs side by side are the installed apps).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Tizen.Applications
{
    public class ApplicationInfo
    {
        private readonly XElement _app;
        private readonly string _root;

        internal ApplicationInfo(string root)
        {
            _root = root;
            var manifest = XElement.Load(Path.Combine(root, "tizen-manifest.xml"));
            _app = manifest.Elements().First(e => e.Name.LocalName.EndsWith("-application"));
            PackageId = (string)manifest.Attribute("package");
            Privileges = manifest.Descendants().Where(e => e.Name.LocalName == "privilege").Select(e => e.Value).ToList();
        }

        internal static ApplicationInfo Own { get; } = new ApplicationInfo(AppContext.BaseDirectory);

        // The device's app folder: out/, where this program's own folder is.
        internal static string Apps { get; } = Path.GetDirectoryName(Path.GetFullPath(AppContext.BaseDirectory).TrimEnd('/'));

        // The installed app of that id (a folder of out/ with its manifest), or null.
        internal static ApplicationInfo Find(string applicationId)
        {
            return Directory.GetDirectories(Apps).Where(d => File.Exists(Path.Combine(d, "tizen-manifest.xml")))
                .Select(d => new ApplicationInfo(d + "/")).FirstOrDefault(a => a.ApplicationId == applicationId);
        }

        internal IList<string> Privileges { get; }

        internal IEnumerable<XElement> Components => _app.Elements().Where(e => e.Name.LocalName.EndsWith("-component"));

        internal string Folder(string folder) => Path.Combine(_root, folder);

        public string ApplicationId => (string)_app.Attribute("appid");
        public string PackageId { get; }
        public string Label => (string)_app.Elements().FirstOrDefault(e => e.Name.LocalName == "label") ?? "";
        public string ApplicationType => (string)_app.Attribute("type");
        public string ExecutablePath => Folder((string)_app.Attribute("exec"));
        public string IconPath => Folder("shared/res/" + ((string)_app.Elements().FirstOrDefault(e => e.Name.LocalName == "icon") ?? ""));
        public bool IsNoDisplay => (bool?)_app.Attribute("nodisplay") ?? false;
        public bool IsOnBoot => (bool?)_app.Attribute("on-boot") ?? false;
        /// <summary>
        /// Always false here, whereas Tizen reports whether the app is preloaded on the device.
        /// </summary>
        public bool IsPreload => false;
        /// <summary>
        /// True only for this program's own app here, since no other app runs in it; Tizen reports
        /// whether the app of this id is running.
        /// </summary>
        public bool IsRunning => ApplicationId == Own.ApplicationId;
        public int ProcessId => IsRunning ? Environment.ProcessId : 0;
        public IDictionary<string, string> Metadata => _app.Elements().Where(e => e.Name.LocalName == "metadata")
            .ToDictionary(e => (string)e.Attribute("key"), e => (string)e.Attribute("value") ?? "");
        public string SharedDataPath => Folder("shared/data/");
        public string SharedResourcePath => Folder("shared/res/");
        public string SharedTrustedPath => Folder("shared/trusted/");
        public string ExternalSharedDataPath => Folder("external/shared/data/");
    }
}
