/*
 * Formats and annotates cells of a trades grid whose rows carry a Trade in their Tag and whose
 * columns carry a GenericColumnTag identifying a Trade.Properties value. FormatCellValue turns
 * price values into text using the symbol and decimal digits of the trade's security or its
 * underlying, and renders three enum columns by the runtime type of the value. The two tooltip
 * handlers first set a fallback text built from the column header, then replace it with the entry
 * in Trade.PropertiesTooltips for that column when there is one. SaveColumnsLayout2 copies the
 * current column layout into the strategy and then raises its change notification.
 */
using calneVo;
using galdaLio;
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyTrades : AbstractPartControl
    {
        /// <summary>
        /// Writes e.FormattedValue only for the price columns and the three enum columns. Every
        /// early return leaves the grid's own formatting in place. A price is rendered by
        /// GetPriceString when the chosen symbol is a SymbolSelection, and by a fixed numeric
        /// pattern otherwise.
        /// </summary>
        private void FormatCellValue(object d, DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs e)
        {
            if (e is null || e.GridCell is null || e.GridCell.GridColumn is null || e.GridCell.GridRow is null || e.GridCell.Value is null)
            {
                return;
            }

            GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag is null || tag.columnID is null)
            {
                return;
            }

            // The cast requires the column tag's id to hold a Trade.Properties value.
            Trade.Properties column = (Trade.Properties)tag.columnID;
            Trade trade = e.GridCell.GridRow.Tag as Trade;
            if (trade is null || trade.Security is null)
            {
                return;
            }

            // These defaults mean that a column which sets no symbol falls through to the numeric
            // pattern with no decimals. The flag marks the underlying-price column, whose NaN and
            // infinite values are shown blank.
            int decimalDigits = 0;
            bool flag = false;
            object symbol = null;
            switch (column)
            {
                case Trade.Properties.FilledPrice:
                case Trade.Properties.RequestPrice:
                    symbol = trade.Security.Symbol;
                    decimalDigits = trade.Security.PriceDecimalDigits;
                    break;

                // These three columns share one branch and are told apart by the runtime type of
                // the cell value. A value of any other type leaves the default formatting in
                // place.
                case Trade.Properties.CorrectionType:
                case Trade.Properties.OrderSource:
                case Trade.Properties.CompletionReason:
                    if (e.GridCell.Value is OrderSource)
                    {
                        OrderSource orderSource = (OrderSource)e.GridCell.Value;
                        e.FormattedValue = orderSource.EnumToString();
                        return;
                    }

                    if (e.GridCell.Value is OrderCompletionReason)
                    {
                        OrderCompletionReason orderCompletionReason = (OrderCompletionReason)e.GridCell.Value;
                        e.FormattedValue = orderCompletionReason.EnumToString();
                        return;
                    }

                    if (e.GridCell.Value is OrderCorrectionType)
                    {
                        OrderCorrectionType orderCorrectionType = (OrderCorrectionType)e.GridCell.Value;
                        e.FormattedValue = orderCorrectionType.EnumToString();
                    }

                    return;

                // An option takes its underlying's symbol and digits. An UnderlyingFuture without
                // an underlying keeps default formatting. A security of any other type leaves
                // symbol null and digits 0, so its value is shown as a whole number.
                case Trade.Properties.UnderlyingRawPrice:
                    {
                        Option option = trade.Security as Option;
                        if (option != null && option.Underlying != null)
                        {
                            symbol = option.Underlying.Symbol;
                            decimalDigits = option.Underlying.PriceDecimalDigits;
                        }

                        UnderlyingFuture underlyingFuture = trade.Security as UnderlyingFuture;
                        if (underlyingFuture != null)
                        {
                            if (underlyingFuture.Underlying is null)
                            {
                                return;
                            }

                            Security futureUnderlying = underlyingFuture.Underlying;
                            symbol = futureUnderlying.Symbol;
                            decimalDigits = futureUnderlying.PriceDecimalDigits;
                        }

                        flag = true;
                        break;
                    }

                default:
                    return;
            }

            double value = 0.0;
            try
            {
                // If the cell value cannot be converted, the exception is swallowed and the
                // default formatting stays.
                value = e.GridCell.Value.ConvertToDouble();
            }
            catch
            {
                return;
            }

            // Only the underlying-price column blanks NaN and infinity. The price columns pass
            // such values on to GetPriceString or ToString unchanged.
            if (flag)
            {
                if (double.IsNaN(value))
                {
                    e.FormattedValue = string.Empty;
                    return;
                }

                if (double.IsInfinity(value))
                {
                    e.FormattedValue = string.Empty;
                    return;
                }
            }

            if (symbol is SymbolSelection)
            {
                e.FormattedValue = ((SymbolSelection)symbol).GetPriceString(value, decimalDigits, false);
                return;
            }

            // The space is a literal character, not a culture group separator, and the invariant
            // culture fixes the decimal point. For example, 2 digits gives the pattern "# ##0.00",
            // which renders 1234.5 as "1 234.50".
            string format = ((decimalDigits > 0)
                ? ("# ##0." + new string('0', decimalDigits))
                : "# ##0");
            e.FormattedValue = value.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The tooltip depends only on the column, never on the cell value. The fallback assigned
        /// first survives whenever the column has no usable tag, no id, or no registered tooltip.
        /// </summary>
        private void ShowCellToolTip(object d, DevComponents.DotNetBar.SuperGrid.GridGetCellToolTipEventArgs e)
        {
            if (e is null || e.GridCell is null || e.GridCell.GridColumn is null || e.GridCell.GridRow is null)
            {
                return;
            }

            e.ToolTip = (e.GridCell.GridColumn.HeaderText
                    + CtlDailyRealizedGeneric.DecodeString(1, null, null, 823595760)
                    + CtlPortfolioHistoryDataChart.DecodeString(10, 6, 1119915182, 4))
                .Replace(CtlFuturesTermStructure.DecodeString(null, 1909684464, 2), CtlPortfolioHistoryDataChart.DecodeString(15, 20, 1119915180, 6));

            Trade.Properties columnID;
            // Without a GenericColumnTag there is no column id to look up, so the header-based
            // fallback is kept.
            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag tag))
            {
                return;
            }
            else if (tag.columnID is null)
            {
                return;
            }
            else
            {
                columnID = (Trade.Properties)tag.columnID;
                if (!Trade.PropertiesTooltips.TryGetValue(columnID, out var value))
                {
                    return;
                }

                e.ToolTip = value;
            }
        }

        /// <summary>
        /// Same pattern as the cell tooltip, but the fallback is assembled from different pieces
        /// and is not passed through Replace.
        /// </summary>
        private void ShowColumnHeaderToolTip(object d, DevComponents.DotNetBar.SuperGrid.GridGetColumnHeaderToolTipEventArgs e)
        {
            if (e is null || e.GridColumn is null || e.GridPanel is null)
            {
                return;
            }

            e.ToolTip = e.GridColumn.HeaderText
                + CtlDailyRealizedGeneric.DecodeString(1, null, null, 823595760)
                + CtlPortfolioHistoryDataChart.DecodeString(3, 9, 1119915180, 6)
                + CtlFuturesTermStructure.DecodeString(null, 1909684467, 1)
                + CtlPortfolioHistoryDataChart.DecodeString(26, 1, 1119915178, 0);

            if (e.GridColumn.Tag is GenericColumnTag tag && tag.columnID != null)
            {
                Trade.Properties columnID = (Trade.Properties)tag.columnID;
                if (Trade.PropertiesTooltips.TryGetValue(columnID, out var value))
                {
                    e.ToolTip = value;
                }
            }
        }

        /// <summary>
        /// Does nothing until a strategy is assigned. If GetColumnsLayout does not return a
        /// List&lt;Trade.Properties&gt;, the as-cast stores null in TradeViewColumns. The layout is
        /// assigned before the event is fired, so handlers read the new columns.
        /// </summary>
        private void SaveColumnsLayout2(object d, DevComponents.DotNetBar.SuperGrid.GridColumnEventArgs e)
        {
            if (strategy is null)
            {
                return;
            }

            object layout = GetColumnsLayout();
            strategy.TradeViewColumns = layout as List<Trade.Properties>;
            strategy.FireOnTradesColumnsChanged(this);
        }
    }
}
