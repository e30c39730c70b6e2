/*
 * Flattens a strategy's option positions. FlatAll collects the held options, lets the user pick
 * some in a SecuritySelectionForm, gathers the flat trades of the picked ones and handles them
 * according to the mode the form returns. Trade handling runs with the strategy's recalculation
 * switched off, and the helper methods mark the strategy for immediate recalculation once trades
 * have been processed. A FlattenContext carries the form and the trade set between these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using IxroLio.UI;
using DevComponents.DotNetBar.SuperGrid;
using StrategyPanels;

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket: AbstractPartControl
    {
        #region External functions

        public void FlatAll()
        {
            // Without a strategy there is nothing to flatten, so the method returns before any
            // dialog opens.
            if(strategy == null)
                return;

            IEnumerable<Security> securities = null;
            var activeDatafeed = strategy.MainUnderlying?.DataFeed;
            var blockPendingTrades = false;

            // A data feed whose features include DoNotPending makes the selection form block
            // pending trades; with no main underlying or data feed the flag stays false.
            if (activeDatafeed != null)
            {
                if (activeDatafeed.CONFIG.Features.HasFlag(DataFeed.DatafeedFeatures.DoNotPending))
                    blockPendingTrades = true;
            }

            securities = strategy.GetOrderedSecuritiesList();
            if (securities == null)
                return;

            // Candidates are only Option instances with a nonzero quantity whose settings do not
            // exclude them until the next run; for example a quantity of -3 passes because its
            // absolute value exceeds double.Epsilon.
            var unflatableSecurities = new HashSet<Security>();
            foreach (var sec in securities)
            {
                if (!(sec is Security))
                    continue;

                if (StrategySettings.GetSettings(sec).DontConsiderUntilNextRun == true)
                    continue;

                // Skip securities without position.
                if (Math.Abs(sec.Quantity) < double.Epsilon)
                    continue;

                // Avoid underlying or not options.
                if (!(sec is Option))
                    continue;

                unflatableSecurities.Add(sec);
            }
            // If no security qualifies, no dialog is shown.
            if (unflatableSecurities.Count <= 0)
                return;

            var context = new FlattenContext();
            // The using block disposes the form only after all trades are handled, because its
            // result is read again in the switch below.
            using (context.Portfolio = new SecuritySelectionForm(unflatableSecurities, blockPendingTrades))
            {
                if (context.Portfolio.ShowDialog() != DialogResult.OK)
                    return;

                // Get the securities selected by the user.
                if (context.Portfolio.GetSecurities() == null)
                    return;

                context.Trades = new HashSet<Trade>();
                // The same filters are applied again to the securities the form returns, so only
                // held options reach Flat.
                foreach (var tagName in context.Portfolio.GetSecurities())
                {
                    if (!(tagName is Security))
                        continue;

                    if (StrategySettings.GetSettings(tagName).DontConsiderUntilNextRun == true)
                        continue;

                    // Skip securities without position.
                    if (Math.Abs(tagName.Quantity) < double.Epsilon)
                        continue;

                    // Avoid underlying or not options.
                    if (!(tagName is Option))
                        continue;

                    // List of trades:
                    var flatTrades = tagName.Flat(default(OrderSource));
                    // Null trade lists and null trades are skipped; the HashSet keeps each trade
                    // once even if two securities return the same one.
                    if (flatTrades == null)
                        continue;

                    foreach (var trade in flatTrades)
                    {
                        if (trade == null)
                            continue;

                        context.Trades.Add(trade);
                    }
                }

                // Recalculation is switched off while trades are processed and restored in the
                // finally block, even if a handler throws.
                this.Strategy.CanRecalc = false;
                try
                {
                    // MatchSecurityTrades runs only after the simultaneous and combo modes; the
                    // separate mode skips it, and any other result does nothing.
                    Action calcSecurities = context.MatchSecurityTrades;
                    switch (context.Portfolio.GetResult())
                    {
                        case SecuritySelectionForm.FlattenState.Separately:
                            // The return value is ignored here; only hasFailed decides whether the
                            // error dialog appears.
                            CheckTrades(context.Trades, out var hasFailed);
                            if (hasFailed)
                                beeUI.beeDialogs.ShowTaskError(IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText20(), IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText19(), true);
                            break;
                        case SecuritySelectionForm.FlattenState.Simultaneously:
                            NotifyFlattened(context.Trades);
                            calcSecurities.Invoke();
                            break;
                        case SecuritySelectionForm.FlattenState.Combo:
                            CheckTradeBrokerAccounts(context.Trades);
                            calcSecurities.Invoke();
                            break;
                    }
                }
                finally
                {
                    this.Strategy.CanRecalc = true;
                }
            }
        }

        #endregion

        #region Internal functions
        /// <summary>
        /// Collects the Trade stored in the Tag of each row in the primary grid's Rows collection;
        /// rows without a Trade tag are dropped and duplicates collapse.
        /// </summary>
        private HashSet<Trade> GetSelectedTrades()
        {
            return Grid.PrimaryGrid.Rows.OfType<GridRow>().Select(q => q.Tag as Trade).Where(q => q != null).ToHashSet();
        }

        /// <summary>
        /// Logs each trade for which ExecuteTradeAction returns true, then flags the strategy for
        /// immediate recalculation whenever a strategy exists, even if no trade was logged; a null
        /// set returns before that flag is set.
        /// </summary>
        private void LogTrades(HashSet<Trade> trades)
        {
            if (trades == null)
                return;

            foreach (var row in trades)
            {
                if (!(row is Trade))
                    continue;

                if (!StrategySettingsForm.ExecuteTradeAction(row, ')', 62))
                    continue;

                zalneBex.Logger.Iceberg.InfoFormat(ctlBasket.CONSIDER_NO_GREEK_TEXT,
                    row.ToString(),
                    row.ObjectID.ToString());
            }

            // The strategy must be recalculated after the trades were processed.
            if (strategy != null)
                strategy.ImmediateRecalc = true;
        }

        /// <summary>
        /// Executes each trade, logging every one whose action returns false and setting hasFailed.
        /// Returns true once the set holds at least one trade, whether or not it succeeded, and
        /// only then requests an immediate recalculation; a null or empty set returns false with
        /// hasFailed false.
        /// </summary>
        private bool CheckTrades(HashSet<Trade> trades, out bool hasFailed)
        {
            hasFailed = false;
            var affectedSecurity = false;
            if (trades == null)
                return affectedSecurity;

            foreach (var trade in trades)
            {
                if (!(trade is Trade))
                    continue;

                affectedSecurity = true;
                if (StrategySettingsForm.ExecuteTradeAction(trade, 'ġ', 311))
                    continue;

                hasFailed = true;
                zalneBex.Logger.Iceberg.InfoFormat(ctlBasket.THIS_SECURITY_TEXT,
                    trade.ToString(),
                    trade.ObjectID.ToString());
            }

            // If any trade was processed, the strategy must be recalculated.
            if (affectedSecurity && strategy != null)
                strategy.ImmediateRecalc = true;

            return affectedSecurity;
        }

        /// <summary>
        /// Raises FlattenedHandler, if subscribed, with empty event args before passing the trades
        /// to LogInvalidTrades.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void NotifyFlattened(HashSet<Trade> trades)
        {
            this.FlattenedHandler?.Invoke(this, EventArgs.Empty);
            LogInvalidTrades(trades);
        }

        #endregion
    }
}
