/*
 * Gives xUnit tests a base that drives the service manager form on the test thread, with each
 * test's storage kept apart. Each test instance creates two fresh temp folders, points
 * XDG_DATA_HOME and SERVICE_STATES at them, and turns config encryption off before any form
 * exists. Services are simulated as files in the states folder. Tests write settings through
 * ConfigFileHandler, call Start to build the form through Program.CreateForm, then pump the
 * message loop and read private controls by reflection. Dispose closes the form and leftover
 * balloons and resets the thread cultures. Parallel runs are disabled because the environment
 * variables and the Encryption flag are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DorvaTro;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServiceManager.Tests
{
    /// <summary>
    /// Each test gets its own LocalApplicationData (XDG_DATA_HOME under Mono) and SERVICE_STATES
    /// folder, and the program's form as Program creates it.
    /// </summary>
    public abstract class Harness : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor, so both folders exist by the time the
        /// environment variables name them.
        /// </summary>
        protected readonly string DataHome = NewFolder();
        protected readonly string States = NewFolder();
        protected ServiceManagerForm Form;

        protected Harness()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Environment.SetEnvironmentVariable("SERVICE_STATES", States);
            // Encryption is static and would carry over from an earlier test, so it is reset here;
            // encryption tests set it again after construction.
            ConfigFileHandler.Encryption = false;
        }

        protected string SettingsFile
        {
            get { return Path.Combine(DataHome, "SolneDor 5", "conf", "ServiceManager.xml"); }
        }

        protected void Service(string name, string status, params string[] dependents)
        {
            // A service file has the status on its first line and one dependent per following
            // line, e.g. Service("VMS_CORE", "Running", "VMS_DM") writes "Running" then "VMS_DM".
            File.WriteAllLines(Path.Combine(States, name), new[] { status }.Concat(dependents));
        }

        protected string State(string name)
        {
            // Only the status line is read; a service whose file was never written throws.
            return File.ReadAllLines(Path.Combine(States, name))[0];
        }

        protected void AllServices(string status)
        {
            // CORE names DM as its dependent, which the stop-all and restart tests rely on.
            Service("VMS_CORE", status, "VMS_DM");
            foreach (string name in new[] { "VMS_DM", "VMS_MDS", "VMS_VA", "VMS_Updater", "VMS_UpdateSVR", "VMS_OPC" })
                Service(name, status);
        }

        protected void WriteSettings(int waitTime, bool showNotInstalled, bool showBalloon = true, string password = "")
        {
            SSMConfig ssm = new SSMConfig();
            STSConfig sts = new STSConfig { WaitTime = waitTime, ShowNotInstalled = showNotInstalled, ShowBalloon = showBalloon, Password = password };
            ConfigFileHandler.Write(ref ssm, ref sts);
        }

        protected void Start(params string[] args)
        {
            // The 700 ms pump lets startup finish but stays below the one-second delay that
            // CommandWordRunsOneSecondAfterStart checks for.
            Form = Program.CreateForm(args);
            Form.Show();
            Pump(700);
        }

        protected static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                // DoEvents runs pending messages and Forms timer ticks on this thread, which is
                // how the form's timers get to fire during a test.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        protected void PumpUntil(Func<bool> done, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done())
            {
                // On timeout the message lists every service file with its status, e.g. "timed
                // out; states: VMS_CORE=Running,VMS_DM=Stopped".
                if (DateTime.Now >= end)
                    Assert.Fail("timed out; states: " + string.Join(",", Directory.GetFiles(States).Select(f => Path.GetFileName(f) + "=" + State(Path.GetFileName(f)))));
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        protected T Get<T>(string field)
        {
            return Get<T>(Form, field);
        }

        protected static T Get<T>(object owner, string field)
        {
            // Fields are looked up on the runtime type, public or not; a misspelt name surfaces as
            // a NullReferenceException.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        protected void Raise(string handler, params object[] args)
        {
            // Calls a private event handler directly, without going through the control that would
            // normally raise it.
            Form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        protected ListView List
        {
            get { return Get<ListView>("listViewSolneDorServices"); }
        }

        protected ListViewItem Row(string nameShort)
        {
            // Rows are matched on their short name without the VMS_ prefix, so "CORE" finds
            // VMS_CORE; returns null when there is no such row.
            return List.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == nameShort);
        }

        /// <summary>
        /// Runs the action on the next timer tick, from inside a modal dialog's loop.
        /// </summary>
        protected static void Later(Action action)
        {
            // A modal dialog blocks its caller in its own loop, but a Forms timer started
            // beforehand still ticks there; stopping first makes the action run once.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) => { timer.Stop(); action(); };
            timer.Start();
        }

        private static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "smtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
                Form.Dispose();
            // Mono leaves a balloon open after its tray icon is gone.
            foreach (Form balloon in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "BalloonWindow").ToList())
                balloon.Close();
            // /culture tests change the thread's cultures, so they are reset to stop them leaking
            // into the next test on this thread.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
        }
    }
}
