// Starts a program the way a user does, `dotnet out/<Name>/<Name>.dll [key value]...`, feeds it host
// events on standard input and collects what it prints.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using NUnit.Framework;

[assembly: Parallelizable(ParallelScope.Fixtures)]
[assembly: LevelOfParallelism(4)]

namespace Tests
{
    /// <summary>
    /// One started program. Fixtures run up to four at a time, so several programs can be running
    /// at once.
    /// </summary>
    internal sealed class AppRun
    {
        private static readonly string Root = FindRoot();
        private readonly Process _process;
        private readonly StringBuilder _output = new StringBuilder();

        // name: a program in out/, or the full path of a program's folder (a copy of one, see Copy).
        public AppRun(string name, params string[] extras)
        {
            // With Root as working directory, the relative out/ path below resolves there,
            // wherever the tests run from.
            var start = new ProcessStartInfo("dotnet") { WorkingDirectory = Root, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            // Path.Combine drops "out" when name is rooted: "/tmp/ab/Application" gives
            // "/tmp/ab/Application/Application.dll", and "Application" gives
            // "out/Application/Application.dll".
            start.ArgumentList.Add(Path.Combine("out", name, Path.GetFileName(name) + ".dll"));
            // ArgumentList passes each extra as one argument, so a value with spaces needs no
            // quoting.
            foreach (string extra in extras)
                start.ArgumentList.Add(extra);
            _process = Process.Start(start);
            // Null ends a stream, and one stream may end before the other's last lines are read: it is no line.
            DataReceivedEventHandler append = (s, e) => { if (e.Data != null) lock (_output) _output.AppendLine(e.Data); };
            // Both streams call this from pool threads at once, hence the lock; their lines
            // interleave in the order they arrive.
            _process.OutputDataReceived += append;
            _process.ErrorDataReceived += append;
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
        }

        public int Id => _process.Id;

        public string Output
        {
            get { lock (_output) return _output.ToString(); }
        }

        public AppRun Send(params string[] lines)
        {
            foreach (string line in lines)
                _process.StandardInput.WriteLine(line);
            _process.StandardInput.Flush();
            return this;
        }

        // Waits until the program has printed the text.
        public AppRun WaitFor(string text, int seconds = 30)
        {
            // The deadline counts from this call, and Output is polled every 50 ms.
            var deadline = DateTime.Now.AddSeconds(seconds);
            while (!Output.Contains(text))
            {
                if (_process.HasExited)
                    _process.WaitForExit(); // so that the rest of its output is read too
                // Output is read again after the exit, so a text printed just before the program
                // ended is still found here.
                if (DateTime.Now > deadline || _process.HasExited && !Output.Contains(text))
                    Assert.Fail("no \"" + text + "\" in:\n" + Output);
                Thread.Sleep(50);
            }
            return this;
        }

        // Ends the input and waits for the program to end; returns all it printed.
        public string Finish(int seconds = 60)
        {
            // Closing input ends the host events; the program must then end on its own.
            _process.StandardInput.Close();
            if (!_process.WaitForExit(seconds * 1000))
            {
                // This kills the whole process tree. Assert.Fail throws, so the line below runs
                // only after a normal exit.
                _process.Kill(true);
                Assert.Fail("still running after " + seconds + " s:\n" + Output);
            }
            // WaitForExit with a timeout can return before the redirected output is all read; this
            // overload waits for both streams to end.
            _process.WaitForExit();
            return Output;
        }

        // Runs the program with these host events to its end.
        public static string Run(string name, string[] extras, params string[] lines) => new AppRun(name, extras).Send(lines).Finish();

        // A copy of the program's folder in a new temporary folder, away from the other installed apps; returns its path.
        public static string Copy(string name)
        {
            // The copy keeps the folder's name, which the constructor also uses as the dll's name.
            string copy = Path.Combine(Directory.CreateTempSubdirectory().FullName, name);
            Directory.CreateDirectory(copy);
            // Only the folder's own files are copied, not its subfolders.
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "out", name)))
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
            return copy;
        }

        private static string FindRoot()
        {
            var dir = new DirectoryInfo(TestContext.CurrentContext.TestDirectory);
            // Walks up to the folder holding Directory.Build.props. With none above, dir becomes
            // null and this ends in a NullReferenceException.
            while (!File.Exists(Path.Combine(dir.FullName, "Directory.Build.props")))
                dir = dir.Parent;
            return dir.FullName;
        }
    }
}
