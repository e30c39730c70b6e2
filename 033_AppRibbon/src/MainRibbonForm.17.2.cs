/*
 * Creates portfolio views, docks them in the ribbon form and drives the opening of portfolio
 * files. The open dialog passes the chosen files to OpenPortfolioFiles. That method loads them on
 * a background thread through a context object whose callbacks are set before the thread starts.
 * ShowPortfolio turns loaded data into a control on the UI thread, wires its events and docks it
 * under a title. Before touching controls, the entry points hand off through Invoke when they run
 * on another thread. Two static helpers act on an existing control: one rebuilds its file path and
 * name and reloads it, the other imports strategy files into it.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        /// <summary>
        /// Builds an empty portfolio control, sends its change and open events to the form's
        /// handlers and docks it with the default title. A new Guid is used, so each call yields a
        /// distinct dock item.
        /// </summary>
        internal void InitializePortfolioView()
        {
            IxroLio.Portfolio.ctlIxroLioPortfolio _ctlPortfolio = new IxroLio.Portfolio.ctlIxroLioPortfolio();
            _ctlPortfolio.Dock = DockStyle.Fill;
            brameDor.SplashScreen.AddPortfolioChangedHandler(_ctlPortfolio, new System.EventHandler(OnPortfolioChanged));
            _ctlPortfolio.OnOpenPortfolioFile += OnPortfolioMessageReceived;
            _ctlPortfolio.OnOpenPortfolioObject += OnPortfolioDataChanged;
            CreateDockItem(_ctlPortfolio, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetDefaultTitle(), ViewMode.Portfolio, System.Guid.NewGuid());
        }

        internal void ShowOpenPortfolioDialog(string fileName = "")
        {
            var opener = new FileOpener();
            opener.Form = this;
            opener.FileName = fileName;
            // If the current thread id differs from RefreshCount, the open is re-run through
            // Invoke using the FileOpener, which carries the form and file name. This call then
            // returns without showing the dialog.
            if (Thread.CurrentThread.ManagedThreadId != RefreshCount)
            {
                base.Invoke(new System.Windows.Forms.MethodInvoker(opener.OpenFile));
                return;
            }

            // The file name is the starting folder only if it is an existing directory. A value
            // such as a path to an .iprof file is not a directory, so the dialog falls back to the
            // portfolio folder.
            string folder = string.IsNullOrEmpty(opener.FileName) ? IxroLio.UI.Global.portfolioFolder : opener.FileName;
            if (!Directory.Exists(folder))
            {
                folder = IxroLio.UI.Global.portfolioFolder;
            }
            var selection = beeUI.Globals.OpenDialogMultiSelect(string.Format("Portfolio files (*.iprof, *.csv)|*.iprof;*.csv|All files (*.*)|*.*", brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetFileTypeDescription()), folder);
            // The pattern test rejects a null result, a result that is not an array and a
            // cancelled or empty selection.
            if (selection is string[] files && files.Length > 0)
            {
                OpenPortfolioFiles(files);
            }
        }

        internal void OpenPortfolioFiles(string[] files)
        {
            var context = new PortfolioOpenContext();
            context.Form = this;
            context.Files = files;
            if (Thread.CurrentThread.ManagedThreadId != RefreshCount)
            {
                base.Invoke(new System.Windows.Forms.MethodInvoker(context.OpenFiles));
                return;
            }

            // A null or empty file list does nothing and starts no thread.
            if (context.Files is null || context.Files.Length < 1)
            {
                return;
            }
            // The callbacks are assigned before the thread starts, so LoadFiles can already use
            // them.
            context.OnDone = new System.Action(context.ScheduleRedraw);
            context.FinishedCallback = new System.Action(context.ScheduleInvalidate);
            context.PortfolioLoaded = new System.Action<galdaLio.PortfolioData>(context.ShowPortfolio);
            // LoadFiles runs on a new below-normal-priority thread, and this method returns at
            // once without waiting.
            var loaderThread = new System.Threading.Thread(new System.Threading.ThreadStart(context.LoadFiles)) {Priority = System.Threading.ThreadPriority.BelowNormal};
            loaderThread.Start();
        }

        internal void ShowPortfolio(galdaLio.PortfolioData portfolio)
        {
            var context = new PortfolioDataContext();
            context.Owner = this;
            context.Portfolio = portfolio;
            // A null portfolio returns before any hand-off to the UI thread.
            if (context.Portfolio is null)
            {
                return;
            }

            if (base.InvokeRequired)
            {
                base.Invoke(new System.Windows.Forms.MethodInvoker(context.SavePortfolio));
                return;
            }

            // The wait cursor is set before the work, and the finally block restores it even when
            // building the control throws.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            brameDor.frmConnectDataFeed.PrepareControl(this);
            brameDor.Resources.UserControls.Sidebar.frmStrategySettings.RefreshControl(this);
            try
            {
                var _ctlPortfolio = new IxroLio.Portfolio.ctlIxroLioPortfolio(context.Portfolio);
                _ctlPortfolio.Dock = DockStyle.Fill;
                brameDor.SplashScreen.AddPortfolioChangedHandler(_ctlPortfolio, new System.EventHandler(OnPortfolioChanged));
                // Unlike InitializePortfolioView, these events go to the context's handlers.
                _ctlPortfolio.OnOpenPortfolioFile += context.OnFileNameSelected;
                _ctlPortfolio.OnOpenPortfolioObject += context.OnPortfolioSelected;

                string title = ThemePickerControl.GetPortfolioTitle(_ctlPortfolio);
                // A null or empty title falls back to the default title.
                if (string.IsNullOrEmpty(title))
                {
                    title = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetDefaultTitle();
                }
                // The dock item is keyed by the portfolio's own ID rather than a new Guid.
                this.CreateDockItem(_ctlPortfolio, title, ViewMode.Portfolio, context.Portfolio.ID);

                CloseRegisteredWindows();
            }
            catch (System.Exception ex)
            {
                // Errors are logged and swallowed, so a failure leaves no dock item and no
                // exception for the caller.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        #region CtlPortfolio

        private static void RefreshPortfolioPanel(IxroLio.Portfolio.ctlIxroLioPortfolio p, bool isDirty = false)
        {
            var info = new PortfolioFileInfo();
            info.Portfolio = p;
            info.IsDirty = isDirty;
            // A null control, or a control with no portfolio, leaves everything unchanged.
            if (info.Portfolio?.GetPortfolio is null)
            {
                return;
            }

            info.Path = string.Empty;
            string template = brameDor.Resources.Forms.frmMain_it.DecodeString(1083113021, 12, 4);
            string relativePath = string.Empty;
            // The relative part is taken only when Path_file is set; otherwise an empty string
            // goes into FormatPath.
            if (info.Portfolio.GetPortfolio != null && !string.IsNullOrEmpty(info.Portfolio.GetPortfolio.Path_file))
            {
                relativePath = SoundSettingsControl.ExtractPathPart(info.Portfolio.GetPortfolio.Path_file, FeedConnection.DecodeString(307718614, null, 7));
            }
            info.Path = brameDor.Properties.Resources.FormatPath(template, IxroLio.UI.Global.portfolioFolder, relativePath);
            if (string.IsNullOrEmpty(info.Path))
            {
                return;
            }

            info.Portfolio.GetPortfolio.Name = global::App.Ribbon.SettingsPanel.GetStrategyName(info.Path);
            info.Options = ExceptionPolicy.Create();
            // The load runs on the thread pool and is not awaited, so the label update below can
            // run before it finishes.
            Task.Run(new System.Action(info.LoadPortfolio));

            MainRibbonForm owner = FindOwnerForm(info.Portfolio);
            // Without an owning form, the label and the window cleanup are skipped.
            if (owner is null)
            {
                return;
            }
            if (info.Portfolio.Portfolio != null && !string.IsNullOrEmpty(info.Portfolio.Portfolio.Name))
            {
                owner.SetItemLabel(info.Portfolio, info.Portfolio.Portfolio.Name);
            }
            CloseRegisteredWindows();
        }

        private static void ImportStrategyFiles(IxroLio.Portfolio.ctlIxroLioPortfolio p)
        {
            try
            {
                // A null control, a cancelled dialog and an empty selection all return without
                // importing, and any exception is logged instead of rethrown.
                if (p is null)
                {
                    return;
                }
                var files = beeUI.Globals.OpenDialogMultiSelect("Strategy files (*.csv, *.ibf)|*.csv;*.ibf", IxroLio.UI.Global.strategyFolder) as string[];
                if (files is null)
                {
                    return;
                }
                if (files.Length > 0)
                {
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.ImportStrategyFiles(p, files);
                    CloseRegisteredWindows();
                }
            }
            catch (System.Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
        #endregion
    }
}
