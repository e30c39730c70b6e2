/*
 * Opens, loads and rebuilds portfolio views on the main ribbon form, and loads strategy files into
 * a portfolio control. Each async path keeps its data in a small state object (LoadState,
 * PortfolioDataApplier, PortfolioAsyncRunner) whose methods are passed as delegates to a thread, a
 * Task or the form's invoke helper. LoadPortfolioFolder finds portfolio files and reads them on a
 * low-priority thread. RefreshPortfolio must build controls on the UI thread, so it re-invokes
 * itself through the state object when called from elsewhere. Each portfolio view is docked as a
 * Document item and gets OnPortfolioActivated as its activation handler.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using galdaLio;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Creates an empty portfolio view filled to its dock slot and docks it under the default
        /// portfolio title. A fresh Guid is used as its key, so each call adds a separate tab.
        /// </summary>
        internal void OpenPortfolioTab()
        {
            IxroLio.UI.AbstractPartControl p;
            IxroLio.Portfolio.ctlIxroLioPortfolio ctlIxroLioPortfolio = new IxroLio.Portfolio.ctlIxroLioPortfolio();
            brameDor.frmCalcoliRapidiCommissioni.SetDockStyle<Control>(ctlIxroLioPortfolio, DockStyle.Fill, '\u033E', 780);
            p = ctlIxroLioPortfolio;
            bool flag = !(p is IxroLio.Portfolio.ctlIxroLioPortfolio);
            if (!flag)
            {
                // The activation handler is attached before docking, so the view is wired up by
                // the time it is shown.
                LanguageSelectorControl.AttachActivatedHandler<IxroLio.Portfolio.ctlIxroLioPortfolio, EventHandler>(p as IxroLio.Portfolio.ctlIxroLioPortfolio, new EventHandler(this.OnPortfolioActivated), 790, 809);
                this.CreateDockItem(p as IxroLio.Portfolio.ctlIxroLioPortfolio, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetPortfolioTitle(), MainRibbonForm.DockSide.Document, Guid.NewGuid());
            }
        }

        /// <summary>
        /// An empty or null p means the default portfolio folder. The actual file reading is done
        /// by state.LoadPortfolioFiles on a worker thread.
        /// </summary>
        internal void LoadPortfolioFolder(string p = "")
        {
            MainRibbonForm.LoadState state = new MainRibbonForm.LoadState();
            state.Host = this;
            state.portfolioName = p;
            // When the current thread's managed id differs from the form's ActiveTabIndex, the
            // work goes to the form's invoke helper through state.ApplyPortfolioName and this call
            // returns without searching.
            bool flag = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetManagedThreadId<Thread>(SidebarPanel.FindCurrentThread(517, '\u0243'), 698, '\u02F3') != this.ActiveTabIndex;
            if (flag)
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.InvokeOnControl<Control, Delegate>(this, new MethodInvoker(state.ApplyPortfolioName), 201, '\u0097');
                return;
            }
            // This falls back twice. An empty name gives Global.portfolioFolder, and a named
            // directory that does not exist is also replaced by Global.portfolioFolder.
            string text = string.IsNullOrEmpty(state.portfolioName) ? IxroLio.UI.Global.portfolioFolder : state.portfolioName;
            if (!System.IO.Directory.Exists(text))
            {
                text = IxroLio.UI.Global.portfolioFolder;
            }
            // The search pattern is a resource string joined with the portfolio file extension,
            // searched inside the chosen folder.
            state.FilePaths = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.FindFiles<string, string>(brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ConcatText<object, string>(brameDor.Forms.Subviews.CtlSettingsSpeech.GetResourceString(775825911, 13L, 6), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetFileExtension(), 523, 616), text, 396, 410);
            // A null or empty result ends the method here, so no callbacks are wired and no thread
            // starts.
            bool flag2 = state.FilePaths != null && state.FilePaths.Length >= 1;
            if (flag2)
            {
                // The callbacks are set before Start so the worker thread sees them as soon as it
                // runs.
                state.Loaded = new Action(state.InvalidateOnHost);
                state.OnFinished = new Action(state.UpdateOnHost);
                state.OnLoaded = new Action<PortfolioData>(state.ShowPortfolio);
                new Thread(new ThreadStart(state.LoadPortfolioFiles))
                {
                    Priority = ThreadPriority.BelowNormal
                }.Start();
            }
        }

        /// <summary>
        /// A null portfolio is ignored. Off the UI thread, the same work is re-queued through
        /// state.ApplyToPortfolio and the current call returns.
        /// </summary>
        internal void RefreshPortfolio(PortfolioData p)
        {
            MainRibbonForm.PortfolioDataApplier state = new MainRibbonForm.PortfolioDataApplier();
            state.Host = this;
            state.Portfolio = p;
            bool flag = state.Portfolio == null;
            if (flag)
            {
                return;
            }
            bool invokeRequired = base.InvokeRequired;
            if (invokeRequired)
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.InvokeOnControl<Control, Delegate>(this, new MethodInvoker(state.ApplyToPortfolio), 576, '\u021E');
                return;
            }
            // The wait cursor is set and the form is invalidated and updated before the slow
            // control build, so the cursor shows at once.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.SetCursor<Cursor, Control>(this, brameDor.Resources.Forms.frmDataLogin.GetWaitCursor(103, 3), '\u01F5', 473);
            StrategyChartPanel.InvalidateControl<Control>(this, 2, 'L');
            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 877, '\u0333');
            try
            {
                IxroLio.Portfolio.ctlIxroLioPortfolio ctlIxroLioPortfolio = new IxroLio.Portfolio.ctlIxroLioPortfolio(state.Portfolio);
                brameDor.frmCalcoliRapidiCommissioni.SetDockStyle<Control>(ctlIxroLioPortfolio, DockStyle.Fill, '?', 13);
                object obj2 = ctlIxroLioPortfolio;
                bool flag2 = obj2 is IxroLio.Portfolio.ctlIxroLioPortfolio;
                if (flag2)
                {
                    LanguageSelectorControl.AttachActivatedHandler<IxroLio.Portfolio.ctlIxroLioPortfolio, EventHandler>((IxroLio.Portfolio.ctlIxroLioPortfolio)obj2, new EventHandler(this.OnPortfolioActivated), 348, 355);
                    // The tab title comes from the new control's text, or from the default
                    // portfolio title when that text is empty.
                    string text = brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.GetControlText<IxroLio.Portfolio.ctlIxroLioPortfolio>(obj2 as IxroLio.Portfolio.ctlIxroLioPortfolio, '\u02FD', 762);
                    if (string.IsNullOrEmpty(text))
                    {
                        text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetPortfolioTitle();
                    }
                    // The dock item is keyed by the portfolio's ID rather than a new Guid, unlike
                    // OpenPortfolioTab.
                    this.CreateDockItem(obj2 as IxroLio.Portfolio.ctlIxroLioPortfolio, text, MainRibbonForm.DockSide.Document, state.Portfolio.ID);
                    CloseAllWindows();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown. The finally block still restores the
                // default cursor.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds a path string from a resource format, the portfolio folder and the portfolio
        /// name. It assigns that path to the control's portfolio data, then starts state.RunSafely
        /// on a Task without waiting for it.
        /// </summary>
        private static void ApplyPortfolioSettings(IxroLio.Portfolio.ctlIxroLioPortfolio p)
        {
            MainRibbonForm.PortfolioAsyncRunner state = new MainRibbonForm.PortfolioAsyncRunner();
            state.Control = p;
            bool flag = state.Control == null;
            if (flag)
            {
                return;
            }
            state.Name = string.Empty;
            string format = brameDor.Resources.Forms.Ribbon.RibbonOpen.GetResourceString(4, 1269780353, null);
            string text = string.Empty;
            // The name suffix is added only when the control has portfolio data with a non-empty
            // name; otherwise text stays empty.
            bool flag2 = brameDor.Resources.Forms.frmDatafeedConnectionLost.GetPortfolioData<IxroLio.Portfolio.ctlIxroLioPortfolio>(state.Control, 723, 648) != null
                && !string.IsNullOrEmpty(PowerSavingsSidebar.GetPortfolioName<PortfolioData>(brameDor.Resources.Forms.frmDatafeedConnectionLost.GetPortfolioData<IxroLio.Portfolio.ctlIxroLioPortfolio>(state.Control, 168, 243), 820, 832));
            if (flag2)
            {
                text = brameDor.MethodExtensions.CombineText<string, string>(PowerSavingsSidebar.GetPortfolioName<PortfolioData>(brameDor.Resources.Forms.frmDatafeedConnectionLost.GetPortfolioData<IxroLio.Portfolio.ctlIxroLioPortfolio>(state.Control, 826, 865), 997, 913), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetResourceString(1162287406, 6, null), '\u023F', '\u020D');
            }
            state.Name = brameDor.Resources.Forms.Ribbon.RibbonTPO.FormatText<string, string, string>(format, IxroLio.UI.Global.portfolioFolder, text, '\u0188', 416);
            // An empty formatted result stops here, before any path is set or task started.
            bool flag3 = string.IsNullOrEmpty(state.Name);
            if (flag3)
            {
                return;
            }
            brameDor.Forms.Subviews.CtlSettingsSpeech.SetPortfolioPath<PortfolioData, string>(brameDor.Resources.Forms.frmDatafeedConnectionLost.GetPortfolioData<IxroLio.Portfolio.ctlIxroLioPortfolio>(state.Control, 634, 545), WelcomeControl.ResolvePathPart<string>(state.Name, 729, '\u02A0'), '\u0236', 617);
            // Guard is stored on state before StartNew, so RunSafely, which runs on the same state
            // object, can reach it.
            state.Guard = PortfolioGuard.Create();
            Task.Factory.StartNew(new Action(state.RunSafely));
            MainRibbonForm owner = (MainRibbonForm)FindOwnerForm(state.Control);
            // The dock item text is updated only when an owning ribbon form is found and the
            // portfolio has a non-empty name.
            bool flag4 = owner != null && state.Control.Portfolio != null && !string.IsNullOrEmpty(state.Control.Portfolio.Name);
            if (flag4)
            {
                owner.ApplyItemText(state.Control, state.Control.Portfolio.Name);
            }
            CloseAllWindows();
        }

        /// <summary>
        /// Loads every strategy file found in Global.strategyFolder into the given control.
        /// Exceptions are logged and swallowed.
        /// </summary>
        private static void LoadPortfolioStrategies(IxroLio.Portfolio.ctlIxroLioPortfolio p)
        {
            try
            {
                bool flag = p == null;
                if (!flag)
                {
                    // The "as string[]" yields null for a result that is not a string array, and
                    // that case then skips loading like an empty search.
                    string[] array = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.FindFiles<string, string>(brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetResourceString(5, null, 352863236, null), IxroLio.UI.Global.strategyFolder, 390, 400) as string[];
                    bool flag2 = array != null && array.Length >= 1;
                    if (flag2)
                    {
                        brameDor.Resources.UserControls.Sidebar.chartStrategy.LoadStrategies<IxroLio.Portfolio.ctlIxroLioPortfolio>(p, array, 13, 's');
                        CloseAllWindows();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
