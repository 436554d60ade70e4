/*
 * Starts a component-based application: Main maps each component class to the component ID it runs
 * under, then hands that map to a NUIComponentApplication, whose Run call takes over the process.
 */
using System;
using System.Collections.Generic;
using Tizen.Applications;
using Tizen.Applications.ComponentBased;
using Tizen.NUI;

namespace ComponentBasedSample
{
    class Program
    {
        static private string LogTag = "ComponentBasedSample";

        static void Main(string[] args)
        {
            Tizen.Log.Info(LogTag, "Main()");
            // Dictionary.Add throws on a repeated key, so each component type can be mapped only
            // once.
            Dictionary<Type, string> dic = new Dictionary<Type, string>();
            dic.Add(typeof(FrameComponentSample), "org.tizen.example.frame-component");
            dic.Add(typeof(ServiceComponentSample), "org.tizen.example.service-component");
            dic.Add(typeof(ServiceComponentSample2), "org.tizen.example.bg-service-component");

            var app = new NUIComponentApplication(dic);
            app.Run(args);
        }
    }
}
