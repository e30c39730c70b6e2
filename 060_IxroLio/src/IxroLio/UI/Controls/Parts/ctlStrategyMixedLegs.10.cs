/*
 * Handles three actions on the strategy's selected security: exercising an option, opening a
 * depth-of-market window and opening an underlying chart. Each handler needs a strategy, reads the
 * selection before calling ResetState and returns early when a check fails, sometimes showing a
 * notice or prompt first. Exercising asks for a price in a dialog. For a put whose GetPrice value
 * is negative and that has an underlying, it builds current and after-sale positions and lets a
 * second dialog choose between flagging the option only and flagging it plus selling part of the
 * underlying.
 */
using galdaLio;
using DataFeed;
using IxroLio.UI.Forms.Securities;
using IxroLio.UI.Forms.Security_Editors;
using App.OptionInfo;
using System;
using System.Windows.Forms;
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Underlyings;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        private void OnExerciseClick(object sender, EventArgs e)
        {
            if (strategy == null)
                return;
            if (ctlPortfolioHistoryDataInfoPanel.GetStrategySettings(strategy, '\u035F', 812) == null)
                return;
            // The selection is read before ResetState runs, and later steps use only this local
            // copy.
            var option = base.SelectedSecurity as Option;
            ResetState();
            if (option == null)
                return;
            // A failed tradability check shows a notice, while the next two checks show a prompt
            // instead.
            if (!IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.IsTradable(option, 28, 'f'))
            {
                ShowNotice();
                return;
            }
            if (!ctlPortfolioHistoryDataChart.ChartStatus.IsHedgeOnly(option, '\u0118', '\u014E'))
            {
                ShowPrompt();
                return;
            }
            if (ColorHelper.IsReadOnly(ctlPortfolioHistoryDataInfoPanel.GetStrategySettings(strategy, '\u03B9', 970), 493, '\u018C'))
            {
                ShowPrompt();
                return;
            }
            // A price value of zero leaves nothing to exercise, so the handler stops before the
            // dialog opens.
            if (Math.Abs(IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.GetPrice(option, 40, 75)) < double.Epsilon)
                return;
            var exercisePrice = 0.0;
            using (var exerciseDialog = new ByteTables(option))
            {
                if (exerciseDialog.ShowDialog() != DialogResult.OK)
                    return;
                exercisePrice = exerciseDialog.GetExercisePrice();
            }
            if (!ColorHelper.IsValidPrice(exercisePrice, 546, '\u020B'))
                return;
            // Any option other than a put with a negative GetPrice value is simply flagged as
            // exercised at the chosen price.
            if (IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetSeries(option, '\u0200', '\u020E') != OptionSeries.Put ||
                !(IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.GetPrice(option, 657, 754) < 0))
            {
                option.FlagAsExcercised(exercisePrice);
                return;
            }
            // Without an underlying, the position dialog cannot be built, so the exercise price is
            // applied directly to the option.
            if (option.Underlying == null)
            {
                SymbolDetailsPanel.ApplyOptionSettings(option, exercisePrice, 905, '\u03C8');
                return;
            }
            if (!IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.IsTradable(option.Underlying, 239, '\u0095'))
                return;
            double priceDifference = IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.GetPrice(option, 220, 191) - exercisePrice;
            double quantity = frmEditUnderlying.GetQuantity(option, 481, 444);
            // Worked example with GetPrice -2, exercise price 3, quantity 1 and option point value
            // 1, lot size 100: priceDifference is -5, so realized is 500 and underlyingQuantity on
            // the next line is 500.
            double realized = -priceDifference * quantity * option.PointValue * option.LotSize;
            double underlyingQuantity = (-IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.GetPrice(option, 266, 361) + exercisePrice) * option.LotSize;
            double underlyingExposure = underlyingQuantity * option.Strike;
            double underlyingPrice = IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.GetPrice(option.Underlying, 238, 138);
            // atNow is the underlying's gain or loss against the strike. With strike 50,
            // underlying price 48 and underlying point value and lot size 1, the 500 units above
            // give -1000.
            double atNow = (underlyingPrice - option.Strike) * underlyingQuantity * option.Underlying.PointValue * option.Underlying.LotSize;
            // Returning here keeps the division by atNow on the next step from dividing by zero.
            if (Math.Abs(atNow) < double.Epsilon)
            {
                SymbolDetailsPanel.ApplyOptionSettings(option, exercisePrice, 844, '\u030D');
                return;
            }
            // The quantity is scaled by (atNow + realized) / atNow. With -1000 and 500 that ratio
            // is 0.5, so 500 becomes 250 kept and soldQuantity is 250.
            int roundedQuantity = (int)NumericHelpers.Round((atNow + realized) * underlyingQuantity / atNow, 82, 46);
            double soldQuantity = underlyingQuantity - roundedQuantity;
            // A negative sale means the scaled quantity exceeds the holding. That case skips the
            // dialog and applies the price directly.
            if (soldQuantity < 0)
            {
                SymbolDetailsPanel.ApplyOptionSettings(option, exercisePrice, 483, '\u01A2');
                return;
            }
            // The sale is capped at the full underlying quantity, so remainingQuantity never drops
            // below zero.
            if (soldQuantity > underlyingQuantity)
                soldQuantity = underlyingQuantity;
            double remainingQuantity = underlyingQuantity - soldQuantity;
            double remainingExposure = remainingQuantity * option.Strike * option.Underlying.PointValue * option.Underlying.LotSize;
            var currentPosition = new TShortPutExercisePosition
            {
                underlyingQuantity = underlyingQuantity,
                underlyingExposure = underlyingExposure,
                realized = realized,
                atNow = atNow
            };
            var afterSalePosition = new TShortPutExercisePosition
            {
                underlyingQuantity = remainingQuantity,
                underlyingExposure = remainingExposure,
                realized = realized + (underlyingPrice - option.Strike) * soldQuantity * option.Underlying.PointValue * option.Underlying.LotSize,
                atNow = (underlyingPrice - option.Strike) * remainingQuantity * option.Underlying.PointValue * option.Underlying.LotSize
            };
            using (var frmExercise = new frmShortPutExercise(currentPosition, afterSalePosition, option.Underlying.CurrencySymbol))
            {
                frmExercise.ShowDialog();
                int result = frmExercise.Result;
                // Result 100 only flags the option. Result 101 also sells soldQuantity at market.
                // Any other result leaves the option unchanged.
                if (result == 100)
                    option.FlagAsExcercised(exercisePrice);
                else if (result == 101)
                {
                    option.FlagAsExcercised(exercisePrice);
                    option.Underlying.Sell(soldQuantity, TradeLimitPrice.Market, 0.0, OrderSource.Exercise);
                }
            }
        }

        private void OnOpenDomClick(object sender, EventArgs e)
        {
            if (strategy == null)
                return;
            if (ctlPortfolioHistoryDataInfoPanel.GetStrategySettings(strategy, '\u0291', 738) == null)
                return;
            var security = base.SelectedSecurity;
            ResetState();
            if (security == null)
                return;
            if (!IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.IsTradable(security, 952, '\u03C2'))
            {
                ShowNotice();
                return;
            }
            if (!ctlPortfolioHistoryDataChart.ChartStatus.IsHedgeOnly(security, '\u0269', '\u023F'))
            {
                ShowPrompt();
                return;
            }
            if (ColorHelper.IsReadOnly(ctlPortfolioHistoryDataInfoPanel.GetStrategySettings(strategy, '\u0219', 618), 873, '\u0308'))
            {
                ShowPrompt();
                return;
            }
            // The position and its trade list are both checked for null before the loop reads the
            // trades.
            if (IxroLio.UI.Resources.CtlFuturesTermStructure.GetPosition(security, 109, 78) != null &&
                IxroLio.UI.Resources.CtlFuturesTermStructure.GetPosition(security, 8, 43).Trades != null)
            {
                foreach (Trade trade in IxroLio.UI.Resources.CtlFuturesTermStructure.GetPosition(security, 176, 147).Trades)
                {
                    // Only trades whose completion reason equals the enum's default value are
                    // passed to IsPaperTrading.
                    if (frmEditUnderlying.GetCompletionReason(trade, 446, 446) == default(OrderCompletionReason))
                        ctlPortfolioHistoryDataInfoPanel.IsPaperTrading(trade, 240, 196);
                }
            }
            // A window that is not a FrmBaseDOM is not shown.
            var dom = security.CreateDOM(FormStartPosition.WindowsDefaultLocation) as FrmBaseDOM;
            if (dom == null)
                return;
            // The order-manager callback is attached before the window is shown.
            dom.OnOpenOrderManager = CachedDelegates.Instance.RaiseOpenOrderManager;
            dom.Show();
            dom.BringToFront();
        }

        private void OnOpenUnderlyingChartClick(object sender, EventArgs e)
        {
            if (strategy == null)
                return;
            var selected = base.SelectedSecurity;
            ResetState();
            var underlying = selected as Underlying;
            if (underlying == null)
                return;
            // The historical data symbol is used only when its data feed exists and is connected.
            // Otherwise the chart opens on the security's own symbol, if that symbol is set.
            if (underlying.HistoricalDataSymbol != null)
            {
                IDataFeed dataFeed = ColumnLookup.GetDataFeed(underlying.HistoricalDataSymbol, 989, 937);
                if (dataFeed != null && dataFeed.IsConnected())
                {
                    GlobalEvents.FireOpenUnderlyingChart(strategy.ID, underlying.HistoricalDataSymbol);
                    return;
                }
            }
            if (((Security)underlying).Symbol != null)
                GlobalEvents.FireOpenUnderlyingChart(strategy.ID, ((Security)underlying).Symbol);
        }
    }
}
