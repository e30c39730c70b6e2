/*
 * Applies quote and state updates to the options shown in the chain grid, whose top-level rows
 * hold an expiry and trading-class selection and whose child rows each carry a pair of options for
 * one strike. SubscribeChainQuotes reacts to an option event by starting realtime quotes for that
 * option when it sits under an expanded row. FindOption walks the same two-level row structure to
 * locate one option from its contract details. The volatility, price and state setters build on
 * FindOption and quietly do nothing when no match is found. ExecuteStrategy runs the current
 * strategy with PostWhatIfUpdate as its callback.
 */
using System;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using galdaLio.Options;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using Security = galdaLio.Security;
using galdaLio.Underlyings;
using DevComponents.DotNetBar;
using calneVo;
using IxroLio.Chain.Controls;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Chain.Forms;
using IxroLio.Chain.Properties;
using galdaLio.Strategies;
using IxroLio.Chain.Resources;
using OptionEx = galdaLio.Options.Option;
using Timer = System.Windows.Forms.Timer;

namespace IxroLio.Chain.Controls
{
    /// <summary>
    /// Displays option chains
    /// </summary>
    public partial class ctlChain : AbstractPartControl
    {
        #region general settings

        /// <summary>
        /// The sender is expected to be the option itself. Nothing happens once the planner reports
        /// cancellation or when the sender is not an option.
        /// </summary>
        private void SubscribeChainQuotes(object c, EventArgs e)
        {
            if (ctlWhatIfPlanner.GetThreadSafeBool(planner.IsCancelled, 551, '\u027A')) return;

            var option = c as OptionEx;
            if (option == null) return;

            foreach (GridElement element in superGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;
                // Collapsed rows are skipped, so options under hidden rows are not subscribed.
                if (row == null || row.Tag == null || !row.Expanded) continue;

                foreach (GridElement child in row.Rows)
                {
                    var childRow = child as GridRow;
                    if (childRow == null) continue;

                    // Get all option instances for the current strike.
                    var options = childRow.Tag as Tuple<OptionEx, OptionEx>;
                    if (options == null) continue;
                    // Matching is by reference, so a different instance describing the same
                    // contract does not count.
                    if (!ReferenceEquals(options.Item1, option) && !ReferenceEquals(options.Item2, option)) continue;

                    // Start realtime quotes.
                    if (!option.Connected) option.StartRealTime(true);
                    // This leaves only the current row's children; the outer loop still checks the
                    // remaining expanded rows.
                    break;
                }
            }
        }

        /// <summary>
        /// Returns null at once when there is no underlying or when its symbol identifier differs
        /// from the requested symbol. Otherwise it returns the first match in row order.
        /// </summary>
        private OptionEx FindOption(string symbol, OptionSeries optionSeries, double strike, DateTime expiration, string tradingClass)
        {
            if (underlying == null) return null;
            if (underlying.Symbol == null) return null;
            if (FrmExtendedChain.GetSymbolIdentifier(underlying.Symbol, 410, '\u01D6') != symbol) return null;

            foreach (GridElement element in superGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;
                if (row == null || row.Tag == null) continue;

                var selection = row.Tag as OptionChainTradingClassExpirySelection;
                if (selection == null) continue;
                if (selection.TradingClass != tradingClass) continue;
                if (selection.Expiry != expiration) continue;

                foreach (GridElement child in row.Rows)
                {
                    var options = ((GridRow)child).Tag as Tuple<OptionEx, OptionEx>;
                    if (options == null) continue;

                    // Item1 is used for calls and Item2 for any other series.
                    var option = optionSeries == OptionSeries.CALL ? options.Item1 : options.Item2;
                    if (option == null || option.Symbol == null) continue;
                    if (option.Symbol.TradingClass != tradingClass) continue;
                    // A tolerance of double.Epsilon amounts to exact equality: 100.0 matches
                    // 100.0, but 100.0 does not match 100.0000001.
                    if (Math.Abs(option.Strike - strike) < double.Epsilon) return option;
                }
            }

            // Return null if option not found.
            return null;
        }

        private void SetOptionValue(string symbol, OptionSeries optionSeries, double strike, DateTime expiration, string tradingClass, double volatility)
        {
            OptionEx option = FindOption(symbol, optionSeries, strike, expiration, tradingClass);
            if (option == null) return;
            option.Volatility = volatility;
        }

        private void UpdateOptionState(string symbol, OptionSeries optionSeries, double strike, DateTime expiration, string tradingClass)
        {
            OptionEx option = FindOption(symbol, optionSeries, strike, expiration, tradingClass);
            // A null result fails this type test, so a missing option is ignored.
            if (!(option is OptionEx)) return;
            OptionChainGrid.PropertyGridCell.ZeroOption(option, false, '\u033D', 870);
        }

        private void SetOptionPrices(string symbol, OptionSeries optionSeries, double strike, DateTime expiration, string tradingClass, double? askPrice, double? bidPrice, double? lastPrice)
        {
            var option = FindOption(symbol, optionSeries, strike, expiration, tradingClass);
            if (!(option is OptionEx)) return;
            option.SetPrices(askPrice, bidPrice, lastPrice);
        }

        /// <summary>
        /// Both parameters are unused. The call does nothing when no strategy is set.
        /// </summary>
        private void ExecuteStrategy(object s, Underlying underlyingItem)
        {
            if (strategy == null) return;
            strategy.Execute(new Action(PostWhatIfUpdate));
        }
        #endregion
    }
}
