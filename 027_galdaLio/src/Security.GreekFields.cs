/*
 * Exposes a security's Greeks, trading permissions, hedging settings and tick timestamps as
 * virtual properties that derived classes can override. Most getters return a backing prop_ or m_
 * field directly, while several extra Greeks and percentages return a constant 0. Realized and
 * unrealized Greeks forward to the trades object. CanTrade combines the symbol, a local flag and
 * the trades state, and UseForHedge and CanShort both depend on it. Most setters are plain stores,
 * with two exceptions: a negative hedging weight becomes 100, and enabling real time first
 * processes the tick cache.
 */
using galdaLio.Strategies;
using DataFeed;
using System;

namespace galdaLio
{
    public partial class Security : IDisposable
    {
        #region Greeks - Extra

        /// <summary>
        /// Each extra per-contract Greek here returns 0 as its base value, and a subclass overrides
        /// it to supply a real figure, so callers on a plain Security see zero rather than an
        /// error.
        /// </summary>
        public virtual double ColorGreek => 0;

        public virtual double Veta => 0;

        public virtual double Vomma => 0;

        public virtual double Ultima => 0;

        public virtual double TimeValue => 0;

        public virtual double GammaUnderlyingRatio => 0;

        /// <summary>
        /// Position-level Greeks in asset currency read straight from the class's prop_ backing
        /// values, with no scaling or conversion done here.
        /// </summary>
        public virtual double PositionDelta_AssetCurrency => prop_PositionDelta;

        public virtual double PositionGamma_AssetCurrency => prop_PositionGamma;

        public virtual double PositionTheta_AssetCurrency => prop_PositionTheta;

        public virtual double PositionVega_AssetCurrency => prop_PositionVega;

        public virtual double PositionRho_AssetCurrency => prop_PositionRho;

        public virtual double PositionTimeValue_AssetCurrency => prop_PositionTimeValue;

        public virtual double PositionVanna_AssetCurrency =>  prop_PositionVanna; 

        public virtual double PositionVomma_AssetCurrency => prop_PositionVomma;

        public virtual double PositionCharm_AssetCurrency =>  prop_PositionCharm;

        public virtual double PositionVeta_AssetCurrency => prop_PositionVeta;

        public virtual double PositionColor_AssetCurrency => prop_PositionColor;

        public virtual double PositionSpeed_AssetCurrency =>  prop_PositionSpeed; 

        public virtual double PositionUltima_AssetCurrency => prop_PositionUltima;

        public virtual double PositionZomma_AssetCurrency => prop_PositionZomma;

        #endregion Greeks - Extra

        /// <summary>
        /// DeltaPercent and PendingDeltaPercent come from backing values, while the gamma, theta,
        /// vega and rho percentages stay at 0 unless overridden.
        /// </summary>
        public virtual double DeltaPercent => prop_DeltaPercent;

        public virtual double GammaPercent => 0;

        public virtual double ThetaPercent => 0;

        public virtual double VegaPercent => 0;

        public virtual double RhoPercent => 0;

        public virtual double PendingDeltaPercent => prop_PendingDeltaPercent;

        /// <summary>
        /// DeltaCorrectionAmount_AssetCurrency multiplies ContractDelta_AssetCurrency by
        /// CorrectionQuantity, so overriding the contract delta also changes that amount.
        /// </summary>
        public virtual double ContractDelta_AssetCurrency => prop_ContractDelta;

        public virtual double ContractGamma_AssetCurrency => prop_ContractGamma;

        public virtual double ContractTheta_AssetCurrency => prop_ContractTheta;

        public virtual double ContractVega_AssetCurrency =>  prop_ContractVega; 

        public virtual double ContractRho_AssetCurrency => prop_ContractRho;

        public virtual double ContractTimeValue_AssetCurrency =>  prop_ContractTimeValue; 

        public virtual double ContractVanna_AssetCurrency => prop_ContractVanna;

        public virtual double ContractVomma_AssetCurrency => prop_ContractVomma;

        public virtual double ContractCharm_AssetCurrency => prop_ContractCharm;

        public virtual double ContractVeta_AssetCurrency => prop_ContractVeta;

        public virtual double ContractColor_AssetCurrency => prop_ContractColor;

        public virtual double ContractSpeed_AssetCurrency => prop_ContractSpeed;

        public virtual double ContractUltima_AssetCurrency => prop_ContractUltima;

        public virtual double ContractZomma_AssetCurrency => prop_ContractZomma;

        public virtual double ResidualValue_AssetCurrency => prop_ResidualValue;

        /// <summary>
        /// All four conditions must hold: a symbol exists and allows trading, m_canTrade is set,
        /// and a trades object exists that is not disabled. The null checks come first, so a
        /// missing symbol or trades object yields false instead of throwing. UseForHedge and
        /// CanShort both read this, so false here switches them off whatever their own flags say.
        /// </summary>
        public virtual bool CanTrade
        {
            get
            {
                if (m_symbol == null) return false;
                if (!m_symbol.CanTrade) return false;
                if (!m_canTrade) return false;

                return m_trades != null && !m_trades.Disabled;
            }
        }

        /// <summary>
        /// The last-tick timestamps are plain pass-throughs to their fields, with no validation or
        /// ordering check between bid, ask and last.
        /// </summary>
        public virtual DateTime BidLastTick
        {
            get => m_lightBidLastTick;
            set => m_lightBidLastTick = value;
        }

        public virtual DateTime AskLastTick
        {
            get => m_lightAskLastTick;
            set => m_lightAskLastTick = value;
        }

        public virtual DateTime LastLastTick
        {
            get => m_lightLastLastTick;
            set => m_lightLastLastTick = value;
        }

        /// <summary>
        /// Negative inputs are replaced with 100, so setting -5 stores 100. Zero and positive
        /// values, including ones above 100, are kept as given.
        /// </summary>
        public virtual double HedgingWeightPercent
        {
            get => m_hedgingWeightPercent;
            set
            {
                if (value < 0) value = 100;

                m_hedgingWeightPercent = value;
            }
        }

        public virtual double MarkToMarket_AssetCurrency => prop_MarkToMarket;

        /// <summary>
        /// The realized and unrealized Greeks below share one pattern: each forwards to the trades
        /// object and falls back to 0 when it is null, so a security with no trades reports zero
        /// instead of throwing.
        /// </summary>
        public virtual double RealizedDelta_AssetCurrency
        {
            get
            {
                if (m_trades == null) return 0;

                return m_trades.RealizedDelta_AssetCurrency;
            }
        }

        public virtual double RealizedTheta_AssetCurrency
        {
            get
            {
                if (m_trades == null) return 0;

                return m_trades.RealizedTheta_AssetCurrency;
            }
        }

        public virtual double RealizedVega_AssetCurrency
        {
            get
            {
                if (m_trades == null) return 0;

                return m_trades.RealizedVega_AssetCurrency;
            }
        }

        public virtual double RealizedRho_AssetCurrency
        {
            get
            {
                if (m_trades == null) return 0;

                return m_trades.RealizedRho_AssetCurrency;
            }
        }

        public virtual double RealizedGamma_AssetCurrency
        {
            get
            {
                if (m_trades == null) return 0;

                return m_trades.RealizedGamma_AssetCurrency;
            }
        }

        public virtual double UnRealizedDelta_AssetCurrency
        {
            get
            {
                if (m_trades == null) return 0;

                return m_trades.UnRealizedDelta_AssetCurrency;
            }
        }

        public virtual double UnRealizedTheta_AssetCurrency
        {
            get
            {
                if (m_trades == null) return 0;

                return m_trades.UnRealizedTheta_AssetCurrency;
            }
        }

        public virtual double UnRealizedVega_AssetCurrency
        {
            get
            {
                if (m_trades == null) return 0;

                return m_trades.UnRealizedVega_AssetCurrency;
            }
        }

        public virtual double UnRealizedRho_AssetCurrency
        {
            get
            {
                if (m_trades == null) return 0;

                return m_trades.UnRealizedRho_AssetCurrency;
            }
        }

        public virtual double UnRealizedGamma_AssetCurrency
        {
            get
            {
                if (m_trades == null) return 0;

                return m_trades.UnRealizedGamma_AssetCurrency;
            }
        }

        public virtual bool InSession => prop_InSession;

        /// <summary>
        /// The getter returns false whenever CanTrade is false, but the setter always stores the
        /// flag, so a stored true takes effect again once trading becomes possible.
        /// </summary>
        public virtual bool UseForHedge
        {
            get
            {
                if (!CanTrade) return false;
                else return m_useForHedge;
            }

            set => m_useForHedge = value;
        }

        /// <summary>
        /// CanShort uses the same gating as UseForHedge: the stored flag counts only while CanTrade
        /// holds.
        /// </summary>
        public virtual bool CanShort
        {
            get
            {
                if (!CanTrade) return false;
                else return m_canShort;
            }

            set => m_canShort = value;
        }

        /// <summary>
        /// The hedge settings are stored as given with no checks. HedgeMinQuantity accepts any
        /// double, including zero or a negative value.
        /// </summary>
        public virtual HedgePriority HedgePriority
        {
            get => m_hedgePriority;
            set => m_hedgePriority = value;
        }

        public virtual TradeLimitPrice HedgePriceType
        {
            get => m_hedgePriceType;
            set => m_hedgePriceType = value;
        }

        public virtual OrderSmartMove HedgeSmartMove
        {
            get => m_hedgeSmartMove;
            set => m_hedgeSmartMove = value;
        }

        public virtual HedgeOrderDirection HedgeOrderDirection
        {
            get => m_hedgeOrderDirection;
            set => m_hedgeOrderDirection = value;
        }

        public virtual double HedgeMinQuantity
        {
            get => m_hedgeMinQuantity;
            set => m_hedgeMinQuantity = value;
        }

        public virtual bool BidExpired => prop_bidExpired;

        public virtual bool AskExpired => prop_askExpired;

        public virtual bool LastExpired => prop_lastExpired;

        /// <summary>
        /// Example: a CorrectionQuantity of 3 and a contract delta of 50 give 150.
        /// </summary>
        public virtual double DeltaCorrectionAmount_AssetCurrency => CorrectionQuantity * ContractDelta_AssetCurrency;

        /// <summary>
        /// DeltaProtection and DeltaToProtect both return the position delta in asset currency
        /// unchanged.
        /// </summary>
        public virtual double DeltaProtection => PositionDelta_AssetCurrency; 

        public virtual double DeltaToProtect
        {
            get
            {
                return PositionDelta_AssetCurrency;
            }
        }

        public virtual bool SerializeHistoricalData
        {
            get => m_serializeHistoricalData;
            set => m_serializeHistoricalData = value;
        }

        public virtual double SampledRTVolatility
        {
            get => m_sampledRTVolatility;
            set => m_sampledRTVolatility = value;
        }

        /// <summary>
        /// Returns the current volatility minus the sampled real-time volatility, with the current
        /// value looked up through the Volatility entry of m_propertiesMap. It yields 0 when the
        /// sample is NaN or infinite, when the lookup throws, or when the current value is NaN,
        /// infinite or below double.Epsilon. Example: a current value of 0.25 and a sample of 0.20
        /// give 0.05, while a current value of 0 gives 0, not -0.20.
        /// </summary>
        public virtual double SampledRTVolatilityDifference
        {
            get
            {
                if (!double.IsNaN(m_sampledRTVolatility) && !double.IsInfinity(m_sampledRTVolatility))
                {
                    double volatility = double.NaN;

                    try
                    {
                        // Any exception from the lookup or the cast to double is caught and turned
                        // into NaN, which the check below maps to a result of 0.
                        volatility = (double)m_propertiesMap[Properties.Volatility].Invoke();
                    }
                    catch
                    {
                        volatility = double.NaN;
                    }

                    if (!double.IsNaN(volatility) && !double.IsInfinity(volatility) && volatility >= double.Epsilon) return volatility - m_sampledRTVolatility;
                }

                return 0;
            }
        }

        public virtual bool RealTimeEnabled
        {
            get => m_RealTimeEnabled;
            set
            {
                // Enabling runs ProcessTickCache before the flag is stored, so cached ticks are
                // processed while m_RealTimeEnabled still holds its previous value. Disabling only
                // stores false.
                if (value)
                {
                    ProcessTickCache();
                }

                m_RealTimeEnabled = value;
            }
        }

        public virtual bool InvertedPrices
        {
            get => m_invertedPrices;
            set => m_invertedPrices = value;
        }

        /// <summary>
        /// Multiplies the AVERAGE profit-and-loss price from GetProfitLossPrice by
        /// PositionMultiplier. For example, an average price of 12.5 with a multiplier of 100 gives
        /// 1250.
        /// </summary>
        public virtual double AverageAmount_AssetCurrency => GetProfitLossPrice(global::DataFeed.ProfitLossPrice.AVERAGE) * PositionMultiplier;
    }
}
