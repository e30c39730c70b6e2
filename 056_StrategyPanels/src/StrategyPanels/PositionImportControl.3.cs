/*
 * Sizes the panels of a position import view, turns a target quantity into a trade on an option,
 * and wires child-control events through to this control's own events, the portfolio loader's
 * delegates and the strategy's chain view settings. Most public methods first check for a missing
 * strategy, control or option and return null or do nothing instead of throwing. PlaceTrade clears
 * pending orders before it works out the trade, and it sets the strategy's ImmediateRecalc flag so
 * the strategy recalculates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Options;
using galdaLio.Trades;
using DataFeed;
using IxroLio.UI;

namespace StrategyPanels
{
    internal sealed partial class PositionImportControl : AbstractPartControl
    {
        protected override void INT_AutoSize()
        {
            // The auto-size flag is cleared at the start, whichever branch runs below.
            m_autoSize = false;
            // SuspendLayout and ResumeLayout wrap the resizing so child layout runs once at the
            // end instead of after each property change.
            SuspendLayout();

            int num;
            if (isLoaded)
            {
                // When loaded, the top area is split side by side: with topPanel.Width 805 and a 5
                // pixel splitter, leftPanel gets 400; Math.Round rounds halves to even, so 400.5
                // becomes 400.
                num = (int)Math.Round((topPanel.Width - bottomSplitter.Width) * 0.5);
                leftPanel.Width = num;
                var num2 = PropertiesPanel.GetIdealHeight();
                PropertiesPanel.Height = num2;

                // The top panel gets HeightRatio of the height that is left after the properties
                // panel and the pattern panel; num2 must be computed first because it feeds this
                // formula.
                topPanel.Height = (int)Math.Round((ClientSize.Height - num2 - portfolioLoader.patternPanel.Height) * HeightRatio);
            }
            else
            {
                PropertiesPanel.Height = PropertiesPanel.GetIdealHeight();
                // When not loaded, the split is vertical, so heights are halved instead of widths.
                num = (int)Math.Round((topPanel.Height - bottomSplitter.Height) * 0.5);
                leftPanel.Height = num;

                topPanel.Width = (int)Math.Round((ClientSize.Width - portfolioLoader.patternPanel.Width) * 0.5);
            }

            ResumeLayout();
        }

        public void RefreshBasket()
        {
            // A disposed or disposing control is not redrawn, and errors from FullRedraw are
            // logged rather than passed to the caller.
            if (IsDisposed || Disposing)
                return;
            if (strategy == null)
                return;
            try
            {
                BasketControl.FullRedraw();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        public void SetUnderlying(Underlying e)
        {
            if (portfolioLoader.LoadPosition != null)
            {
                // Invoke runs the load handler on the UI thread and blocks until it finishes, so
                // the load completes before the chain is updated below.
                Invoke(new MethodInvoker(OnPortfolioLoadRequested));
            }
            var current = StrategyData.GetSelectedUnderlying();

            // The chain is refreshed only when nothing is selected yet or e is the underlying
            // already selected; any other underlying leaves the chain as it is.
            if (current == null || current == e)
            {
                ChainControl?.SetChainData(e, e.OptionsChain, true);
                SimpleChainControl?.FullRedraw();
            }
            // Active mode is switched off once and the dropdown list is rebuilt to match.
            if (IsActive)
            {
                IsActive = false;
                UpdateDropdownList(false, null);
            }
        }

        public Option CreateOption(Underlying o, string e, OptionSeries o2, double a, DateTime d)
        {
            if (strategy == null)
                return null;
            if (o == null)
                return null;
            if (o.Symbol == null)
                return null;

            // The option is keyed by the underlying's symbol string, so an underlying without a
            // Symbol is rejected above.
            var x = strategy.AddOption(o.Symbol.Symbol, e, o2, a, d, true, false);

            // A result that is not an Option comes back as null, just like the guard cases.
            return x as Option;
        }

        public List<Trade> PlaceTrade(Option e, double d)
        {
            if (e == null)
                return null;
            if (e.Trades == null)
                return null;
            if (strategy == null)
                return null;
            // Pending orders are cleared first, so the new order replaces them rather than adding
            // to them, and Quantity is read after they are gone.
            e.Trades.RemoveAllPendingTrades();
            // d is the target position, so the trade is the difference: a target of 5 with 3 held
            // trades 2, and a target of 0 with 3 held trades -3.
            var quantity = d - e.Trades.Quantity;
            if (Math.Abs(quantity) < double.Epsilon)
            {
                // With nothing to trade, a live option that has no trades and no pending orders
                // still asks for a recalculation; otherwise nothing happens and null is returned.
                if (!e.IsExpired && e.Trades.NumberOfTrades + e.Trades.PendingCount < 1)
                    strategy.ImmediateRecalc = true;
                return null;
            }
            // Price stays 0.0 unless a BID, ASK or Last price sets a limit, and the Best pricing
            // type stays in place for Close or any value not listed.
            double price = 0.0;
            TradeLimitPrice pricingType = TradeLimitPrice.Best;

            switch (e.ProfitLossPriceType)
            {
                case ProfitLossPrice.BID:
                    price = e.Bid;
                    pricingType = TradeLimitPrice.LIMIT_PRICE;
                    break;
                case ProfitLossPrice.ASK:
                    price = e.Ask;
                    pricingType = TradeLimitPrice.LIMIT_PRICE;
                    break;
                case ProfitLossPrice.Last:
                    price = e.Last;
                    pricingType = TradeLimitPrice.LIMIT_PRICE;
                    break;
                case ProfitLossPrice.Mid:
                    pricingType = TradeLimitPrice.Mid;
                    break;
                case ProfitLossPrice.Mark:
                    pricingType = TradeLimitPrice.Mark;
                    break;
                case ProfitLossPrice.Theoretical:
                    pricingType = TradeLimitPrice.Theoretical;
                    break;
                case ProfitLossPrice.Close:
                    pricingType = TradeLimitPrice.Best;
                    break;
            }

            var trades = e.AddTrade(quantity, pricingType, price, OrderSource.SOURCE_AUTOMATIC);

            // Each trade that is placed flags the strategy for an immediate recalculation.
            strategy.ImmediateRecalc = true;

            return trades;
        }

        /// <summary>
        /// These chain setters do nothing while there is no strategy or ChainViewSettings, so the value
        /// is dropped rather than queued.
        /// </summary>
        private void SetCustomExpiries(object sender, List<OptionChainTradingClassExpirySelection> expiries)
        {
            if (strategy == null)
            {
                return;
            }
            if (strategy.ChainViewSettings == null)
            {
                return;
            }

            strategy.ChainViewSettings.CustomExpiries = expiries;
        }

        private void SetCustomStrikes(object sender, List<double> strikes)
        {
            if (strategy == null)
            {
                return;
            }
            if (strategy.ChainViewSettings == null)
            {
                return;
            }

            strategy.ChainViewSettings.CustomStrikes = strikes;
        }

        private void SetNumExpiries(object sender, int numExpiries)
        {
            if (strategy == null)
            {
                return;
            }
            if (strategy.ChainViewSettings == null)
            {
                return;
            }

            strategy.ChainViewSettings.NumExpiries = numExpiries;
        }

        private void SetNumStrikes(object sender, int numStrikes)
        {
            if (strategy == null)
            {
                return;
            }
            if (strategy.ChainViewSettings == null)
            {
                return;
            }

            strategy.ChainViewSettings.NumStrikes = numStrikes;
        }

        private void RaiseStateChanged(object sender, bool state)
        {
            if (state)
            {
                // LoadPosition is raised only when the state turns true; a false state is ignored.
                portfolioLoader.LoadPosition?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            // The original sender is passed on, while OnSelectionChanged reports this control as
            // the sender.
            DataChanged?.Invoke(sender, e);
        }

        private void OnSettingsChanged(object sender, EventArgs e)
        {
            SettingsChanged?.Invoke(sender, e);
        }

        private void OnPortfolioChanged(object sender, EventArgs e)
        {
            portfolioLoader.PortfolioChanged?.Invoke(sender, e);
        }

        private void HandleUnderlyingChanged(object sender, EventArgs e)
        {
            var underlying = StrategyData.GetSelectedUnderlying() as Underlying;
            if (underlying == null)
                return;

            ChainControl?.SetChainData(underlying, underlying.OptionsChain, true);
            SimpleChainControl?.FullRedraw();
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void EvaluateOptions(object sender, OptionCalc optionCalc, int first, int second)
        {
            // The delegate is copied to a local before the null check, so the call uses the same
            // value that was checked.
            OptionCalc.OnCreateOptionsEvaluatorDelegate onCreateOptionsEvaluatorDelegate = optionsEvaluatorFactory;

            if (onCreateOptionsEvaluatorDelegate == null)
            {
                return;
            }

            onCreateOptionsEvaluatorDelegate(this, optionCalc, first, second);
        }

        private void OnPortfolioRefreshed(object sender, EventArgs e)
        {
            portfolioLoader.PortfolioRefreshed?.Invoke(sender, e);
        }

        private void ShowVolatilityMessage(object sender, EventArgs e)
        {
            // Only a full redraw of this control happens here.
            FullRedraw(true);
        }

        public Underlying GetUnderlying()
        {
            return StrategyData.GetSelectedUnderlying();
        }

        public void SetChainDepth(int depth)
        {
            if (ChainControl != null)
            {
                // Chain depth is the number of expiries the chain control shows; with no chain
                // control the call does nothing.
                ChainControl.NumExpiries = depth;
            }
        }

        public void SetChainWidth(int width)
        {
            if (ChainControl != null)
            {
                ChainControl.SetWidth(width);
            }
        }

        public void RedrawChain()
        {
            var chain = ChainControl;
            if (chain == null)
            {
                return;
            }
            chain.FullRedraw();
        }
    }
}
