/*
 * Handles three actions of the mixed-legs strategy control on the currently selected security:
 * exercising an option, opening a depth-of-market window and opening an underlying chart. Each
 * handler copies the selected security into a local and then calls ClearSecurities, so the
 * selection is consumed even when the handler returns early. The exercise and DOM handlers refuse
 * non-tradable securities, and also refuse hedge securities while the strategy context has
 * GlobalHedgeEnable set, showing an info dialog instead.
 */
using App.OptionStrategyEditors;
using IxroLio.UI.Forms.Securities;
using System;
using System.Windows.Forms;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Underlyings;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        #region ExerciseShortPut

        /// <summary>
        /// Asks for an exercise amount and flags the option as exercised; for a short put whose
        /// underlying is tradable, it first previews selling part of the assigned underlying.
        /// </summary>
        private void ExerciseShortPut(object sender, EventArgs e)
        {
            if (strategy == null)
                return;

            if (strategy.Context == null)
                return;

            Option option = this.security as Option;

            ClearSecurities();

            if (option == null)
                return;

            if (!option.IsTradable)
            {
                ShowSecondInfoDialog();
                return;
            }

            if (option.IsHedge && strategy.Context.GlobalHedgeEnable)
            {
                ShowFirstInfoDialog();
                return;
            }

            if (Math.Abs(option.Quantity) < double.Epsilon)
                return;

            double amount = 0d;

            PortfolioHistoryDialog view = new PortfolioHistoryDialog(option);

            try
            {
                // A cancelled dialog leaves amount at zero, so nothing is flagged.
                if (view.ShowDialog() != DialogResult.OK)
                    return;

                amount = view.Amount();
            }
            finally
            {
                (view as IDisposable)?.Dispose();
            }

            if (amount == 0)
                return;

            // Calls, long puts and short puts without an underlying are flagged directly without
            // the preview.
            if (option.Series != OptionSeries.Put || !(option.Quantity < 0d))
            {
                option.FlagAsExercised(amount, OrderSource.Manual);
                return;
            }

            Underlying underlying = option.Underlying;

            if (underlying == null)
            {
                option.FlagAsExercised(amount, OrderSource.Manual);
                return;
            }

            // A non-tradable underlying returns without flagging the option at all.
            if (!underlying.IsTradable)
                return;

            // Example: Quantity -2, amount 1, AveragePrice 3, PointValue 1, LotSize 100 gives
            // realized = -(-2-1)*3*100 = 900 and underlyingQuantity = (2+1)*100 = 300.
            double realized = -(option.Quantity - amount) * option.AveragePrice * option.PointValue * option.LotSize;
            double underlyingQuantity = (-option.Quantity + amount) * option.LotSize;
            double underlyingExposure = underlyingQuantity * option.Strike;
            double underlyingPrice = underlying.LastPrice;
            // Continuing the example: LastPrice 45, Strike 50, underlying PointValue and LotSize 1
            // gives atNow = (45-50)*300 = -1500.
            double atNow = (underlyingPrice - option.Strike) * underlyingQuantity * underlying.PointValue * underlying.LotSize;

            // Guards the division by atNow in the next step.
            if (Math.Abs(atNow) < double.Epsilon)
            {
                option.FlagAsExercised(amount, OrderSource.Manual);
                return;
            }

            // Continuing the example: round((-1500+900)*300/-1500) = 120 kept, so 180 are offered
            // for sale.
            int quantityToKeep = (int)Math.Round((atNow + realized) * underlyingQuantity / atNow);
            double quantityToSell = underlyingQuantity - quantityToKeep;

            // A negative sale size means nothing would be sold, so only the exercise is recorded.
            if (quantityToSell < 0d)
            {
                option.FlagAsExercised(amount, OrderSource.Manual);
                return;
            }

            if (quantityToSell > underlyingQuantity)
                quantityToSell = underlyingQuantity;

            double quantityAfter = underlyingQuantity - quantityToSell;
            double exposureAfter = quantityAfter * option.Strike * underlying.PointValue * ((Security)underlying).LotSize;

            // The before and after snapshots are shown side by side, so the user can compare
            // holding the assigned stock with selling quantityToSell at the last price.
            TShortPutExercisePosition position = new TShortPutExercisePosition()
            {
                underlyingQuantity = underlyingQuantity,
                underlyingExposure = underlyingExposure,
                realized = realized,
                atNow = atNow
            };

            TShortPutExercisePosition after = new TShortPutExercisePosition()
            {
                underlyingQuantity = quantityAfter,
                underlyingExposure = exposureAfter,
                realized = realized + (underlyingPrice - option.Strike) * quantityToSell * ((Security)underlying).PointValue * ((Security)underlying).LotSize,
                atNow = (underlyingPrice - option.Strike) * quantityAfter * ((Security)underlying).PointValue * ((Security)underlying).LotSize
            };

            var frmLocal = new IxroLio.UI.Forms.Securities.frmShortPutExercise(position, after, ((Security)underlying).CurrencySymbol);

            try
            {
                frmLocal.ShowDialog();
                int result = frmLocal.Result;

                // Result 100 exercises only, and 101 also sells at market; any other result leaves
                // the option unflagged.
                if (result == 100)
                {
                    option.FlagAsExercised(amount, OrderSource.Manual);
                    return;
                }

                if (result == 101)
                {
                    option.FlagAsExercised(amount, OrderSource.Manual);
                    ((Security)underlying).Sell(quantityToSell, TradeLimitPrice.Market, 0d, OrderSource.Manual);
                }
            }
            finally
            {
                (frmLocal as IDisposable)?.Dispose();
            }
        }

        #endregion

        #region OpenUnderlyingDom

        /// <summary>
        /// Cancels the selected security's trades whose CompletionReason is None, then opens its
        /// DOM window.
        /// </summary>
        private void OpenUnderlyingDom(object sender, EventArgs e)
        {
            if (strategy == null)
                return;

            if (strategy.Context == null)
                return;

            Security selected = this.security;

            ClearSecurities();

            if (selected == null)
                return;

            if (!selected.IsTradable)
            {
                ShowSecondInfoDialog();
                return;
            }

            if (selected.IsHedge && strategy.Context.GlobalHedgeEnable)
            {
                ShowFirstInfoDialog();
                return;
            }

            if (selected.Position != null && selected.Position.Trades != null)
            {
                foreach (Trade trade in selected.Position.Trades)
                {
                    if (trade.CompletionReason != OrderCompletionReason.None)
                        continue;

                    trade.CancelTrade();
                }
            }

            object dom = selected.CreateDOM(FormStartPosition.WindowsDefaultLocation);

            // Nothing is shown when CreateDOM returns something other than a FrmBaseDOM.
            if (!(dom is FrmBaseDOM frmBaseDOM))
                return;

            // Wires the DOM's order-manager request to the shared handler before showing it.
            frmBaseDOM.OnOpenOrderManager = Handlers.Instance.OpenOrderManager;

            frmBaseDOM.Show();
            frmBaseDOM.BringToFront();
        }

        #endregion

        #region OpenUnderlyingChart

        /// <summary>
        /// Only applies to Underlying selections, and unlike the other handlers it does not check
        /// the strategy context.
        /// </summary>
        private void OpenUnderlyingChart(object sender, EventArgs e)
        {
            if (strategy == null)
                return;

            Security selected = this.security;

            ClearSecurities();

            Underlying underlying = selected as Underlying;

            if (underlying == null)
                return;

            if (underlying.HistoricalDataSymbol == null)
                return;

            var dataFeed = underlying.HistoricalDataSymbol.DataFeed;

            // Prefers the historical data symbol when its feed is a connected IDataFeed; otherwise
            // it falls back to the underlying's own Symbol.
            if (dataFeed is IDataFeed feed && feed.IsConnected())
            {
                GlobalEvents.FireOpenUnderlyingChart(strategy.ID, underlying.HistoricalDataSymbol);

                return;
            }

            if (((Security)underlying).Symbol != null)
                GlobalEvents.FireOpenUnderlyingChart(strategy.ID, ((Security)underlying).Symbol);
        }

        #endregion
    }
}
