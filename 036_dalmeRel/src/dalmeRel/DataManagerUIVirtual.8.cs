/*
 * Handles display callbacks for the watchlist grid. Cell styles are chosen by column tag:
 * profit/loss text color, colors supplied by scripted indicators, and alert state colors. Hovering
 * a ChartBackColor cell shows a super tooltip holding a rendered chart image. The ContextItem
 * field records which item the visible tooltip belongs to, so repeated hovers do not rebuild the
 * image. Clicks on non-element areas hide the tooltip, other grid events recenter the view, and a
 * refresh clears the selection.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using DataFeed;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Controls;

using lorreRia;
using beeChart;
using zalneBex;
using beeUI;
using dalmeRel.Properties;

using Support;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        /// <summary>
        /// Three column tag kinds are tested in order: GenericColumnTag, indicator tuple, then
        /// DataManagerAlert. The first match returns, so a column is styled by only one of these
        /// rules.
        /// </summary>
        private void OnGetCellStyle(object sender, GridGetCellStyleEventArgs e) 
        {
            if (e == null ||
                e.Style == null ||
                e.GridCell == null || e.GridCell.GridColumn == null)
                return;

            // Selected states return early, so the grid's own selection coloring is never
            // overridden.
            switch (e.StyleType)
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    return;
            }

            GridRow row = e.GridCell.GridRow;

            // A row whose Tag is not a WatchlistItem keeps the default style.
            WatchlistItem wi = (row == null ? null : row.Tag) as WatchlistItem;

            if (!(wi is WatchlistItem))
                return;

            GenericColumnTag gct = e.GridCell.GridColumn.Tag as GenericColumnTag;

            if (gct is GenericColumnTag)
            {
                ColumnId columnId;

                // If casting columnID to ColumnId throws, the cell keeps its default style instead
                // of failing the paint.
                try
                {
                    columnId = (ColumnId)gct.columnID;
                }
                catch
                {
                    return;
                }

                if (columnId != ColumnId.ProfitLoss ||
                    wi.MoneyManagement == null)
                    return;

                // For example, a negative ProfitLoss gives -1 and highlightColor2. A zero value
                // matches neither branch and leaves the text color unchanged.
                int sign = Math.Sign(wi.MoneyManagement.ProfitLoss);

                if (sign == -1)
                    e.Style.TextColor = highlightColor2;
                else if (sign == 1)
                    e.Style.TextColor = highlightColor;

                return;
            }

            Tuple<DataManagerScriptedIndicator, int> indi =
                e.GridCell.GridColumn.Tag as Tuple<DataManagerScriptedIndicator, int>;

            if (indi != null)
            {
                if (wi.Indicators == null || indi.Item1 == null)
                    return;

                // A null result leaves the default style. Item1 fills both gradient stops, giving
                // a solid background, and Item2 becomes the text color.
                Tuple<Color, Color> res = wi.Indicators.GetIndicatorStyle(
                     indi.Item1.ID, indi.Item2);

                if (res != null)
                {
                    e.Style.Background.Color1 = res.Item1;
                    e.Style.Background.Color2 = res.Item1;
                    e.Style.TextColor = res.Item2;
                }
                return;
            }

            DataManagerAlert alert = e.GridCell.GridColumn.Tag as DataManagerAlert;

            if (alert != null &&
                wi.Alerts != null)
            {
                // true gives highlightColor with NeutralColor text, and false gives
                // highlightColor2 with AlertColor text. Color2 copies Color1 so the fill is flat.
                bool res = wi.Alerts.GetAlertValue(alert);

                e.Style.Background.Color1 = res ? highlightColor : highlightColor2;
                e.Style.Background.Color2 = e.Style.Background.Color1;
                e.Style.TextColor = res ? NeutralColor : AlertColor;
            }
        }

        /// <summary>
        /// Whatever grid event this handler is attached to recenters the view.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnGridEventRaised(object sender, GridEventArgs e)
        {
            ScrollToMidpoint();
        }

        private void OnGridMouseClick(object sender, MouseEventArgs e)
        {
            // Clicks on no element hide the tooltip. Cells, column headers and rows keep it, and
            // any other element hides it.
            object res = gridHost.MainGrid.PrimaryGrid.GetElementAt(e);

            if (((res as GridElement) is GridElement) == false)
            {
                HideTooltip();
                return;
            }

            if (((res as GridElement) is GridCell))
                return;

            if (((res as GridElement) is GridColumnHeader))
                return;

            if (((res as GridElement) is GridRow))
                return;

            HideTooltip();
        }

        /// <summary>
        /// Any exception in this handler is logged and swallowed rather than left to propagate.
        /// </summary>
        private void OnGetCellToolTip(object sender, GridGetCellToolTipEventArgs e)
        {
            try
            {
                if (e == null ||
                    e.GridCell == null ||
                    e.GridCell.GridRow == null ||
                    e.GridCell.GridColumn == null)
                    return;

                GenericColumnTag gct = e.GridCell.GridColumn.Tag as GenericColumnTag;

                if (gct == null) return;

                WatchlistItem wi = e.GridCell.GridRow.Tag as WatchlistItem;

                if (!(wi is WatchlistItem))
                    return;

                if (wi.ChartSelection == null)
                    return;

                if (wi.ChartSelection.SymbolSelection == null)
                    return;

                object chart = wi.ChartSelection.SymbolSelection.BarSerieAssigned;

                if (!(chart is BarSerie))
                    return;

                // Series with fewer than three bars leave the grid's default tooltip in place,
                // because e.Cancel is not yet set.
                if ((chart as BarSerie).Count < 3)
                    return;

                // From here on the grid's own tooltip is suppressed, even if a later check returns
                // without showing anything.
                e.Cancel = true;

                SuperTooltipInfo info = tooltip.GetSuperTooltip(gridHost.MainGrid);

                if (!(info is SuperTooltipInfo))
                    return;

                if ((ColumnId)gct.columnID != ColumnId.ChartBackColor)
                {
                    HideTooltip();
                    return;
                }

                // ContextItem is only set after a successful show, so this skips rebuilding the
                // image while the tooltip is already open for the same item.
                if (tooltip.IsTooltipVisible && ContextItem == wi)
                    return;

                Color canvas = StyleManager.MetroColorGeneratorParameters.CanvasColor;
                // Uses Rec. 601 luma weights. A white canvas (255,255,255) gives 255000/1000 =
                // 255, which is above 127, so the header is shown.
                int luminance = (canvas.R * 299 + canvas.G * 587 + canvas.B * 114) / 1000;

                string headerColor = luminance > 127 ? "" : "";

                if (luminance > 127)
                    info.HeaderVisible = true;

                info.HeaderText = string.Format("", headerColor, wi.ChartSelection.SymbolSelection.Name);

                // The previous image is disposed before being replaced, so each hover does not
                // leave an image undisposed.
                if (info.BodyImage != null)
                {
                    info.BodyImage.Dispose();
                    info.BodyImage = null;
                }

                System.Drawing.Image img = null;

                // The helper is disposed by the using block after rendering. The image is assigned
                // only if one is returned.
                using (var ms = new ControlHelpers(chart as BarSerie, wi.TimeFrame))
                {
                    img = ms.ToImage();
                }

                if (img is System.Drawing.Image)
                    info.BodyImage = img;

                info.BodyText = string.Empty;

                // Anchors the tooltip at the cell's top-right corner, converted from grid
                // coordinates to screen coordinates.
                Rectangle rec = e.GridCell.Bounds;
                Point pt = rec.Location;
                pt.X += rec.Width;

                pt = gridHost.MainGrid.PointToScreen(pt);

                tooltip.Enabled = true;
                tooltip.ShowTooltip(gridHost.MainGrid, pt);
                ContextItem = wi;
            }
            catch (Exception m)
            {
                Logger.Main.Error(m);
            }
        }

        private void OnGridRefresh(object sender, System.EventArgs e)
        {
            // A refresh drops the current selection.
            ClearSelection();
        }
    }
}
