// Step R033 (issue 19): the start of 033_AppRibbon, Main's own steps on an STA thread up to the data-feed login.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.StepR033
{
    /// <summary>033_AppRibbon's start (Program.cs Main, AppStartup, the hidden MainForm) with the MetaStock feed.</summary>
    public class StepR033Tests
    {
        [Serializable]
        public class Outcome
        {
            public string[] Listed, Registered;
            public int Logins, ErrorsAfterLogin;
            public bool RibbonOpened;
            public string Failure;
        }

        // The start hooks the program's static events and leaves its windows on a stopped thread: it runs in its own
        // application domain, unloaded afterwards, so that the tests after it see none of that.
        public class StartRunner : MarshalByRefObject
        {
            public Outcome Run() => StartToSecondLogin();
        }

        [Fact]
        public void Start_ShowsTheFeedLogin_AndMetaStockRefusesWithoutItsPermission()
        {
            AppDomain domain = AppDomain.CreateDomain("StepR033", null, AppDomain.CurrentDomain.SetupInformation);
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
            string folder = Path.Combine(Path.GetTempPath(), "StepR033_" + Guid.NewGuid().ToString("N"));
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
