using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Cylazo.Resources;
using Cylazo.Talvovel;
using CylazoServices;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cylazo.Tests
{
    /// <summary>
    /// A fresh options folder and language database for each test, the services stand-in on
    /// loopback, and ways to reach MainForm's handlers and answer its dialogs.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "cylazo-tests-" + Guid.NewGuid().ToString("N"));
        private static readonly Dictionary<string, string> Services = new Dictionary<string, string>();
        public const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static TestEnvironment()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("ProgramData", Path.Combine(Root, "data"));
            // Mono hands late mouse messages to windows that an earlier test closed; any other
            // exception a window raises fails the test that pumps its messages.
            Application.ThreadException += (sender, e) =>
            {
                if (!(e.Exception is ObjectDisposedException))
                {
                    ExceptionDispatchInfo.Capture(e.Exception).Throw();
                }
            };
        }

        public static string Database
        {
            get { return Path.Combine(Root, "data", "Talvovel", "db", "cylazo.db3"); }
        }

        /// <summary>
        /// Default options (no update check, no service) and a database made from the shipped SQL.
        /// </summary>
        public static void Reset()
        {
            if (Directory.Exists(Options.DataFolder))
            {
                Directory.Delete(Options.DataFolder, true);
            }
            Options.Instance.Settings = new Settings();
            Options.Instance.Settings.General.CheckForUpdates = false;
            Options.Instance.Settings.General.ServiceUrl = "http://127.0.0.1:" + FreePort() + "/";
            Directory.CreateDirectory(Path.GetDirectoryName(Database));
            File.Delete(Database);
            SqliteConnection.CreateFile(Database);
            using (var connection = new SqliteConnection("Data Source=" + Database))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", "cylazo.sql"));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Address of a services stand-in that offers the given version.
        /// </summary>
        public static string ServiceUrl(string latestVersion)
        {
            if (!Services.ContainsKey(latestVersion))
            {
                var port = FreePort();
                new ServiceHost(port, latestVersion, "http://www.conjugator.example/download",
                    Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "glossary.txt")).Start();
                Services[latestVersion] = "http://127.0.0.1:" + port + "/";
            }
            return Services[latestVersion];
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Opens the main window as Program.Main does once activated: its Load shows the splash
        /// and starts splashWorker; messages are pumped until the worker has closed the splash.
        /// </summary>
        public static MainForm OpenMainForm()
        {
            var form = new MainForm();
            form.Show();
            var splash = Get<Form>(form, "_splashScreen");
            var deadline = DateTime.Now.AddSeconds(60);
            while (!splash.IsDisposed && DateTime.Now < deadline)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(splash.IsDisposed, "The splash screen did not close.");
            // A window whose handle was recreated while minimised stays uncreated under Mono, and
            // the tab pages it has not shown yet never get a handle.
            Assert.True(form.Created, "The main window was left uncreated.");
            return form;
        }

        /// <summary>
        /// Selects a row of the language grid as a click does: Mono keeps the old row selected
        /// when a row is set.
        /// </summary>
        public static void SelectLanguage(MainForm form, int row)
        {
            var grid = Get<DataGridView>(form, "languageGrid");
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Private).GetValue(target);
        }

        public static object Call(object target, string method, params object[] arguments)
        {
            try
            {
                var type = target as Type ?? target.GetType();
                return type.GetMethod(method, Private).Invoke(target is Type ? null : target, arguments);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Runs the action, answers every modal window it opens and returns their texts.
        /// </summary>
        public static List<string> Answer(DialogResult answer, Action action)
        {
            var texts = new List<string>();
            var answered = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !answered.Contains(f)).ToList())
                {
                    answered.Add(form);
                    var message = form.GetType().GetField("msgbox_text", Private);
                    texts.Add(message != null ? (string)message.GetValue(form) : form.Text);
                    form.DialogResult = answer;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }
    }
}
