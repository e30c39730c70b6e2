/*
 * Exposes a portfolio's computed figures and analysis settings as properties: risk and profit
 * limits, dividends, amounts, Monte Carlo and value-at-risk settings, currency formatting and
 * history alerts. Some properties read and write the shared state object, while others use backing
 * members of the class. Most setters are private, so the figures are filled in by the class's own
 * code and are read-only to callers. MaxProfit and MaxRisk choose between the stored state value
 * and the Monte Carlo figure. The public setters either store the value as given, run a check or
 * clamp first, or pass it to SetConfidenceLevel and SetHoldingPeriod.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using galdaLio.Misc;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using DataFeed;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        #region implementation

        /// <summary>
        /// Only code inside this class can write this value, and MaxRisk returns it when the state
        /// value fails its check.
        /// </summary>
        public double MontecarloMaxRisk
        {
            get
            {
                return ႣႨ;
            }
            private set
            {
                ႣႨ = value;
            }
        }
        /// <summary>
        /// Read-only; the value comes from state or the Monte Carlo result and cannot be set through
        /// this class.
        /// </summary>
        public double MaxProfit
        {
            get
            {
                // When the IsInfinite check on state.MaxProfitValue returns true, the Monte Carlo
                // figure is used. Otherwise the stored state value is returned unchanged.
                if (CustomMarketSessionTimes.IsInfinite(state.MaxProfitValue, 'ͺ', 783))
                {
                    return MontecarloMaxProfit;
                }
                return state.MaxProfitValue;
            }
        }
        /// <summary>
        /// Works the same way as MaxProfit: it returns state.MaxRiskValue unless the IsInfinite
        /// check on that value returns true, and then it falls back to MontecarloMaxRisk.
        /// </summary>
        public double MaxRisk
        {
            get
            {
                if (CustomMarketSessionTimes.IsInfinite(state.MaxRiskValue, '\u0001', 116))
                {
                    return MontecarloMaxRisk;
                }
                return state.MaxRiskValue;
            }
        }
        public double ExpectedDividends
        {
            get
            {
                return ႣႰ;
            }
            private set
            {
                ႣႰ = value;
            }
        }
        public double RealizedDividends
        {
            get
            {
                return ႣႣ;
            }
            private set
            {
                ႣႣ = value;
            }
        }
        /// <summary>
        /// This date is kept on the state object, while LastRealizedDividendsDate below uses a
        /// backing member of the class, so the two are stored in different places.
        /// </summary>
        public DateTime NextDividendsDate
        {
            get
            {
                return state.NextDividendsDate;
            }
            private set
            {
                state.NextDividendsDate = value;
            }
        }
        public DateTime LastRealizedDividendsDate
        {
            get
            {
                return aaw;
            }
            private set
            {
                aaw = value;
            }
        }
        public double AvgDividendYield
        {
            get
            {
                return state.AvgDividendYield;
            }
            private set
            {
                state.AvgDividendYield = value;
            }
        }
        public double UnAccounted
        {
            get
            {
                return state.UnAccounted;
            }
            private set
            {
                state.UnAccounted = value;
            }
        }
        /// <summary>
        /// Derived on each read and never stored. For example, AtNow 1200 and UnAccounted -200 give
        /// 1000.
        /// </summary>
        public double AtNowUnAccounted
        {
            get
            {
                return AtNow + UnAccounted;
            }
        }
        public double ExpectedProfit
        {
            get
            {
                return ႳႤ;
            }
            private set
            {
                ႳႤ = value;
            }
        }
        /// <summary>
        /// The reference is handed out as it is. The private setter only stops callers from
        /// replacing the parameters object.
        /// </summary>
        public PortfolioSimulationParameters SimulationParameters
        {
            get
            {
                return aaz;
            }
            private set
            {
                aaz = value;
            }
        }
        public double NotionalDelta
        {
            get
            {
                return ႳႥ;
            }
            private set
            {
                ႳႥ = value;
            }
        }
        public double TotalAmount
        {
            get
            {
                return ႳႭ;
            }
            private set
            {
                ႳႭ = value;
            }
        }
        public double OptionsTotalAmount
        {
            get
            {
                return ႳႷ;
            }
            private set
            {
                ႳႷ = value;
            }
        }
        public double UnderlyingsTotalAmount
        {
            get
            {
                return ႳႠ;
            }
            private set
            {
                ႳႠ = value;
            }
        }
        /// <summary>
        /// The risk change uses a backing member, while MontecarloMaxProfitChange below uses the
        /// state object.
        /// </summary>
        public double MontecarloMaxRiskChange
        {
            get
            {
                return ႳႨ;
            }
            private set
            {
                ႳႨ = value;
            }
        }
        public double MontecarloMaxProfitChange
        {
            get
            {
                return state.MontecarloMaxProfitChange;
            }
            private set
            {
                state.MontecarloMaxProfitChange = value;
            }
        }
        public bool IsFXPortfolio
        {
            get
            {
                return state.IsFXPortfolio;
            }
            private set
            {
                state.IsFXPortfolio = value;
            }
        }
        /// <summary>
        /// The public setter writes straight to state and does no check.
        /// </summary>
        public bool UseCorrelationForMontecarloResults
        {
            get
            {
                return state.UseCorrelationForMontecarloResults;
            }
            set
            {
                state.UseCorrelationForMontecarloResults = value;
            }
        }
        public string CorrelationMainUnderlying
        {
            get
            {
                return state.LastError;
            }
            set
            {
                // The new value is stored in state.LastError, and SyncState.Value is cleared only
                // when the AreStringsEqual check reports a difference. Assigning the same name
                // again leaves the sync state untouched.
                if (!DailyRealizedItem.AreStringsEqual<string, string>(value, state.LastError, '̅', 811))
                {
                    state.LastError = value;
                    state.SyncState.Value = null;
                }
            }
        }

        /// <summary>
        /// Any int is accepted and stored, including zero or negative values, because the setter
        /// has no range check.
        /// </summary>
        public int MontecarloAnalysisDays
        {
            get
            {
                return aba;
            }
            set
            {
                aba = value;
            }
        }
        public double MontecarloAnalysisStdDevs
        {
            get
            {
                // The getter and setter both use MontecarloMean, so this property and
                // MontecarloMean always hold the same value.
                return MontecarloMean;
            }
            set
            {
                // The value is stored only when the ToInt64Value check returns true. Otherwise the
                // assignment is ignored without an exception, and the previous value stays.
                if (FXOptionEuropeanVanillaPut.ToInt64Value(value, 'œ', 299))
                {
                    MontecarloMean = value;
                }
            }
        }
        public double MontecarloAnalysisETFStdDevs
        {
            get
            {
                return MontecarloEtfStdDevs;
            }
            set
            {
                // Same rule as MontecarloAnalysisStdDevs: a value that fails the check leaves
                // MontecarloEtfStdDevs as it was.
                if (FXOptionEuropeanVanillaPut.ToInt64Value(value, 'Ď', 374))
                {
                    MontecarloEtfStdDevs = value;
                }
            }
        }
        /// <summary>
        /// The long commitment is on the state object, but CommitmentShort uses a backing member.
        /// The same split applies to ValueAtRiskLong and ValueAtRiskShort.
        /// </summary>
        public double CommitmentLong
        {
            get
            {
                return state.CommitmentLong;
            }
            private set
            {
                state.CommitmentLong = value;
            }
        }
        public double CommitmentShort
        {
            get
            {
                return ႳႳ;
            }
            private set
            {
                ႳႳ = value;
            }
        }
        public double ValueAtRiskLong
        {
            get
            {
                return state.ValueAtRiskLong;
            }
            private set
            {
                state.ValueAtRiskLong = value;
            }
        }
        public double ValueAtRiskShort
        {
            get
            {
                return ႼႤ;
            }
            private set
            {
                ႼႤ = value;
            }
        }
        public bool UseBondsDeltaRatio
        {
            get
            {
                return abb;
            }
            set
            {
                abb = value;
            }
        }
        public string CurrencySymbol
        {
            get
            {
                return abc;
            }
            private set
            {
                abc = value;
            }
        }
        public int CurrencyDecimalDigits
        {
            get
            {
                return state.CurrencyDecimalDigits;
            }
            private set
            {
                state.CurrencyDecimalDigits = value;
            }
        }
        
        public VARConfidenceLevel ValueAtRiskConfidenceLevel
        {
            get
            {
                // The level SetConfidenceLevel and SetValueAtRiskParameters store (and the file load reads).
                return confidenceLevel;
            }
            set
            {
                // Assignment goes through SetConfidenceLevel, so any work that method does on a
                // change also happens here.
                SetConfidenceLevel(value);
            }
        }
        public int ValueAtRiskHoldingPeriod
        {
            get
            {
                // The period SetHoldingPeriod and SetValueAtRiskParameters store in Revision.
                return Revision;
            }
            set
            {
                // Like the confidence level, the holding period is set only through
                // SetHoldingPeriod. It is read back from Revision.
                SetHoldingPeriod(value);
            }
        }
        
        /// <summary>
        ///  File name of the Portfolio
        /// </summary>
        public string PortfolioFileName
        {
            get
            {
                return state.PortfolioFileName;
            }
            private set
            {
                state.PortfolioFileName = value;
            }
        }
        /// <summary>
        /// Read-only here. No setter is declared, so zx must be written by other code in the class.
        /// </summary>
        public double Expectancy
        {
            get
            {
                return zx;
            }
        }
        public int HistoryProfitLossAveragePeriods
        {
            get
            {
                return zn;
            }
            set
            {
                // Keeps the period within 2 and one less than NUM_POINTS_PER_TIMEFRAME. For
                // example, 0 or 1 become 2, and a value equal to or above the constant becomes the
                // constant minus one.
                if (value < 2)
                {
                    value = 2;
                }
                else if (value >= MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
                {
                    value = MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME - 1;
                }
                zn = value;
            }
        }
        /// <summary>
        /// Returns the live set, so callers can add or remove alert pairs even though the property
        /// itself cannot be reassigned from outside.
        /// </summary>
        public HashSet<PeriodicityPair> HistoricalDataProfitLossAlerts
        {
            get
            {
                return abd;
            }

            private set
            {
                abd = value;
            }
        }
        public double AtNowPercent
        {
            get
            {
                return ႼႥ;
            }
            private set
            {
                ႼႥ = value;
            }
        }
        public double AtNowPercentOnMaxRisk
        {
            get
            {
                return state.AtNowPercentOnMaxRisk;
            }
            private set
            {
                state.AtNowPercentOnMaxRisk = value;
            }
        }
        public double DailyPL
        {
            get
            {
                return abe;
            }
            private set
            {
                abe = value;
            }
        }
        /// <summary>
        /// Static, so every PortfolioData instance shares the same category object.
        /// </summary>
        public static PropertyCategory<Properties> Categories
        {
            get
            {
                return abf;
            }
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change it without affecting
        /// PropertiesHeaders.
        /// </summary>
        public static List<Tuple<object, string>> GetAvailableProperties()
        {
            var items = new List<Tuple<object, string>>();
            // Sorted by header text with the default string ordering. OrderBy is stable, so
            // headers with the same text keep their order from PropertiesHeaders. An empty header
            // set yields an empty list.
            foreach (KeyValuePair<Properties, string> kvp in PropertiesHeaders.OrderBy(header => header.Value))
            {
                // Each Properties key is boxed into the object slot with its header text in the
                // string slot, for example as a value and display pair for a selection list.
                items.Add(new Tuple<object, string>(kvp.Key, kvp.Value));
            }
            return items;
        }
        #endregion
    }
}
