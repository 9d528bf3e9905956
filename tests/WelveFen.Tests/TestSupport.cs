using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using WelveFen.Data;
using WelveFen.Models;
using WelveFen.Services;
using Xunit;

namespace WelveFen.Tests
{
    /// <summary>
    /// Each test gets its own store and UI settings file in a new temporary folder.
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

        public void Dispose()
        {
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
}
