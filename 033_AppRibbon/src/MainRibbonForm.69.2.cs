/*
 * Opens a saved main-window workspace in the ribbon form: ShowWorkspace shows a progress panel,
 * restores the window's placement, loads the workspace contents and then queues a later layout
 * update through a WorkspaceContext. RestoreWindowLayout reuses the saved location, size and
 * maximized state when the saved screen working area matches the current one. Otherwise it falls
 * back to a maximized window on the primary screen. Both methods log exceptions instead of
 * rethrowing them.
 */
namespace App.Ribbon
{
    using DevComponents.DotNetBar;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal void ShowWorkspace(brameDor.MainWindowWorkspace workspace, bool reloading, DateTime timestamp)
        {
            // The context holds the form and the workspace so the queued UpdateWorkspaceLayout
            // callback can reach both after this method returns.
            WorkspaceContext context = new WorkspaceContext();
            context.form = this;
            context.workspace = workspace;
            if (context.workspace == null)
            {
                return;
            }

            int documentCount = context.workspace.TotalDocumentCount;
            IEquatable<string> title = brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴓ('̪', '̣');
            ResourceLookup.ႣႣ<Bar>(ribbonControl.ႰႷ, 816, 'ͭ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴅ<Control>(statusPanel, true, 'Ő', 345);
            // Progress starts at 0 out of the workspace's total document count, with an empty
            // message.
            statusPanel.ReportProgress(string.Empty, 0, documentCount);
            brameDor.MainWindowWorkspace.Ⴅ(718, 720);
            try
            {
                this.RestoreWindowLayout(context.workspace, reloading);
                // The cast of title to string happens inside the try, so a failed cast is logged
                // like any other loading error.
                this.LoadWorkspace(context.workspace, (string)title, timestamp);
                Program.Ⴀ<Action>(500, new Action(context.UpdateWorkspaceLayout), 712, 766);
            }
            catch (Exception exception)
            {
                // Errors are swallowed here, so callers get no signal that loading failed.
                zalneBex.Logger.Main.Error(exception);
            }
            finally
            {
                // This runs on success and on failure, so the progress panel never stays visible
                // after the method ends.
                statusPanel.Visible = false;
            }
        }

        private void RestoreWindowLayout(brameDor.MainWindowWorkspace workspace, bool reloading)
        {
            try
            {
                if (workspace == null)
                {
                    return;
                }

                // The form id and title are set before any placement logic, so they are applied
                // even when the saved placement is later discarded.
                SetFormId(workspace.WindowID);
                Title(workspace.Title);
                if (reloading)
                {
                    brameDor.frmConnectDataFeed.ႠႤ<Control>(this, 454, 449);
                    brameDor.Resources.UserControls.Sidebar.frmStrategySettings.ႣႥ<Control>(this, 'ë', 182);
                }
                else
                {
                    // isLoaded3 is true only while RefreshDockItems runs, so code that checks the
                    // flag can tell that this refresh is in progress.
                    isLoaded3 = true;
                    this.RefreshDockItems();
                    isLoaded3 = false;
                }

                bool restored = false;
                Rectangle currentArea = brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႷႥ(43, 38);
                // Either pair of comparisons between the current working area and the saved
                // ScreenWorkingArea is enough to treat the saved placement as usable.
                if ((brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႨႼ(ref currentArea, '͒', 834) == brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႨႼ(ref workspace.ScreenWorkingArea, 'Ǡ', 496)
                        && brameDor.Resources.Forms.Ribbon.RibbonBroker.ႣႤ(ref currentArea, 712, 702) == brameDor.Resources.Forms.Ribbon.RibbonBroker.ႣႤ(ref workspace.ScreenWorkingArea, 484, 402))
                    || (brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.ႤႭ(ref currentArea, 480, 'ǲ') == brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.ႤႭ(ref workspace.ScreenWorkingArea, 583, 'ɕ')
                        && brameDor.Resources.Forms.Ribbon.RibbonBroker.ႣႤ(ref currentArea, 703, 712) == brameDor.Resources.Forms.Ribbon.RibbonBroker.ႣႤ(ref workspace.ScreenWorkingArea, 594, 549)))
                {
                    restored = true;
                    Rectangle bounds = FeedConnection.GetWorkingBounds(workspace.WindowLocation, 'Ʈ', 'ƽ');
                    Point bottomRight = new Point(brameDor.Resources.Forms.frmMain.Ⴗ(ref workspace.WindowLocation, 'ƞ', 456) + ChartTimers.Ⴀ(ref workspace.WindowSize, 'Τ', 'χ'), brameDor.Resources.Forms.Ribbon.RibbonChartImages.Ⴐ(ref workspace.WindowLocation, 'ϴ', 'Ϩ') + ChartTimers.Ⴀ(ref workspace.WindowSize, '̥', '́'));
                    // Both the saved location and the computed opposite corner must pass the check
                    // against bounds before the saved location and size are passed to the form.
                    if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႣႰ(ref bounds, workspace.WindowLocation, 899, 998)
                        && brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႣႰ(ref bounds, bottomRight, 150, 243))
                    {
                        brameDor.Resources.UserControls.ctlWeb.ႰႠ<Form>(this, workspace.WindowLocation, 614, 'ȳ');
                        brameDor.Resources.Forms.Ribbon.RibbonFile.Ⴍ<Form>(this, workspace.WindowSize, 533, 572);
                        if (workspace.WindowState == FormWindowState.Maximized)
                        {
                            brameDor.Resources.Forms.Ribbon.RibbonBroker.ႷႳ<RibbonForm>(this, FormWindowState.Maximized, 990, 960);
                        }
                        else
                        {
                            // Any saved state other than Maximized, including Minimized, is
                            // restored as Normal.
                            base.WindowState = FormWindowState.Normal;
                        }
                    }
                    else
                    {
                        // When the saved rectangle fails the check, the form takes the whole
                        // bounds rectangle and is maximized.
                        base.Location = bounds.Location;
                        base.Size = bounds.Size;
                        base.WindowState = FormWindowState.Maximized;
                    }
                }

                if (!restored)
                {
                    Rectangle primaryArea = Screen.PrimaryScreen.WorkingArea;
                    base.Location = new Point(primaryArea.X, primaryArea.Y);
                    // Each side is at least 1024x768 or the minimum size, whichever is larger. A
                    // 1280x700 minimum gives 1280x768.
                    base.Size = new Size(Math.Max(this.MinimumSize.Width, 1024), Math.Max(this.MinimumSize.Height, 768));
                    base.WindowState = FormWindowState.Normal;
                    // Processing messages between the Normal and Maximized changes lets the normal
                    // bounds take effect first, so the form has them when it is un-maximized.
                    Application.DoEvents();
                    base.WindowState = FormWindowState.Maximized;
                    Application.DoEvents();
                }
            }
            catch (Exception exception)
            {
                // The error is logged and not rethrown, so ShowWorkspace still goes on to load the
                // workspace.
                zalneBex.Logger.Main.Error(exception);
            }
        }
    }
}
