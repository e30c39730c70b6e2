/*
 * Opens portfolio panels in the main ribbon form, either empty or from files the user picks, and
 * lets the user save a panel's portfolio under a chosen file name. ShowOpenDialog passes the
 * chosen paths to LoadPortfolioFiles. That method starts a below-normal-priority thread whose
 * scope callbacks receive each loaded PortfolioData. AddPortfolioPanel builds a docked control for
 * a portfolio that is already in memory. The public entry points re-post themselves with
 * BeginInvoke when called from the wrong thread. Before docking, each new panel is wired to
 * RefreshActivePortfolio and to its open-file and open-object events.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using galdaLio.Portfolio;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region additional methods

        /// <summary>
        /// Creates an empty portfolio panel. Unlike AddPortfolioPanel, it docks under a fresh Guid
        /// rather than a portfolio ID, and its open-file and open-object events go straight to the
        /// form's own handlers.
        /// </summary>
        internal void OpenPortfolioPanel()
        {
            IxroLio.UI.AbstractPartControl abstractPartControl1;
            IxroLio.Portfolio.ctlIxroLioPortfolio newPortfolio = new IxroLio.Portfolio.ctlIxroLioPortfolio();
            newPortfolio.Dock = DockStyle.Fill;
            abstractPartControl1 = newPortfolio;
            if (!(abstractPartControl1 is IxroLio.Portfolio.ctlIxroLioPortfolio))
            {
                return;
            }
            ctlSidebarExpert.AddPortfolioChangedHandler<IxroLio.Portfolio.ctlIxroLioPortfolio, EventHandler>((IxroLio.Portfolio.ctlIxroLioPortfolio)abstractPartControl1, new EventHandler(RefreshActivePortfolio), 'Ʀ', 452);
            ((IxroLio.Portfolio.ctlIxroLioPortfolio)abstractPartControl1).OnOpenPortfolioFile += new EventHandler<string>(this.OnPortfolioNameChanged);
            ((IxroLio.Portfolio.ctlIxroLioPortfolio)abstractPartControl1).OnOpenPortfolioObject += new EventHandler<PortfolioData>(this.OnPortfolioDataChanged);
            this.CreateDockContainer((IxroLio.Portfolio.ctlIxroLioPortfolio)abstractPartControl1, RibbonIcebergPortfolio.GetPortfolioCaption(), PanelKind.Portfolio, Guid.NewGuid());
        }

        internal void ShowOpenDialog(string p = "")
        {
            string startPath;
            string[] portfolios;

            ExtraGroupState state = new ExtraGroupState();
            state.Owner = this;
            state.Symbol = p;

            // Compares the calling thread's managed id with RefreshCount. On a mismatch, the
            // request is queued through BeginInvoke with the start path kept in state, and this
            // call returns without showing a dialog.
            if (Thread.CurrentThread.ManagedThreadId != this.RefreshCount)
            {
                this.BeginInvoke(new MethodInvoker(state.ApplySymbol));
                return;
            }

            // Example: if p is "" or names a folder that does not exist, the dialog starts in the
            // global portfolio folder. Only an existing directory passed in p is used as the
            // start.
            startPath = string.IsNullOrEmpty(state.Symbol) ? IxroLio.UI.Global.portfolioFolder : state.Symbol;
            if (!Directory.Exists(startPath)) startPath = IxroLio.UI.Global.portfolioFolder;
            var nResult = beeUI.Globals.OpenDialogMultiSelect(RibbonIcebergStrategyHedgingSettings.FormatText<object, string>("Import Portfolios Models Files", RibbonIcebergPortfolio.GetPortfolioFileFilter(), 204, 'Ç'), startPath);
            // A cancelled dialog, a non-array result or an empty selection all return without
            // loading anything.
            if (nResult is string[])
            {
                if (nResult.Length >= 1) portfolios = nResult; else return;
            }
            else return;

            this.LoadPortfolioFiles(portfolios);
        }

        /// <summary>
        /// Loads the given portfolio files on a separate thread, so the calling thread is not
        /// blocked while they are read.
        /// </summary>
        internal void LoadPortfolioFiles(string[] p)
        {
            LoadFilesScope scope = new LoadFilesScope();
            scope.Owner = this;
            scope.Files = p;

            // Uses the same thread check as ShowOpenDialog, with the file list carried along in
            // scope.
            if (Thread.CurrentThread.ManagedThreadId != this.RefreshCount)
            {
                this.BeginInvoke(new MethodInvoker(scope.ApplySymbols));
                return;
            }

            // A null or empty list starts no thread.
            if (scope.Files == null) return;
            if (scope.Files.Length < 1) return;

            // BeforeLoad, AfterLoad and OnPortfolioLoaded are set before Start, so the worker
            // thread finds them in place from its first step.
            scope.BeforeLoad = new Action(scope.InvokeRedrawControl);
            scope.AfterLoad = new Action(scope.InvokeRedrawWithCursor);
            scope.OnPortfolioLoaded = new Action<PortfolioData>(scope.ApplyPortfolio);

            Thread thread1 = new Thread(new ThreadStart(scope.LoadPortfolios));
            // The thread keeps the default foreground setting, so the process waits for an
            // unfinished load before it exits.
            thread1.Priority = ThreadPriority.BelowNormal;
            thread1.Start();
        }

        /// <summary>
        /// Builds a docked panel for an already loaded portfolio, keyed by that portfolio's own ID.
        /// </summary>
        internal void AddPortfolioPanel(PortfolioData p)
        {
            LoadPortfolioScope scope = new LoadPortfolioScope();
            scope.Owner = this;
            scope.Portfolio = p;

            // A null portfolio is rejected before the thread check, so nothing is queued for it.
            if (scope.Portfolio == null) return;

            // This method tests InvokeRequired, whereas the two methods above compare against
            // RefreshCount.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(scope.SavePortfolio));
                return;
            }

            // The wait cursor is reset in finally, even when building the panel throws.
            this.Cursor = Cursors.WaitCursor;
            frmConnectDataFeed.InvalidateControl<Control>(this, 'Ζ', 'Λ');
            MainWindowWorkspace.HideControl<Control>(this, 102, '.');
            try
            {
                var cPortfolio = new IxroLio.Portfolio.ctlIxroLioPortfolio(scope.Portfolio);
                cPortfolio.Dock = DockStyle.Fill;
                ctlIxroLioPortfolio p1 = cPortfolio;
                ctlSidebarExpert.AddPortfolioChangedHandler<ctlIxroLioPortfolio, EventHandler>(p1, new EventHandler(RefreshActivePortfolio), 'Ʋ', 464);
                p1.OnOpenPortfolioFile += new EventHandler<string>(scope.OnFileOpened);
                p1.OnOpenPortfolioObject += new EventHandler<PortfolioData>(scope.OnPortfolioOpened);
                String sName = RibbonIcebergPortfolio.GetPortfolioTitle<ctlIxroLioPortfolio>(p1, 625, 573);
                // A panel whose portfolio yields an empty title gets the generic portfolio caption
                // instead.
                if (string.IsNullOrEmpty(sName)) sName = RibbonIcebergPortfolio.GetPortfolioCaption();
                this.CreateDockContainer(p1, sName, PanelKind.Portfolio, scope.Portfolio.ID);
                RefreshOpenStrategies();
            }
            catch (Exception ex)
            {
                // A failure is logged and swallowed, so no panel is docked and
                // RefreshOpenStrategies is skipped.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        private static void ConfigurePortfolioPanel(IxroLio.Portfolio.ctlIxroLioPortfolio p, bool @as = false)
        {
            ComparisonRunner runner = new ComparisonRunner();
            runner.Control = p;
            runner.IsNew = @as;

            IxroLio.Portfolio.ctlIxroLioPortfolio control = runner.Control;
            PortfolioData portfolio = control == null ? null : control.Portfolio;
            // With no control or no portfolio, no dialog is shown.
            if (portfolio == null) return;

            runner.FileName = string.Empty;
            string filter = ThemeSelectorControl.ResolveText('¹', 11, 387664690, 2);
            string path2 = string.Empty;
            if (runner.Control.Portfolio != null && !string.IsNullOrEmpty(runner.Control.Portfolio.Name))
            {
                // Example: a portfolio named Alpha proposes Alpha plus the portfolio file
                // extension, while an unnamed portfolio proposes an empty name.
                path2 = runner.Control.Portfolio.Name + RibbonIcebergPortfolio.GetPortfolioFileExtension();
            }

            runner.FileName = RibbonIcebergStrategyVolatilityRealTimeImplied.ShowSaveDialog<string, string, string>(filter, IxroLio.UI.Global.portfolioFolder, path2, 'Ν', 905);
            // An empty result means the dialog was cancelled, and the portfolio name is left
            // unchanged.
            if (string.IsNullOrEmpty(runner.FileName)) return;

            // The portfolio name is rebuilt from the chosen file name, which the proposed name
            // above derives from by appending the portfolio file extension.
            runner.Control.Portfolio.Name = FrmSettings.ResolveStringValue<string>(runner.FileName, 787, '\u034A');
            runner.Guard = ProgressDialog.RefreshAll();
            // Guard is set before the task starts, so the runner already has it. The task is not
            // awaited, so the item text and the strategy refresh below can run while RunComparison
            // is still working.
            Task.Run(new Action(runner.RunComparison));

            MainRibbonForm form = FindOwnerForm(runner.Control);
            // If no owning form is found, the item text and RefreshOpenStrategies are skipped, but
            // the started task keeps running.
            if (form == null) return;

            if (runner.Control.Portfolio != null && !string.IsNullOrEmpty(runner.Control.Portfolio.Name))
            {
                form.SetItemText(runner.Control, runner.Control.Portfolio.Name);
            }
            RefreshOpenStrategies();
        }

        /// <summary>
        /// Lets the user pick strategy files and adds them to the given portfolio panel.
        /// </summary>
        private static void LoadStrategyFiles(IxroLio.Portfolio.ctlIxroLioPortfolio p)
        {
            try
            {
                if (p == null) return;

                // The dialog opens in the global strategy folder, with a sample file path under
                // Sample Strategies pre-filled.
                string[] accountModelFiles = (string[])LanguageSettingsPanel.OpenMultiSelectDialog<string, string>(Path.Combine("Sample Strategies", "Equity in Pricing Model" + brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetStrategyFileExtension()), IxroLio.UI.Global.strategyFolder, 'δ', 'Υ');
                if (accountModelFiles == null) return;
                if (accountModelFiles.Length < 1) return;

                brameDor.frmAbout.AddStrategiesToPortfolio<IxroLio.Portfolio.ctlIxroLioPortfolio>(p, accountModelFiles, 689, 'ʲ');
                RefreshOpenStrategies();
            }
            catch (Exception ex)
            {
                // Any failure from the dialog or from adding the strategies is logged and not
                // rethrown, and the strategy refresh is skipped.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
        #endregion additional methods
    }
}
