/*
 * Supplies the trade grid's tooltip, cell-formatting and column-layout handlers. Both tooltip
 * handlers start from the column header text with two text substitutions, then prefer a
 * per-property tooltip found by casting the column tag's columnID to Trade.Properties. Cell
 * formatting reads the Trade from the row tag and picks a symbol and digit count for each
 * property. Enum columns are shown by name, and unhandled columns keep the grid's default text.
 * When a column event fires, the visible tagged columns are collected in display order, stored on
 * the strategy, and the strategy is then notified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galdaLio;
using DataFeed;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using System.Globalization;
using App.OptionInfo;
using galdaLio.Trades;
using galdaLio.Options;

namespace IxroLio.UI.Controls.Parts
{
    public partial class ctlStrategyTrades : AbstractPartControl
    {
        private void SetColumnHeaderToolTip(object d, GridGetColumnHeaderToolTipEventArgs e)
        {
            if (e == null || e.GridPanel == null || e.GridColumn == null)
                return;

            // This is the fallback tooltip, used when the column has no GenericColumnTag or its
            // property has no entry in Trade.PropertiesTooltips. The two Replace calls run in
            // sequence on the header text.
            e.ToolTip = e.GridColumn.HeaderText
                .Replace(Accumulator.GetText(10, 0, 1586391292), ChainLookup.GetText(1936992505, 8L, 6))
                .Replace(ChainLookup.GetText(6, 10L, typeof(IxroLio.UI.Resources.ctlStrategyMixedLegs), 1348388879), ChainLookup.GetText(1936992510, 6L, 1));

            var m = e.GridColumn.Tag as GenericColumnTag;
            if (m == null)
                return;

            var t = (Trade.Properties)m.columnID;

            if (Trade.PropertiesTooltips.TryGetValue(t, out var l))
                e.ToolTip = l;
        }

        private void SetCellToolTip(object d, GridGetCellToolTipEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
                return;

            // Same fallback-then-override logic as the header tooltip, so a cell's tooltip
            // describes its column and never its value.
            e.ToolTip = e.GridCell.GridColumn.HeaderText
                .Replace(Accumulator.GetText(4, 1, 1586391293), ChainLookup.GetText(1936992508, 10L, 3))
                .Replace(ChainLookup.GetText(8, 12L, typeof(CtlStrategyMixedLegsSnapshot.SnapshotDelegates), 1348388865), ChainLookup.GetText(1936992509, 2L, 2));

            var m = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (m == null)
                return;

            var t = (Trade.Properties)m.columnID;

            if (Trade.PropertiesTooltips.TryGetValue(t, out var l))
                e.ToolTip = l;
        }

        #region Trades view

        #region Event handling code

        private void FormatCellValue(object d, GridGetCellFormattedValueEventArgs e)
        {
            // A null value returns early, so the grid's own text stays in the cell.
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null || e.GridCell.Value == null)
                return;

            var m = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (m == null || m.columnID == null)
                return;

            var t = (Trade.Properties)m.columnID;

            var tr = e.GridCell.GridRow.Tag as Trade;
            if (tr == null || tr.Security == null)
                return;

            // s is the decimal digit count and b marks the quantity column, which blanks NaN and
            // infinity. When symbol is set, its formatter replaces the plain numeric pattern.
            var s = 0;
            var b = false;
            SymbolSelection symbol = null;

            switch (t)
            {
                case Trade.Properties.Price:
                case Trade.Properties.StopPrice:
                case Trade.Properties.LimitPrice:
                    symbol = tr.Security.SymbolSelection;
                    s = tr.Security.PriceDecimalDigits;
                    break;
                case Trade.Properties.AveragePrice:
                    symbol = tr.Security.SymbolSelection;
                    // Requests one extra digit, so with PriceDecimalDigits 2 the average price is
                    // formatted with 3.
                    s = tr.Security.PriceDecimalDigits + 1;
                    break;
                case Trade.Properties.UnderlyingPrice:
                    {
                        var option = tr.Security as Option;

                        if (option != null)
                        {
                            // A missing underlying returns without setting FormattedValue, so the
                            // cell keeps its default text.
                            if (option.Underlying == null)
                                return;

                            symbol = option.Underlying.SymbolSelection;
                            s = option.Underlying.PriceDecimalDigits;
                        }

                        // If the security is neither an Option nor an UnderlyingFuture, symbol
                        // stays null and s stays 0, so the value gets the plain "0" pattern below.
                        var future = tr.Security as UnderlyingFuture;

                        if (future != null)
                        {
                            if (future.Underlying == null)
                                return;

                            var futureUnderlying = (Security)future.Underlying;

                            symbol = futureUnderlying.SymbolSelection;
                            s = futureUnderlying.PriceDecimalDigits;
                        }

                        break;
                    }
                case Trade.Properties.Quantity:
                    b = true;
                    break;
                // Enum columns are fully formatted here and return before any numeric conversion.
                case Trade.Properties.Source:
                    OrderSource source = (OrderSource)e.GridCell.Value;
                    e.FormattedValue = source.EnumToString();
                    return;
                case Trade.Properties.CompletionReason:
                    OrderCompletionReason reason = (OrderCompletionReason)e.GridCell.Value;
                    e.FormattedValue = reason.EnumToString();
                    return;
                case Trade.Properties.CorrectionType:
                    OrderCorrectionType corType = (OrderCorrectionType)e.GridCell.Value;
                    e.FormattedValue = corType.EnumToString();
                    return;
                // Any other property keeps the grid's default text.
                default:
                    return;
            }

            double p1 = 0;

            // A value that cannot be converted leaves the default text instead of letting the
            // exception escape the event handler.
            try
            {
                p1 = e.GridCell.Value.ConvertToDouble();
            }
            catch
            {
                return;
            }

            // Only quantity blanks NaN and infinity; price columns pass such values on to the
            // formatter.
            if (b)
            {
                if (double.IsNaN(p1))
                {
                    e.FormattedValue = String.Empty;
                    return;
                }

                if (double.IsInfinity(p1))
                {
                    e.FormattedValue = String.Empty;
                    return;
                }
            }

            if (symbol != null)
            {
                e.FormattedValue = symbol.GetPriceString(p1, s, false);
                return;
            }

            string f;

            // Builds a fixed-digit pattern: s = 3 gives "0.000", so 1.23456 shows as 1.235.
            // Quantity always has s = 0, so 12.6 shows as 13.
            if (s > 0)
                f = "0." + new string('0', s);
            else
                f = "0";

            // Invariant culture keeps the decimal point as '.' whatever the user's locale.
            e.FormattedValue = p1.ToString(f, CultureInfo.InvariantCulture);
        }

        #endregion

        private void SaveColumnsLayout2(object d, GridColumnEventArgs e)
        {
            if (strategy == null)
                return;

            var cols = GetColumnsLayout();

            // The layout is stored before notifying, so handlers that read TradeViewColumns see
            // the new order.
            strategy.TradeViewColumns = cols;

            strategy.NotifyTradesColumnsChanged(this);
        }

        public virtual List<Trade.Properties> GetColumnsLayout()
        {
            // Keyed by DisplayIndex so that Values come out in on-screen order: columns at display
            // indices 2, 0, 1 are returned as 0, 1, 2. Add throws if two visible tagged columns
            // share a DisplayIndex.
            var layout = new SortedDictionary<int, Trade.Properties>();

            foreach (GridColumn c in base.GridControl.PrimaryGrid.Columns)
                if (!c.Visible)
                    continue;
                else
                {
                    // Hidden and untagged columns are left out of the saved layout.
                    if (c.Tag is GenericColumnTag tag)
                    {
                        Trade.Properties colId = (Trade.Properties)tag.columnID;

                        layout.Add(c.DisplayIndex, colId);
                    }
                    else
                        continue;
                }

            return layout.Values.ToList();
        }

        #endregion
    }
}
