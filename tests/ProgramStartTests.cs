// The start of 033_AppRibbon, Main's own steps on an STA thread up to the data-feed login.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.ProgramStart
{
    /// <summary>033_AppRibbon's start (Program.cs Main, AppStartup, the hidden MainForm) with the MetaStock feed.</summary>
    public class ProgramStartTests
    {
        [Serializable]
        public class Outcome
        {
            public string[] Listed, Registered;
            public int Logins, ErrorsAfterLogin;
            public bool RibbonOpened;
            public string Failure;
            public bool RibbonControlShown;
            public int RibbonTabs;
        }

        // The start hooks the program's static events and leaves its windows on a stopped thread: it runs in its own
        // application domain, unloaded afterwards, so that the tests after it see none of that.
        public class StartRunner : MarshalByRefObject
        {
            public Outcome Run() => StartToSecondLogin();

            public Outcome RunWithTws(int port) => StartThroughTwsLogin(port);
        }

        [Fact]
        public void Start_ShowsTheFeedLogin_AndMetaStockRefusesWithoutItsPermission()
        {
            AppDomain domain = AppDomain.CreateDomain("ProgramStart", null, AppDomain.CurrentDomain.SetupInformation);
            Outcome outcome;
            try
            {
                var runner = (StartRunner)domain.CreateInstanceAndUnwrap(typeof(StartRunner).Assembly.FullName, typeof(StartRunner).FullName);
                outcome = runner.Run();
            }
            finally
            {
                AppDomain.Unload(domain);
            }
            Assert.Null(outcome.Failure);
            Assert.Contains("MetastockDataFeed", outcome.Listed);
            Assert.Equal(outcome.Registered.OrderBy(k => k), outcome.Listed.OrderBy(k => k));
            Assert.Equal(2, outcome.Logins);
            Assert.Equal(2, outcome.ErrorsAfterLogin);
            Assert.False(outcome.RibbonOpened);
        }

        [Fact]
        public void Start_WithTheIbFeedAgainstTws_ShowsTheRibbonWindow()
        {
            // The TWS stand-in (stubs/TWS) runs as its own program, as the README starts it, on a free port.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var tws = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + typeof(TWS.Program).Assembly.Location + "\" " + port) { UseShellExecute = false });
            AppDomain domain = AppDomain.CreateDomain("ProgramStartWithIb", null, AppDomain.CurrentDomain.SetupInformation);
            Outcome outcome;
            try
            {
                var runner = (StartRunner)domain.CreateInstanceAndUnwrap(typeof(StartRunner).Assembly.FullName, typeof(StartRunner).FullName);
                outcome = runner.RunWithTws(port);
            }
            finally
            {
                // TWS goes first, so that the feed's reader threads see their connection close; the IB feed's threads
                // may still hold the domain, so its unloading is not waited for past a minute.
                tws.Kill();
                var unload = new Thread(() => { try { AppDomain.Unload(domain); } catch (CannotUnloadAppDomainException) { } }) { IsBackground = true };
                unload.Start();
                unload.Join(TimeSpan.FromMinutes(1));
            }
            Assert.Null(outcome.Failure);
            Assert.Equal(1, outcome.Logins);
            Assert.True(outcome.RibbonOpened);
            Assert.True(outcome.RibbonControlShown);
            Assert.True(outcome.RibbonTabs > 0);
        }

        // Main's steps with the TWS stand-in as the host: the login picks the
        // IB feed and types 127.0.0.1, the port and a client id into its panel, and the start goes on to the shown
        // ribbon window with its ribbon control and its tabs.
        private static Outcome StartThroughTwsLogin(int port)
        {
            Assembly app = Assembly.Load("033_AppRibbon");
            var handled = new HashSet<Form>();
            int logins = 0;
            bool opened = false, ribbonShown = false;
            int tabs = 0;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.GetType().Name == "MainRibbonForm" && form.Visible)
                        {
                            var ribbon = (Control)form.GetType().GetField("ribbonControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                            opened = true;
                            ribbonShown = ribbon != null && ribbon.Parent == form && ribbon.Visible;
                            tabs = ((System.Collections.IEnumerable)ribbon.GetType().GetProperty("Items").GetValue(ribbon)).Cast<object>().Count(i => i.GetType().Name == "RibbonTabItem");
                            timer.Stop();
                            Thread.CurrentThread.Abort();
                        }
                        if (!form.Visible || !handled.Add(form))
                            continue;
                        if (form.GetType().Name != "ComponentHelpers")
                        {
                            if (form.Modal)
                                form.Close();
                            else
                                handled.Remove(form);
                            continue;
                        }
                        if (++logins > 1)
                        {
                            timer.Stop();
                            Thread.CurrentThread.Abort();
                        }
                        form.BeginInvoke((Action)(() =>
                        {
                            form.Controls.OfType<ComboBox>().First().SelectedItem = "Interactive Brokers - TWS";
                            var panel = (Control)form.GetType().GetMethod("GetLoginInfo").Invoke(form, null);
                            panel.Controls.Find("txtUsername", true)[0].Text = "127.0.0.1";
                            panel.Controls.Find("txtPassword", true)[0].Text = port.ToString();
                            panel.Controls.Find("txtOtpSecret", true)[0].Text = "1";
                            form.Controls.OfType<Button>().First(b => b.Text == DialogResult.OK.ToString()).PerformClick();
                        }));
                    }
                };
                timer.Start();
                try
                {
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
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(6)))
                failure = new TimeoutException("the start did not reach the ribbon window");
            return new Outcome { Logins = logins, RibbonOpened = opened, RibbonControlShown = ribbonShown, RibbonTabs = tabs, Failure = failure?.ToString() };
        }

        private static object Call(Assembly app, string type, string method, params object[] args)
        {
            return app.GetType(type, true).GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, args);
        }

        // The start registers the feeds and shows its login with them; the MetaStock feed, given a folder that loads,
        // refuses the login by its own rule (no signed-in user holds its permission), so the login is shown again
        // and no ribbon window opens. The program's dialogs are answered from a timer, as a user would.
        private static Outcome StartToSecondLogin()
        {
            Assembly app = Assembly.Load("033_AppRibbon");
            string folder = Path.Combine(Path.GetTempPath(), "ProgramStart_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var listed = new List<string>();
            var handled = new HashSet<Form>();
            int logins = 0, errorsAfterLogin = 0;
            bool ribbonOpened = false, clicked = false;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        ribbonOpened |= form.GetType().Name == "MainRibbonForm";
                        if (!form.Visible || !handled.Add(form))
                            continue;
                        if (form.GetType().Name != "ComponentHelpers")
                        {
                            // The program's own message and error dialogs: OK. The splash is left open.
                            if (!form.Modal)
                            {
                                handled.Remove(form);
                                continue;
                            }
                            if (clicked)
                                errorsAfterLogin++;
                            form.Close();
                            continue;
                        }
                        logins++;
                        if (logins > 1)
                        {
                            // Its Cancel ends the process (Kill): the start is stopped here instead.
                            timer.Stop();
                            Thread.CurrentThread.Abort();
                        }
                        // Answered after the tick, so that a dialog the choice opens is answered by the next ticks.
                        form.BeginInvoke((Action)(() =>
                        {
                            var feeds = form.Controls.OfType<ComboBox>().First();
                            listed.AddRange(feeds.Items.Cast<string>());
                            feeds.SelectedItem = "MetastockDataFeed";
                            var login = (MetaStockDataFeed.MetaStockLoginControl)form.GetType().GetMethod("GetLoginInfo").Invoke(form, null);
                            login._selectedRoot = new DirectoryInfo(folder);
                            clicked = true;
                            form.Controls.OfType<Button>().First(b => b.Text == DialogResult.OK.ToString()).PerformClick();
                        }));
                    }
                };
                timer.Start();
                try
                {
                    // As Main: the update check starts (InitializePortfolio's key), then AppStartup, then the hidden MainForm.
                    Call(app, "brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio", "InitializePortfolio", 420, 'Ǹ');
                    Call(app, "App.Ribbon.AppStartup", "InitializeApplication");
                    Call(app, "App.Ribbon.MainForm", "GetInstance", new object[] { new string[0] });
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(4)))
                failure = new TimeoutException("the start did not reach the second login");
            try { Directory.Delete(folder, true); } catch (IOException) { }
            return new Outcome
            {
                Listed = listed.ToArray(), Registered = DataFeed.AvailableDataFeeds.DataFeeds.Keys.ToArray(), Logins = logins,
                ErrorsAfterLogin = errorsAfterLogin, RibbonOpened = ribbonOpened, Failure = failure?.ToString()
            };
        }
    }
}
