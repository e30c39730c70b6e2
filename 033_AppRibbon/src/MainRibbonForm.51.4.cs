/*
 * Handles keyboard shortcuts for the main ribbon window, renders a chart to a PNG file on request,
 * and moves a docked control from one main window to another. Chart export builds a chart from the
 * requested selection, waits for its data, applies the optional template, bar count and size, then
 * writes the image and reports the path back through the arguments object. Docking transfer
 * dismantles the source window's dock item and its bar entry, then recreates the item in the
 * target window with the same caption, side and id. Both windows' ribbons are refreshed
 * afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeExpertGenerator.Forms;
using zalneBex;

// ReSharper disable once CheckNamespace
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Ctrl+S runs the command of the active window, Ctrl+K moves the focus to the search box.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message message, Keys keyData)
        {
            // Returning true marks the key as handled, so the base class and child controls never
            // see Ctrl+S or a Ctrl+K that focused the search box.
            switch (keyData)
            {
                case Keys.Control | Keys.S:
                    ProcessActiveControl(this, EventArgs.Empty);
                    return true;
                case Keys.Control | Keys.K:
                    if (searchBox.Visible)
                    {
                        searchBox.Focus();
                        return true;
                    }
                    // When the search box is hidden, Ctrl+K is not consumed and goes on to the
                    // base handling.
                    break;
            }

            return base.ProcessCmdKey(ref message, keyData);
        }

        /// <summary>
        /// Create chart image for the requested selection and store its file name in the arguments
        /// </summary>
        /// <param name="p"></param>
        #region ExportChartImage

        internal void ExportChartImage(CreateChartImageEventArgs p)
        {
            if (p == null) return;

            // The file name is cleared first, so every early return leaves an empty name as the
            // failure signal.
            p.FileName = string.Empty;

            if (IsDisposed) return;
            if (Disposing) return;
            if (p.ChartSelection == null) return;

            if (Thread.CurrentThread.ManagedThreadId != ActiveTabIndex)
            {
                Invoke(new MethodInvoker(() => ExportChartImage(p)));
                return;
            }

            miraFen.ctlChart chartCurrent = CreateStrategyChart(p.ChartSelection, null, Guid.Empty) as miraFen.ctlChart;
            if (chartCurrent == null) return;

            // Polls for up to 15 seconds while pumping messages so the chart can finish loading;
            // on timeout the method returns with no file name.
            int started = Environment.TickCount;
            while (chartCurrent.LoadingData)
            {
                Application.DoEvents();
                if (Environment.TickCount - started > 15000) return;
            }

            if (!string.IsNullOrEmpty(p.Template))
                chartCurrent.LoadTemplate(p.Template, true);

            if (p.Bars > 0)
            {
                // Shows only the last requested bars, e.g. 500 records with Bars = 100 makes
                // record 400 the first visible one.
                chartCurrent.StockChartX1.FirstVisibleRecord = chartCurrent.StockChartX1.RecordCount - p.Bars;
                chartCurrent.StockChartX1.Update();
            }

            OnOpenNewChildForm(null, null);
            if (Instance2 == null) return;

            // Either dimension may be given alone; a zero or negative value keeps the current
            // width or height.
            if (p.Width > 0 || p.Height > 0)
            {
                Size size = Instance2.Size;
                if (p.Width > 0) size = new Size(p.Width, size.Height);
                if (p.Height > 0) size = new Size(size.Width, p.Height);
                Instance2.Size = size;
            }

            // The name carries only the time of day, e.g. image14.05.09.png, inside the image
            // folder.
            string sf = string.Concat("image", DateTime.Now.ToString("HH.mm.ss"), ".png");
            sf = Path.Combine(brameDorFolders.imageFolder, sf);

            if (!chartCurrent.StockChartX1.SaveChartImage(sf)) return;

            p.FileName = sf;
            Instance2.IsLoaded = true;
            Instance2.Close();
        }
        #endregion

        /// <summary>
        /// Move a docked control from one main window to another
        /// </summary>
        /// <param name="pForm"></param>
        /// <param name="doc"></param>
        /// <param name="tabs"></param>
        #region DetachDockItems

        internal static void DetachDockItems(Control pForm, MainRibbonForm doc, MainRibbonForm tabs)
        {
            if (pForm == null) return;
            if (tabs == null) return;
            if (doc == null) return;

            beeUI.beeDockContainerItem pTabContainer = doc.FindDockItem(pForm) as beeUI.beeDockContainerItem;
            if (pTabContainer == null) return;

            // The flag stays set for the whole move and is cleared in the finally block, whatever
            // the outcome.
            doc.isLoaded = true;

            try
            {
                DevComponents.DotNetBar.PanelDockContainer pnl = pTabContainer.Control as DevComponents.DotNetBar.PanelDockContainer;
                if (pnl == null) return;
                if (pnl.Controls.Count < 1) return;

                // Caption, dock side and id are read before the container is disposed, so the new
                // dock item in the target window keeps them.
                string text = pTabContainer.Text;
                DockSide dockSide = pTabContainer.GetDockSide();
                Guid id = pTabContainer.Id;

                // Only a container whose first control is the requested form is dismantled.
                if (pnl.Controls[0] != pForm) return;

                // The form is taken out of the panel before the panel is disposed, because
                // disposing a control also disposes its children.
                pnl.Controls.Remove(pForm);
                pTabContainer.Control = null;
                pnl.Dispose();

                DevComponents.DotNetBar.Bar oldBar = null;
                foreach (DevComponents.DotNetBar.Bar bar in doc.ActiveGroupState.barManager.Bars)
                {
                    if (bar?.Items == null || !bar.Items.Contains(pTabContainer)) continue;

                    oldBar = bar;
                    break;
                }

                if (oldBar != null)
                {
                    int index = oldBar.Items.IndexOf(pTabContainer);
                    // If the removed tab was the last one, the tab before it is selected, e.g.
                    // removing index 2 of 3 selects index 1; with a single tab the index becomes
                    // -1 and no tab is selected.
                    if (index == oldBar.Items.Count - 1) index--;

                    oldBar.Items.Remove(pTabContainer);
                    // An emptied bar is removed, except for the bottom bar, which is kept even
                    // when empty.
                    if (oldBar.Items.Count == 0 && oldBar != doc.ActiveGroupState.bottomBar)
                        doc.ActiveGroupState.barManager.RemoveBar(oldBar);
                    else if (index >= 0)
                        oldBar.SelectedDockTab = index;
                }

                pTabContainer.Dispose();

                tabs.CreateDockItem(pForm, text, dockSide, id);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed move leaves the form undocked
                // but the caller keeps running.
                Logger.Main.Error(ex);
            }
            finally
            {
                doc.isLoaded = false;
                // Both ribbons are refreshed for their active control even after an error.
                doc.UpdateRibbonForControl(doc.ResolveActiveControl(), true);
                tabs.UpdateRibbonForControl(tabs.ResolveActiveControl(), true);
            }
        }
        #endregion
    }
}
