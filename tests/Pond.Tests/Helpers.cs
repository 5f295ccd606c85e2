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
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// A stand-in program of stubs/ run under Mono; Output is what it printed so far.
    /// </summary>
    public class StandIn : IDisposable
    {
        private Process mProcess;
        private List<string> mOutput = new List<string>();

        public StandIn(string exe, params string[] args)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
            var info = new ProcessStartInfo("mono", string.Format("\"{0}\" {1}", path, string.Join(" ", args)))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            mProcess = Process.Start(info);
            mProcess.OutputDataReceived += (s, e) => { if (e.Data != null) lock (mOutput) mOutput.Add(e.Data); };
            mProcess.BeginOutputReadLine();
            Wait(() => Output.Contains("ready"), exe);
        }

        public List<string> Output
        {
            get { lock (mOutput) return new List<string>(mOutput); }
        }

        public static void Wait(Func<bool> done, string what, int seconds = 10)
        {
            for (int i = 0; i < seconds * 20 && !done(); i++)
                Thread.Sleep(50);
            if (!done())
                throw new TimeoutException(what);
        }

        public void Dispose()
        {
            if (!mProcess.HasExited)
            {
                mProcess.Kill();
                mProcess.WaitForExit();
            }
        }
    }

    /// <summary>
    /// The cloud stand-in on the port of the CloudApi setting.
    /// </summary>
    public class Cloud : StandIn
    {
        public Cloud() : base("Cloud.exe", new Uri(PondCore.NetApi.BaseUrl).Port.ToString())
        {
        }
    }

    /// <summary>
    /// A socat pseudo-terminal pair: Port is the program's end; the other end runs the device
    /// stand-in of the given kind, or is left to the test (Other) when kind is null.
    /// </summary>
    public class Line : IDisposable
    {
        private Process mSocat;
        private StandIn mDevice;

        public Line(string kind, params string[] args)
        {
            var dir = Path.Combine(Path.GetTempPath(), "pondline", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Port = Path.Combine(dir, "a");
            Other = Path.Combine(dir, "b");
            mSocat = Process.Start(new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", Port, Other)) { UseShellExecute = false });
            StandIn.Wait(() => File.Exists(Port) && File.Exists(Other), "socat");
            if (kind != null)
            {
                mDevice = new StandIn("Devices.exe", new[] { kind, Other }.Concat(args).ToArray());
            }
        }

        public string Port { get; private set; }

        public string Other { get; private set; }

        /// <summary>
        /// What the device stand-in printed so far.
        /// </summary>
        public List<string> Output
        {
            get { return mDevice.Output; }
        }

        public void Dispose()
        {
            if (mDevice != null)
                mDevice.Dispose();
            mSocat.Kill();
            mSocat.WaitForExit();
        }
    }
}

namespace Pond.Tests
{
    using System.Reflection;

    /// <summary>
    /// Reaches a form's controls and handlers, as a click or the keypad would.
    /// </summary>
    public static class Ui
    {
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Set(object form, string name, object value)
        {
            form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        public static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }
    }
}
