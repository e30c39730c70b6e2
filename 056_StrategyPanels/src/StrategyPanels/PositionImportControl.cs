/*
 * A panel that hands one strategy context to its child views: strategy data, properties, basket, a
 * full or simple option chain, and charts. Assigning Strategy moves the security-added
 * subscription from the old context to the new one, configures the full chain from the strategy's
 * chain view settings, and finishes with a full redraw. The strategy control and the Changed,
 * StatusChanged and PortfolioChanged subscriptions are held by the portfolio load state, while
 * selection, loaded and options handlers are kept in private delegate fields. HasOptionChain asks
 * the full chain control when there is one, and otherwise looks up the underlying's option chain.
 */
using elbeRen;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Chain.Controls;
using IxroLio.Payoff.Controls;
using IxroLio.Strategy.Controls;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.Strategy.Controls.Views;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Resources.Forms;
using IxroLio.Strategy.UI;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using System;
using System.ComponentModel;

namespace StrategyPanels
{
    internal sealed partial class PositionImportControl : AbstractPartControl
    {
        #region Private members

        internal bool IsActive;
        private readonly bool isLoaded;
        private readonly double HeightRatio;
        internal ctlChain ChainControl;
        internal CtlSimpleChain SimpleChainControl;
        private EventHandler SelectionChanged;
        private EventHandler DataChanged;
        private EventHandler SettingsChanged;
        private OptionCalc.OnCreateOptionsEvaluatorDelegate optionsEvaluatorFactory;
        private IContainer components;
        public CtlStrategyPropertiesHorizontal PropertiesPanel;
        public ctlBasket BasketControl;
        public ctlChartsCompound ChartsControl;
        internal CtlStrategyDataCompound StrategyData;
        private PanelEx topPanel;
        private ExpandableSplitter topSplitter;
        private ExpandableSplitter bottomSplitter;
        private PanelEx leftPanel;
        private PanelEx RightPanel;
        /// <summary>
        /// Holds the strategy control and the Changed, StatusChanged and PortfolioChanged events,
        /// so it must be set before StrategyControl or those subscription methods are used.
        /// </summary>
        private frmLoadFromPortfolio.PortfolioLoadState portfolioLoader;

        #endregion

        #region Private methods

        /// <summary>
        /// Load-time setup of this part is left entirely to ctlTrades.InitializePart.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            IxroLio.Strategy.Resources.ctlTrades.InitializePart(this);
        }

        #endregion

        #region Public properties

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
                // Unsubscribing from the previous context first stops it from calling
                // ShowVolatilityMessage on this control after replacement. Removal matches because
                // the delegate has the same method and target as the one added.
                if (strategy != null)
                    strategy.OnSecurityAdded -= new EventHandler<EventArgs>(ShowVolatilityMessage);

                strategy = value;
                ((AbstractPartControl)StrategyData).Strategy = value;
                ((AbstractPartControl)PropertiesPanel).Strategy = value;
                ((AbstractPartControl)BasketControl).Strategy = value;

                // Only one chain variant receives the strategy: the full chain takes precedence,
                // and the simple chain is used only when no full chain exists.
                if (ChainControl != null)
                {
                    // The chain's selected expiry becomes the strategy's first expiry, or is
                    // cleared when there is no strategy or its expiry list is null or empty.
                    if (strategy != null && strategy.Expiries != null && strategy.Expiries.Count > 0)
                        ctlPayoff.SetSelectedExpiry(ChainControl, strategy.Expiries[0]);
                    else
                        ctlPayoff.SetSelectedExpiry(ChainControl, null);

                    if (value != null && ctlStrategySettingsPriceFilters.GetChainViewSettings(value) != null)
                    {
                        ChainViewSettings settings = new ChainViewSettings(ctlStrategySettingsPriceFilters.GetChainViewSettings(value));
                        // The strike count is clamped to the range 5 to 33: 40 becomes 33, 2
                        // becomes 5, and 12 stays 12.
                        int strikes = Math.Min(frmEnterWhatIfVolatilityMessage_it.GetStrikesCount(settings), 33);
                        strikes = Math.Max(strikes, 5);
                        LookupKeys.SetViewMode(ChainControl, ctlStrategySettingsPriceFilters.GetViewMode(settings));
                        ActionDispatcher.SetStrikesCount(ChainControl, strikes);
                        ChainControl.SetCustomFilterExpiries(settings.CustomExpiries);
                        ChainControl.SetCustomFilterStrikes(settings.CustomStrikes);
                    }

                    ((AbstractPartControl)ChainControl).Strategy = value;
                }
                else if (SimpleChainControl != null)
                {
                    ((AbstractPartControl)SimpleChainControl).Strategy = value;
                }

                ((AbstractPartControl)ChartsControl).Strategy = value;

                // A null value leaves no subscription, which matches the null check used for
                // unsubscribing above.
                if (value != null)
                    value.OnSecurityAdded += new EventHandler<EventArgs>(ShowVolatilityMessage);

                // The redraw runs on every assignment, including null.
                FullRedraw();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ctlStrategy StrategyControl
        {
            get
            {
                // The value lives on portfolioLoader, not on this control.
                return portfolioLoader.StrategyControl;
            }
            set
            {
                portfolioLoader.StrategyControl = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ChartsEnabled
        {
            get
            {
                // The getter and the setter both act on the crosshair visibility of ChartsControl.
                return FrmFutureOptionWarning_it.GetCrosshairVisible(ChartsControl);
            }
            set
            {
                StrategyLegDialog.SetCrosshairVisible(ChartsControl, value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasOptionChain
        {
            get
            {
                // When a full chain control exists, its answer is final. Otherwise the result is
                // false if the strategy, underlying or chain is missing, and true only when the
                // chain count is above zero.
                if (ChainControl != null)
                    return InputValidator.HasChain(ChainControl);

                Underlying underlying = strategy != null ? frmLoadFromPortfolio.GetUnderlying(strategy) : null;
                OptionChain chain = underlying != null ? ChainLayoutHelper.GetOptionChain(underlying) : null;
                if (chain == null)
                    return false;

                return IxroLio.Strategy.Resources.ctlStrategy.GetChainCount(chain) > 0;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Changed subscriptions go to portfolioLoader, whereas selection, loaded and options
        /// handlers below are stored in SelectionChanged, DataChanged and SettingsChanged.
        /// </summary>
        public void AddChangedHandler(EventHandler handler)
        {
            portfolioLoader.Changed += handler;
        }

        public void RemoveChangedHandler(EventHandler handler)
        {
            portfolioLoader.Changed -= handler;
        }

        public void AddSelectedHandler(EventHandler handler)
        {
            SelectionChanged += handler;
        }

        public void RemoveSelectedHandler(EventHandler handler)
        {
            SelectionChanged -= handler;
        }

        public void AddLoadedHandler(EventHandler handler)
        {
            // Loaded handlers are combined into the DataChanged field.
            DataChanged += handler;
        }

        public void RemoveLoadedHandler(EventHandler handler)
        {
            DataChanged -= handler;
        }

        public void AddOptionsHandler(EventHandler handler)
        {
            // Options handlers are combined into the SettingsChanged field.
            SettingsChanged += handler;
        }

        public void RemoveOptionsHandler(EventHandler handler)
        {
            SettingsChanged -= handler;
        }

        public void AddStatusHandler(EventHandler handler)
        {
            // Status subscriptions are forwarded to portfolioLoader's StatusChanged event.
            portfolioLoader.StatusChanged += handler;
        }

        public void RemoveStatusHandler(EventHandler handler)
        {
            portfolioLoader.StatusChanged -= handler;
        }

        public void AddPortfolioHandler2(EventHandler handler)
        {
            // Forwards the handler to portfolioLoader's PortfolioChanged event.
            portfolioLoader.PortfolioChanged += handler;
        }

        #endregion
    }
}
