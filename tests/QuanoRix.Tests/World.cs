using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using PowerPointHost;
using QuanoRix;
using Xunit;

namespace QuanoRix.Tests
{
    /// <summary>
    /// One run of the whole program for all tests: the server stand-in on a free loopback port,
    /// reached through the proxy setting, and the add-in in the PowerPoint stand-in on its own UI
    /// thread. The test thread plays the teacher: it clicks, waits for forms and answers them.
    /// </summary>
    public static class World
    {
        public static Host Host;
        public static string Server;
        static Process server_process;

        static World()
        {
            string root = Path.GetDirectoryName(typeof(World).Assembly.Location);
            while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            var psi = new ProcessStartInfo("dotnet", "Server.dll --urls http://127.0.0.1:0")
            {
                WorkingDirectory = Path.Combine(root, "stubs/Server/bin/Debug/net10.0"),
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            server_process = Process.Start(psi);
            string line;
            while ((line = server_process.StandardOutput.ReadLine()) != null && !line.Contains("http://")) { }
            Server = line.Substring(line.IndexOf("http://")).Trim().TrimEnd('/');
            new Thread(() => { while (server_process.StandardOutput.ReadLine() != null) { } }) { IsBackground = true }.Start();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { server_process.Kill(); } catch (Exception) { } };
            // xunit runs the tests in their own AppDomain and unloads it before the process ends.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { server_process.Kill(); } catch (Exception) { } };
            WebRequest.DefaultWebProxy = new WebProxy(Server);
            Environment.SetEnvironmentVariable("QUANORIX_SPEECH_WS", Server.Replace("http://", "ws://") + "/speech");

            // The UI thread must not touch World's statics while this initializer runs.
            var ready = new ManualResetEvent(false);
            Host host = null;
            Exception failed = null;
            var ui = new Thread(() =>
            {
                try { host = Host.Start(null); }
                catch (Exception e) { failed = e; ready.Set(); return; }
                host.Window.Load += (s, e) => ready.Set();
                Application.Run(host.Window);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            if (!ready.WaitOne(60000) || failed != null) throw new InvalidOperationException("the add-in did not start", failed);
            Host = host;
        }

        public static Ribbon1 Ribbon { get { return (Ribbon1)Host.Ribbon; } }

        /// <summary>Runs code on the UI thread and waits for it.</summary>
        public static T Ui<T>(Func<T> f) { return (T)Host.Window.Invoke(f); }
        public static void Ui(Action a) { Host.Window.Invoke(a); }

        /// <summary>Starts code on the UI thread without waiting: for clicks that open dialogs.</summary>
        public static void Do(Action a) { Host.Window.BeginInvoke(a); }

        /// <summary>Clicks a ribbon button as the user does; returns at once, dialogs stay open.</summary>
        public static void Click(string button)
        {
            var b = Host.FindButton(button);
            Do(() => b.PerformClick());
        }

        public static T WaitFor<T>(Func<T, bool> match = null, int timeout = 20000) where T : Form
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < timeout)
            {
                T f = Ui(() => Application.OpenForms.OfType<T>().LastOrDefault(x => x.Visible && (match == null || match(x))));
                if (f != null) return f;
                Thread.Sleep(100);
            }
            throw new TimeoutException("no " + typeof(T).Name + " shown");
        }

        /// <summary>Waits for the next message box, answers it and returns its text.</summary>
        public static string Message(DialogResult answer = DialogResult.OK)
        {
            Form box = WaitFor<Form>(f => f.GetType().Name == "MessageBoxForm");
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            Ui(() => { box.DialogResult = answer; });
            // The code after MessageBox.Show runs once the box has gone, before the test goes on.
            WaitClosed(box);
            return text;
        }

        public static void WaitClosed(Form f, int timeout = 20000)
        {
            var sw = Stopwatch.StartNew();
            while (Ui(() => Application.OpenForms.Cast<Form>().Contains(f) && f.Visible))
            {
                if (sw.ElapsedMilliseconds > timeout) throw new TimeoutException(f.GetType().Name + " still open; open: " + Ui(() => string.Join(", ", Application.OpenForms.Cast<Form>().Select(x => x.GetType().Name + ":" + x.Text))));
                Thread.Sleep(100);
            }
        }

        /// <summary>A form's control or field by its name in the designer code.</summary>
        public static T Get<T>(object form, string name)
        {
            var t = form.GetType();
            FieldInfo fi = null;
            while (fi == null && t != null) { fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance); t = t.BaseType; }
            return (T)fi.GetValue(form);
        }

        public static void Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            Ui(() => { m.Invoke(target, m.GetParameters().Length == 2 ? new object[] { target, EventArgs.Empty } : args); });
        }

        /// <summary>A request to the server as a student or an onlooker; the reply parsed.</summary>
        public static dynamic Student(string pathAndQuery)
        {
            using (var wc = new WebClient { Encoding = Encoding.UTF8 })
                return JsonConvert.DeserializeObject(wc.DownloadString(Server + pathAndQuery));
        }

        /// <summary>Back to a signed-out add-in with only the PowerPoint window open.</summary>
        public static void Reset()
        {
            Offline(false);
            Ui(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x != Host.Window).ToList())
                {
                    f.Close();
                    // Mono ignores Close on a dialog that asked to close while its own dialog had it disabled.
                    if (f.Visible) f.Dispose();
                }
            });
            Ui(() => Host.FindButton("button_logout").PerformClick());
            Ui(() => { LanguageHelper.set_language("en"); });
        }

        /// <summary>The add-in's requests meet a closed port, as when the server cannot be reached, until Reset or Offline(false).
        /// Requests to a loopback address skip the proxy, so the server address of the sign-in reply changes too.</summary>
        public static void Offline(bool offline = true)
        {
            const string closed = "http://127.0.0.1:1";
            if (offline && userobj.xdomain != closed) { xdomain = userobj.xdomain; userobj.xdomain = closed; }
            if (!offline && userobj.xdomain == closed) userobj.xdomain = xdomain;
            WebRequest.DefaultWebProxy = new WebProxy(offline ? closed : Server);
        }
        static string xdomain;

        /// <summary>Signs in through the sign-in dialog and prepares the lesson in fbeike, or with
        /// prepare false leaves fbeike open; returns fbeike.</summary>
        public static fbeike SignIn(string user = "teacher1", string password = "pass1", bool remember = false, int course = 0, int kclass = 0, bool prepare = true)
        {
            Click("button_login");
            var login = WaitFor<flogin>();
            Ui(() =>
            {
                Get<TextBox>(login, "textBox_username").Text = user;
                Get<TextBox>(login, "textBox_password").Text = password;
                Get<CheckBox>(login, "checkBox_remember").Checked = remember;
            });
            Do(() => Get<Button>(login, "button_login").PerformClick());
            var beike = WaitFor<fbeike>();
            if (!prepare) return beike;
            Ui(() =>
            {
                Get<ComboBox>(beike, "comboBox_course").SelectedIndex = course;
                Get<ComboBox>(beike, "comboBox_kclass").SelectedIndex = kclass;
            });
            Do(() => Get<Button>(beike, "button_yesok").PerformClick());
            WaitClosed(beike);
            return beike;
        }

        /// <summary>The row of a form's dataGridView1 whose cell in column holds value, else -1.</summary>
        public static int RowOf(Form f, string column, string value)
        {
            var grid = Get<DataGridView>(f, "dataGridView1");
            return Ui(() => grid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[column].Value) == value).Select(r => r.Index).DefaultIfEmpty(-1).First());
        }

        /// <summary>Clicks the link in a row of a form's dataGridView1 (its "caozuo" column); returns at once.</summary>
        public static void ClickRow(Form f, int row)
        {
            var grid = Get<DataGridView>(f, "dataGridView1");
            var raise = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance);
            Do(() => raise.Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["caozuo"].Index, row) }));
        }

        /// <summary>Starts the lesson through button_kaike (course and class chosen) and closes fsigncode.</summary>
        public static void StartLesson()
        {
            Click("button_kaike");
            var f = WaitFor<fsigncode>();
            Ui(() => f.Close());
            WaitClosed(f);
        }

        /// <summary>Cleanup: closes the lesson the add-in holds on the server, so the next sign-in starts without one.</summary>
        public static void EndLesson()
        {
            if (ketangobj.ketangid > 0)
                Student("/index.php/pptkaike/stoppok?userid=" + userobj.userid + "&apikey=" + userobj.xapikey + "&vfcode=" + ketangobj.vfcode);
        }

        // ---- helpers of ResourceTests, PresentingTests, ClassroomTests ----

        /// <summary>Raises a control's event through its protected On... method on the UI thread.</summary>
        public static void Fire(object control, string onMethod, EventArgs e, bool wait = true)
        {
            var m = control.GetType().GetMethod(onMethod, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new[] { e.GetType() }, null);
            if (wait) Ui(() => { m.Invoke(control, new object[] { e }); });
            else Do(() => m.Invoke(control, new object[] { e }));
        }

        /// <summary>A file of the server's seed data (stubs/Server/data/files).</summary>
        public static string DataFile(string name)
        {
            string root = Path.GetDirectoryName(typeof(World).Assembly.Location);
            while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            return Path.Combine(root, "stubs/Server/data/files", name);
        }

        /// <summary>Ends a slide show and a lesson that a test left running.</summary>
        public static void EndShowAndLesson()
        {
            Ui(() => { while (Host.Application.SlideShowWindows.Count > 0) Host.Application.SlideShowWindows[1].View.Exit(); });
            if (userobj.username.Length > 0 && ketangobj.ketangid > 0)
            {
                Click("button_stopk");
                Message();
            }
        }

        /// <summary>Waits until the condition, read on the test thread, holds.</summary>
        public static void WaitUntil(Func<bool> condition, int timeout = 20000)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > timeout) throw new TimeoutException("condition not met");
                Thread.Sleep(100);
            }
        }
    }

    [CollectionDefinition("world", DisableParallelization = true)]
    public class WorldCollection : ICollectionFixture<WorldCollection.End>
    {
        /// <summary>After the last test: closes the dialogs left open and ends the UI thread's
        /// message loop, for under Mono the AppDomain often does not unload while it runs.</summary>
        public class End : IDisposable
        {
            public void Dispose()
            {
                World.Reset();
                World.Do(Application.ExitThread);
                Thread.Sleep(500);
            }
        }
    }
}
