/*
 * Restores the main ribbon window from a saved workspace. ApplyWorkspace shows a progress
 * indicator sized by the workspace's document count, restores window placement and then the
 * workspace contents, and schedules a single docking-layout refresh half a second later.
 * RestoreWindowState applies the session id and title, shows the form, and reuses the saved bounds
 * only when the current screen resembles the saved one; otherwise it maximizes on the primary
 * screen. Both methods log exceptions instead of rethrowing them.
 */
namespace App.Ribbon
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using zalneBex;
    using brameDor;
    using DevComponents.DotNetBar;
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal void ApplyWorkspace(MainWindowWorkspace mw, bool doMaximize, DateTime expDateFilter)
        {
            // The anchor carries the form and workspace into the timer callback below; a null
            // workspace returns before any UI is touched.
            HoverIconAnchor layoutAnchor = new HoverIconAnchor();
            layoutAnchor.Form = this;
            layoutAnchor.Workspace = mw;
            if (layoutAnchor.Workspace == null) return;

            int count = layoutAnchor.Workspace.TotalDocumentCount;
            string profileKey = SettingsView.BuildProfileKey('\u0335', 858) as string;
            this.statusBar.RecalcLayout();
            this.ribbonControl.profile.Visible = true;
            // DoEvents right after lets the indicator paint before the blocking restore work
            // starts.
            this.ribbonControl.profile.PostStatusUpdate(string.Empty, 0, count);
            Application.DoEvents();
            try
            {
                // Window placement comes before the workspace contents are restored.
                RestoreWindowState(layoutAnchor.Workspace, doMaximize);
                RestoreWorkspace(layoutAnchor.Workspace, profileKey, expDateFilter);
                Timer layoutTimer = new Timer();
                layoutTimer.Interval = 500;
                // The handler stops and disposes the timer on its first tick, so the docking
                // refresh runs once, about 500 ms after this method returns.
                layoutTimer.Tick += (sender, e) =>
                {
                    layoutTimer.Stop();
                    layoutTimer.Dispose();
                    layoutAnchor.RefreshDockingLayout();
                };
                layoutTimer.Start();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
            finally
            {
                // Hidden even when restoring fails; the scheduled timer may still fire afterwards.
                this.ribbonControl.profile.Visible = false;
            }
        }
        private void RestoreWindowState(MainWindowWorkspace winState, bool doMaximize)
        {
            try
            {
                this.SessionId = winState.WindowID;
                this.Title = winState.Title;
                if (!doMaximize)
                {
                    // IsLoaded is true only while the dock containers reload, and only when not
                    // maximizing.
                    this.IsLoaded = true;
                    this.ReloadDockContainers();
                    this.IsLoaded = false;
                }
                this.Show();
                this.Refresh();
                //restore the state
                bool boundsAreValid = false;
                Rectangle screenRect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                Rectangle savedRect = winState.ScreenWorkingArea;
                // Saved bounds count as usable if either the origin or the size of the primary
                // working area is unchanged, e.g. saved 0,0 1920x1040 against current 0,0
                // 2560x1400 passes on the origin.
                if ((screenRect.X == savedRect.X && screenRect.Y == savedRect.Y) || (screenRect.Width == savedRect.Width && screenRect.Height == savedRect.Height))
                    boundsAreValid = true;
                //
                if (boundsAreValid)
                {
                    //adjust the rectangle to our working area.
                    Rectangle loc = System.Windows.Forms.Screen.GetWorkingArea(winState.WindowLocation);
                    System.Drawing.Point tr = new System.Drawing.Point(winState.WindowLocation.X + winState.WindowSize.Width, winState.WindowLocation.Y + winState.WindowSize.Height);
                    // Both corners must fall inside the working area of the monitor holding the
                    // saved location; if not, the window fills that monitor's area and is
                    // maximized.
                    if (loc.Contains(winState.WindowLocation) && loc.Contains(tr))
                    {
                        this.Location = winState.WindowLocation;
                        this.Size = winState.WindowSize;
                        if (winState.WindowState == FormWindowState.Maximized)
                            this.WindowState = FormWindowState.Maximized;
                        else
                            this.WindowState = FormWindowState.Normal;
                    }
                    else
                    {
                        this.Location = loc.Location;
                        this.Size = loc.Size;
                        this.WindowState = FormWindowState.Maximized;
                    }
                }
                else
                {
                    Rectangle rcBounds = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                    this.Location = new System.Drawing.Point(rcBounds.X, rcBounds.Y);
                    // At least 1024x768, or the form's minimum size if larger.
                    this.Size = new Size(Math.Max(this.MinimumSize.Width, 1024), Math.Max(this.MinimumSize.Height, 768));
                    //maximize a little trick .... should work always!!
                    this.WindowState = FormWindowState.Normal;
                    Application.DoEvents();
                    this.WindowState = FormWindowState.Maximized;
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                // A failure here is logged, and ApplyWorkspace still goes on to restore the
                // workspace.
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}
