/*
 * Entry point that writes a start message to the Tizen log, then creates the
 * NUIApplicationsManualTests application and runs it with the command-line arguments.
 */
using Tizen.NUI.BaseComponents;
using Tizen.NUI;
using Tizen.NUI.Components;

using Tizen.Applications;

namespace NUIApplicationsManualTests
{
    public class Program
    {
        static void Main(string[] args)
        {
            Tizen.Log.Info("Tag", "========== Hello, ImageSample ==========");
            NUIApplicationsManualTests myApp = new NUIApplicationsManualTests();
            myApp.Run(args);
        }
    }
}
