/*
 * Exports a chart to a timestamped JPEG, handles two keyboard shortcuts, moves a docked control
 * from one main window to another, and resets the ribbon status bar progress. SaveChartImage and
 * RefreshRibbonState compare the current managed thread id with RefreshCount and hand the work
 * over when they differ: the first through a blocking Invoke, the second through a posted window
 * message. SaveChartImage reports its result only through p.FileName, which stays empty unless the
 * image was written.
 */
using calneVo;
using miraFen;
using beeExpertGenerator.Forms;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Used by RefreshRibbonState to queue a message without waiting for it to be handled.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// creates an image file of a chart
        /// </summary>
        /// <param name="p"></param>
        internal void SaveChartImage(CreateChartImageEventArgs p)
        {
            if (p == null)
                return;

            // Cleared before the remaining checks so that every early return below leaves an empty
            // FileName, which the caller can read as failure.
            p.FileName = string.Empty;
            if (IsDisposed || Disposing)
                return;

            if (p.ChartSelection == null)
                return;

            if (Thread.CurrentThread.ManagedThreadId != RefreshCount)
            {
                // Invoke blocks until the re-entrant call finishes on the other thread, so
                // p.FileName is already set when this call returns.
                Invoke(new MethodInvoker(() => SaveChartImage(p)));
                return;
            }

            ctlChart chart = CreateChart(p.ChartSelection, null, Guid.Empty) as ctlChart;
            if (chart == null)
                return;

            int start = Environment.TickCount;
            // Pumps messages for up to 15000 ms while data loads; after that the image is taken
            // from whatever has loaded.
            while (chart.LoadingData.Value && Environment.TickCount - start <= 15000)
                Application.DoEvents();

            if (!string.IsNullOrEmpty(p.ChartTemplate))
                chart.LoadTemplate(p.ChartTemplate, true);

            if (p.VisibleRecords > 0)
            {
                // Shows only the last VisibleRecords records, e.g. RecordCount 500 and
                // VisibleRecords 100 give FirstVisibleRecord 400.
                chart.StockChartX1.FirstVisibleRecord = chart.StockChartX1.RecordCount - p.VisibleRecords;
                chart.StockChartX1.Update();
            }

            CreateChildWindow(null, null);
            // A size of zero or less keeps that dimension, e.g. Width 800 and Height 0 change only
            // the width.
            if (Instance != null && (p.Width > 0 || p.Height > 0))
            {
                Size size = Instance.Size;
                if (p.Width > 0)
                    size = new Size(p.Width, size.Height);
                if (p.Height > 0)
                    size = new Size(size.Width, p.Height);
                Instance.Size = size;
            }

            string extensionFile = string.Concat("image_", DateTime.Now.ToString("yyyyMMddhhmmss"), ".jpg");

            extensionFile = Path.Combine(calneVo.brameDorFolders.imageFolder, extensionFile);

            if (!chart.StockChartX1.SaveChartImage(extensionFile))
                return;

            // Reached only when SaveChartImage reported success.
            p.FileName = extensionFile;
            if (Instance != null)
            {
                Instance.isLoaded3 = true;
                Instance.Close();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.S))
            {
                // Returning true marks the key as handled so it is not processed further.
                ShowSelectedPanel(this, EventArgs.Empty);
                return true;
            }

            // When SearchBox is hidden, Ctrl+K falls through to the base handling.
            if (keyData == (Keys.Control | Keys.K) && SearchBox.Visible)
            {
                SearchBox.Focus();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// moves a control from the dock of one main window to the dock of another main window
        /// </summary>
        /// <param name="attachedToContainer">the control to move</param>
        /// <param name="oldForm">the window the control was assigned to</param>
        /// <param name="newForm">the window the control should be assigned to</param>
        internal static void DetachControlFromDock(Control attachedToContainer, MainRibbonForm oldForm, MainRibbonForm newForm)
        {
            if (attachedToContainer == null || newForm == null || oldForm == null)
                return;

            beeDockContainerItem oldDock = oldForm.FindDockItem(attachedToContainer) as beeDockContainerItem;
            if (oldDock == null)
                return;

            // Reset in finally, which also runs after the early returns inside try, so both
            // ribbons are rebuilt even when nothing moved.
            oldForm.isLoaded2 = true;
            try
            {
                PanelDockContainer oldPanelDockContainer = oldDock.Control as PanelDockContainer;
                if (oldPanelDockContainer == null || oldPanelDockContainer.Controls.Count < 1)
                    return;

                // Text, ImageIndex and Guid are copied before oldDock is disposed so newForm can
                // recreate the item with them.
                string layoutPersistName = oldDock.Text;
                int imageIndex = oldDock.ImageIndex;
                Guid dockGuid = oldDock.Guid;

                // Only a control that is the panel's first child is moved; otherwise nothing
                // changes.
                if (oldPanelDockContainer.Controls[0] != attachedToContainer)
                    return;

                oldPanelDockContainer.Controls.Remove(attachedToContainer);
                oldDock.Control = null;
                oldPanelDockContainer.Dispose();

                Bar oldBar = null;
                foreach (Bar bar in oldForm.ribbonControl.BarManager.Bars)
                {
                    if (bar == null || bar.Items == null)
                        continue;
                    if (bar.Items.Contains(oldDock))
                    {
                        oldBar = bar;
                        break;
                    }
                }

                if (oldBar != null)
                {
                    // Picks the tab to select after removal: removing the last of 3 tabs (index 2)
                    // selects index 1, while removing index 0 selects the tab that slides into
                    // index 0; removing the only tab gives -1, so no selection is made.
                    int newTabIndex = oldBar.Items.IndexOf(oldDock);
                    if (newTabIndex == oldBar.Items.Count - 1)
                        newTabIndex--;

                    // remove tab
                    oldBar.Items.Remove(oldDock);
                    // An emptied bar is removed unless it is the DocumentBar, which stays even
                    // with no tabs.
                    if (oldBar.Items.Count == 0 && oldBar != oldForm.ribbonControl.DocumentBar)
                    {
                        oldForm.ribbonControl.BarManager.RemoveBar(oldBar);
                    }
                    else if (newTabIndex >= 0)
                    {
                        oldBar.SelectedDockTab = newTabIndex;
                    }
                }

                oldDock.Dispose();
                // The ImageIndex value is passed on as the ViewMode of the new dock item.
                newForm.CreateDockItem(attachedToContainer, layoutPersistName, (ViewMode)imageIndex, dockGuid);
            }
            catch (Exception exp)
            {
                // Errors are logged and not rethrown, so callers cannot tell whether the move
                // succeeded.
                Logger.Main.Error(exp);
            }
            finally
            {
                oldForm.isLoaded2 = false;
                oldForm.ApplyRibbonTabs(oldForm.CreateRibbonControl(), true);
                newForm.ApplyRibbonTabs(newForm.CreateRibbonControl(), true);
            }
        }

        internal void RefreshRibbonState()
        {
            if (IsDisposed || Disposing)
                return;

            if (Thread.CurrentThread.ManagedThreadId != RefreshCount)
            {
                // Returns at once; the progress reset is left to the handler of message 1029.
                PostMessage(WindowHandle, 1029u, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            ProgressItem.Value = 0;
            ProgressItem.Visible = true;
            // Invalidate followed by Update repaints the status bar immediately instead of waiting
            // for the next paint cycle.
            ribbonControl.StatusBar.Invalidate();
            ribbonControl.StatusBar.Update();
        }
    }
}
