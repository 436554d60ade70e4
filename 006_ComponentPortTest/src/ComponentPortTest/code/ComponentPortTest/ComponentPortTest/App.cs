/*
 * Starts a NUI component application that hosts the Service type under the id "Service", then runs
 * its main loop with the command-line arguments.
 */
using System;
using System.Collections.Generic;
using Tizen.Applications;
using Tizen.NUI;

namespace ServicePort
{
    class App
    {
        static void Main(string[] args)
        {
            Log.Info("Main()");
            var nuiComponents = new Dictionary<Type, string>();
            nuiComponents.Add(typeof(Service), "Service");

            var app = new NUIComponentApplication(nuiComponents);
            app.Run(args);
        }
    }
}
