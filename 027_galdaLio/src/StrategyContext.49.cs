using calneVo;
using beeBook;
using beeCorrelation;
using renlaVel;
using beeHistoricalData;
using zalneBex;
using beeNetwork;
using elbeRen;
using galdaLio.Analysis;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.WhatIf;
using beeSettings;
using veltaNix;
using beeTheoreticals;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using Montecarlo;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using Color = System.Drawing.Color;
using ComboBox = System.Windows.Forms.ComboBox;
using Environment = System.Environment;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;

namespace galdaLio
{
    /* =============================================================== */
    /* =============================================================== */
    /*                  STRATEGY CONTEXT                               */
    /*  Contiene la logica ed i dati relativi ad una singola posizione */
    /*  in strategia                                                   */
    /* =============================================================== */
    /* =============================================================== */
    public partial class StrategyContext : IDisposable
    {        
        #region Ereditati dalla Classe Strategy

        public String UserDefinedMainUnderlyingSymbol
        {
            get
            {
                // This never returns null. A missing underlying or symbol gives an empty string.
                String dropDownSymbol = UserDefinedMainUnderlying?.Symbol?.Symbol;
                if (!String.IsNullOrEmpty(dropDownSymbol))                
                    return dropDownSymbol;
                
                return string.Empty;
            }
        }

        public String CurrencySymbol
        {
            get
            {
                // The main underlying counts only when its ExchangeMode is not the default.
                // Otherwise the first option's currency is used, and with neither the result is
                // empty.
                if (settings.MainUnderlying != null && settings.MainUnderlying.ExchangeMode != default(MarketMode))
                    return settings.MainUnderlying.CurrencySymbol;

                if (settings.FirstOption != null)
                    return settings.FirstOption.CurrencySymbol;

                return string.Empty;
            }
        }

        public StrategySettings Settings => settings.StrategySettings;

        public List<Option> Options => options;

        public List<Security> Securities => securities;

        public List<string> SecuritiesIdentifiers => settings.SecuritiesIdentifiers;

        /// <summary>
        /// Template per il payoff chart
        /// </summary>
        public PayoffChartTemplate PayoffTemplate
        {
            get => settings.PayoffTemplate;
            set => settings.PayoffTemplate = value;
        }

        /// <summary>
        /// Template per l'equity chart
        /// </summary>
        public EquityChartTemplate EquityTemplate
        {
            get => chartTemplate;
            set => chartTemplate = value;
        }

        /// <summary>
        /// Colonne della Mixed View della strategia
        /// </summary>
        public List<Security.Properties> MixedViewColumns
        {
            get => securityProperties;
            set => securityProperties = value;
        }

        public List<Trade.Properties> TradeViewColumns
        {
            get => tradeProperties;
            set => tradeProperties = value;
        }
       
        public List<StrategyContext.Properties> StrategyViewColumns
        {
            get => contextProperties;
            set => contextProperties = value;
        }

        public List<Trade.Properties> DailyRealizedTradesViewColumns
        {
            get => tradeSummaryProperties;
            set => tradeSummaryProperties = value;
        }

        public Montecarlo.Montecarlo MontecarloSimulation => simulation;

        public List<StrategyExtension> Extensions => extensions;

        public bool FullRecalcFromCalendar => settings.FullRecalcFromCalendar;

        public AutoHedgeBase AutoHedge => settings.AutoHedge;

        public HedgeMode AutoHedgeMode
        {
            // With no StrategySettings the mode reads as HEDGE_NONE, and the setter does nothing.
            get => (settings.StrategySettings == null ? HedgeMode.HEDGE_NONE : settings.StrategySettings.HedgeMode);
            set
            {
                // Setting the same mode returns early, so the current AutoHedge instance and its
                // state are kept.
                if (settings.StrategySettings == null || settings.StrategySettings.HedgeMode == value)
                    return;

                settings.StrategySettings.HedgeMode = value;

                // Modes without a case here, HEDGE_NONE included, only change the stored mode.
                // settings.AutoHedge keeps its previous instance.
                switch (value)
                {
                    case HedgeMode.HEDGE_NORMAL:
                        settings.AutoHedge = new AutoHedgeNormal(this);
                        break;
                    case HedgeMode.HEDGE_NORMAL_LOG_DELTA:
                        settings.AutoHedge = new AutoHedgeNormalLogDelta(this);
                        break;
                    case HedgeMode.HEDGE_THRESHOLD:
                        settings.AutoHedge = new AutoHedgeThreshold(this);
                        break;
                    case HedgeMode.HEDGE_THRESHOLD_LOG_DELTA:
                        settings.AutoHedge = new AutoHedgeThresholdLogDelta(this);
                        break;
                }
            }
        }

        public Boolean IsCalendar
        {
            get
            {
                // Without a plan cache the strategy is never treated as a calendar.
                if (PlanCache != null)
                    return PlanCache.IsCalendar;

                return false;
            }
        }
        
        public DateTime AnalysisDate
        {
            // MinValue means no date was set. In that case every read returns the current time, so
            // the value changes between reads.
            get => startTime == DateTime.MinValue ? DateTime.Now : startTime;
            set => startTime = value;
        }

        public String Name
        {
            get => settings.Name;
            set => settings.Name = value;
        }

        public String Notes
        {
            get => settings.Notes;
            set => settings.Notes = value;
        }
        public Double LastRecalTimeMSec => monteCarloSeed;


        public StrategyRedrawMode RedrawMode => redrawMode;

        //Abilita/disabilita i trigger di eventi
        public Boolean EventsEnabled
        {
            // This is false when there are no StrategySettings, and the setter then has no effect.
            get => settings.StrategySettings != null && settings.StrategySettings.EventsEnabled;
            set
            {
                if (settings.StrategySettings != null)
                    settings.StrategySettings.EventsEnabled = value;
            }
        }


        /// <summary>
        /// Stato della strategia.  TRUE -> risorse liberate
        /// </summary>
        public bool Suspended
        {
            get => isInitialized;
            // True stops real-time data and the timer (-1). False restarts downloads and real-time
            // data, then schedules a recalculation after RECALC_TIME.
            set
            {
                isInitialized = value;

                if (value)
                {
                    StopRealTime();
                    UpdateTimer(-1);
                    return;
                }

                if (UnderlyingList != null)
                {
                    foreach (var item in UnderlyingList)
                    {
                        // Items that are not Underlying are left untouched when resuming.
                        if (item is Underlying)
                        {
                            Underlying u = item as Underlying;
                            if (u.IsDisposed)
                                continue;

                            // The abort flag is cleared before any download starts, because a flag
                            // left over from suspension would affect the new downloads.
                            u.ClearAbortDownloadFlag();

                            // An underlying with neither chain nor history goes through
                            // StartDownload only. The separate chain and history starts below are
                            // skipped for it.
                            if (u.OptionsChain == null && u.HistoricalData == null)
                            {
                                u.StartDownload();
                                continue;
                            }

                            if (u.OptionsChain == null)
                            {
                                OptionsChainDownloadFlags flags = OptionsChainDownloadFlags.INCLUDE_ZERO_OPEN_INTEREST;  //Per esame ordini pendenti
                                if (settings.StrategySettings != null && settings.StrategySettings.ChainView == ChainViewMode.Simple)     //Nella simple view non ci serve il bid/ask
                                    flags |= OptionsChainDownloadFlags.EXCLUDE_BID_ASK;

                                u.StartDownloadChain(flags);
                            }

                            if (u.HistoricalData == null)                                    
                                u.StartDownloadHistoricalData();
                        }
                    }
                }

                // Resuming marks the file as changed so that the new state gets saved.
                NeedToSaveFile = true;

                StartRealTime();

                UpdateTimer(StrategyContext.RECALC_TIME);       //Ricalcola di nuovo il contesto
            }
        }

        /// <summary>
        /// Abilita il ricalcolo immediato della strategia quando variano i dati
        /// </summary>
        public Boolean ImmediateRecalc
        {
            get => isExtensionsLoaded;
            set
            {
                isExtensionsLoaded = value;

                // Setting true schedules a recalculation after 1. Setting false leaves the timer
                // as it is.
                if (value)
                    UpdateTimer(1);
            }
        }

        public Int64 NumOfRecalcCompleted => CalculationCount.Value;

        public bool IsComparison
        {
            get => isEnabled;
            set => isEnabled = value;
        }

        /// <summary>
        /// True se la strategia soddisfa i parametri per l'esecuzione automatica degli ordini
        /// </summary>
        public Boolean CanExecAutoOrders => CheckFilters(Settings.Filters, ref Labels);


        /// <summary>
        /// Lista delle condizioni da non rispettare per l'esecuzione automatica degli ordini
        /// </summary>
        public List<string> AutoOrdersMissingConditions => Labels;

        /// <summary>
        /// Lista dei punti di margine 
        /// </summary>
        public List<Double> MarginPoints
        {
            get
            {
                // The read is done under settings.SyncRoot. The result is null when there is no
                // PlanCache.
                lock (settings.SyncRoot)                
                    return PlanCache?.MarginPoints;                
            }
        }

        public Color Color
        {
            get
            {
                MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
                // The color is inverted whenever the key computed from the current Metro canvas
                // color is above 127. Getter and setter each compute their own key, so the stored
                // value and the value returned can differ.
                Color returnColor = (PutCallParity.ComputeColorKey(parameters.CanvasColor, 755, '˭') > 127) ? color.Inverse() : color;

                return returnColor;                
            }
            set
            {
                Color color;

                MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
                if (PutCallParity.ComputeColorKey(parameters.CanvasColor, 360, 'Ŷ') > 127)
                    color = value.Inverse();
                else
                    color = value;

                this.color = color;                
            }
        }

        public Color PortfolioNonSignaledQuickAlertColor
        {
            get => settings.NonSignaledAlertColor;
            set => settings.NonSignaledAlertColor = value;
        }

        public Color PortfolioSignaledQuickAlertColor
        {
            get => highlightColor;
            set => highlightColor = value;
        }

        /// <summary>
        /// Indica se almeno uno dei sottostanti è nelle sessioni di trading
        /// </summary>
        public Boolean InSession
        {
            get
            {
                // In what-if mode this is always true, whatever the session state of the
                // underlyings.
                if (settings.StrategySettings == null ||
                    !settings.StrategySettings.WHATIF)
                    return settings.InSession;

                return true;
            }
        }

        /// <summary>
        /// Indica se tutti i sottostanti sono nelle sessioni di trading
        /// </summary>
        public bool AllInSession
        {
            get
            {
                // In what-if mode this is always true, as in InSession.
                if (settings.StrategySettings == null ||
                    !settings.StrategySettings.WHATIF)
                    return settings.AllInSession;

                return true;
            }
        }


        /// <summary>
        /// Data di analisi nel piano strategico "AT NOW"
        /// </summary>
        public DateTime AtNowAnalysisDate
        {
            get => currentDate;
            set => currentDate = value;
        }

        /// <summary>
        /// Data di analisi nel piano strategico "AT EXPIRY"
        /// </summary>            
        public DateTime AtExpiryAnalysisDate
        {
            get => settings.AtExpiryAnalysisDate;
            set => settings.AtExpiryAnalysisDate = value;
        }

        public WhatIfPlan WhatIfPlan
        {
            get => settings.WhatIfPlan;
            set => settings.WhatIfPlan = value;
        }

        public WhatIfPlanSnapshots WhatIfPlanWithSnapshots
        {
            get => whatIfSnapshots;
            set => whatIfSnapshots = value;
        }

        public ChainViewSettings ChainViewSettings
        {
            get => chainView;
            set => chainView = value;
        }

        public ProfitLossPrice ProfitLossMode
        {
            get => profitLossPrice;
            set => SetProfitLossPrice(value);
        }

        public ConcurrentDictionary<System.DateTime, Double> RealizedEquityPoints_AssetCurrency
        {
            get => settings.RealizedEquityPoints;
            set => settings.RealizedEquityPoints = value;
        }

        /// I pnl realizzati
        public Double RealizedEquity_AssetCurrency
        {
            get
            {
                // Any exception returns 0, and so does an empty dictionary. For example, points of
                // 120.5 and -20 give 100.5.
                try
                {                    
                    return settings.RealizedEquityPoints.Sum(x => x.Value);                    
                }
                catch
                {
                    return 0;
                }
            }
        }
        #endregion
    }    
    /* =============================================================== */
    /*                  FINE STRATEGY CONTEXT PROPRIETIES              */
    /* =============================================================== */         
}
