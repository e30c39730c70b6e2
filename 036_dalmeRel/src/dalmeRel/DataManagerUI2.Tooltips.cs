/*
 * Shows a hover tooltip over the symbol grid with a rendered chart image for a row when the
 * pointer is on a Chart column cell, and a separate header-and-text tooltip that can appear at
 * once or wait on a one-shot timer. The tooltip state lives in dataManagerState: the shared
 * HoverTooltip, the row tag now displayed and a saved location for a delayed show. HideTooltip
 * stops the timer, hides the tooltip, disposes its body image and disables it. Dragging rows
 * starts a move drag-drop of the selected rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;

using zalneBex;
using beeUI;
using DataFeed;
using Support;

using RowTag = lorreRia.RowTag;

namespace dalmeRel
{
    #region DataManagerUI2

    public partial class DataManagerUI2 : ctlWatchlist
    {
        #region CellPopup and CellClick methods

        /// <summary>
        /// Each guard returns quietly, so missing row data or too few bars leaves the grid's own
        /// tooltip untouched. Once enough bars exist, e.Cancel is set, and from then on the grid's
        /// default tooltip is suppressed for the cell even when this method only hides or skips.
        /// </summary>
        private void ShowCellToolTip(object sender, GridGetCellToolTipEventArgs e)
        {
            try
            {
                if (e == null) return;
                if (e.GridCell == null) { return; }
                if (e.GridCell.GridRow == null) { return; }
                if (e.GridCell.GridColumn == null) { return; }
                if (!(e.GridCell.GridColumn.Tag is GenericColumnTag columnTag)) return;
                if (!(e.GridCell.GridRow.Tag is RowTag rt)) return;
                if (rt.ChartSelection == null) return;
                if (rt.ChartSelection.SymbolSelection == null) return;
                var bars = Resources.ctlChart.GetBarSeries(rt, 802, 814);
                if (bars == null) return;
                if (frmDataManagerIndicatorParameters2.CountBarSeries(bars, 336, 'Č') < 3) return;
                e.Cancel = true;
                var tt = dataManagerState.HoverTooltip.GetSuperTooltip(symbolGrid);
                if (tt == null) { return; }
                // Any column other than Chart hides a tooltip left open by an earlier chart cell.
                if ((ColumnId)columnTag.columnID != ColumnId.Chart)
                {
                    HideTooltip();
                    return;
                }
                // Keeps the chart image from being rebuilt while the same row's tooltip is already
                // showing.
                if (dataManagerState.HoverTooltip.IsTooltipVisible && dataManagerState.CurrentRowTag == rt) return;

                MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
                // One luminance result picks both the text color and whether the header and footer
                // call runs, so the two always agree.
                int luminance = Resources.frmWatchlistLoadFromPortfolio.ComputeLuminanceIndex(colorParameters.CanvasColor, 215, 210);
                string textColor = luminance > 127
                    ? Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 4, 1935498375)
                    : SettingsForm.DecodeString(124040125, 1L, 2);
                if (luminance > 127)
                {
                    Properties.Resources.SetTooltipHeaderFooter(tt, true, 476, 418);
                }
                SettingsForm.SetTooltipText(tt, string.Format(frmDataManagerIndicatorParameters2.DecryptString(7, 1661190093, 2), textColor, ChartSelectionForm.GetSymbolNameOrSector(rt.ChartSelection.SymbolSelection, 871, '̩')), 'ʬ', 656);
                // The old image is disposed before a new one is assigned, so repeated hovers do
                // not leak images.
                if (tt.BodyImage != null)
                {
                    tt.BodyImage.Dispose();
                    tt.BodyImage = null;
                }

                Image chartImage = null;
                // The chart helper is disposed right after rendering. The returned image stays
                // with the tooltip until the next show or HideTooltip disposes it.
                using (var chart = new ControlHelpers(rt.GetBars(), new PeriodicityPair(rt.ChartSelection.Periodicity, rt.ChartSelection.Interval)))
                {
                    chartImage = chart.CreateChartImage();
                }
                if (chartImage != null)
                {
                    tt.BodyImage = chartImage;
                }
                tt.BodyText = string.Empty;
                // The tooltip opens at the cell's right edge. For a cell at (40, 10) that is 100
                // wide, the grid point is (140, 10), which is then converted to screen
                // coordinates.
                Point popPos = e.GridCell.Bounds.Location;
                popPos.X = popPos.X + e.GridCell.Bounds.Width;
                popPos = symbolGrid.PointToScreen(popPos);
                dataManagerState.HoverTooltip.Enabled = true;
                dataManagerState.HoverTooltip.ShowTooltip(symbolGrid, popPos);
                // The row is recorded only after a successful show, which is what the repeat check
                // above compares against.
                dataManagerState.CurrentRowTag = rt;
            }
            catch (System.Exception exc)
            {
                // Exceptions are logged and swallowed, so a failure partway through can leave the
                // tooltip partly updated.
                Logger.Main.Error(exc);
            }
        }

        /// <summary>
        /// Hides the tooltip only when the click hits nothing, or hits an element that is not a
        /// cell, a column header or a row.
        /// </summary>
        private void HandleGridMouseDown(object sender, MouseEventArgs e)
        {
            if (symbolGrid.PrimaryGrid.GetElementAt(e) is null)
            {
                HideTooltip();
                return;
            }
            if (symbolGrid.PrimaryGrid.GetElementAt(e) is GridCell) return;
            if (symbolGrid.PrimaryGrid.GetElementAt(e) is GridColumnHeader) return;
            if (symbolGrid.PrimaryGrid.GetElementAt(e) is GridRow) return;
            HideTooltip();
        }

        #endregion

        #region ToolTip methods

        #region event methods

        /// <summary>
        /// The formatted header and then the body text are written through two SetTooltipText
        /// calls, after any stale body image is disposed. With showNow false, the location is
        /// stored and the timer is armed instead of showing.
        /// </summary>
        private void ShowTooltip(string header, string text, Point location, bool showNow = true)
        {
            var item = dataManagerState.HoverTooltip.GetSuperTooltip(symbolGrid);
            if (item == null) return;
            MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
            string textColor;
            if (Resources.frmWatchlistLoadFromPortfolio.ComputeLuminanceIndex(colorParameters.CanvasColor, 338, 343) > 127)
            {
                textColor = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(GridCellEditor), 4, 1935498375);
            }
            else
            {
                textColor = SettingsForm.DecodeString(124040120, 7L, 7);
            }
            SettingsForm.SetTooltipText(item, string.Format(frmDataManagerIndicatorParameters2.DecryptString(5, 1661190107, 4), textColor, Properties.Resources.NormalizeText(header, 15, 2)), 'ʧ', 667);
            if (item.BodyImage != null)
            {
                item.BodyImage.Dispose();
                item.BodyImage = null;
            }
            SettingsForm.SetTooltipText(item, string.Format(frmDataManagerIndicatorParameters2.DecryptString(12, 1661190088, 7), textColor, text), 'ϔ', 1007);
            dataManagerState.HoverTooltip.Enabled = true;
            if (showNow)
            {
                dataManagerState.HoverTooltip.ShowTooltip(symbolGrid, location);
                return;
            }
            // HideTooltip disables the tooltip and stops the timer, so the tooltip is re-enabled
            // right after it.
            HideTooltip();
            dataManagerState.HoverTooltip.Enabled = true;
            dataManagerState.SafeLocation.Value = location;
            // A due time of 1000 ms with a period of -1 fires the timer once with no repeat.
            reloadTimer?.Change(1000, -1);
        }

        private void HideTooltip()
        {
            System.Threading.Timer timer = reloadTimer;
            if (timer != null)
            {
                // Change(-1, -1) cancels a pending delayed show so it cannot fire after the hide.
                timer.Change(-1, -1);
            }
            dataManagerState.HoverTooltip.HideTooltip();
            var item = dataManagerState.HoverTooltip.GetSuperTooltip(symbolGrid);
            if (item != null && item.BodyImage != null)
            {
                item.BodyImage.Dispose();
                item.BodyImage = null;
            }
            dataManagerState.HoverTooltip.Enabled = false;
        }

        /// <summary>
        /// The object argument, which fits a timer callback's signature, is ignored.
        /// </summary>
        private void SendWindowMessage(object e)
        {
            Resources.DataManagerUI2.PostWindowMessage(dataManagerState.HandleReference, 1041u, IntPtr.Zero, IntPtr.Zero, 74, 104);
        }

        /// <summary>
        /// Reshows the tooltip with its current content without rebuilding it.
        /// </summary>
        private void ShowTooltipAt(Point location)
        {
            dataManagerState.HoverTooltip.ShowTooltip(symbolGrid, location);
        }

        #endregion

        #endregion

        #region Drag methods

        private void BeginDragItem(object sender, GridItemDragEventArgs e)
        {
            // The drag data is the selected-rows collection itself, so a drop target must read
            // that type.
            DataObject data = new DataObject(symbolGrid.PrimaryGrid.GetSelectedRows());
            symbolGrid.DoDragDrop(data, DragDropEffects.Move);
        }

        #endregion
    }

    #endregion
}
