/*
 * A strategy panel that hands one StrategyContext to its child panels (data, properties, basket,
 * option chains, charts) and keeps a set of change-notification delegate fields that outside code
 * subscribes to. Setting Strategy swaps the OnSecurityAdded subscription from the old context to
 * the new one, pushes the context and its chain view settings into each child, and then redraws.
 * HasOptionExpiries answers from the chain control when there is one, and otherwise from the
 * strategy's main underlying. Every Add and Remove method updates its delegate field through one
 * of two lock-free compare-and-swap helpers.
 */
using System;
using System.ComponentModel;
using System.Threading;
using elbeRen;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar;

namespace StrategyPanels
{
    internal sealed partial class StrategyPanel : IxroLio.UI.AbstractPartControl
    {
        #region Member data
        internal bool IsInitialized;
        private readonly double SplitRatio;
        internal IxroLio.Chain.Controls.ctlChain ChainControl;
        internal IxroLio.Chain.Controls.CtlSimpleChain SimpleChainControl;
        /// <summary>
        /// The EventHandler fields here and OptionCalcRequested are multicast delegates that this
        /// file changes only through CombineHandler and RemoveHandler.
        /// </summary>
        private EventHandler ChangeHandler;
        private EventHandler RecalcRequested;
        private EventHandler DataLoaded;
        private EventHandler SettingsChanged;
        private EventHandler ViewRefreshed;
        private OptionCalc.OnCreateOptionsEvaluatorDelegate OptionCalcRequested;
        private IContainer components;
        public IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal PropertiesPanel;
        public IxroLio.Strategy.Controls.Basket.ctlBasket BasketControl;
        private SuperTabItem strategyTab;
        public IxroLio.Payoff.Controls.ctlChartsCompound ChartsPanel;
        internal IxroLio.Strategy.UI.CtlStrategyDataCompound DataPanel;
        private PanelEx TopPanel;
        private PanelEx actionPanel;
        private ExpandableSplitter topSplitter;
        private ExpandableSplitter TopSplitter;
        private PanelEx BottomPanel;
        private ExpandableSplitter BottomSplitter;
        private StrategySummaryControl.ViewHandlers dataSource;
        #endregion

        #region Properties

        /// <summary>
        /// These attributes hide the runtime-only property from the designer's property grid and
        /// keep the designer from writing it into generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get
            {
                return strategy;
            }
            set
            {
                // Unsubscribing from the outgoing context first means it no longer calls
                // ShowFutureOptionWarning on this panel after being replaced.
                if (strategy != null)
                {
                    strategy.OnSecurityAdded -= new EventHandler<EventArgs>(ShowFutureOptionWarning);
                }

                // The field is assigned before the child panels are updated, so anything reading
                // strategy during those calls sees the new context.
                strategy = value;

                IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.AssignStrategy<IxroLio.UI.AbstractPartControl, StrategyContext>(DataPanel, value, 862, 819);
                IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.AssignStrategy<IxroLio.UI.AbstractPartControl, StrategyContext>(PropertiesPanel, value, 3, 110);
                IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.AssignStrategy<IxroLio.UI.AbstractPartControl, StrategyContext>(BasketControl, value, 142, 227);

                if (ChainControl != null)
                {
                    // A context with no expiries (or a null context) gets a null selection, so the
                    // chain does not keep the expiry chosen for a previous strategy.
                    if (strategy != null && strategy.Expiries != null && strategy.Expiries.Count > 0)
                    {
                        IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.SetSelectedExpiry<IxroLio.Chain.Controls.ctlChain, OptionChainTradingClassExpirySelection>(ChainControl, strategy.Expiries[0], 513, 605);
                    }
                    else
                    {
                        IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.SetSelectedExpiry<IxroLio.Chain.Controls.ctlChain, OptionChainTradingClassExpirySelection>(ChainControl, null, 654, 722);
                    }

                    // Chain view settings are fetched once to test for null and again to build the
                    // ChainViewSettings applied below; with no settings, the chain keeps its
                    // current filters.
                    if (value != null && SecurityBasketControl.GetChainViewSettings<StrategyContext>(value, 'Ʃ', 'ƣ') != null)
                    {
                        ChainViewSettings settings = new ChainViewSettings(SecurityBasketControl.GetChainViewSettings<StrategyContext>(value, 'ȴ', 'Ⱦ'));
                        // The stored strike count passes through PickSmaller with 33 and then
                        // PickLarger with 5 before SetStrikesFromAtm applies it to the chain.
                        int numStrikes = IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.PickSmaller(IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.GetNumStrikes<ChainViewSettings>(settings, 882, '͂'), 33, 'ė', 'ı');
                        numStrikes = IxroLio.Strategy.Controls.Equity.ctlEquityChart.PickLarger(numStrikes, 5, 138, 'Õ');
                        IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.SetChainNumExpiries<IxroLio.Chain.Controls.ctlChain>(ChainControl, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetNumExpiries<ChainViewSettings>(settings, 931, 942), 398, 472);
                        ExposureGridControl.SetStrikesFromAtm<IxroLio.Chain.Controls.ctlChain>(ChainControl, numStrikes, 'ø', 169);
                        ChainControl.SetCustomFilterExpiries(settings.CustomExpiries);
                        ChainControl.SetCustomFilterStrikes(settings.CustomStrikes);
                    }

                    // The chain receives the context only after its expiry and filter settings are
                    // set.
                    ChainControl.Strategy = value;
                }

                if (SimpleChainControl != null)
                {
                    SimpleChainControl.Strategy = value;
                }

                ChartsPanel.Strategy = value;

                // Subscribing only when value is non-null means assigning null leaves the panel
                // with no OnSecurityAdded subscription.
                if (value != null)
                {
                    value.OnSecurityAdded += new EventHandler<EventArgs>(ShowFutureOptionWarning);
                }

                // The redraw comes last, so it runs after every child panel has the new context.
                FullRedraw();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IxroLio.Strategy.Controls.ctlStrategy StrategyView
        {
            // Both accessors go through dataSource, so they throw NullReferenceException if
            // dataSource is null.
            get { return dataSource.Strategy; }
            set { dataSource.Strategy = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ChartsVisible
        {
            get { return ExposureGridControl.GetCrosshairFlag<IxroLio.Payoff.Controls.ctlChartsCompound>(ChartsPanel, 555, 602); }
            set { IxroLio.Strategy.Resources.ctlGeneral.SetChartCrosshair<IxroLio.Payoff.Controls.ctlChartsCompound>(ChartsPanel, value, 3, 'w'); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasOptionExpiries
        {
            get
            {
                // When a chain control exists, its answer is used, and the underlying's chain
                // below is not consulted.
                if (ChainControl != null)
                {
                    return IxroLio.Strategy.Resources.ctlBasket.HasChainOptions<IxroLio.Chain.Controls.ctlChain>(ChainControl, '̜', '͒');
                }

                // A null at any step (no strategy, no main underlying or no option chain) leaves
                // count null, so the result is false; an expiry count of 0 also gives false.
                int? count = null;
                if (strategy != null)
                {
                    Underlying underlying = SecuritySelectionForm.GetMainUnderlying<StrategyContext>(strategy, '˖', 737);
                    if (underlying != null)
                    {
                        OptionChain chain = SecurityBasketControl.GetOptionChain<Underlying>(underlying, 285, 'ņ');
                        if (chain != null)
                        {
                            count = IxroLio.Strategy.Properties.Resources.GetExpiriesCount<OptionChain>(chain, 953, 1010);
                        }
                    }
                }

                return count.HasValue && count.Value > 0;
            }
        }
        #endregion

        #region Event handling
        private void OnPartChanged(object sender, EventArgs e)
        {
            FuturesOptionsWarningForm.RefreshPartControl<IxroLio.UI.AbstractPartControl>(this, '«', 130);
        }

        /// <summary>
        /// Each Add/Remove pair below shares one delegate field, and the method name does not
        /// always match the field name; for example, chain handlers go to RecalcRequested and
        /// trades handlers go to SettingsChanged.
        /// </summary>
        public void AddStrategyChangedHandler(EventHandler handler)
        {
            CombineHandler(ref ChangeHandler, handler);
        }

        public void RemoveStrategyChangedHandler(EventHandler handler)
        {
            RemoveHandler(ref ChangeHandler, handler);
        }

        public void AddChainChangedHandler(EventHandler handler)
        {
            CombineHandler(ref RecalcRequested, handler);
        }

        public void RemoveChainChangedHandler(EventHandler handler)
        {
            RemoveHandler(ref RecalcRequested, handler);
        }

        public void AddPayoffChangedHandler(EventHandler handler)
        {
            CombineHandler(ref DataLoaded, handler);
        }

        public void RemovePayoffChangedHandler(EventHandler handler)
        {
            RemoveHandler(ref DataLoaded, handler);
        }

        public void RemoveTradesChangedHandler(EventHandler handler)
        {
            RemoveHandler(ref SettingsChanged, handler);
        }

        public void AddTradesChangedHandler(EventHandler handler)
        {
            CombineHandler(ref SettingsChanged, handler);
        }

        public void AddPricingChangedHandler(EventHandler handler)
        {
            CombineHandler(ref ViewRefreshed, handler);
        }

        public void RemovePricingChangedHandler(EventHandler handler)
        {
            RemoveHandler(ref ViewRefreshed, handler);
        }

        /// <summary>
        /// The field is passed by ref on dataSource itself, so subscriptions live in dataSource and
        /// need it to be non-null.
        /// </summary>
        public void AddSettingsChangedHandler(EventHandler handler)
        {
            CombineHandler(ref dataSource.Handler, handler);
        }

        public void RemoveSettingsChangedHandler(EventHandler handler)
        {
            RemoveHandler(ref dataSource.Handler, handler);
        }

        public void AddOptionsEvaluatorChangedHandler(OptionCalc.OnCreateOptionsEvaluatorDelegate handler)
        {
            CombineHandler(ref OptionCalcRequested, handler);
        }

        /// <summary>
        /// A lock-free add: read the field, combine, and store only if the field still holds the
        /// value that was read. If another thread changed it in between, CompareExchange returns
        /// that newer value, the loop repeats with it, and neither thread's change is lost. Adding
        /// the same handler twice leaves it in the list twice.
        /// </summary>
        private static void CombineHandler<T>(ref T field, T handler) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                // T is constrained only to class, so the Delegate result must be cast through
                // object to get back to T. Delegate.Combine with a null current value returns just
                // the handler.
                T combined = (T)(object)Delegate.Combine(previous as Delegate, handler as Delegate);
                current = Interlocked.CompareExchange(ref field, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// This is the same retry loop as CombineHandler. Delegate.Remove takes out the last
        /// occurrence of the handler, leaves the list unchanged when the handler is absent, and
        /// returns null once the last handler is removed.
        /// </summary>
        private static void RemoveHandler<T>(ref T field, T handler) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                T remaining = (T)(object)Delegate.Remove(previous as Delegate, handler as Delegate);
                current = Interlocked.CompareExchange(ref field, remaining, previous);
            }
            while (current != previous);
        }
        #endregion
    }
}
