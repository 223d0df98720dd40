using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace PelsaTo.Tests
{
    /// <summary>
    /// The app running under the host stand-in (a child process) on a fresh data folder, talking to the backend
    /// stand-in that runs in the test process: Send types one command and returns the screen printed after it, up
    /// to the terminator line.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        /// <summary>The backend stand-in, started once for all tests on a free loopback port.</summary>
        internal static readonly Lazy<string> Api = new Lazy<string>(() =>
        {
            var backend = Backend.Server.Start("http://127.0.0.1:0");
            return backend.Urls.First() + "/";
        });

        readonly Process _process;
        readonly StringBuilder _errors = new StringBuilder();
        readonly string _data = Directory.CreateTempSubdirectory("pelsato-").FullName;

        public AppSession()
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            foreach (var arg in new[] { HostDll, "--api", Api.Value, "--data", _data })
                start.ArgumentList.Add(arg);
            _process = Process.Start(start);
            _process.ErrorDataReceived += (_, e) => { lock (_errors) _errors.AppendLine(e.Data); };
            _process.BeginErrorReadLine();
        }

        public string Send(string command)
        {
            _process.StandardInput.WriteLine(command);
            var screen = new StringBuilder();
            while (true)
            {
                var read = _process.StandardOutput.ReadLineAsync();
                if (!read.Wait(TimeSpan.FromSeconds(90)) || read.Result == null)
                    lock (_errors)
                        throw new InvalidOperationException($"no screen after '{command}':\n{screen}\n{_errors}");
                if (read.Result == ".")
                    return screen.ToString();
                screen.AppendLine(read.Result);
            }
        }

        /// <summary>Signs in through the sign-in page and returns the hub's screen.</summary>
        public string SignIn(string user = "ana.gomez@andina.example", string password = "Andina2024*")
        {
            Send("type Usuario=" + user);
            Send("type Contraseña=" + password);
            return Send("tap Ingresar");
        }

        public void Dispose()
        {
            try
            {
                _process.StandardInput.WriteLine("quit");
                if (!_process.WaitForExit(10000))
                    _process.Kill(true);
            }
            catch (Exception) when (_process.HasExited) { }
            Directory.Delete(_data, true);
        }

        static string HostDll
        {
            get
            {
                var root = new DirectoryInfo(AppContext.BaseDirectory);
                while (!File.Exists(Path.Combine(root.FullName, "PelsaTo.sln")))
                    root = root.Parent;
#if DEBUG
                const string configuration = "Debug";
#else
                const string configuration = "Release";
#endif
                return Path.Combine(root.FullName, "stubs", "PelsaTo.Headless", "bin", configuration, "net10.0", "PelsaTo.Headless.dll");
            }
        }
    }
}
