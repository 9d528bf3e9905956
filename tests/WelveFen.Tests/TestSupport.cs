using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using WelveFen.Data;
using WelveFen.Models;
using WelveFen.Services;
using Xunit;

namespace WelveFen.Tests
{
    /// <summary>
    /// Each test gets its own store and UI settings file in a new temporary folder. Tests stay
    /// synchronous, so that xunit runs them all on one thread: Mono's WinForms posts every await
    /// of the forms back to the first thread that used it.
    /// </summary>
    public abstract class StoreTest : IDisposable
    {
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "welvefen-" + Guid.NewGuid().ToString("N"));
        protected readonly DatabaseService Db;
        protected readonly AppSettingsModel Settings = new() { Code = "ME1", AuthKey = "k1" };

        protected StoreTest()
        {
            Directory.CreateDirectory(Dir);
            UiSettingsService.FilePath = Path.Combine(Dir, "uisettings.json");
            Db = new DatabaseService(Path.Combine(Dir, "test.db"));
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        protected static MessageModel Msg(long oid, string from, string to, string body = "hello") =>
            new() { oid = oid, msgfrom = from, msgto = to, msg = body, dt = "2026-12-01 10:00:00" };

        private StubServer? _stub;

        /// <summary>
        /// Starts the server stand-in for this test, points the program's settings at it and signs
        /// in as its seeded member YARD1.
        /// </summary>
        protected void StartStub()
        {
            _stub = new StubServer();
            Settings.Code = "YARD1";
            Settings.AuthKey = "yard1-key";
        }

        public void Dispose()
        {
            _stub?.Dispose();
            foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Reaches a form's private controls and handlers, and pumps the UI until a condition holds.
    /// </summary>
    public static class Ui
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, Any)!.GetValue(o)!;

        public static object? Call(object o, string method, params object?[] args) =>
            (o as Type ?? o.GetType()).GetMethod(method, Any)!.Invoke(o is Type ? null : o, args);

        public static void Click(object form, string button) => Get<Button>(form, button).PerformClick();

        public static T? Open<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Calls open, which shows a modal dialog, while a timer runs the steps in order; a step
        /// returns true when done. A step that opens another dialog must do so with BeginInvoke.
        /// After 20 seconds, or when a step throws, the dialogs are closed and the test fails.
        /// </summary>
        public static void Modal(Action open, params Func<bool>[] steps)
        {
            int done = 0;
            bool busy = false;
            Exception? error = null;
            var sw = Stopwatch.StartNew();
            using var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (busy) return;
                busy = true;
                try { if (done < steps.Length && steps[done]()) done++; }
                catch (Exception ex) { error ??= ex; }
                finally { busy = false; }
                if (error != null || sw.ElapsedMilliseconds > 20000)
                    foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close();
            };
            timer.Start();
            open();
            timer.Stop();
            if (error != null) throw error;
            Assert.Equal(steps.Length, done);
        }

        public static void Pump(Func<bool> until, int ms = 10000)
        {
            var sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(until(), "timed out waiting for the UI");
        }
    }

    /// <summary>
    /// The server stand-in of stubs/, on a free loopback port.
    /// </summary>
    public sealed class StubServer : IDisposable
    {
        private readonly Process _process;
        public readonly int Port;

        public StubServer(string options = "")
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "server.py"))) dir = Path.GetDirectoryName(dir)!;
            _process = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(dir, "stubs", "server.py")}\" {Port} {options}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            })!;
            Assert.StartsWith("listening", _process.StandardOutput.ReadLine());
            Environment.SetEnvironmentVariable("WELVEFEN_API_URL", $"http://127.0.0.1:{Port}/api");
            Environment.SetEnvironmentVariable("WELVEFEN_VEHICLE_API_URL", $"http://127.0.0.1:{Port}/cars_api/api");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WELVEFEN_API_URL", null);
            Environment.SetEnvironmentVariable("WELVEFEN_VEHICLE_API_URL", null);
            _process.Kill();
            _process.Dispose();
        }
    }
}
