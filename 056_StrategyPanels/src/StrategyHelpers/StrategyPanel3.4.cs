/*
 * Forwards panel actions to whichever chain views exist. Most methods fetch the full chain or the
 * simple chain, return quietly when it is null, and pass it to a static helper. The selected
 * underlying comes from the strategy data control. When no underlying is selected,
 * ValidateAndAddUnderlying falls back to the strategy's first underlying, may ask StrategyControl
 * to add one, and then opens a futures selector bound to the result. Basket events and the options
 * evaluator callback are re-raised from stored delegates and do nothing when no subscriber is set.
 */
namespace StrategyHelpers
{
    using elbeRen;
    using galdaLio;
    using galdaLio.Underlyings;
    using IxroLio.Chain.Controls;
    using IxroLio.Strategy.Forms.Basket;
    using IxroLio.Strategy.Forms.Securities;
    using IxroLio.Strategy.Forms.Settings;
    using IxroLio.Strategy.Resources.Controls;
    using IxroLio.Strategy.Resources.Forms;
    using IxroLio.UI;
    using IxroLio.UI.Forms.Securities;
    using System;
    using System.Windows.Forms;

    internal sealed partial class StrategyPanel3 : AbstractPartControl
    {
        /// <summary>
        /// Loads the selected underlying's options chain into the full chain, then redraws the
        /// simple chain. If the selection is not an Underlying, including null, the method returns
        /// before either view is touched.
        /// </summary>
        private void LoadUnderlyingFromPortfolio(object sender, EventArgs e)
        {
            object selected = IxroLio.Strategy.Resources.ctlBasket.GetUnderlying(this.StrategyDataControl, '\u031E', 875);
            if (!(selected is Underlying))
                return;

            ctlChain chain = this.ChainControl;
            if (chain != null)
                frmLoadFromPortfolio.LoadChain(chain, selected as Underlying, WhatIfVolatilityDialog.GetOptionsChain(selected as Underlying, 523, 'Ȧ'), true, 234, 197);

            CtlSimpleChain simpleChain = this.SimpleChainControl;
            if (simpleChain == null)
                return;

            simpleChain.FullRedraw();
        }
        /// <summary>
        /// Re-raises with this panel as sender and empty args, so the incoming sender and args are
        /// dropped. Reading the delegate into a local first means the null check and the call see
        /// the same value.
        /// </summary>
        private void RaiseBasketChanged(object sender, EventArgs e)
        {
            EventHandler handler = this.basketEvents.BasketChanged;
            if (handler == null)
                return;

            handler(this, EventArgs.Empty);
        }
        /// <summary>
        /// Forwards with this panel as sender in place of the incoming one; the calc and both
        /// integers pass through unchanged.
        /// </summary>
        private void InvokeOptionsEvaluator(object sender, OptionCalc calc, int first, int second)
        {
            if (this.optionsEvaluatorCallback != null)
                optionsEvaluatorCallback(this, calc, first, second);
        }
        /// <summary>
        /// Unlike RaiseBasketChanged, this passes the original sender and args through unchanged.
        /// </summary>
        private void RaiseBasketRefresh(object sender, EventArgs e)
        {
            var handler = this.basketEvents.BasketRefresh;
            if (handler == null)
                return;

            handler(sender, e);
        }
        private void RefreshPartControl(object sender, EventArgs e)
        {
            // Passes this panel and true to SetFullRedrawRequired instead of redrawing any chain
            // here.
            StrategyEntryForm.SetFullRedrawRequired(this, true, 'ɠ', 515);
        }
        public Underlying GetSelectedUnderlying()
        {
            return IxroLio.Strategy.Resources.ctlBasket.GetUnderlying(this.StrategyDataControl, '%', 80);
        }
        public void OpenChainPortfolio(int value)
        {
            if (this.ChainControl == null)
                return;

            frmLoadFromPortfolio.OpenPortfolio(this.ChainControl, value, 911, 943);
        }
        public void ApplyChainSettings(int value)
        {
            if (this.ChainControl == null)
                return;

            frmLoadFromPortfolio.ApplySettings(this.ChainControl, value, 'Ġ', 304);
        }
        /// <summary>
        /// RefreshChain and UpdateChainView both run ApplyCustomFilters on the full chain and
        /// differ only in the two numeric arguments.
        /// </summary>
        public void RefreshChain()
        {
            ctlChain chain = this.ChainControl;
            if (chain == null)
                return;
            ApplyCustomFilters(chain, 559, 580);
        }
        public void UpdateChainView()
        {
            ctlChain chain = this.ChainControl;
            if (chain == null)
                return;
            ApplyCustomFilters(chain, 202, 166);
        }
        public void ProcessChainGeneral()
        {
            ctlChain chain = this.ChainControl;
            if (chain == null)
                return;

            IxroLio.Strategy.Resources.ctlGeneral.ProcessChain(chain, 992, 946);
        }
        public void ShowEquityChart()
        {
            ctlChain chain = this.ChainControl;
            if (chain == null)
                return;

            ctlEquityChart.ShowEquity(chain, 835, 865);
        }
        /// <summary>
        /// Each view that is present gets the same callback, so with both chains present the
        /// callback is handed over twice.
        /// </summary>
        public void UpdateSimpleChain(Action callback = null)
        {
            ctlChain chain = this.ChainControl;
            if (chain != null)
                ctlStrategySettingsAdditionalPayoff_it.UpdateChain(chain, callback, 'ˎ', 718);

            CtlSimpleChain simpleChain = this.SimpleChainControl;
            if (simpleChain == null)
                return;

            simpleChain.ChainUpdate(false, callback);
        }
        /// <summary>
        /// Collapses the simple chain before the full chain. Either view may be missing and the
        /// other is still handled.
        /// </summary>
        public void CollapseChainExpiries()
        {
            CtlSimpleChain simpleChain = this.SimpleChainControl;
            if (simpleChain != null)
                IxroLio.Strategy.Controls.Basket.ctlBasket.CollapseSimpleChain(simpleChain, '\u0019', 117);
            ctlChain chain = this.ChainControl;
            if (chain == null)
                return;
            chain.CollapseAllExpiries();
        }
        public void ProcessSimpleChain()
        {
            CtlSimpleChain simpleChain = this.SimpleChainControl;
            if (simpleChain == null)
                return;
            IxroLio.Strategy.Resources.ctlGeneral.ProcessSimpleChainView(simpleChain, 333, 342);
        }
        public void InitializePayoffCharts()
        {
            StrategyEntryForm.ApplyChartTemplate(this.ChartsCompound, 'ϫ', 993);
        }
        public void AddOtcVanillaFromCharts()
        {
            FrmAddOTCVanilla.AddFromCharts(this.ChartsCompound, 1020, 'Λ');
        }
        public void ValidateAndAddUnderlying()
        {
            // Without the data control or the strategy, the method returns without showing any
            // message.
            if (this.StrategyDataControl == null || strategy == null)
                return;

            Security security = IxroLio.Strategy.Resources.ctlBasket.GetUnderlying(this.StrategyDataControl, 'ȥ', 592);
            bool missing = false;

            // Fallback order: take the strategy's first underlying if the list has one. Otherwise
            // ask StrategyControl to add one and, if it reports success, check the list again,
            // because a successful add can still leave it null or empty.
            if (!(security is Underlying))
            {
                if (strategy.Underlyings != null && strategy.Underlyings.Count >= 1)
                {
                    security = strategy.Underlyings[0];
                }
                else if (this.StrategyControl == null || !this.StrategyControl.AddUnderlying())
                {
                    missing = true;
                }
                else if (strategy.Underlyings != null && strategy.Underlyings.Count >= 1)
                {
                    security = strategy.Underlyings[0];
                }
                else
                {
                    missing = true;
                }
            }

            // Also covers an Underlyings[0] that is itself null, which the fallback branches can
            // assign.
            if (!(security is Underlying))
                missing = true;

            if (missing)
            {
                // Shows the required-underlying message and caption, then returns, so the futures
                // selector never opens without an underlying.
                frmEnterWhatIfVolatilityMessage_it.ShowTaskDialog<string, IWin32Window, string>(IxroLio.Strategy.Resources.ctlGeneral.GetUnderlyingRequiredMessage(), IxroLio.Strategy.Resources.ctlGeneral.GetUnderlyingRequiredCaption(), true, null, 'é', 208);
                return;
            }

            ShowFuturesSelector(this, (Underlying)security);
        }
        private void ShowFuturesSelector(object sender, Underlying underlying)
        {
            // The handler holds the underlying, this panel and the selector form, so its submit
            // callback can reach all three.
            FutureSelectionHandler handler = new FutureSelectionHandler();
            handler.UnderlyingInstrument = underlying;
            handler.Panel = this;

            if (handler.UnderlyingInstrument == null)
                return;

            handler.FuturesSelector = new frmSelectFutures(SecurityHelper.GetFuturesRoot(handler.UnderlyingInstrument, 'Ġ', 'Œ'), null, true, true);
            frmStrategySettings.ShowForm<Control>(handler.FuturesSelector, 'ƌ', 'ǰ');
            // Subscribing OnSelectionConfirmed to the form's OnSubmit keeps the handler reachable
            // through the form after this method returns.
            handler.FuturesSelector.OnSubmit += new EventHandler<EventArgs>(handler.OnSelectionConfirmed);
        }
    }
}
