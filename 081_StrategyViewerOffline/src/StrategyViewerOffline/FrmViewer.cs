/*
 * Shows a strategy snapshot, read from a file, in a ribbon window. OpenStrategyFile opens the
 * file, suspends the strategy and aborts its download, then passes the current snapshot to the
 * segment control of this window or of a new one. The strategy file is closed whether or not
 * display succeeds. Closing a window saves its placement to settings, takes it out of a shared
 * static set and notifies the startup form; Dispose detaches the segment's strategy and snapshot.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Windows.Forms;
using beeSettings;
using DevComponents.DotNetBar;
using galdaLio.Strategies;
using zalneBex;
using IxroLio.StrategyEvolution;
using IxroLio.UI;
using App.Viewer;
using static StrategyViewerOffline.Resources.FrmDataLogin;
using static StrategyViewerOffline.Resources.FrmViewer;

namespace StrategyViewerOffline
{
    public partial class FrmViewer: RibbonForm
    {
        private ApplicationButton applicationButton;
        /// <summary>
        /// Segment control that draws the loaded snapshot; Dispose clears its strategy and
        /// snapshot.
        /// </summary>
        private ctlStrategyEvolutionSegment strategySegment;
        private GeneralHelpers.RibbonComponents ribbonComponents;

        [SecuritySafeCritical]
        static FrmViewer()
        {
            // Runs once, before any viewer instance exists, so the shared set is ready for every
            // window.
            RegisterResourceResolver();
            OpenViewers = new HashSet<FrmViewer>();
        }

        internal static HashSet<FrmViewer> OpenViewers;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.strategySegment != null)
                {
                    // The segment's strategy is closed and unassigned only when one is present; a
                    // segment without one just has its snapshot cleared below.
                    if (FrmStartup.GetPartStrategy<AbstractPartControl>(this.strategySegment, 'Z', '\\') != null)
                    {
                        LoaderBootstrap.TryCloseStrategy(FrmStartup.GetPartStrategy<AbstractPartControl>(this.strategySegment, '\u01DD', '\u01DB'), '\u028B', 694);
                        AssignStrategy<StrategyContext, AbstractPartControl>(this.strategySegment, null, 994, '\u038D');
                    }

                    GeneralHelpers.AssignSnapshot<ctlStrategyEvolutionSegment, StrategyContextSnapshot>(this.strategySegment, null, 1004, '\u03B2');
                }

                if (this.ribbonComponents.Components != null)
                {
                    this.ribbonComponents.Components.Dispose();
                    // Nulling after disposal keeps a repeated Dispose call from disposing the
                    // container twice.
                    this.ribbonComponents.Components = null;
                }
            }

            base.Dispose(disposing);
        }

        private void FrmViewer_FormClosing(object i, FormClosingEventArgs j)
        {
            beeSettings.brameDor.Window.State = (int)this.WindowState;

            // Position and size are stored only in Normal state, so maximized or minimized bounds
            // never replace the saved restored bounds; the state itself is always stored.
            if (this.WindowState == FormWindowState.Normal)
            {
                beeSettings.brameDor.Window.Position = ViewerHelpers.FormatPoint(this.Location);

                beeSettings.brameDor.Window.Size = ViewerHelpers.FormatSize(this.Size);
            }
        }

        private void FrmViewer_Load(object i, EventArgs j)
        {
            RunMainForm<Form>(this, 908, 982);
        }

        private void btnOpen_Click(object i, EventArgs j)
        {
            BrowseStrategyFile(true);
        }

        private void FrmViewer_FormClosed(object i, FormClosedEventArgs j)
        {
            OpenViewers.Remove(this);

            // The null-conditional call skips notification when no startup instance exists.
            FrmStartup.GetInstance()
                     ?.OnViewerClosed();
        }

        /// <summary>
        /// i is the file path; j true shows the data in a new window, false reuses this one.
        /// Failures end in an error dialog or a log entry, so no exception leaves this method.
        /// </summary>
        internal void OpenStrategyFile(string i, bool j)
        {
            try
            {
                if (!IsValidPath(i, 184, '\u0096')) return;

                // If opening fails nothing was opened, so the method returns without closing
                // anything.
                if (!(LoaderBootstrap.OpenStrategy(i, true, 449, 495) is StrategyContext k))
                {
                    ViewerHelpers.ShowErrorDialog<IWin32Window, string, string>(GetErrorCaption(), GetViewerCaption(), true, null, 162, '\u00B2');
                    return;
                }

                try
                {
                    SetSuspended(k, true, 602, 515);
                    GeneralHelpers.AbortDownload(k, 324, 260);

                    // A strategy without a current snapshot is closed here, and the finally block
                    // below then also closes its file.
                    if (GeneralHelpers.GetCurrentSnapshot(k, '\u033B', '\u033C') == null)
                    {
                        ViewerHelpers.ShowErrorDialog<IWin32Window, string, string>(GetErrorCaption(), GetViewerTitle(), true, null, 396, '\u019C');
                        LoaderBootstrap.TryCloseStrategy(k, '\u02D4', 745);
                        return;
                    }

                    // With j false, this window's previous content is overwritten.
                    if (!((j ? new FrmViewer() : this) is FrmViewer m))
                    {
                        ViewerHelpers.ShowErrorDialog<IWin32Window, string, string>(GetErrorCaption(), GetViewerLabel(), true, null, 210, '\u00C2');
                        return;
                    }

                    ViewerHelpers.ApplyPayoffDetails(m.strategySegment, true, 747, '\u0284');

                    // The snapshot is fetched again here, not reused from the check above.
                    m.strategySegment.SetDrawingData(GeneralHelpers.GetCurrentSnapshot(k, '\u02F0', '\u02F7'));

                    m.Text = string.Format(ViewerHelpers.LookupString(5, typeof(StringData), 1998863349, null), k.GetSuggestedName());

                    m.BringToFront();
                    m.Show();
                }
                catch (Exception x)
                {
                    Logger.Iceberg.Error(x);
                }
                finally
                {
                    // Runs after success, failure or any early return inside the inner try, once
                    // the snapshot has been handed over.
                    StrategiesManagement.CloseStrategyFile(k);
                }
            }
            catch (Exception x)
            {
                // Covers the path check and the open call, which the inner handler does not.
                Logger.Iceberg.Error(x);
            }
        }

        private void FrmViewer_Shown(object i, EventArgs j)
        {
            FrmStartup.RefreshPartControl<AbstractPartControl>(this.strategySegment, '\u035D', '\u0311');
        }
    }
}
