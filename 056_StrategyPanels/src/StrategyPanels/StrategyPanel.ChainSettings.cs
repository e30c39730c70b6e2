/*
 * Ties the strategy panel to its option chain views and to the strategy's option positions.
 * Child-view events are either re-raised as the panel's own events or written into the strategy's
 * chain view settings. When the underlying changes, the full chain is rebound to that underlying's
 * option chain and the simple chain is redrawn. Options are created on the strategy, and trades
 * are added for the gap between a requested position and the quantity the option already holds.
 * Almost every entry point first checks the strategy field or the chain controls and does nothing
 * when they are null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using elbeRen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Controls.Views;
using IxroLio.Strategy.Forms.Basket;
using IxroLio.Strategy.Forms.Securities;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Forms.Strategy;
using IxroLio.Strategy.Resources.Controls;
using IxroLio.UI;


namespace StrategyPanels
{
    /// <summary>
    /// Defines the <see cref="StrategyPanel" />.
    /// </summary>
    internal sealed partial class StrategyPanel : AbstractPartControl
    {
        /// <summary>
        /// The LoadBasketView.
        /// </summary>
        public void LoadBasketView()
        {
            // Two static checks run on this panel first, and the method returns if either of them
            // returns true.
            if (FuturesOptionsWarningForm.IsControlReady<Control>(this, 526, 568))
                return;

            if (PriceFilterDialog.IsControlUsable<Control>(this, 810, 804))
                return;

            // Without a strategy there is nothing to load, so the basket control is left
            // untouched.
            if (strategy == null)
                return;

            // Any exception from the redraw is logged and swallowed, so a failed basket redraw
            // never reaches the caller.
            try
            {
                SecuritySelectionForm.RedrawPart<AbstractPartControl>(BasketControl, 776, 'ͩ');
            }
            catch (Exception E)
            {
                zalneBex.Logger.Iceberg.Error(E);
            }
        }

        /// <summary>
        /// The ApplyUnderlying.
        /// </summary>
        /// <param name="u">The u<see cref="Underlying"/>.</param>
        public void ApplyUnderlying(Underlying u)
        {
            // OpenPortfolioLoader is handed to the helper, wrapped in a MethodInvoker, only when
            // something is subscribed to ChangeHandler. This happens before the underlying check,
            // so it occurs even when the method then returns early.
            if (ChangeHandler != null)
            {
                IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.BeginInvokeDelegate<Delegate, Control>(this, new MethodInvoker(OpenPortfolioLoader), 668, 740);
            }

            // The data panel's current underlying comes back typed as object.
            object bbuu = IxroLio.Strategy.Resources.ctlBasket.GetUnderlying(DataPanel, 'ƈ', 415);
            // Because both operands are object, != compares references. An Underlying equal to u
            // but held in a different instance also makes the method return, as does a
            // non-Underlying result.
            if (!(bbuu is Underlying) || (bbuu != u))
                return;

            // The property is read once into a local, so the null check and the use see the same
            // control.
            ctlChain tChain = ChainControl;
            if (tChain != null)
            {
                // Rebinds the full chain to u's option chain, with the true flag passed through to
                // the binding helper.
                frmStrategySettings.BindChainData(tChain, u, SecurityBasketControl.GetOptionChain(u, 756, 'ʯ'), true, 'Ż', 291);
            }

            AbstractPartControl tSimpleChain = SimpleChainControl;
            if (tSimpleChain != null)
            {
                tSimpleChain.FullRedraw();
            }

            // Open positions are reloaded only when the panel is marked initialized. The flag is
            // cleared before the reload, so later calls skip it until something sets IsInitialized
            // again.
            if (!IsInitialized)
                return;

            IsInitialized = false;
            LoadOpenPositions(false, null);
        }

        /// <summary>
        /// The CreateOption.
        /// </summary>
        /// <param name="u">The u<see cref="Underlying"/>.</param>
        /// <param name="expiry">The expiry<see cref="string"/>.</param>
        /// <param name="strike">The strike<see cref="OptionSeries"/>.</param>
        /// <param name="OptionPayoff">The OptionPayoff<see cref="double"/>.</param>
        /// <param name="OptionExpiry">The OptionExpiry<see cref="DateTime"/>.</param>
        /// <returns>The <see cref="Option"/>.</returns>
        public Option CreateOption(Underlying u, string expiry, DataFeed.OptionSeries strike, double OptionPayoff, DateTime OptionExpiry)
        {
            // Null is returned for a missing strategy, a null underlying, or the symbol check
            // below, so callers must treat null as "no option created".
            if (strategy == null)
                return null;

            if (u == null)
                return null;

            // The symbol resolved from u is compared with null through a helper, and a true result
            // aborts creation.
            if (FrmAccountMismatch.AreSymbolsEqual<SymbolSelection, SymbolSelection>(ImportPosition.ResolveSymbol<Security>(u, 458, 405), null, 154, 225))
                return null;

            // The symbol is resolved again here and turned into an identifier. AddOption receives
            // it with the expiry label, the strike series, the payoff and the expiry date, plus
            // the flags true and false.
            Security newOption = strategy.AddOption(StrategyParametersForm.GetIdentifier(ImportPosition.ResolveSymbol<Security>(u, 722, 653), 'Χ', 898), expiry, strike, OptionPayoff, OptionExpiry, true, false);
            // AddOption returns a Security. Any result that is not an Option becomes null.
            return (newOption is Option) ? (newOption as Option) : null;
        }

        /// <summary>
        /// The AddOptionTrade.
        /// </summary>
        /// <param name="u">The u<see cref="Option"/>.</param>
        /// <param name="newPosition">The newPosition<see cref="double"/>.</param>
        /// <returns>The <see cref="List{Trade}"/>.</returns>
        public List<Trade> AddOptionTrade(Option u, double newPosition)
        {
            // Null comes back both on invalid input and when no trade is needed, so callers cannot
            // tell the two apart from the return value.
            if (u == null)
                return null;

            if (StrategySettingsPanel3.GetTrades<Security>(u, 'ɪ', 572) == null)
                return null;

            if (strategy == null)
                return null;

            // This helper is applied to the option's trade list before the quantity below is read,
            // so the quantity reflects the list as it stands after that call.
            FuturesOptionsWarningForm.RemovePendingTrades(StrategySettingsPanel3.GetTrades<Security>(u, '\\', 10), 100, '|');
            // The trade size is the target minus the quantity already traded. For example, a
            // target of 5 with 3 held gives 2, and a target of 0 with 3 held gives -3.
            double positionOnOption = (newPosition - FrmAddOTCVanilla.GetTradeQuantity(StrategySettingsPanel3.GetTrades<Security>(u, 'ʉ', 735), 207, '\u0094'));

            // double.Epsilon is the smallest positive double, so this branch is taken only when
            // the difference is effectively exactly zero.
            if (FuturesOptionsWarningForm.AbsoluteValue(positionOnOption, 631, 569) < double.Epsilon)
            {
                // When the position is already at the target and the option is flagged as manually
                // added, nothing more happens.
                if (IxroLio.Strategy.Resources.Forms.frmStrategySettings.IsManuallyAdded(u, 'ŝ', 'ű'))
                    return null;

                // If the option still has at least one trade, counting active and disabled trades
                // together, the method also stops without a recalculation request.
                if (frmLoadFromPortfolio.GetNumberOfTrades(StrategySettingsPanel3.GetTrades<Security>(u, 'ů', 313), 107, 40) + PriceFilterDialog.GetDisabledTradeCount(StrategySettingsPanel3.GetTrades<Security>(u, '·', 977), 'ΐ', 'Υ') >= 1)
                    return null;

                // Otherwise an immediate recalculation of the strategy is requested, and the
                // method still returns null because no trade was created.
                ctlPayoff.SetImmediateRecalc(strategy, true, 'ý', 208);
                return null;
            }

            // These defaults stay in place for any price type not matched below: no limit and a
            // price of 0.
            double limitPrice = 0;
            TradeLimitPrice limit = TradeLimitPrice.NONE;

            // The profit/loss price type chosen for this option decides how the order is priced.
            // Bid, Ask and Last set a limit at the option's current quote. Close sends a market
            // order. The theoretical types pass only a mode and leave limitPrice at 0.
            switch (GetProfitLossPriceType<Security>(u, 669, 766))
            {
                case ProfitLossPrice.BID: limit = TradeLimitPrice.LIMIT_PRICE;
                    limitPrice = u.Bid;
                    break;

                case ProfitLossPrice.ASK: limit = TradeLimitPrice.LIMIT_PRICE;
                    limitPrice = u.Ask;
                    break;

                case ProfitLossPrice.Last: limit = TradeLimitPrice.LIMIT_PRICE;
                    limitPrice = u.Last;
                    break;

                case ProfitLossPrice.Close: limit = TradeLimitPrice.MARKET;
                    break;

                case ProfitLossPrice.IVNeutralPrice: limit = TradeLimitPrice.NONE;
                    break;

                case ProfitLossPrice.TheoreticalBid: limit = TradeLimitPrice.Bid;
                    break;

                case ProfitLossPrice.TheoreticalAsk: limit = TradeLimitPrice.Ask;
                    break;
            }

            // The trade is recorded as manual with the signed difference, so a negative difference
            // adds a reducing trade.
            List<Trade> newOptionTrades = u.AddTrade(positionOnOption, limit, limitPrice, OrderSource.MANUAL);
            // The strategy is flagged for immediate recalculation only after a trade was actually
            // added.
            strategy.ImmediateRecalc = true;
            return newOptionTrades;
        }

        /// <summary>
        /// The SetCustomExpiries.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="List{OptionChainTradingClassExpirySelection}"/>.</param>
        private void SetCustomExpiries(object sender, List<OptionChainTradingClassExpirySelection> e)
        {
            // Event handler that stores the chosen custom expiries in the strategy's chain view
            // settings. It is a no-op without a strategy or settings.
            if (strategy == null)
            {
                return;
            }

            if (SecurityBasketControl.GetChainViewSettings(strategy, '͆', '͌') == null)
            {
                return;
            }

            // The settings are fetched a second time for the assignment, and the list received
            // from the event is assigned as is.
            SecurityBasketControl.GetChainViewSettings(strategy, 'F', 'L').CustomExpiries = e;
        }

        /// <summary>
        /// The SetCustomStrikes.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="List{Double}"/>.</param>
        private void SetCustomStrikes(object sender, List<double> e)
        {
            // Same pattern as SetCustomExpiries, but for the custom strike list.
            if (strategy == null)
            {
                return;
            }

            if (SecurityBasketControl.GetChainViewSettings(strategy, 'ŕ', 'ş') == null)
            {
                return;
            }

            SecurityBasketControl.GetChainViewSettings(strategy, '\u009C', '\u0096').CustomStrikes = e;
        }

        /// <summary>
        /// The SetNumExpiries.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="int"/>.</param>
        private void SetNumExpiries(object sender, int e)
        {
            // Stores the number of expiries to show, with the same null guards as the other
            // setters.
            if (strategy == null)
            {
                return;
            }

            if (SecurityBasketControl.GetChainViewSettings(strategy, '\u008D', '\u0087') == null)
            {
                return;
            }

            SecurityBasketControl.GetChainViewSettings(strategy, 'ɉ', 'Ƀ').NumExpiries = e;
        }

        /// <summary>
        /// The SetNumStrikes.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="int"/>.</param>
        private void SetNumStrikes(object sender, int e)
        {
            // Stores the number of strikes to show, with the same null guards as the other
            // setters.
            if (strategy == null)
            {
                return;
            }

            if (SecurityBasketControl.GetChainViewSettings(strategy, '˓', '˙') == null)
            {
                return;
            }

            SecurityBasketControl.GetChainViewSettings(strategy, 'ʩ', 'ʣ').NumStrikes = e;
        }

        /// <summary>
        /// The NotifySelectionChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="bool"/>.</param>
        private void NotifySelectionChanged(object sender, bool e)
        {
            // Only a true selection state is forwarded, and false is ignored.
            if (!e)
            {
                return;
            }

            // The delegate is copied to a local before the null check, so an unsubscribe between
            // the check and the call cannot leave a null invoke. The event is raised with this
            // panel as sender and empty args, not the child's values.
            EventHandler handler = ChangeHandler;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The OnDataLoaded.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void OnDataLoaded(object sender, EventArgs e)
        {
            // Re-raises the child's event with the original sender and args unchanged.
            // OnSettingsChanged and OnViewRefreshed do the same.
            EventHandler handler = DataLoaded;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// The OnSettingsChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void OnSettingsChanged(object sender, EventArgs e)
        {
            EventHandler handler = SettingsChanged;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// The OnViewRefreshed.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void OnViewRefreshed(object sender, EventArgs e)
        {
            EventHandler handler = ViewRefreshed;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// The OnUnderlyingChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void OnUnderlyingChanged(object sender, EventArgs e)
        {
            // Unlike ApplyUnderlying, this handler accepts whatever underlying the data panel
            // holds, without an identity check. It does not queue the portfolio loader or reload
            // open positions.
            Underlying u = IxroLio.Strategy.Resources.ctlBasket.GetUnderlying(DataPanel, '̀', 791);
            if (u == null)
                return;

            ctlChain tChain = ChainControl;
            if (tChain != null)
            {
                frmStrategySettings.BindChainData(tChain, u, SecurityBasketControl.GetOptionChain(u, 998, 'ν'), true, '̨', 880);
            }

            AbstractPartControl tSimpleChain = SimpleChainControl;
            if (tSimpleChain != null)
            {
                tSimpleChain.FullRedraw();
            }
        }

        /// <summary>
        /// The OnRecalcRequested.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void OnRecalcRequested(object sender, EventArgs e)
        {
            // The original sender is replaced by this panel, and the args by EventArgs.Empty.
            EventHandler handler = RecalcRequested;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The OnOptionCalcRequested.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="m">The m<see cref="OptionCalc"/>.</param>
        /// <param name="x">The x<see cref="int"/>.</param>
        /// <param name="z">The z<see cref="int"/>.</param>
        private void OnOptionCalcRequested(object sender, OptionCalc m, int x, int z)
        {
            // The calculation request is re-raised with this panel as sender, and m, x and z are
            // passed through unchanged.
            OptionCalcRequested?.Invoke(this, m, x, z);
        }

        /// <summary>
        /// The OnDataSourceChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void OnDataSourceChanged(object sender, EventArgs e)
        {
            // Forwards to the handler stored on the dataSource object rather than to an event
            // declared on this panel.
            EventHandler handler = dataSource.Handler;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// The ShowFutureOptionWarning.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void ShowFutureOptionWarning(object sender, EventArgs e)
        {
            // Passes this panel and true to a static helper, and does nothing else.
            IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.SetFullRedrawRequired<AbstractPartControl>(this, true, 139, 'ò');
        }

        /// <summary>
        /// The GetUnderlying.
        /// </summary>
        /// <returns>The <see cref="Underlying"/>.</returns>
        public Underlying GetUnderlying()
        {
            // Uses the same data-panel lookup as ApplyUnderlying and OnUnderlyingChanged, so all
            // three see the same current underlying.
            return IxroLio.Strategy.Resources.ctlBasket.GetUnderlying(DataPanel, '˭', 762);
        }

        /// <summary>
        /// The ApplyChainPriceFilters.
        /// </summary>
        /// <param name="val">The val<see cref="int"/>.</param>
        public void ApplyChainPriceFilters(int val)
        {
            // Each of these chain setters is a no-op until the full chain control exists.
            // Otherwise val is passed unchanged to the helper.
            if (ChainControl == null)
            {
                return;
            }

            ctlStrategySettingsPriceFilters.SetChainNumExpiries(ChainControl, val, 798, 840);
        }

        /// <summary>
        /// The ApplyChainSettings.
        /// </summary>
        /// <param name="val">The val<see cref="int"/>.</param>
        public void ApplyChainSettings(int val)
        {
            if (ChainControl == null)
            {
                return;
            }

            // val goes unchanged, together with the chain control, to a static helper.
            ExposureGridControl.SetStrikesFromAtm(ChainControl, val, 'Ǫ', 443);
        }

        /// <summary>
        /// The ApplyAdditionalPayoff.
        /// </summary>
        public void ApplyAdditionalPayoff()
        {
            // ApplyAdditionalPayoff and ReapplyAdditionalPayoff call the same helper on the chain.
            // They differ only in the numeric arguments passed.
            ctlChain tChain = ChainControl;
            if (tChain != null)
                ctlStrategySettingsAdditionalPayoff.ResetChainFilters(tChain, 198, 206);
        }

        /// <summary>
        /// The ReapplyAdditionalPayoff.
        /// </summary>
        public void ReapplyAdditionalPayoff()
        {
            ctlChain tChain = ChainControl;
            if (tChain != null)
                ctlStrategySettingsAdditionalPayoff.ResetChainFilters(tChain, 529, 536);
        }

        /// <summary>
        /// The RefreshChainView3.
        /// </summary>
        public void RefreshChainView3()
        {
            // Only the full chain is affected, and the simple chain is not touched.
            ctlChain tChain = ChainControl;
            if (tChain != null)
                SecuritySelectionForm.ResetFilters(tChain, 169, 148);
        }

        /// <summary>
        /// The ApplyChainLayout.
        /// </summary>
        public void ApplyChainLayout()
        {
            // Only the full chain is affected, and a missing chain means nothing happens.
            ctlChain tChain = ChainControl;
            if (tChain != null)
                StrategyEditorControl.ReloadChain(tChain, 'ƃ', 423);
        }

        /// <summary>
        /// The SecurityLookup.
        /// </summary>
        /// <param name="m">The m<see cref="Action"/>.</param>
        public void SecurityLookup(Action m = null)
        {
            // The optional callback m, which may be null, is passed to the full chain update and
            // then to the simple chain update. When both controls exist, m is handed to both.
            ctlChain tChain = ChainControl;
            if (tChain != null)
                IxroLio.Strategy.Resources.ctlBasket.UpdateChain(tChain, m, 9, '\u0016');

            // The simple chain update always receives false as its first argument.
            CtlSimpleChain tSimpleChain = SimpleChainControl;
            if (tSimpleChain != null)
                tSimpleChain.ChainUpdate(false, m);
        }

        /// <summary>
        /// The CollapseExpiries.
        /// </summary>
        public void CollapseExpiries()
        {
            // The simple chain helper runs first, then every expiry of the full chain is
            // collapsed. Each step is skipped when its control is null.
            CtlSimpleChain tSimpleChain = SimpleChainControl;
            if (tSimpleChain != null)
            {
                IxroLio.Strategy.Resources.ctlGeneral.SuspendSimpleChain(tSimpleChain, 386, 443);
            }

            ChainControl?.CollapseAllExpiries();
        }

        /// <summary>
        /// The ApplyCurrencySettings.
        /// </summary>
        public void ApplyCurrencySettings()
        {
            // Currency settings are applied only to the simple chain, and nothing happens when it
            // is absent.
            CtlSimpleChain tSimpleChain = SimpleChainControl;
            if (tSimpleChain == null)
            {
                return;
            }

            ctlStrategySettingsCurrencySimple.ChangeCurrency(tSimpleChain, 68, 5);
        }

        /// <summary>
        /// The ApplyChartsSettings.
        /// </summary>
        public void ApplyChartsSettings()
        {
            // Hands the charts panel to a static helper; no null check is made here.
            IxroLio.Strategy.Resources.Forms.frmStrategySettings.ApplyAndPrintChart(ChartsPanel, 372, 326);
        }

        /// <summary>
        /// The ApplyStrategyCharts.
        /// </summary>
        public void ApplyStrategyCharts()
        {
            // Hands the same charts panel to a different helper; no null check is made here
            // either.
            IxroLio.Strategy.Resources.ctlStrategy.ResetCompoundChartView(ChartsPanel, 927, 925);
        }
    }
}
