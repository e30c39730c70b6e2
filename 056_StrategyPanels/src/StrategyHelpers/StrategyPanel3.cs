/*
 * Hosts a strategy's chain, properties, basket, charts and data parts in one panel, and keeps them
 * all pointed at the same strategy. Assigning Strategy moves the security-added subscription to
 * the new context and hands the value to each child part. When a full chain control is present, it
 * also applies the first expiry and the saved chain view settings before the chain receives the
 * strategy, and then redraws the whole panel. The Add/Remove methods maintain several multicast
 * delegate fields with lock-free compare-and-swap loops, so callers on different threads can
 * subscribe without a lock.
 */
using System;
using System.ComponentModel;
using System.Threading;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using elbeRen;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.Strategy.UI;
using IxroLio.Strategy.Resources;
using IxroLio.Strategy.Resources.Forms;
using IxroLio.Strategy.Forms.Basket;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Payoff.Controls;
using ctlStrategy = IxroLio.Strategy.Controls.ctlStrategy;
using ctlBasket = IxroLio.Strategy.Controls.Basket.ctlBasket;


namespace StrategyHelpers
{
    internal sealed partial class StrategyPanel3 : AbstractPartControl
    {
        internal bool IsActive;
        private readonly double DefaultRatio;
        internal ctlChain ChainControl;
        internal CtlSimpleChain SimpleChainControl;
        private ctlStrategy strategyControl;
        /// <summary>
        /// Backing stores for the refresh, layout-changed and close subscriptions; they are only
        /// changed through the Add/Remove loops below.
        /// </summary>
        private EventHandler refreshHandler;
        private EventHandler layoutChangedHandler;
        private EventHandler closeHandler;
        private OptionCalc.OnCreateOptionsEvaluatorDelegate optionsEvaluatorCallback;
        public CtlStrategyPropertiesHorizontal PropertiesPanel;
        public ctlBasket BasketControl;
        public ctlChartsCompound ChartsCompound;
        internal CtlStrategyDataCompound StrategyDataControl;
        private PanelEx contentPanel;
        private ExpandableSplitter leftSplitter;
        private ExpandableSplitter expandableSplitter;
        /// <summary>
        /// Its BasketHandler, BasketChangedHandler and FilterHandler members are passed by ref to
        /// Interlocked.CompareExchange, so they must stay fields rather than properties.
        /// </summary>
        private ctlBasket.BasketEventHandlers basketEvents;

        /// <summary>
        /// Forwards this panel to LoadFromPortfolioDialog.RefreshPart with two fixed integer
        /// arguments.
        /// </summary>
        private void OnControlLoad(object e, EventArgs m)
        {
            LoadFromPortfolioDialog.RefreshPart<AbstractPartControl>(this, 583, 638);
        }

        /// <summary>
        /// Hidden from the property grid and never serialized by the designer, so the strategy is
        /// set only at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get
            {
                return this.strategy;
            }
            set
            {
                // Detaches from the old context first. Reassigning the same strategy therefore
                // unsubscribes and resubscribes, and leaves exactly one subscription.
                if (this.strategy != null)
                {
                    this.strategy.OnSecurityAdded -= new EventHandler<EventArgs>(this.RefreshPartControl);
                }
                this.strategy = value;
                // The data, properties and basket parts get the new value, which may be null,
                // before the chain is configured.
                IxroLio.Strategy.Properties.Resources.SetPartStrategy<AbstractPartControl, StrategyContext>(this.StrategyDataControl, value, 654, 740);
                IxroLio.Strategy.Properties.Resources.SetPartStrategy<AbstractPartControl, StrategyContext>(this.PropertiesPanel, value, 174, 196);
                IxroLio.Strategy.Properties.Resources.SetPartStrategy<AbstractPartControl, StrategyContext>(this.BasketControl, value, 622, 516);
                // ChainControl wins when both chain controls exist; SimpleChainControl is only
                // used when ChainControl is null.
                if (this.ChainControl != null)
                {
                    // The first expiry is selected only for a non-null strategy with a non-empty
                    // Expiries list. A null strategy, null Expiries or zero expiries all clear the
                    // selection with null.
                    if (this.strategy != null && this.strategy.Expiries != null && this.strategy.Expiries.Count > 0)
                    {
                        SecuritiesPanel.SetChainExpirySelection<OptionChainTradingClassExpirySelection, ctlChain>(this.ChainControl, this.strategy.Expiries[0], 548, '\u0200');
                    }
                    else
                    {
                        SecuritiesPanel.SetChainExpirySelection<OptionChainTradingClassExpirySelection, ctlChain>(this.ChainControl, null, 904, '\u03AC');
                    }
                    // The settings are fetched twice: once to test for null and again to build the
                    // new ChainViewSettings that is used below.
                    if (value != null && ctlTrades_it.GetChainViewSettings<StrategyContext>(value, '\u0081', 208) != null)
                    {
                        ChainViewSettings settings = new ChainViewSettings(ctlTrades_it.GetChainViewSettings<StrategyContext>(value, '\u00F1', 160));
                        // The second SelectBound call takes the first call's result, so the final
                        // strike count depends on the order of these two calls.
                        int numStrikes = LoadFromPortfolioDialog.SelectBound(StrategyPanel.GetNumStrikes<ChainViewSettings>(settings, 450, 459), 33, 1018, 954);
                        numStrikes = LoadFromPortfolioDialog.SelectBound(numStrikes, 5, 621, 594);
                        frmLoadFromPortfolio.SetChainNumExpiries<ctlChain>(this.ChainControl, GetExpiryCount<ChainViewSettings>(settings, 418, 403), 6, 38);
                        frmLoadFromPortfolio.SetChainNumStrikes<ctlChain>(this.ChainControl, numStrikes, '\u039A', 906);
                        // Custom expiry and strike filters come straight from the settings,
                        // without going through SelectBound.
                        this.ChainControl.SetCustomFilterExpiries(settings.CustomExpiries);
                        this.ChainControl.SetCustomFilterStrikes(settings.CustomStrikes);
                    }
                    ((AbstractPartControl)this.ChainControl).Strategy = value;
                }
                else if (this.SimpleChainControl != null)
                {
                    ((AbstractPartControl)this.SimpleChainControl).Strategy = value;
                }
                ((AbstractPartControl)this.ChartsCompound).Strategy = value;
                // Subscribes only to a non-null context. Together with the removal above, each
                // panel stays attached to at most the current strategy.
                if (value != null)
                {
                    value.OnSecurityAdded += new EventHandler<EventArgs>(this.RefreshPartControl);
                }
                // Runs after every child holds the new value, including when the value is null.
                FullRedraw();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ctlStrategy StrategyControl
        {
            get
            {
                return this.strategyControl;
            }
            set
            {
                this.strategyControl = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PayoffVisible
        {
            get
            {
                // No backing field: the value is read from and written to ChartsCompound through
                // helper calls each time.
                return IsCrosshairShown<ctlChartsCompound>(this.ChartsCompound, 504, 400);
            }
            set
            {
                FrmFutureOptionWarning.SetCrosshairShown<ctlChartsCompound>(this.ChartsCompound, value, 898, '\u03F2');
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasUnderlyingChain
        {
            get
            {
                // With a full chain control, the answer comes from that control alone, and the
                // strategy's underlying is not consulted.
                if (this.ChainControl != null)
                {
                    return frmLoadFromPortfolio.HasChainData<ctlChain>(this.ChainControl, 332, 283);
                }
                // The count stays null when the strategy, its main underlying or the option chain
                // is missing. Both that case and a count of 0 return false; a count of 3 returns
                // true.
                int? count = null;
                StrategyContext context = this.strategy;
                if (context != null)
                {
                    Underlying underlying = frmEnterWhatIfVolatilityMessage_it.GetMainUnderlying<StrategyContext>(context, 374, 293);
                    if (underlying != null)
                    {
                        OptionChain optionsChain = WhatIfVolatilityDialog.GetOptionsChain<Underlying>(underlying, 877, '\u0300');
                        if (optionsChain != null)
                        {
                            count = new int?(frmStrategySettings.GetChainExpiryCount<OptionChain>(optionsChain, 269, '\u012D'));
                        }
                    }
                }
                if (count.HasValue)
                {
                    return count.Value > 0;
                }
                return false;
            }
        }

        /// <summary>
        /// Takes a snapshot, combines it with e, and swaps the result in only if the field still
        /// equals the snapshot. If another thread changed the field in between, CompareExchange
        /// returns the newer value and the loop retries with it, so no concurrent subscription is
        /// lost.
        /// </summary>
        public void AddPayoffHandler(EventHandler e)
        {
            EventHandler eventHandler = this.refreshHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler combined = (EventHandler)Delegate.Combine(eventHandler2, e);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.refreshHandler, combined, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Delegate.Remove drops the last occurrence of e and returns null when e was the only
        /// handler. If e is not subscribed, the same list comes back and the swap succeeds with no
        /// change.
        /// </summary>
        public void RemovePayoffHandler(EventHandler e)
        {
            EventHandler eventHandler = this.refreshHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler removed = (EventHandler)Delegate.Remove(eventHandler2, e);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.refreshHandler, removed, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same compare-and-swap loop, applied to the basket handler stored in basketEvents.
        /// </summary>
        public void AddBasketHandler(EventHandler e)
        {
            EventHandler eventHandler = this.basketEvents.BasketHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler combined = (EventHandler)Delegate.Combine(eventHandler2, e);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.basketEvents.BasketHandler, combined, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free removal from basketEvents.BasketHandler, retried until no other thread has
        /// changed it between the read and the swap.
        /// </summary>
        public void RemoveBasketHandler(EventHandler e)
        {
            EventHandler eventHandler = this.basketEvents.BasketHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler removed = (EventHandler)Delegate.Remove(eventHandler2, e);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.basketEvents.BasketHandler, removed, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free subscription to basketEvents.BasketChangedHandler, using the same
        /// snapshot-and-swap retry.
        /// </summary>
        public void AddBasketChangedHandler(EventHandler e)
        {
            EventHandler eventHandler = this.basketEvents.BasketChangedHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler combined = (EventHandler)Delegate.Combine(eventHandler2, e);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.basketEvents.BasketChangedHandler, combined, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Removes e from basketEvents.BasketChangedHandler; removing an absent handler leaves the
        /// list unchanged.
        /// </summary>
        public void RemoveBasketChangedHandler(EventHandler e)
        {
            EventHandler eventHandler = this.basketEvents.BasketChangedHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler removed = (EventHandler)Delegate.Remove(eventHandler2, e);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.basketEvents.BasketChangedHandler, removed, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Settings subscribers are stored in layoutChangedHandler, so the method name and the
        /// field name differ.
        /// </summary>
        public void AddSettingsHandler(EventHandler e)
        {
            EventHandler eventHandler = this.layoutChangedHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler combined = (EventHandler)Delegate.Combine(eventHandler2, e);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.layoutChangedHandler, combined, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Removes e from layoutChangedHandler with the same retry loop.
        /// </summary>
        public void RemoveSettingsHandler(EventHandler e)
        {
            EventHandler eventHandler = this.layoutChangedHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler removed = (EventHandler)Delegate.Remove(eventHandler2, e);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.layoutChangedHandler, removed, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Adds e to closeHandler without a lock, retrying until the swap succeeds.
        /// </summary>
        public void AddCloseHandler(EventHandler e)
        {
            EventHandler eventHandler = this.closeHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler combined = (EventHandler)Delegate.Combine(eventHandler2, e);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.closeHandler, combined, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Removes e from closeHandler, retrying if another thread changed it meanwhile.
        /// </summary>
        public void RemoveCloseHandler(EventHandler e)
        {
            EventHandler eventHandler = this.closeHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler removed = (EventHandler)Delegate.Remove(eventHandler2, e);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.closeHandler, removed, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Adds e to basketEvents.FilterHandler with the same lock-free snapshot-and-swap loop.
        /// </summary>
        public void AddFilterHandler(EventHandler e)
        {
            EventHandler eventHandler = this.basketEvents.FilterHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler combined = (EventHandler)Delegate.Combine(eventHandler2, e);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.basketEvents.FilterHandler, combined, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }
    }
}
