/*
 * Starts the simulator under mono with redirected standard streams and gathers every stdout and
 * stderr line into one list under a lock. The constructor blocks until each link named in the
 * arguments has logged its ready text. Tests poll the gathered output with WaitFor, send commands
 * with Send, and kill the process with Dispose. A private constructor reuses the same output
 * capture to run socat for a pair of pseudo-terminals.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace RFIDReader.Tests
{
    /// <summary>
    /// Runs stubs/ReaderSimulator (the reader stand-in) for a test: `new Simulator()` listens on a
    /// free TCP port (Port, Conn); other arguments as the simulator takes them. Output lines are
    /// kept (Output, WaitFor); Send writes a line to its standard input; Dispose kills it.
    /// </summary>
    public sealed class Simulator : IDisposable
    {
        /// <summary>
        /// Computed once, when the type is first used, by walking up to the solution folder.
        /// </summary>
        public static readonly string Root = FindRoot();
        /// <summary>
        /// Port stays 0 when the arguments have no "--tcp", for example for a serial-only run or
        /// the socat instance.
        /// </summary>
        public readonly int Port;
        public string Conn { get { return "127.0.0.1:" + Port; } }
        private readonly Process _p;
        private readonly List<string> _out = new List<string>();

        public Simulator() : this("--tcp", "127.0.0.1:" + FreePort()) { }

        public Simulator(params string[] args)
        {
            int i = Array.IndexOf(args, "--tcp");
            if (i >= 0) Port = int.Parse(args[i + 1].Split(':').Last());
            // The path is fixed to the Debug net48 build output, and the simulator is always
            // started through mono.
            string exe = Path.Combine(Root, "stubs", "ReaderSimulator", "bin", "Debug", "net48", "ReaderSimulator.exe");
            _p = Start("mono", "\"" + exe + "\" " + string.Join(" ", args));
            // Each link logs once when it is up.
            var up = new Dictionary<string, string> { { "--tcp", "TCP listening" }, { "--serial", " open" }, { "--udp", "UDP search on" },
                { "--modbus-tcp", "Modbus TCP listening" }, { "--modbus-rtu", "Modbus RTU on" } };
            // Waits for each link flag found in the arguments, in argument order, up to 5 s each.
            // On a timeout it throws with all output gathered so far.
            foreach (var a in args.Where(up.ContainsKey))
                if (!WaitFor(up[a])) throw new Exception("simulator did not start: " + Output);
        }

        /// <summary>
        /// The lock is needed because output handlers add lines from other threads. The result is a
        /// snapshot joined with newlines.
        /// </summary>
        public string Output { get { lock (_out) return string.Join("\n", _out); } }

        /// <summary>
        /// The search covers all output since start, so text logged before the call satisfies it at
        /// once.
        /// </summary>
        public bool WaitFor(string text, int ms = 5000) { return Until(() => Output.Contains(text), ms); }

        /// <summary>
        /// Flush sends the command line to the simulator at once instead of leaving it in the
        /// writer's buffer.
        /// </summary>
        public void Send(string line) { _p.StandardInput.WriteLine(line); _p.StandardInput.Flush(); }

        public void Dispose()
        {
            // Errors are ignored, for example when the process has already exited. The call then
            // waits up to 2 s for the exit.
            try { _p.Kill(); _p.WaitForExit(2000); } catch { }
        }

        private Process Start(string file, string args)
        {
            var p = new Process { StartInfo = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardInput = true,
                RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true } };
            // A null Data marks the end of a stream. Both streams add to the same list, so lines
            // keep their order of arrival.
            DataReceivedEventHandler keep = (s, e) => { if (e.Data != null) lock (_out) _out.Add(e.Data); };
            p.OutputDataReceived += keep;
            p.ErrorDataReceived += keep;
            p.Start();
            // Asynchronous reading starts only after Start, and the handlers are attached before
            // it, so no line is missed.
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        /// <summary>A linked pair of pseudo-terminals from socat; Paths[0] for the library, [1] for the simulator.</summary>
        public static Simulator PtyPair(out string[] paths)
        {
            var socat = new Simulator(true);
            string[] found = null;
            // socat with "-d -d" logs the terminal paths it opens. The first two paths found are
            // returned. On a timeout the array holds fewer than two.
            Until(() => (found = Regex.Matches(socat.Output, @"/dev/pts/\d+").Cast<Match>().Select(m => m.Value).ToArray()).Length >= 2, 5000);
            paths = found;
            return socat;
        }

        private Simulator(bool socat) { _p = Start("socat", "-d -d pty,raw,echo=0 pty,raw,echo=0"); }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Polls every 20 ms on the calling thread. done is checked before the deadline, so a
        /// condition that is already true returns true even with ms set to 0.
        /// </summary>
        public static bool Until(Func<bool> done, int ms = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(20);
            }
            return true;
        }

        private static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "RFIDReader.sln"))) dir = dir.Parent;
            return dir.FullName;
        }
    }
}
