using System;
using System.IO;
using PondDb;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pond.Tests
{
    /// <summary>
    /// Points the data classes at a new database file.
    /// </summary>
    public static class TestDb
    {
        public static string UseNewFile(bool init = true)
        {
            var dir = Path.Combine(Path.GetTempPath(), "pondtest");
            Directory.CreateDirectory(dir);
            DataManager.Filename = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".db");
            DataManager.ConnectString = "Data Source = " + DataManager.Filename + "; Version=3;";
            if (init)
            {
                DataManager.InitDatabase();
            }
            return DataManager.Filename;
        }
    }
}

namespace Pond.Tests
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;

    /// <summary>
    /// A socat pseudo-terminal pair: Port is the program's end; the other end runs the device
    /// stand-in of the given kind, or is left to the test (Other) when kind is null.
    /// </summary>
    public class Line : IDisposable
    {
        private Process mSocat;
        private Process mDevice;
        private List<string> mOutput = new List<string>();

        public Line(string kind, params string[] args)
        {
            var dir = Path.Combine(Path.GetTempPath(), "pondline", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Port = Path.Combine(dir, "a");
            Other = Path.Combine(dir, "b");
            mSocat = Process.Start(new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", Port, Other)) { UseShellExecute = false });
            wait(() => File.Exists(Port) && File.Exists(Other), "socat");
            if (kind != null)
            {
                var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices.exe");
                var info = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} {2} {3}", exe, kind, Other, string.Join(" ", args)))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                };
                mDevice = Process.Start(info);
                mDevice.OutputDataReceived += (s, e) => { if (e.Data != null) lock (mOutput) mOutput.Add(e.Data); };
                mDevice.BeginOutputReadLine();
                wait(() => Output.Contains("ready"), "device");
            }
        }

        public string Port { get; private set; }

        public string Other { get; private set; }

        /// <summary>
        /// What the device stand-in printed so far.
        /// </summary>
        public List<string> Output
        {
            get { lock (mOutput) return new List<string>(mOutput); }
        }

        private static void wait(Func<bool> done, string what)
        {
            for (int i = 0; i < 200 && !done(); i++)
                Thread.Sleep(50);
            if (!done())
                throw new TimeoutException(what + " did not start");
        }

        public void Dispose()
        {
            foreach (var p in new[] { mDevice, mSocat })
            {
                if (p != null && !p.HasExited)
                {
                    p.Kill();
                    p.WaitForExit();
                }
            }
        }
    }
}
