/*
 * Keeps the strategy's trade grid and its trades in step. A key handler turns a typed comma or dot
 * into the culture's decimal separator, except in the quantity column. Option greeks are computed
 * into a trade through an OptionCalc, after which Changed is raised. Trades are cancelled only
 * after a yes/no prompt: each confirmed trade is cancelled, dropped from its security's trade list
 * and from the grid, and the strategy is flagged changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using elbeRen;

using galdaLio;

using beeUI;

using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Trades;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace IxroLio.UI.Controls.Parts
{
    public partial class ctlStrategyTrades : AbstractPartControl
    {
        #region Event Handlers

        // Replaces a typed comma or dot by the current culture's decimal separator
        private void HandleDecimalKeyPress(object sender, KeyPressEventArgs e)
        {
            // Only keys typed while the grid holds focus and has an active cell are rewritten, so
            // other controls on the part keep their input.
            if (!GridControl.ContainsFocus)
                return;

            if (GridControl.ActiveCell == null)
                return;

            var o = GridControl.ActiveCell.GridColumn.Tag as GenericColumnTag;
            if (o == null)
                return;

            // Quantity cells keep the raw character.
            if ((Trade.Properties)o.columnID == Trade.Properties.Quantity)
                return;

            // Only the first character of the culture's separator is used, because KeyChar holds a
            // single char.
            if ((e.KeyChar == 44) || (e.KeyChar == 46))
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The default iv of -1, or any value below 0.2, makes the calculator solve its own values
        /// from the trade. A larger iv is applied directly through SetVolatility.
        /// </summary>
        private void CalculateOptionGreeks(Trade trade, double iv = -1.0)
        {
            if (trade == null)
                return;
            var option = trade.Security as Option;
            if (option == null)
                return;
            using (var calc = new OptionCalc(option))
            {
                if (calc == null)
                    return;
                // Account and fill date are assigned while calculation is switched off, and it is
                // switched back on only at the chosen branch.
                calc.CalcEnabled = false;
                calc.Account = trade.Account;
                calc.Date = trade.FilledDateTime;

                if (iv < 0.2)
                {
                    calc.CalcEnabled = true;
                    double tbuy = double.NaN;
                    double tsell = double.NaN;
                    double uprice = double.NaN;
                    Underlying u = option.Underlying as Underlying;
                    // Search bounds scale from the underlying's last price when it is live and
                    // known. For example, a last price of 50 gives tbuy 16.5 and tsell 150.
                    if ((u != null) && !u.IsExpired && !double.IsNaN(u.Last) && (Math.Abs(u.Last - 20) > double.Epsilon))
                    {
                        uprice = u.Last;
                        tbuy = uprice * 0.33;
                        tsell = uprice * 3;
                    }
                    else if (!double.IsNaN(option.Strike))
                    {
                        tbuy = option.Strike * 0.33;
                        tsell = option.Strike * 3;
                    }

                    // Days to expiration are passed as one more than the option reports.
                    calc.UpdateCalc(trade.Time, true, option.DaysToExpiration + 1, tbuy, tsell, uprice);
                }
                else
                {
                    calc.SetVolatility(iv, true);
                    calc.CalcEnabled = true;
                }

                // All results are copied after either branch, so the trade's greeks always reflect
                // the calculator's current state.
                trade.OptionGreeks.Delta = calc.Delta;
                trade.OptionGreeks.Gamma = calc.Gamma;
                trade.OptionGreeks.Vega = calc.Vega;
                trade.OptionGreeks.ImplVolatility = (calc as OptionCalc).Volatility;
                trade.OptionGreeks.Price = (calc as OptionCalc).Price;
                trade.OptionGreeks.Theta = (calc as OptionCalc).Theta; ;
                trade.OptionGreeks.TimeValue = (calc as OptionCalc).TimeValue;
                trade.OptionGreeks.Rho = (calc as OptionCalc).Rho;
                trade.OptionGreeks.RiskFreeRate = calc.RiskFreeRate;

            }
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private void RemoveTradeRow(Trade trade)
        {
            if (trade == null)
                return;

            // Rows are matched by reference through their Tag.
            foreach (GridRow row in GridControl.PrimaryGrid.Rows)
            {
                if (row == null)
                    continue;

                if ((row.Tag as Trade) == trade)
                {
                    GridControl.PrimaryGrid.Rows.Remove(row);
                    // Stops at the first match, so the loop never continues over the collection it
                    // has just changed.
                    return;
                }
            }
        }

        private void CancelTrades(List<Trade> trades)
        {
            if ((trades == null) || (trades.Count < 1))
                return;

            // A single trade gets a prompt naming the trade itself. Several trades get a prompt
            // showing only their count.
            if (trades.Count == 1)
            {
                Trade trade = trades[0];
                if ((trade == null) || (trade.Security == null))
                    return;

                switch (MessageBox.Show(FindForm(), beeUI.Resources.Text.Global.GetResource(beeUI.Language.Error_Trade_RemoveTrade) + " " + trade.ToString(), beeUI.Resources.Text.Global.GetResource(beeUI.Language.Remove), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    case (DialogResult.Yes):
                        {
                            // The order is: cancel the trade, remove it from its security's list,
                            // then remove its grid row.
                            trade.Cancel();
                            trade.Security.Trades.RemoveTrade(trade, true);
                            RemoveTradeRow(trade);
                            strategy.Changed = true;
                            break;
                        }
                }
                return;
            }

            // The current trade is cleared before the prompt, so it stays cleared even if the user
            // answers No.
            CurrentTrade = null;

            switch (MessageBox.Show(FindForm(), beeUI.Resources.Text.Global.GetResource(beeUI.Language.Error_Trade_RemoveTrade) + " " + trades.Count.ToString(), beeUI.Resources.Text.Global.GetResource(beeUI.Language.Remove), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                case (DialogResult.Yes):
                    {
                        // Batches the row removals into one grid update. Trades that are null or
                        // have no security are skipped without stopping the others.
                        GridControl.PrimaryGrid.BeginDataUpdate();

                        foreach (Trade t in trades)
                        {
                            if ((t == null) || (t.Security == null))
                                continue;

                            t.Cancel();
                            t.Security.Trades.RemoveTrade(t, true);
                            RemoveTradeRow(t);
                        }

                        GridControl.PrimaryGrid.EndDataUpdate();
                        strategy.Changed = true;
                        break;
                    }
            }
        }
        #endregion
    }

}
