using System;
using System.Collections.Generic;
using System.ComponentModel;
using DataFeed;
using IxroLio.Chain.Controls;
using IxroLio.Hedging.Views;
using IxroLio.UI;
using IxroLio.Volatility.Controls;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;

namespace IxroLio.Strategy.Controls
{
    /// <summary>
    /// Control per la pagina principale dell'interfaccia grafica in cui e' possibile gestire le strategie
    /// </summary>
    public partial class ctlStrategy : AbstractPartControl
    {
        /// <summary>
        /// Non serializzare per il vs designer
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PeriodicityPair VegaInOutTimeFrame
        {
            get
            {
                // With no volatility control there is no vega time frame to read, so null is
                // returned instead of a default.
                return volatilityControl == null ? null : IxroLio.Strategy.Controls.Views.ctlPayoff.GetVegaTimeFrame<ctlVolatility>(volatilityControl, 148, '³');
            }
            set
            {
                // Setting the value before the volatility control exists is silently ignored; the
                // value is not kept for later.
                if (volatilityControl == null)
                    return;
                IxroLio.Strategy.Classes.ImportPosition.SetVegaTimeFrame<ctlVolatility, PeriodicityPair>(volatilityControl, value, 629, 579);
            }
        }

        /// <summary>
        /// Return the apropriated hedging chart leg
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Security HedgingChartsContractsLeg
        {
            get
            {
                // The hedging view may not be created yet; reads then return null and writes are
                // dropped.
                if (portfolioForm.HedgingView == null)
                    return null;
                return IxroLio.Strategy.Properties.Resources.GetContractsLeg<ctlViewHedging>(portfolioForm.HedgingView, '\u0312', 768);
            }
            set
            {
                if (portfolioForm.HedgingView == null)
                    return;
                IxroLio.Strategy.Resources.Forms.frmStrategySettings.SetContractsLeg<ctlViewHedging, Security>(portfolioForm.HedgingView, value, 33, 90);
            }
        }

        /// <summary>
        /// Non serializzare per il vs designer
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Security HedgingChartsThresholdsOption
        {
            get
            {
                if (portfolioForm.HedgingView == null)
                    return null;
                return StrategyPanels.SecurityBasketControl.GetThresholdsOption<ctlViewHedging>(portfolioForm.HedgingView, 222, 162);
            }
            set
            {
                if (portfolioForm.HedgingView == null)
                    return;
                StrategyPanels.StrategyEditorControl.AssignThresholds<ctlViewHedging, Security>(portfolioForm.HedgingView, value, 993, '\u038B');
            }
        }

        /// <summary>
        /// Non serializzare per il vs designer
        /// Gets the periodicity for hedging chart threshold
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PeriodicityPair HedgingChartsThresholdsTimeFrame
        {
            get
            {
                if (portfolioForm.HedgingView == null)
                    return null;
                return StrategyPanels.StrategySettingsPanel.GetThresholdsTimeFrame<ctlViewHedging>(portfolioForm.HedgingView, 'Ŀ', 'Ŵ');
            }
            set
            {
                if (portfolioForm.HedgingView == null)
                    return;
                IxroLio.Strategy.Controls.Views.ctlPayoff.SetThresholdsTimeFrame<ctlViewHedging, PeriodicityPair>(portfolioForm.HedgingView, value, 586, 'ɫ');
            }
        }

        /// <summary>
        /// Non serializzare per il vs designer
        /// Gets the count of bars to get for the hedging chart thresholds candle chart
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int HedgingChartsThresholdsBarsCount
        {
            get
            {
                // With no hedging view the getter reports 500 bars rather than zero, so callers
                // always get a usable count.
                return portfolioForm.HedgingView == null ? 500 : IxroLio.Strategy.Resources.ctlStrategyLegs.GetThresholdsBarsCount<ctlViewHedging>(portfolioForm.HedgingView, 509, 'ǒ');
            }
            set
            {
                // A bar count set while the hedging view is missing is lost, and the getter will
                // then report 500.
                if (portfolioForm.HedgingView == null)
                    return;
                IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.SetThresholdsBarsCount<ctlViewHedging>(portfolioForm.HedgingView, value, 'ˣ', 744);
            }
        }

        /// <summary>
        /// Non serializzare per il vs designer
        /// Gets the periodicity for the hedging chart delta
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PeriodicityPair HedgingChartsDeltaTimeFrame
        {
            get
            {
                return portfolioForm.HedgingView == null ? null : IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.GetDeltaTimeFrame<ctlViewHedging>(portfolioForm.HedgingView, 747, 711);
            }
            set
            {
                if (portfolioForm.HedgingView == null)
                    return;
                IxroLio.Strategy.Resources.Forms.frmStrategySettings.SetDeltaTimeFrame<ctlViewHedging, PeriodicityPair>(portfolioForm.HedgingView, value, '\u0300', '\u0349');
            }
        }

        /// <summary>
        /// Non serializzare per il vs designer
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasWhatIfCrosshair
        {
            get
            {
                // Without the what-if control the crosshair counts as off, so the getter can
                // return false even after the setter was called.
                return whatIfControl != null && StrategyPanels.StrategySettingsPanel.GetHasCrosshair<ctlComparison>(whatIfControl, 449, 459);
            }
            set
            {
                if (whatIfControl == null)
                    return;
                IxroLio.Strategy.Resources.ctlGeneral.SetComparisonFlags<ctlComparison>(whatIfControl, value, 315, 'İ');
            }
        }

        /// <summary>
        /// Non serializzare per il vs designer
        /// Ottine l' inedice della strategia in corso
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int WhatIfStrategyIndex
        {
            get
            {
                // Index 0 is returned when the what-if control is absent, the same value as a
                // valid first strategy, so callers cannot tell the two cases apart from this
                // getter alone.
                return whatIfControl == null ? 0 : StrategyPanels.StrategySettingsForm.GetCurrentStrategyIndex<ctlComparison>(whatIfControl, '\u030D', 834);
            }
            set
            {
                if (whatIfControl == null)
                    return;
                IxroLio.Strategy.Resources.Forms.frmStrategySettings.SetCurrentStrategyIndex<ctlComparison>(whatIfControl, value, '\u033A', '\u0349');
            }
        }

        /// <summary>
        /// Non serializzare per il vs designer
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanFinalizeWhatIf
        {
            get
            {
                // Finalizing is possible only when the what-if control exists and reports itself
                // ready.
                return whatIfControl != null && IxroLio.Strategy.Forms.Settings.frmStrategySettings.IsReadyToFinalize<ctlComparison>(whatIfControl, 'ʆ', '˜');
            }
        }

        /// <summary>
        /// Controlla se i settaggi su hedging sono cambiati
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HedgingSettingsChanged
        {
            get
            {
                // A missing hedging view counts as no change, so nothing about hedging is flagged
                // as modified before the view exists.
                return portfolioForm.HedgingView != null && StrategyPanels.FuturesOptionsWarningForm.HasChanged<ctlViewHedging>(portfolioForm.HedgingView, 363, 'Ľ');
            }
        }

        /// <summary>
        /// Bool per controllare se ci sono i crosshair
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasHedgingCrosshair
        {
            get
            {
                // Reports false while the hedging view is missing, whatever value was last
                // assigned.
                return portfolioForm.HedgingView != null && StrategyPanels.StrategyPanel.HasCrosshairEnabled<ctlViewHedging>(portfolioForm.HedgingView, 21, 47);
            }
            set
            {
                if (portfolioForm.HedgingView == null)
                    return;
                StrategyPanels.StrategySettingsPanel2.SetHasCrosshair<ctlViewHedging>(portfolioForm.HedgingView, value, 418, 454);
            }
        }

        /// <summary>
        /// Controlla se il download underlying e' finito
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UnderlyingDownloadComplete
        {
            get
            {
                // Completion is judged only by whether eligible underlyings are present; an empty
                // strategy therefore reads as not complete.
                return HasEligibleUnderlyings();
            }
        }

        /// <summary>
        /// Ottiene se ci sono opzioni nello strategy nel caso dei future
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasChainOptions
        {
            get
            {
                // False when there is no strategy host, as well as when the host has no option
                // expiries.
                return strategyHost != null && strategyHost.HasOptionExpiries;
            }
        }

        /// <summary>
        /// Per sapere se ci sono Trades di tipo basket
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasBasketTrades
        {
            get
            {
                // A null strategy is treated as having no basket trades.
                return strategy != null && IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.GetBasketTradesFlag<StrategyContext>(strategy, 858, 863);
            }
        }

        /// <summary>
        /// Controlla se e' possibile lanciare il comparator dei piazzamenti ordini
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CanHaveRealMarketCombo
        {
            get
            {
                if (strategy == null)
                    return false;
                // Without a main underlying there is no data feed to ask, so the combo check stops
                // here and reports false.
                Underlying underlying = StrategyPanels.SecuritySelectionForm.GetMainUnderlying<StrategyContext>(strategy, '¼', 139);
                IDataFeed feed = underlying != null ? IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.GetDataFeed<Security>(underlying, 195, 139) : null;
                // A null feed means the underlying has no market connection, and a combo order
                // cannot be sent without one.
                if (feed == null)
                    return false;
                // The feed must declare the MultiLeg feature in its configuration; a feed
                // without it rules out the combo even when the trades qualify.
                if (!IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.HasEnumFlag<Enum, Enum>(feed.CONFIG.Features, DatafeedFeatures.MultiLeg, '˶', 646))
                    return false;
                // A strategy holding basket trades never qualifies, whatever the other legs are.
                if (IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.GetBasketTradesFlag<StrategyContext>(strategy, 545, 548))
                    return false;
                // Only trades that are not yet finalized count toward the combo.
                List<Trade> trades = strategy.GetAllNonFinalizedTrades(false);
                // A combo needs at least two legs, so a null list, an empty list or a single trade
                // all give false.
                if (trades == null || trades.Count < 2)
                    return false;
                // Every leg must be an option: one null trade, one trade without a security, or
                // one non-option security such as a future or stock makes the whole strategy
                // ineligible.
                foreach (Trade trade in trades)
                {
                    Security security = trade != null ? IxroLio.Strategy.Resources.ctlBasket.GetSecurityFromTrade<Trade>(trade, '\r', '!') : null;
                    if (!(security is Option))
                        return false;
                }
                // Reached only when the feed supports combo orders, there are no basket trades,
                // and at least two pending trades are all options.
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether containing underlying and option is allowed to paint additional information for vola and attributes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool VolatilityDrawEnabled
        {
            get
            {
                // Drawing counts as disabled while the volatility control is absent, and a value
                // set during that time is not kept.
                return volatilityControl != null && StrategyPanels.StrategyEditorControl.ReadVolatilityFlag<ctlVolatility>(volatilityControl, 610, 532);
            }
            set
            {
                if (volatilityControl == null)
                    return;
                IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetVolatilityDrawEnabled<ctlVolatility>(volatilityControl, value, 147, 225);
            }
        }
    }
}
