// The ribbon jobs of 033_AppRibbon, run from the window the program's start opens (README "The ribbon jobs (033)").
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

namespace Tests.RibbonProgram
{
    /// <summary>
    /// Each job clicks its item in the one ribbon window of <see cref="RibbonWindowFixture"/>. A job is a private static
    /// method <c>void JobName(RibbonJob job)</c> of this class, run on the window's thread by
    /// <c>fixture.Run(nameof(JobName), args...)</c>, which returns the facts the job recorded. Another group's jobs go into
    /// tests/RibbonJobsTests.&lt;Group&gt;.cs as <c>public partial class RibbonJobsTests</c>, with its
    /// [Fact]s and job methods.
    /// </summary>
    public partial class RibbonJobsTests : IClassFixture<RibbonWindowFixture>
    {
        private readonly RibbonWindowFixture fixture;

        public RibbonJobsTests(RibbonWindowFixture fixture)
        {
            this.fixture = fixture;
        }

        // Job 1: the application menu's connect item and the accounts menu's first item open frmConnectDataFeed, which
        // lists the registered feeds not yet connected: the IB feed of the start is connected, so it is not among them.
        [Fact]
        public void Job01_ConnectItems_OpenTheConnectDialog_WithTheFeedsNotConnected()
        {
            foreach (string handler in new[] { "ConnectDataFeedAsync", "ForwardClickC" })
            {
                JobResult result = fixture.Run(nameof(OpenConnectDialog), handler);
                Assert.Null(result.Failure);
                Assert.Equal(new[] { "frmConnectDataFeed|" }, result.Dialogs.Select(d => d.Substring(0, d.IndexOf('|') + 1)));
                Assert.Contains("MetastockDataFeed", result["feeds"].Split(','));
                Assert.NotEmpty(result["connected"]);
                Assert.Empty(result["feeds"].Split(',').Intersect(result["connected"].Split(',')));
            }
        }

        private static void OpenConnectDialog(RibbonJob job)
        {
            job.OnDialog(dialog =>
            {
                var feeds = (ComboBox)job.Get("cbDataFeed", dialog);
                job.Fact("feeds", string.Join(",", DataFeed.AvailableDataFeeds.DataFeeds.Where(f => feeds.Items.Contains(f.Value)).Select(f => f.Key)));
                job.Fact("connected", string.Join(",", DataFeed.DataManager.ConnectedDataFeeds.Keys));
                return false;
            });
            job.Click(job.Item(job.Get("settingsPanel.applicationButton"), job.Args[0]));
        }

        // Job 40: the first tab's about button (InitializeRibbon4) shows frmAbout to a user with the full-access
        // permission; it is disabled for the user here, who holds none.
        [Fact]
        public void Job40_AboutButton_IsDisabledWithoutFullAccess()
        {
            JobResult result = fixture.Run(nameof(OpenAbout));
            Assert.Null(result.Failure);
            Assert.Equal("False", result["clicked"]);
            Assert.Empty(result.Windows);
        }

        private static void OpenAbout(RibbonJob job)
        {
            job.Fact("clicked", job.Click(job.Item(job.Get("AccountFields.Tab"), "OnAboutSelected")));
        }
    }

    /// <summary>
    /// What a job recorded: its facts, the modal dialogs and the other windows it opened ("Type|Text"), the errors that
    /// reached the program's error handler on the window's thread, and its failure.
    /// </summary>
    [Serializable]
    public class JobResult
    {
        public Dictionary<string, string> Facts = new Dictionary<string, string>();
        public List<string> Dialogs = new List<string>();
        public List<string> Windows = new List<string>();
        public List<string> Errors = new List<string>();
        public string Failure;

        public string this[string key] => Facts.TryGetValue(key, out string v) ? v : null;
    }

    /// <summary>
    /// A job's hold on the ribbon window, on the window's thread: the form, reflection on its fields, the items' clicks,
    /// an answer for the dialogs it opens, waiting (with the messages pumped) and the facts it returns.
    /// </summary>
    public class RibbonJob
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        internal readonly JobResult Result = new JobResult();
        internal Func<Form, bool> Answer;
        internal string PumpedIn;
        internal DateTime PumpedAt;

        public Form Form { get; internal set; }
        public string[] Args { get; internal set; }
        public string Symbol => RibbonWindowFixture.Symbol;
        public string BarFile { get; internal set; }

        public void Fact(string key, object value) => Result.Facts[key] = Convert.ToString(value, CultureInfo.InvariantCulture);

        /// <summary>
        /// The next dialogs this job opens are handed to <paramref name="answer"/> (fill its input, press its button);
        /// a dialog still shown after it (or when it returns false) is closed.
        /// </summary>
        public void OnDialog(Func<Form, bool> answer) => Answer = answer;

        /// <summary>A dotted path of fields or properties (public or not) from the ribbon form, or from <paramref name="root"/>.</summary>
        public object Get(string path, object root = null)
        {
            object value = root ?? Form;
            foreach (string name in path.Split('.'))
            {
                if (value == null)
                    return null;
                value = Member(value.GetType(), name) is FieldInfo f ? f.GetValue(value) : ((PropertyInfo)Member(value.GetType(), name)).GetValue(value);
            }
            return value;
        }

        public object Call(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Members | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m != null)
                    return m.Invoke(m.IsStatic ? null : target, args);
            }
            throw new MissingMethodException(target.GetType().FullName, method);
        }

        /// <summary>The item under <paramref name="root"/> (a tab, a bar, an item, a control) whose Click runs <paramref name="handler"/>.</summary>
        public BaseItem Item(object root, string handler)
        {
            BaseItem found = Items(root).FirstOrDefault(i => ClickHandlers(i).Any(d => d.Method.Name == handler));
            return found ?? throw new InvalidOperationException("no item under " + root + " runs " + handler);
        }

        public static IEnumerable<BaseItem> Items(object root)
        {
            var seen = new HashSet<object>();
            var stack = new Stack<object>();
            stack.Push(root);
            while (stack.Count > 0)
            {
                object o = stack.Pop();
                if (o == null || !seen.Add(o))
                    continue;
                if (o is BaseItem item)
                {
                    yield return item;
                    foreach (object sub in item.SubItems)
                        stack.Push(sub);
                    if (item is RibbonTabItem tab)
                        stack.Push(tab.Panel);
                }
                if (o is Control control)
                {
                    foreach (Control c in control.Controls)
                        stack.Push(c);
                    if (control.GetType().GetProperty("Items") is PropertyInfo p && p.GetIndexParameters().Length == 0 && p.GetValue(control) is IEnumerable items)
                        foreach (object i in items)
                            stack.Push(i);
                }
            }
        }

        /// <summary>Clicks <paramref name="item"/> as a user can: not when it is disabled or hidden (a permission the user lacks).</summary>
        public bool Click(BaseItem item)
        {
            if (!item.Enabled || !item.Visible)
                return false;
            item.RaiseClick();
            return true;
        }

        /// <summary>Waits up to <paramref name="seconds"/> for <paramref name="done"/>, the window's messages pumped meanwhile.</summary>
        public bool WaitFor(Func<bool> done, int seconds = 60)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.UtcNow > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>The open window of the type named <paramref name="typeName"/> (short name), or null.</summary>
        public Form Window(string typeName) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName);

        /// <summary>Controls of the type named <paramref name="typeName"/> (short name) in every open window.</summary>
        public IEnumerable<Control> Find(string typeName)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                foreach (Control c in Descendants(form))
                    if (c.GetType().Name == typeName)
                        yield return c;
        }

        internal static IEnumerable<Control> Descendants(Control root)
        {
            yield return root;
            foreach (Control c in root.Controls.Cast<Control>().ToList())
                foreach (Control d in Descendants(c))
                    yield return d;
        }

        private static IEnumerable<Delegate> ClickHandlers(BaseItem item)
        {
            var click = (Delegate)typeof(BaseItem).GetField("Click", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
            return click?.GetInvocationList() ?? new Delegate[0];
        }

        private static MemberInfo Member(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MemberInfo m = (MemberInfo)t.GetField(name, Members | BindingFlags.DeclaredOnly) ?? t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
                if (m != null)
                    return m;
            }
            throw new MissingMemberException(type.FullName, name);
        }
    }

    /// <summary>
    /// The ribbon window, opened once for the test class: the TWS stand-in as its own process on a free port with the
    /// test's bar file, then the program's start (as ProgramStart's IB case) in its own application domain, the window kept
    /// open on its STA thread. Dispose stops TWS and unloads the domain.
    /// </summary>
    public sealed class RibbonWindowFixture : IDisposable
    {
        public const string Symbol = "UJAB";
        private readonly System.Diagnostics.Process tws;
        private readonly AppDomain domain;
        private readonly RibbonSession session;
        private readonly string folder;
        public readonly string BarFile;
        public readonly int Port;
        public readonly string StartFailure;

        public RibbonWindowFixture()
        {
            folder = Path.Combine(Path.GetTempPath(), "RibbonProgram_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            BarFile = Path.Combine(folder, Symbol + ".csv");
            File.WriteAllLines(BarFile, Bars());
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            Port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            tws = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + typeof(TWS.Program).Assembly.Location + "\" " + Port + " \"" + BarFile + "\"") { UseShellExecute = false });
            domain = AppDomain.CreateDomain("RibbonProgram", null, AppDomain.CurrentDomain.SetupInformation);
            session = (RibbonSession)domain.CreateInstanceAndUnwrap(typeof(RibbonSession).Assembly.FullName, typeof(RibbonSession).FullName);
            StartFailure = session.Open(Port, BarFile);
        }

        // 80 daily bars up to yesterday (weekdays), rising by one a day from 100: date, open, high, low, close, volume.
        public static IEnumerable<string> Bars()
        {
            var days = new List<DateTime>();
            for (DateTime d = DateTime.Today.AddDays(-1); days.Count < 80; d = d.AddDays(-1))
                if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday)
                    days.Insert(0, d);
            return days.Select((d, i) => string.Format(CultureInfo.InvariantCulture, "{0:yyyyMMdd},{1},{2},{3},{4},{5}", d, 100 + i, 101.5 + i, 99.5 + i, 100.5 + i, 1000 + 10 * i));
        }

        /// <summary>Runs the static job method <paramref name="job"/> of RibbonJobsTests on the window's thread.</summary>
        public JobResult Run(string job, params string[] args) => RunWithin(300, job, args);

        public JobResult RunWithin(int seconds, string job, params string[] args)
        {
            if (StartFailure != null)
                return new JobResult { Failure = "the start did not open the ribbon window: " + StartFailure };
            return session.Run(job, args, seconds);
        }

        public void Dispose()
        {
            session.Close();
            // TWS goes first, so that the feed's reader threads see their connection close; the domain's unloading is
            // not waited for past a minute (the IB feed's threads may hold it).
            try { tws.Kill(); } catch (InvalidOperationException) { }
            var unload = new Thread(() => { try { AppDomain.Unload(domain); } catch (CannotUnloadAppDomainException) { } }) { IsBackground = true };
            unload.Start();
            unload.Join(TimeSpan.FromMinutes(1));
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// In the start's domain: the start on an STA thread up to the shown MainRibbonForm, then its message loop. A timer
    /// on that thread answers the feed login and captures the modal dialogs: those a job opens go to its answer, then
    /// are closed and recorded in its result.
    /// </summary>
    public class RibbonSession : MarshalByRefObject
    {
        private Form ribbon;
        private Thread thread;
        private RibbonJob current;
        private string barFile;
        private readonly HashSet<Form> handled = new HashSet<Form>();

        public override object InitializeLifetimeService() => null;

        public string Open(int port, string bars)
        {
            barFile = bars;
            Assembly app = Assembly.Load("033_AppRibbon");
            Exception failure = null;
            var shown = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) => Tick(port, shown);
                timer.Start();
                try
                {
                    // As Main (ChartSizeHelper.Main): an error on the window's thread goes to the program's handler (logged
                    // and shown), and is recorded for the job that runs.
                    Application.ThreadException += (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler),
                        app.GetType("App.Ribbon.ChartSizeHelper", true).GetMethod("ThreadExceptionHandler", BindingFlags.Static | BindingFlags.NonPublic));
                    Application.ThreadException += (s, e) => current?.Result.Errors.Add(e.Exception.ToString());
                    Call(app, "brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio", "InitializePortfolio", 420, 'Ǹ');
                    Call(app, "App.Ribbon.AppStartup", "InitializeApplication");
                    Application.Run((Form)Call(app, "App.Ribbon.MainForm", "GetInstance", new object[] { new string[0] }));
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                shown.Set();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!shown.Wait(TimeSpan.FromMinutes(6)))
                return "the start did not reach the ribbon window";
            return ribbon == null ? (failure?.ToString() ?? "the start ended without the ribbon window") : null;
        }

        private void Tick(int port, ManualResetEventSlim shown)
        {
            if (current != null)
            {
                // Where the window's thread pumps messages while the job runs: a job that does not end names its loop.
                current.PumpedAt = DateTime.UtcNow;
                current.PumpedIn = string.Join("\n", Environment.StackTrace.Split('\n').Where(l => !l.TrimStart().StartsWith("at System.") && !l.Contains("(wrapper")));
            }
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (ribbon == null && form.GetType().Name == "MainRibbonForm" && form.Visible)
                {
                    ribbon = form;
                    shown.Set();
                }
                if (!form.Visible || !form.Modal || !handled.Add(form))
                    continue;
                RibbonJob job = current;
                if (ribbon == null && form.GetType().Name == "ComponentHelpers")
                {
                    // The data-feed login: the IB feed at 127.0.0.1, the port and client id 1, OK.
                    form.BeginInvoke((Action)(() =>
                    {
                        form.Controls.OfType<ComboBox>().First().SelectedItem = "Interactive Brokers - TWS";
                        var panel = (Control)form.GetType().GetMethod("GetLoginInfo").Invoke(form, null);
                        panel.Controls.Find("txtUsername", true)[0].Text = "127.0.0.1";
                        panel.Controls.Find("txtPassword", true)[0].Text = port.ToString(CultureInfo.InvariantCulture);
                        panel.Controls.Find("txtOtpSecret", true)[0].Text = "1";
                        form.Controls.OfType<Button>().First(b => b.Text == DialogResult.OK.ToString()).PerformClick();
                    }));
                    continue;
                }
                job?.Result.Dialogs.Add(form.GetType().Name + "|" + form.Text);
                // Answered after the tick, so that a dialog the answer opens is met by the next ticks.
                form.BeginInvoke((Action)(() =>
                {
                    bool keep = false;
                    try
                    {
                        keep = job?.Answer != null && job.Answer(form);
                    }
                    catch (Exception ex)
                    {
                        job.Result.Failure = job.Result.Failure ?? "answering " + form.GetType().Name + ": " + ex;
                    }
                    try
                    {
                        if (!keep && !form.IsDisposed && form.Visible)
                            form.Close();
                    }
                    catch (Exception ex)
                    {
                        if (job != null)
                            job.Result.Failure = job.Result.Failure ?? "closing " + form.GetType().Name + ": " + ex;
                    }
                }));
            }
        }

        public JobResult Run(string name, string[] args, int seconds)
        {
            MethodInfo method = typeof(RibbonJobsTests).GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                ?? throw new MissingMethodException(typeof(RibbonJobsTests).FullName, name);
            var job = new RibbonJob { Form = ribbon, Args = args, BarFile = barFile };
            var done = new ManualResetEventSlim();
            ribbon.BeginInvoke((Action)(() =>
            {
                var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
                current = job;
                try
                {
                    method.Invoke(null, new object[] { job });
                }
                catch (TargetInvocationException ex)
                {
                    job.Result.Failure = ex.InnerException.ToString();
                }
                finally
                {
                    current = null;
                    // The windows the job left open are recorded and closed, so that the next job starts from the ribbon alone.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && !handled.Contains(f)).ToList())
                    {
                        job.Result.Windows.Add(form.GetType().Name + "|" + form.Text);
                        try { form.Close(); } catch (Exception ex) { job.Result.Failure = job.Result.Failure ?? "closing " + form.GetType().Name + ": " + ex; }
                    }
                    done.Set();
                }
            }));
            if (!done.Wait(TimeSpan.FromSeconds(seconds)))
                job.Result.Failure = job.Result.Failure + "the job did not end within " + seconds + " s; the window's thread "
                    + (job.PumpedIn == null ? "pumped no message" : "last pumped messages " + (int)(DateTime.UtcNow - job.PumpedAt).TotalSeconds + " s ago in:\n" + job.PumpedIn);
            return job.Result;
        }

        public void Close()
        {
            if (thread == null || !thread.IsAlive)
                return;
            // The window's own closing would end the process; its thread is stopped instead, as ProgramStart does.
            if (ribbon != null && !ribbon.IsDisposed)
                ribbon.BeginInvoke((Action)(() => Thread.CurrentThread.Abort()));
            thread.Join(TimeSpan.FromSeconds(30));
        }

        private static object Call(Assembly app, string type, string method, params object[] args)
        {
            return app.GetType(type, true).GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, args);
        }
    }
}
