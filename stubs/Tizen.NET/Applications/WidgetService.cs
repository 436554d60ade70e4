// Stand-in for the device's widget service. Every running widget instance (NUI or ElmSharp) is known on the whole device
// by its id "<appId>:<pid>", the name of its Unix socket in one device folder (in the temp folder, one for each app folder
// out/, so that socket paths stay short); the socket is there from the instance's creation until its program ends.
// A line sent to it is a request, answered by one line:
//   content         the instance's current content (an encoded Bundle)
//   watch           the content each time the widget sets it (SetContentInfo), until the connection ends
//   period P        its program updates it every P seconds (OnUpdate with its content, not forced; 0 stops)
//   any other line  a host event of the instance's program, such as "update true|false [key value]..."
// A widget program that a viewer launches creates its instance at the size the viewer gives in TIZEN_WIDGET_SIZE ("WxH").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Tizen.Applications
{
    // A widget app's one instance, as the widget service reaches it.
    internal interface IWidgetInstance
    {
        // Its content, an encoded Bundle.
        string Content { get; }

        // OnUpdate with the content, which becomes its content.
        void Update(Bundle content, bool force);
    }

    internal static class WidgetService
    {
        private static readonly string Device = Path.Combine(Path.GetTempPath(), "tizen-widgets-" + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(ApplicationInfo.Apps)), 0, 4));
        private static readonly List<TextWriter> Watchers = new List<TextWriter>();
        private static IWidgetInstance _instance;
        private static string _set;
        private static Timer _period;

        // The size a widget instance is created at: the one its viewer gives, else 360x360.
        internal static (int Width, int Height) Size
        {
            get
            {
                string[] size = (Environment.GetEnvironmentVariable("TIZEN_WIDGET_SIZE") ?? "360x360").Split('x');
                return (int.Parse(size[0]), int.Parse(size[1]));
            }
        }

        // Makes this program's widget instance known on the device.
        internal static void Serve(IWidgetInstance instance)
        {
            _instance = instance;
            string path = PathOf(Id(ApplicationInfo.Own.ApplicationId, Environment.ProcessId));
            Directory.CreateDirectory(Device);
            File.Delete(path);
            var listener = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
            listener.Bind(new UnixDomainSocketEndPoint(path));
            listener.Listen();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(path);
            new Thread(() =>
            {
                while (true)
                {
                    Socket connection = listener.Accept();
                    new Thread(() => Serve(connection)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        // The id of the instance of that app running in that process.
        internal static string Id(string appId, int processId) => appId + ":" + processId;

        // The widget has set its content: its watchers are told.
        internal static void ContentSet(string content)
        {
            lock (Watchers)
            {
                _set = content;
                foreach (TextWriter watcher in Watchers)
                {
                    try
                    {
                        watcher.WriteLine(content);
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        // The ids of the app's running instances, wherever they run.
        internal static List<string> Instances(string appId)
        {
            var ids = new List<string>();
            foreach (string path in Directory.Exists(Device) ? Directory.GetFiles(Device, appId + ":*") : new string[0])
            {
                using (Socket connection = Connect(path))
                {
                    if (connection != null)
                        ids.Add(Path.GetFileName(path));
                }
            }
            return ids;
        }

        // Sends a request to the running instance: its answers are read from what this returns (null when it does not run).
        internal static StreamReader Open(string id, string request)
        {
            Socket socket = Connect(PathOf(id));
            if (socket == null)
                return null;
            var stream = new NetworkStream(socket, true);
            stream.Write(Encoding.UTF8.GetBytes(request + "\n"));
            return new StreamReader(stream);
        }

        // Sends a request to the running instance and returns its answer (null when it does not run).
        internal static string Send(string id, string request)
        {
            using (StreamReader answers = Open(id, request))
                return answers?.ReadLine();
        }

        private static string PathOf(string id) => Path.Combine(Device, id);

        private static Socket Connect(string path)
        {
            var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
            try
            {
                socket.Connect(new UnixDomainSocketEndPoint(path));
                return socket;
            }
            catch (SocketException)
            {
                socket.Dispose();
                return null;
            }
        }

        // One connection to this program's instance: its requests until it ends.
        private static void Serve(Socket connection)
        {
            var stream = new NetworkStream(connection, true);
            var answers = new StreamWriter(stream) { AutoFlush = true };
            try
            {
                var requests = new StreamReader(stream);
                for (string request = requests.ReadLine(); request != null; request = requests.ReadLine())
                    Request(request, answers);
            }
            catch (IOException)
            {
            }
            lock (Watchers)
                Watchers.Remove(answers);
            stream.Dispose();
        }

        private static void Request(string request, TextWriter answers)
        {
            string[] words = request.Split(' ');
            switch (words[0])
            {
                case "content":
                    answers.WriteLine(_instance.Content);
                    return;
                case "watch":
                    lock (Watchers)
                    {
                        Watchers.Add(answers);
                        if (_set != null)
                            answers.WriteLine(_set);
                    }
                    return;
                case "period":
                    var every = TimeSpan.FromSeconds(double.Parse(words[1], CultureInfo.InvariantCulture));
                    _period?.Dispose();
                    _period = every > TimeSpan.Zero ? new Timer(_ => Host.Post(() => _instance.Update(Bundle.Decode(_instance.Content), false)), null, every, every) : null;
                    break;
                default:
                    Host.Event(request);
                    break;
            }
            answers.WriteLine("done");
        }
    }
}
