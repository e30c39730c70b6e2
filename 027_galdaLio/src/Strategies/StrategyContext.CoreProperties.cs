/*
 * Exposes the strategy's state as properties, most of them thin wrappers over fields of the shared
 * simulationParameters object or over private fields held by the rest of this partial class. Many
 * getters return a neutral value (null, 0, false, empty string or a default mode) when a backing
 * object such as Settings, displayLayout or MainUnderlying is missing. A few setters have side
 * effects. AutoHedgeMode replaces the hedging object, Suspended starts or stops real-time updates
 * and data downloads, and ImmediateRecalc schedules a recalculation. Callers should set Settings
 * before relying on those setters, because they silently do nothing without it.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using galdaLio.Hedging;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Trades;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using Montecarlo;
using calneVo;
using DataFeed;
using Trade = galdaLio.Trades.Trade;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        #region Properties

        public bool CanRecalc
        {
            get
            {
                // Reads through the Value member of isRunning, so the flag is shared by everything
                // else that holds the same simulationParameters instance.
                return simulationParameters.isRunning.Value;
            }
            set { simulationParameters.isRunning.Value = value; }
        }

        #endregion


        #region Getting the strategy of a security

        public bool IsDisposed
        {
            // Backed by simulationParameters.isActive; the setter is private, so only this class
            // changes it.
            get { return this.simulationParameters.isActive; }

            private set { this.simulationParameters.isActive = value; }
        }


        #endregion

        public Guid ID
        {
            // The identity lives in simulationParameters.stateId, so replacing that object changes
            // the ID too.
            get { return this.simulationParameters.stateId; }

            set { this.simulationParameters.stateId = value; }
        }

        #region Underlyings

        public List<IDataFeed> RequiredDataFeeds
        {
            get { return dataFeedList; }

            private set { dataFeedList = value; }
        }

        public Underlying MainUnderlying
        {
            get
            {
                return mainUnderlying;
            }

            private set
            {
                mainUnderlying = value;
            }
        }

        // defined by underlyings
        public Underlying UserDefinedMainUnderlying
        {
            get
            {
                // Resolution order: no main underlying gives null; otherwise the main underlying's
                // own UserDefinedMainUnderlying is used when set, and the main underlying itself
                // when it is not.
                if (this.MainUnderlying == null) return null;

                if (this.MainUnderlying.UserDefinedMainUnderlying != null)
                {
                    return this.MainUnderlying.UserDefinedMainUnderlying;
                }
                else
                {
                    return this.MainUnderlying;
                }
            }
        }

        public Underlying NonCustomMainUnderlying
        {
            get
            {
                // Unlike MainUnderlying, this comes from GetFirstUnderlying rather than the stored
                // field, so the two can differ.
                return GetFirstUnderlying();
            }
        }

        public double UserDefinedMainUnderlyingPrice
        {
            get
            {
                // With no display layout the price reads as 0, so a zero here can mean either no
                // layout or a real zero price.
                if ((this.simulationParameters.displayLayout == null)) return 0;

                return this.simulationParameters.displayLayout.MainPrice;
            }
        }

        public string UserDefinedMainUnderlyingSymbol
        {
            get
            {
                // The null-conditional chain covers a missing underlying, a missing Symbol object
                // and a null symbol string, and all three produce string.Empty.
                var symbol = this.UserDefinedMainUnderlying?.Symbol?.Symbol;
                if (string.IsNullOrEmpty(symbol))
                {
                    return string.Empty;
                }
                else
                {
                    return symbol;
                }
            }
        }

        public string CurrencySymbol
        {
            get
            {
                // In FX mode, and with no conversion (whose exchange info asks the strategy back), the
                // symbol comes from the main underlying, and is empty if there is none. Every other
                // mode uses the symbol stored on the exchange info.
                if (this.MonetaryExchangeInfo == null) return string.Empty;

                // For example, in UNDERLYING mode with a main underlying the result is the
                // underlying's currency symbol; in any other mode it is the exchange info's
                // CurrencySymbol.
                if (MonetaryExchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.UNDERLYING || MonetaryExchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.NONE)
                {
                    if (this.MainUnderlying != null) return this.MainUnderlying.CurrencySymbol;

                    return string.Empty;
                }
                return this.MonetaryExchangeInfo.CurrencySymbol;
            }
        }

        #endregion

        #region Portfolio views

        public StrategySettings Settings
        {
            get
            {
                // Settings is stored on simulationParameters, and several properties below
                // (AutoHedgeMode, EventsEnabled, Suspended, CanExecAutoOrders) read it through
                // this getter.
                return this.simulationParameters.strategySettings;
            }

            private set
            {
                this.simulationParameters.strategySettings = value;
            }
        }

        #region Options, Securities

        public List<Option> Options
        {
            get { return optionList; }

            private set
            {
                optionList = value;
            }
        }

        public List<Security> Securities
        {
            get { return securities; }

            private set { securities = value; }
        }

        public List<string> SecuritiesIdentifiers
        {
            // The identifier strings are kept on simulationParameters, separately from the
            // Securities list; the code here does not keep the two in step.
            get { return this.simulationParameters.symbolNames; }

            private set { this.simulationParameters.symbolNames = value; }
        }

        #endregion


        #region Payoff chart view



        public PayoffChartTemplate PayoffTemplate
        {
            get { return this.simulationParameters.chartTemplate; }

            set { this.simulationParameters.chartTemplate = value; }
        }

        #endregion


        #region Equity chart view

        public EquityChartTemplate EquityTemplate
        {
            // Kept in a private field, unlike PayoffTemplate, which is stored on
            // simulationParameters.
            get { return chartTemplate; }

            set
            {
                chartTemplate = value;
            }
        }

        #endregion


        #region MixedView


        public List<Security.Properties> MixedViewColumns
        {
            get
            {
                return mixedColumns;
            }

            set
            {
                mixedColumns = value;
            }
        }


        #endregion


        #region Trades view



        public List<Trade.Properties> TradeViewColumns
        {
            get { return tradeColumns; }

            set { tradeColumns = value; }
        }

        #endregion


        #region Strategy view



        public List<Properties> StrategyViewColumns
        {
            get { return this.strategyColumns; }

            set { this.strategyColumns = value; }
        }

        #endregion


        #region Daily realized trades view



        public List<Trade.Properties> DailyRealizedTradesViewColumns
        {
            get { return dailyRealizedColumns; }

            set { dailyRealizedColumns = value; }
        }

        #endregion

        #region simulation view

        public Montecarlo.Montecarlo MontecarloSimulation
        {
            get { return monteCarlo; }

            private set
            {
                monteCarlo = value;
            }
        }

        #endregion

        #endregion



        #region Other properties


        public List<StrategyExtension> Extensions
        {
            get { return extensionList; }

            private set { extensionList = value; }
        }


        #endregion

        public bool FullRecalcFromCalendar
        {
            // Backed by simulationParameters.showLegend.
            get { return this.simulationParameters.showLegend; }

            private set { this.simulationParameters.showLegend = value; }
        }

        public AutoHedgeBase AutoHedge
        {
            get { return autoHedgeBase; }

            private set { autoHedgeBase = value; }
        }

        public HedgeMode AutoHedgeMode
        {
            get
            {
                // Without Settings the mode reads as HEDGE_NORMAL, but AutoHedge is not created on
                // that path.
                if ((this.Settings != null)) return this.Settings.HedgeMode;

                return HedgeMode.HEDGE_NORMAL;
            }

            set
            {
                if ((this.Settings != null))
                {
                    // Setting the current mode again returns early, so the existing AutoHedge
                    // instance and its state are kept rather than rebuilt.
                    if (this.Settings.HedgeMode == value) return;

                    this.Settings.HedgeMode = value;
                    // Each known mode builds a fresh hedger bound to this context. For an unlisted
                    // value the mode is still stored, but AutoHedge keeps the previous instance.
                    // If Settings is null, the whole assignment is ignored.
                    switch (value)
                    {
                        case HedgeMode.HEDGE_NORMAL:
                            {
                                this.AutoHedge = new AutoHedgeNormal(this);
                                break;
                            }



                        case HedgeMode.HEDGE_THRESHOLD:
                            {
                                this.AutoHedge = new AutoHedgeThreshold(this);
                                break;
                            }


                        case HedgeMode.HEDGE_NORMAL_LOG_DELTA:
                            {
                                this.AutoHedge = new AutoHedgeNormalLogDelta(this);
                                break;
                            }


                        case HedgeMode.HEDGE_THRESHOLD_LOG_DELTA:
                            {
                                this.AutoHedge = new AutoHedgeThresholdLogDelta(this);
                                break;
                            }

                        default:
                            {
                                break;
                            }
                    }
                }
            }
        }


        #region Dates, description and helper configuration properties

        public bool IsCalendar
        {
            // False whenever there is no display layout.
            get { if ((this.simulationParameters.displayLayout == null)) return false; return this.simulationParameters.displayLayout.IsCalendar; }
        }

        public DateTime AnalysisDate
        {
            get
            {
                // DateTime.MinValue marks "no date set", so assigning MinValue makes the property
                // fall back to the current time, which is read again on every get.
                if (!this.fallbackAnalysisDate.Equals(DateTime.MinValue)) return this.fallbackAnalysisDate;

                return DateTime.Now;
            }

            set { this.fallbackAnalysisDate = value; }
        }


        public string Name
        {
            get { return displayName; }

            set { displayName = value; }
        }

        public string Notes
        {
            // Backed by simulationParameters.displayTitle.
            get { return this.simulationParameters.displayTitle; }

            set { this.simulationParameters.displayTitle = value; }
        }


        public double LastRecalTimeMSec
        {
            // Backed by simulationParameters.zoomLevel; only this class writes it.
            get { return this.simulationParameters.zoomLevel; }

            private set { this.simulationParameters.zoomLevel = value; }
        }


        public StrategyRedrawMode RedrawMode { get { return this.simulationParameters.redrawMode; } private set { this.simulationParameters.redrawMode = value; } }
        #endregion


        #region Recalculating and sending to simulation properties

        /// <summary>
        /// True if the strategy is in flight, monitoring, watching. False if not.
        /// </summary>
        public bool EventsEnabled { get { if ((this.Settings == null)) return false; return this.Settings.EventsEnabled; } set { if ((this.Settings != null)) this.Settings.EventsEnabled = value; } }

        // start/stop downloading
        public bool Suspended
        {
            get { return this.simulationParameters.isSuspended; }

            set
            {
                this.simulationParameters.isSuspended = value;
                // Suspending stops real-time updates and calls ScheduleExpiry with -1, then
                // returns before NeedToSaveFile is set.
                if ((value == true))
                {
                    StopRealTime();
                    ScheduleExpiry(-1);
                    return;
                }

                if ((this.Underlyings != null))
                {
                    // cFlags is declared once before the loop, so a flag set for one underlying
                    // carries over to the next unless it is reassigned.
                    var cFlags = default(OptionsChainDownloadFlags);
                    foreach (var underlying in UnderlyingList)
                    {
                        if ((underlying == null) || (underlying.IsDisposed == true)) continue;

                        underlying.ClearAbortDownloadFlag();
                        // OptionsChain is tested again after StartDownload. If it is still null,
                        // the chain is requested with IGNORE_CACHE. For example, with no chain and
                        // Simple chain view the flags become IGNORE_CACHE plus
                        // FORCE_FAST_DOWNLOAD.
                        if (underlying.OptionsChain == null) underlying.StartDownload();
                        if (underlying.OptionsChain == null) cFlags = OptionsChainDownloadFlags.IGNORE_CACHE;
                        // The chain download is only started when Settings exists, because its
                        // flags depend on the chain view mode; historical data is requested either
                        // way.
                        if ((this.Settings != null))
                        {
                            if (Settings.ChainView == ChainViewMode.Simple)
                                cFlags |= OptionsChainDownloadFlags.FORCE_FAST_DOWNLOAD;
                            underlying.StartDownloadChain(cFlags, null);
                        }
                        if (underlying.HistoricalData == null) underlying.StartDownloadHistoricalData();
                    }
                }

                // Resuming marks the file as needing a save, then restarts real-time updates and
                // schedules the next recalculation after RECALC_TIME.
                NeedToSaveFile = true;

                StartRealTime();
                ScheduleExpiry(RECALC_TIME);
            }
        }


        // urgens recalculation
        public bool ImmediateRecalc
        {
            get { return this.simulationParameters.isInitialized; }

            set
            {
                // Only a true value schedules a recalculation, via ScheduleExpiry(1); writing
                // false just stores the flag.
                this.simulationParameters.isInitialized = value;
                if ((this.simulationParameters.isInitialized == true))
                    ScheduleExpiry(1);
            }
        }

        /// <summary>
        /// Reads pendingCounter.Value, so the count reflects whatever updates that counter
        /// elsewhere in the class.
        /// </summary>
        public long NumOfRecalcCompleted => this.pendingCounter.Value;

        #endregion

        #region Comparison and other flags

        /// <summary>
        /// Backed by simulationParameters.needsRedraw.
        /// </summary>
        public bool IsComparison { get { return this.simulationParameters.needsRedraw; } set { this.simulationParameters.needsRedraw = value; } }

        public bool CanExecAutoOrders
        {
            // Settings is dereferenced without a null check, so Settings must be set before this
            // is read. MissingConditionList is passed by ref, which lets CheckFilters replace the
            // list that AutoOrdersMissingConditions returns; read that property after this one.
            get { return CheckFilters(Settings.Filters, ref MissingConditionList); }
        }

        public List<string> AutoOrdersMissingConditions { get { return MissingConditionList; } }



        #endregion


    }
}
