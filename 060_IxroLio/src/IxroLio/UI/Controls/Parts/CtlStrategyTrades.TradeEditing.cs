/*
 * Handles editing for the strategy trades grid: it maps the comma and period keys to the culture's
 * decimal separator, recomputes option greeks for a single trade, and deletes trades after the
 * user confirms. UpdateOptionGreeks writes its results into the trade's OptionGreeks and then
 * raises selectionChangedHandler. DeleteTrades cancels each trade, removes it from its security's
 * trade list and calls RemoveTradeRows to drop its grid row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using galdaLio.Trades;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using System.Linq;
using galdaLio;
using IxroLio.UI.Resources;
using IxroLio.UI.Forms.Securities;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using elbeRen;
using System.Globalization;
using galdaLio.Options;
using IxroLio.UI.Forms.Portfolio;
using galdaLio.Underlyings;
using IxroLio.UI.Forms.Chain;
using IxroLio.UI.Forms.Security_Editors;
using DevComponents.DotNetBar.Metro;

namespace IxroLio.UI.Controls.Parts
{
    /// <summary>
    /// A user control that manages the list of strategy trades in a spreadsheet.
    /// </summary>
    public partial class CtlStrategyTrades : AbstractPartControl
    {
        /// <summary>
        /// Acts only while the grid has focus and the active cell carries a GenericColumnTag.
        /// Either key then becomes the first character of the current culture's decimal separator,
        /// so with a ',' separator a typed '.' is entered as ','.
        /// </summary>
        private void HandleNumericKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!this.gridHolder.SuperGrid.Focused) return;

            var colTag = gridHolder.SuperGrid.ActiveCell?.Tag;
            GenericColumnTag t = colTag as GenericColumnTag;
            // A FilledQuantity cell, or a cell without a column tag, keeps the key exactly as
            // typed.
            if (t == null || (Trade.Properties)t.columnID == Trade.Properties.FilledQuantity)
            {
                return;
            }

            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                e.KeyChar = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
            }
        }

        /// <summary>
        /// Any volatility below 0.20, including the default -1, solves implied volatility from the
        /// trade's filled price. Higher values are applied as given. Only Option securities whose
        /// calc object is an OptionCalc are processed; other trades return before the handler is
        /// raised.
        /// </summary>
        private void UpdateOptionGreeks(Trade t, double volatility=-1)
        {
            if (t == null)
                return;

            Option o = t.Security as Option;
            if (o == null)
                return;

            // The using block disposes the calc object from GetCalcObjectCopy when done.
            using (var calc = o.GetCalcObjectCopy())
            {
                if (calc is OptionCalc)
                {
                    OptionCalc oc = calc;
                    // CalcEnabled stays false while the underlying price and analysis date are set
                    // and is turned back on before either volatility path runs.
                    oc.CalcEnabled = false;

                    oc.UnderlyingPrice = t.UnderlyingRawPrice;
                    oc.AnalysisDate = t.FilledDateTime;
                    if (volatility < 0.20)
                    {
                        oc.CalcEnabled = true;
                        double minVolatility = double.NaN;
                        double maxVolatility = double.NaN;
                        double historicalVolatility = double.NaN;
                        Underlying und = o.Underlying;
                        // The underlying's historical volatility sets the search bounds only if it
                        // exists, is connected or has a non-NaN value, and is not exactly 20.
                        // Bounds are 0.33x and 3x, so 30 gives 9.9 to 90. Otherwise the option's
                        // own volatility is used; if that is NaN too, the bounds stay NaN.
                        if (und != null
                            && (und.Connected || !double.IsNaN(und.HistoricalVolatility))
                            && Math.Abs(und.HistoricalVolatility - 20) > double.Epsilon)
                        {
                            historicalVolatility = und.HistoricalVolatility;
                            minVolatility = historicalVolatility * 0.33;
                            maxVolatility = historicalVolatility * 3;
                        }
                        else if (!double.IsNaN(o.Volatility))
                        {
                            minVolatility = o.Volatility * 0.33;
                            maxVolatility = o.Volatility * 3;
                        }
                        // The solve uses one more decimal digit than the option's price precision.
                        oc.CalculateVolatility(t.GetFilledPrice(), true, o.PriceDecimalDigits + 1, minVolatility, maxVolatility, historicalVolatility);
                    }
                    else
                    {
                        oc.SetVolatility(volatility, true);
                        oc.CalcEnabled = true;
                    }

                    t.OptionGreeks.Delta = oc.Delta;
                    t.OptionGreeks.Gamma = oc.Gamma;
                    t.OptionGreeks.ImplVolatility = oc.Volatility;
                    t.OptionGreeks.Price = oc.Price;
                    t.OptionGreeks.Rho = oc.Rho;
                    t.OptionGreeks.RiskFreeRate = oc.RiskFreeRate;
                    t.OptionGreeks.Theta = oc.Theta;
                    t.OptionGreeks.TimeValue = oc.TimeValue;
                    t.OptionGreeks.Vega = oc.Vega;
                }
                else
                    return;
            }
            // Listeners are notified so views showing the selected trade pick up the new greeks.
            if (selectionChangedHandler != null)
                selectionChangedHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Removes the first row whose Tag matches the trade; a null trade or no match leaves the
        /// grid unchanged.
        /// </summary>
        private void RemoveTradeRows(Trade t)
        {
            if (t == null) return;

            SuperGridControl sg = this.gridHolder.SuperGrid;
            GridContainer g = sg.PrimaryGrid;

            // find the current trade in grid
            foreach (GridRow row in g.Rows)
            {
                if (row == null || row.Tag as Trade != t) continue;

                // has been found, then delete it
                g.Rows.Remove(row);
                // and break the cycle
                break;
            }
        }

        /// <summary>
        /// A null or empty list does nothing. The confirmation dialog must return 100 for any
        /// deletion to happen.
        /// </summary>
        private void DeleteTrades(List<Trade> selectedTrades)
        {
            if (selectedTrades == null || selectedTrades.Count < 1) return;

            if (selectedTrades.Count == 1)
            {
                Trade trade = selectedTrades[0];
                if (trade == null || trade.Security == null) return;

                string msg1 = Resources.ctlStrategyTrades.Object3;
                string msg2 = Resources.ctlStrategyTrades.Object2;

                if (beeDialogs.ShowTaskDialog(msg1,
                string.Concat(msg2, trade.ToString(), Resources.ctlStrategyTrades.Object5),
                new string[] { Resources.ctlStrategyTrades.Object1, Resources.ctlStrategyTrades.Object4 },
                GlobalEvents.GetMainForm(this)) != 100) return;

                trade.Cancel();
                trade.Security.Trades.RemoveTrade(trade, true);
                RemoveTradeRows(trade);
                // A single deletion recalculates the strategy immediately.
                strategy.CalculateAtNow();
            }
            else
            {
                // CurrentTrade is cleared before the dialog, so it stays null even if the user
                // declines.
                CurrentTrade = null;

                string msg1 = Resources.ctlStrategyTrades.Object6;
                string msg2 = Resources.ctlStrategyTrades.Object7;
                int count = selectedTrades.Count;

                if (beeDialogs.ShowTaskDialog(msg1,
                string.Concat(msg2, count.ToString(), Resources.ctlStrategyTrades.Object8),
                new string[] { Resources.ctlStrategyTrades.Object9, Resources.ctlStrategyTrades.Object10 },
                GlobalEvents.GetMainForm(this)) != 100) return;

                // Begin/EndDataUpdate wrap the row removals so the grid is updated as one batch.
                // Null trades or trades without a security are skipped.
                gridHolder.SuperGrid.PrimaryGrid.BeginDataUpdate();
                foreach (Trade t in selectedTrades)
                {
                    if (t == null || t.Security == null) continue;

                    t.Cancel();
                    t.Security.Trades.RemoveTrade(t, true);
                    RemoveTradeRows(t);
                }
                gridHolder.SuperGrid.PrimaryGrid.EndDataUpdate();
                // A batch deletion only marks the strategy as changed instead of recalculating it.
                strategy.Changed = true;
            }
        }
    }
}
