// Stand-in for the Tizen host itself: launches the app with the extras given on the command line, then
// reads one host event a line from standard input until "exit", the end of input or the app's Exit().
// What the host reports (a reply to the launcher, a message to another app, ...) it prints as "host: ...", among it
// a line it cannot read (an unknown event, or a value it cannot parse); then it goes on with the next line.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Tizen.Applications
{
    internal static class Host
    {
        private static readonly object Gate = new object();
        private static readonly Queue<Action> Posted = new Queue<Action>();
        private static readonly Queue<string> Lines = new Queue<string>();
        private static bool _exiting;

        internal static void Print(string text) => Console.WriteLine("host: " + text);

        // Runs an action on the app's loop, before the next host event is read.
        internal static void Post(Action action)
        {
            lock (Gate)
            {
                Posted.Enqueue(action);
                Monitor.PulseAll(Gate);
            }
        }

        // Ends the loop once the events already received are handled.
        internal static void Exit()
        {
            lock (Gate)
            {
                _exiting = true;
                Monitor.PulseAll(Gate);
            }
        }

        // An app control whose extra data are the key value pairs.
        internal static ReceivedAppControl AppControl(string[] pairs)
        {
            var appControl = new ReceivedAppControl();
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                appControl.ExtraData.Add(pairs[i], pairs[i + 1]);
            return appControl;
        }

        internal static void Run(Application app, string[] args)
        {
            new Thread(ReadInput) { IsBackground = true }.Start();
            app.Create();
            app.Launch(AppControl(args), null);
            app.SetResumed(true);
            for (Action next = Next(app); next != null; next = Next(app))
                next();
            app.SetResumed(false);
            app.Terminate();
        }

        // A host event line that another program sends (a widget service request), handled on the app's loop.
        internal static void Event(string line) => Post(() => Handle(Application.Current, line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));

        // One host event; a line that the app's kind has no event for, or whose values the host cannot read, is reported.
        private static void Handle(Application app, string[] words)
        {
            try
            {
                if (!app.HandleEvent(words[0], words[1..]))
                    Print("unknown event: " + string.Join(" ", words));
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is IndexOutOfRangeException)
            {
                Print("cannot read: " + string.Join(" ", words));
            }
        }

        private static void ReadInput()
        {
            string line;
            do
            {
                line = Console.ReadLine();
                lock (Gate)
                {
                    Lines.Enqueue(line);
                    Monitor.PulseAll(Gate);
                }
            }
            while (line != null);
        }

        // The next thing the loop does, or null at the end.
        private static Action Next(Application app)
        {
            lock (Gate)
            {
                while (true)
                {
                    if (Posted.Count > 0)
                        return Posted.Dequeue();
                    if (Lines.Count > 0)
                    {
                        string[] words = Lines.Dequeue()?.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        if (words == null || (words.Length > 0 && words[0] == "exit"))
                            return null;
                        if (words.Length == 0)
                            continue;
                        return () => Handle(app, words);
                    }
                    if (_exiting)
                        return null;
                    Monitor.Wait(Gate);
                }
            }
        }
    }
}
