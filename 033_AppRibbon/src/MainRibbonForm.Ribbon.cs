/*
 * Applies a saved main-window workspace to the ribbon form. ApplyWorkspace binds a LayoutRefresher
 * to this form and the workspace, shows a progress indicator sized to the workspace's document
 * count, then restores the window placement, loads the documents and queues a layout refresh.
 * RestoreWindowState reuses the saved placement only when the current screen working area matches
 * the saved one; otherwise it falls back to the primary screen. Exceptions in either method are
 * logged, not rethrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using zalneBex;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        #region ******************** (HIGH) METHODS ********************
        internal void ApplyWorkspace(MainWindowWorkspace p, bool show, DateTime date)
        {
            LayoutRefresher refresher = new LayoutRefresher();
            refresher.Form = this;
            refresher.Workspace = p;

            // Load Ribbon data
            if (refresher.Workspace == null)
                return;

            // cnt becomes the maximum of the progress indicator, which starts at 0 with an empty
            // caption.
            int cnt = refresher.Workspace.TotalDocumentCount;
            string baseFolder = GlobalWorkspace.ResolveBaseFolder(972, 961);

            RibbonIcebergIVCompare.SuspendBarLayout<Bar>(this.ribbonBar, 'ĕ', 'Ŏ');
            this.connectionState.Visible = true;
            this.connectionState.ReportProgress(string.Empty, 0, cnt);
            ThemeSelectorControl.ExecuteCommand('Ŷ', 273);

            try
            {
                // The window is placed before documents load, and the layout refresh is queued
                // only if both steps return without throwing.
                RestoreWindowState(refresher.Workspace, show);
                LoadWorkspaceDocuments(refresher.Workspace, baseFolder, date);
                FrmSettings.RunDelayed<Action>(500, new Action(refresher.RefreshLayout), 'E', 2);
            }
            catch (Exception x)
            {
                // The caller gets no failure signal, and the finally block hides the indicator on
                // success and failure alike.
                Logger.Main.Error(x);
            }
            finally
            {
                this.connectionState.Visible = false;
            }
        }
        #endregion

        #region ******************** WINDOW FUNCTIONS ********************
        private void RestoreWindowState(MainWindowWorkspace p, bool show)
        {
            // restored stays false when p is null or the working areas differ, which sends control
            // to the primary-screen block below.
            bool restored = false;

            try
            {
                if (p != null)
                {
                    SetSettingsKey(p.WindowID);
                    SourceName = p.Title;

                    // When show is false, RefreshDockItems runs with IsBusy set to true, and
                    // IsBusy is reset to false afterwards.
                    if (!show)
                    {
                        this.IsBusy = true;
                        RefreshDockItems();
                        this.IsBusy = false;
                    }

                    frmConnectDataFeed.InvalidateControl<Control>(this, '·', 'º');
                    MainWindowWorkspace.HideControl<Control>(this, 371, 'Ļ');

                    Rectangle currentArea = GlobalWorkspace.GetWorkingArea(850, 856);
                    Rectangle savedArea = p.ScreenWorkingArea;

                    // The saved placement is reused only when the saved working area matches the
                    // current one on one of two pairs of properties: a GetRectangleValue result
                    // plus Y, or Width plus another GetRectangleValue result.
                    if ((RibbonNewsReader.GetRectangleValue(ref currentArea, 469, 'Ǽ') == RibbonNewsReader.GetRectangleValue(ref savedArea, 908, 'Υ')
                            && currentArea.Y == savedArea.Y)
                        || (currentArea.Width == savedArea.Width
                            && RibbonNewsReader.GetRectangleValue(ref currentArea, 101, 'O') == RibbonNewsReader.GetRectangleValue(ref savedArea, 38, '\u000C')))
                    {
                        restored = true;
                        Rectangle displayBounds = Screen.GetWorkingArea(p.WindowLocation);
                        // pt is the window's bottom-right corner; for example, location (100,50)
                        // with size (800,600) gives (900,650), and both corners must lie inside
                        // the display's working area.
                        Point pt = new Point(p.WindowLocation.X + p.WindowSize.Width, p.WindowLocation.Y + p.WindowSize.Height);

                        if (displayBounds.Contains(p.WindowLocation) && displayBounds.Contains(pt))
                        {
                            this.Location = (p.WindowLocation);
                            this.Size = (p.WindowSize);

                            if (p.WindowState == FormWindowState.Maximized)
                                this.WindowState = FormWindowState.Maximized;
                            else
                                this.WindowState = FormWindowState.Normal;
                        }
                        else
                        {
                            // A window that would not fit fully on the display is maximized to
                            // that display's working area.
                            this.Location = (displayBounds.Location);
                            this.Size = (displayBounds.Size);
                            this.WindowState = FormWindowState.Maximized;
                        }
                    }
                }

                if (!restored)
                {
                    Rectangle primaryArea = Screen.PrimaryScreen.WorkingArea;
                    this.Location = new Point(primaryArea.X, primaryArea.Y);
                    // The size is at least 1024x768: for example, a MinimumSize of 800x600 gives
                    // 1024x768, while 1200x900 stays 1200x900.
                    this.Size = new Size(Math.Max(this.MinimumSize.Width, 1024), Math.Max(this.MinimumSize.Height, 768));

                    // DoEvents after each state change lets pending window messages run before the
                    // next change.
                    this.WindowState = FormWindowState.Minimized;
                    Application.DoEvents();

                    this.WindowState = FormWindowState.Maximized;
                    Application.DoEvents();
                }
            }
            catch (Exception x)
            {
                // On an exception, the form keeps whatever location, size and state were set
                // before the throw.
                Logger.Main.Error(x);
            }
        }
        #endregion

    }
}
