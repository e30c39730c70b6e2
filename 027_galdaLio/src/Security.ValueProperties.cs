/*
 * Exposes a security's money and risk figures in two currency views: each plain-named property
 * converts its _AssetCurrency counterpart through ConvertToStrategyCurrency, so the same figure
 * can be read in either currency. Trade-derived figures (debit/credit, amounts, realized and
 * unrealized Greeks) come from the m_trades collection and fall back to 0 while it is null.
 * Several members in this class return fixed zeros or fixed FX conventions and are virtual, so
 * derived security types can override them. Intrinsic value is scaled by lot size, point value and
 * quantity, and net and daily P&L are built from Realized, UnRealized and broker costs.
 */
using elbeRen;
using DataFeed;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using renlaVel;
using calneVo;

namespace galdaLio
{
    public partial class Security : System.IDisposable
    {
        /// <summary>
        /// In this class the exercise value is 0 for both a single contract and the whole position,
        /// so ContractExerciseValue and PositionExerciseValue also convert to 0 unless a derived
        /// type overrides these getters.
        /// </summary>
        public virtual double ContractExerciseValue_AssetCurrency
        {
            get { return 0; }
        }

        public virtual double PositionExerciseValue_AssetCurrency
        {
            get { return 0; }
        }

        /// <summary>
        /// The getter returns 0 and the setter keeps nothing here, so the strategy-currency
        /// ExoticPayout setter below has no lasting effect unless a derived type overrides this
        /// pair.
        /// </summary>
        public virtual double ExoticPayout_AssetCurrency
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Both dividend figures are 0 in this class, which makes ExpectedDividends and
        /// RealizedDividends 0 after conversion as well.
        /// </summary>
        public virtual double ExpectedDividends_AssetCurrency { get { return 0; } }
        public virtual double RealizedDividends_AssetCurrency { get { return 0; } }

        /// <summary>
        /// Reads the stored prop_NotionalDelta_AssetCurrency field directly, with no recomputation
        /// on each read.
        /// </summary>
        public virtual double NotionalDelta_AssetCurrency
        {
            get { return prop_NotionalDelta_AssetCurrency; }
        }


        /// <summary>
        /// A null m_trades yields 0. Otherwise the value from the trades collection is returned
        /// as-is, without ConvertToStrategyCurrency, unlike most neighbouring properties.
        /// </summary>
        public virtual double DebitCredit
        {
            get
            {
                if (m_trades == null) return 0;
                return m_trades.DebitCredit;
            }
        }


        /// <summary>
        /// Follows the same pattern as the other converted properties: the asset-currency figure is
        /// computed first, then converted for the strategy.
        /// </summary>
        public virtual double CurrentPositionMaxProfit
        {
            get { return ConvertToStrategyCurrency(CurrentPositionMaxProfit_AssetCurrency); }
        }

        public virtual double Commitment
        {
            get { return ConvertToStrategyCurrency(Commitment_AssetCurrency); }
        }

        /// <summary>
        /// Like DebitCredit, this passes the trades collection's value through unconverted and
        /// gives 0 while m_trades is null.
        /// </summary>
        public virtual double TotalAmount
        {
            get
            {
                if (m_trades == null) return 0;
                return m_trades.TotalAmount;
            }
        }

        public virtual double UnRealized
        {
            get
            {
                if (m_trades == null) return 0;
                return m_trades.UnRealized;
            }
        }

        public virtual double TotalCorrection
        {
            get
            {
                return ConvertToStrategyCurrency(TotalCorrection_AssetCurrency);
            }
        }

        /// <summary>
        /// Returns the stored prop_Realized field instead of converting a _AssetCurrency figure, so
        /// it is not derived from PaperTradingRealized or RealMarketRealized in this class.
        /// </summary>
        public virtual double Realized
        {
            get { return prop_Realized; }
        }


        public virtual double PaperTradingRealized
        {
            get { return ConvertToStrategyCurrency(PaperTradingRealized_AssetCurrency); }
        }


        public virtual double RealMarketRealized
        {
            get { return ConvertToStrategyCurrency(RealMarketRealized_AssetCurrency); }
        }


        /// <summary>
        /// Every position-level Greek from here through PositionZomma converts its matching
        /// _AssetCurrency property. A derived type that changes one of those base values changes
        /// the strategy-currency result too.
        /// </summary>
        public virtual double PositionDelta
        {
            get { return ConvertToStrategyCurrency(PositionDelta_AssetCurrency); }
        }

        public virtual double PositionGamma
        {
            get { return ConvertToStrategyCurrency(PositionGamma_AssetCurrency); }
        }

        public virtual double PositionTheta
        {
            get { return ConvertToStrategyCurrency(PositionTheta_AssetCurrency); }
        }

        public virtual double PositionVega
        {
            get { return ConvertToStrategyCurrency(PositionVega_AssetCurrency); }
        }

        public virtual double PositionRho
        {
            get { return ConvertToStrategyCurrency(PositionRho_AssetCurrency); }
        }


        public virtual double PositionTimeValue
        {
            get { return ConvertToStrategyCurrency(PositionTimeValue_AssetCurrency); }
        }

        public virtual double PositionVanna
        {
            get { return ConvertToStrategyCurrency(PositionVanna_AssetCurrency); }
        }

        public virtual double PositionVomma
        {
            get { return ConvertToStrategyCurrency(PositionVomma_AssetCurrency); }
        }

        public virtual double PositionCharm
        {
            get { return ConvertToStrategyCurrency(PositionCharm_AssetCurrency); }
        }

        public virtual double PositionVeta
        {
            get { return ConvertToStrategyCurrency(PositionVeta_AssetCurrency); }
        }

        public virtual double PositionColor
        {
            get { return ConvertToStrategyCurrency(PositionColor_AssetCurrency); }
        }

        public virtual double PositionSpeed
        {
            get { return ConvertToStrategyCurrency(PositionSpeed_AssetCurrency); }
        }

        public virtual double PositionUltima
        {
            get { return ConvertToStrategyCurrency(PositionUltima_AssetCurrency); }
        }

        public virtual double PositionZomma
        {
            get { return ConvertToStrategyCurrency(PositionZomma_AssetCurrency); }
        }


        /// <summary>
        /// The contract-level Greeks mirror the position group one for one, each converting its own
        /// _AssetCurrency counterpart.
        /// </summary>
        public virtual double ContractDelta
        {
            get { return ConvertToStrategyCurrency(ContractDelta_AssetCurrency); }
        }

        public virtual double ContractGamma
        {
            get { return ConvertToStrategyCurrency(ContractGamma_AssetCurrency); }
        }

        public virtual double ContractTheta
        {
            get { return ConvertToStrategyCurrency(ContractTheta_AssetCurrency); }
        }

        public virtual double ContractVega
        {
            get { return ConvertToStrategyCurrency(ContractVega_AssetCurrency); }
        }

        public virtual double ContractRho
        {
            get { return ConvertToStrategyCurrency(ContractRho_AssetCurrency); }
        }

        public virtual double ContractTimeValue
        {
            get { return ConvertToStrategyCurrency(ContractTimeValue_AssetCurrency); }
        }

        public virtual double ContractVanna
        {
            get { return ConvertToStrategyCurrency(ContractVanna_AssetCurrency); }
        }

        public virtual double ContractVomma
        {
            get { return ConvertToStrategyCurrency(ContractVomma_AssetCurrency); }
        }

        public virtual double ContractCharm
        {
            get { return ConvertToStrategyCurrency(ContractCharm_AssetCurrency); }
        }

        public virtual double ContractVeta
        {
            get { return ConvertToStrategyCurrency(ContractVeta_AssetCurrency); }
        }

        public virtual double ContractColor
        {
            get { return ConvertToStrategyCurrency(ContractColor_AssetCurrency); }
        }

        public virtual double ContractSpeed
        {
            get { return ConvertToStrategyCurrency(ContractSpeed_AssetCurrency); }
        }

        public virtual double ContractUltima
        {
            get { return ConvertToStrategyCurrency(ContractUltima_AssetCurrency); }
        }

        public virtual double ContractZomma
        {
            get { return ConvertToStrategyCurrency(ContractZomma_AssetCurrency); }
        }

        /// <summary>
        /// Spreads the contract's remaining time value evenly over the days left until ExpiryDate,
        /// measured from the last calculation's analysis date.
        /// </summary>
        public virtual double ContractDailyTimeValue
        {
            get
            {
                DateTime expDate = ExpiryDate;
                DateTime analysisDate = m_lastCalcAnalysisDate;
                // DateTime.MinValue and DateTime.MaxValue mark an analysis date that was never
                // set, so today is used instead. Keeping either extreme would give a meaningless
                // span.
                if (analysisDate == DateTime.MinValue || analysisDate == DateTime.MaxValue) analysisDate = DateTime.Today;

                TimeSpan ts = (expDate - analysisDate);

                double days = ts.TotalDays;

                // Math.Sign is below 1 whenever days is zero or negative, so an expired or
                // same-instant contract returns 0 and the division below never sees a zero
                // divisor.
                if (Math.Sign(days) < 1) return 0;

                // For example, 300 of asset-currency time value with 30 days left gives 10 per day
                // before conversion. Days may be fractional, because TotalDays includes any
                // time-of-day difference.
                return ConvertToStrategyCurrency(ContractTimeValue_AssetCurrency / days);
            }
        }

        public virtual double ResidualValue
        {
            get { return ConvertToStrategyCurrency(ResidualValue_AssetCurrency); }
        }

        public virtual double MarkToMarket
        {
            get { return ConvertToStrategyCurrency(MarkToMarket_AssetCurrency); }
        }


        /// <summary>
        /// The realized Greeks are read straight from m_trades without currency conversion and are
        /// 0 while m_trades is null.
        /// </summary>
        public virtual double RealizedDelta
        {
            get
            {
                if (m_trades == null) return 0;
                return m_trades.RealizedDelta;
            }
        }

        public virtual double RealizedTheta
        {
            get
            {
                if (m_trades == null) return 0;
                return m_trades.RealizedTheta;
            }
        }

        public virtual double RealizedVega
        {
            get
            {
                if (m_trades == null) return 0;
                return m_trades.RealizedVega;
            }
        }

        public virtual double RealizedRho
        {
            get
            {
                if (m_trades == null) return 0;
                return m_trades.RealizedRho;
            }
        }

        public virtual double RealizedGamma
        {
            get
            {
                if (m_trades == null) return 0;
                return m_trades.RealizedGamma;
            }
        }


        /// <summary>
        /// The unrealized Greeks follow the same null-to-0 rule and are not converted either.
        /// </summary>
        public virtual double UnRealizedDelta
        {
            get
            {
                if (m_trades == null) return 0;
                return m_trades.UnRealizedDelta;
            }
        }

        public virtual double UnRealizedTheta
        {
            get
            {
                if (m_trades == null) return 0;
                return m_trades.UnRealizedTheta;
            }
        }

        public virtual double UnRealizedVega
        {
            get
            {
                if (m_trades == null) return 0;
                return m_trades.UnRealizedVega;
            }
        }

        public virtual double UnRealizedRho
        {
            get
            {
                if (m_trades == null) return 0;
                return m_trades.UnRealizedRho;
            }
        }

        public virtual double UnRealizedGamma
        {
            get
            {
                if (m_trades == null) return 0;
                return m_trades.UnRealizedGamma;
            }
        }


        public virtual double DeltaCorrectionAmount
        {
            get { return ConvertToStrategyCurrency(DeltaCorrectionAmount_AssetCurrency); }
        }


        public virtual double AverageAmount
        {
            get { return ConvertToStrategyCurrency(AverageAmount_AssetCurrency); }
        }


        public virtual double ContractExerciseValue
        {
            get { return ConvertToStrategyCurrency(ContractExerciseValue_AssetCurrency); }
        }

        public virtual double PositionExerciseValue
        {
            get { return ConvertToStrategyCurrency(PositionExerciseValue_AssetCurrency); }
        }

        /// <summary>
        /// The getter converts the asset-currency payout for the strategy, and the setter does the
        /// reverse.
        /// </summary>
        public virtual double ExoticPayout
        {
            get { return ConvertToStrategyCurrency(ExoticPayout_AssetCurrency); }
            // The incoming strategy-currency value is turned back into the security's currency
            // before it is stored through the asset-currency property.
            set { ExoticPayout_AssetCurrency = ConvertToSecurityCurrency(value); }
        }


        public virtual double ExpectedDividends
        {
            get { return ConvertToStrategyCurrency(ExpectedDividends_AssetCurrency); }
        }


        public virtual double RealizedDividends
        {
            get { return ConvertToStrategyCurrency(RealizedDividends_AssetCurrency); }
        }


        /// <summary>
        /// Returns the stored prop_NotionalDelta field instead of converting
        /// NotionalDelta_AssetCurrency, so the two notional deltas are kept separately.
        /// </summary>
        public virtual double NotionalDelta
        {
            get { return prop_NotionalDelta; }
        }

        /// <summary>
        /// A plain pass-through to m_notionalMode with no validation of the assigned value.
        /// </summary>
        public virtual NotionalMode NotionalMode
        {
            get { return m_notionalMode; }
            set { m_notionalMode = value; }
        }


        public virtual double Coupon
        {
            get { return 0; }

            set
            {
                m_bondCoupon = value;
            }
        }

        /// <summary>
        /// All four bond rateo figures are 0 in this class, whichever currency they are read in.
        /// </summary>
        public virtual double AccruedBondRateo_AssetCurrency
        {
            get
            {
                return 0;
            }
        }

        public virtual double AccruedBondRateo
        {
            get { return 0; }
        }

        public virtual double UnRealizedBondRateo_AssetCurrency
        {
            get
            {
                return 0;
            }
        }

        public virtual double UnRealizedBondRateo
        {
            get { return 0; }
        }


        /// <summary>
        /// In this class the getter returns a fixed DOMESTIC_PER_FOREIGN and assignments are not
        /// kept. The same holds for the delta convention, exotic premium convention and payment
        /// side below, each of which a derived type can override.
        /// </summary>
        public virtual FXPremiumConvention OptionPremiumConvention
        {
            get
            {
                return FXPremiumConvention.DOMESTIC_PER_FOREIGN;
            }
            set
            {
            }
        }

        public virtual FXDeltaConvention OptionDeltaConvention
        {
            get
            {
                return FXDeltaConvention.DELTA_SPOT_PIPS;
            }
            set
            {
            }
        }


        public virtual FXPremiumConvention ExoticOptionPremiumConvention
        {
            get
            {
                return FXPremiumConvention.DOMESTIC_PER_FOREIGN;
            }
            set
            {
            }
        }


        public virtual FXPaymentForeignDomesticEnum OptionPaymentForeignDomestic
        {
            get
            {
                return FXPaymentForeignDomesticEnum.DOMESTIC;
            }
            set
            {
            }
        }


        /// <summary>
        /// A plain flag stored in m_analysisPricePercent, with no check on assignment.
        /// </summary>
        public virtual bool AnalysisPricePercent
        {
            get { return m_analysisPricePercent; }
            set { m_analysisPricePercent = value; }
        }

        public virtual double AnalysisPriceMultiplier
        {
            get { return m_analysisPriceMultiplier; }
            // A value that is not above zero resets the multiplier to
            // 1. For example, setting 0 or -2 stores 1, so prices scaled by this value never
            // become zero or change sign.
            set { if (value > 0.0) m_analysisPriceMultiplier = value; else m_analysisPriceMultiplier = 1; }
        }


        public virtual double ImportPriceMultiplier
        {
            get { return m_importPriceMultiplier; }
            // This applies the same positive-only rule as AnalysisPriceMultiplier: 0.5 is stored
            // as given, while 0 or -1 stores 1.
            set { if (value > 0.0) m_importPriceMultiplier = value; else m_importPriceMultiplier = 1; }
        }


        /// <summary>
        /// The daily price change, its percent form, the annualized premium and the intrinsic value
        /// are all 0 in this class. As a result, the intrinsic-value products below are 0 unless
        /// IntrinsicValue is overridden.
        /// </summary>
        public virtual double DailyPriceChange
        {
            get
            {
                return 0;
            }
        }

        public virtual double DailyPriceChangePercent
        {
            get
            {
                return 0;
            }
        }

        public virtual double AnnualizedPremiumPercent
        {
            get
            {
                return 0;
            }
        }

        public virtual double IntrinsicValue
        {
            get
            {
                return 0;
            }
        }


        public virtual double ContractIntrinsicValue_AssetCurrency
        {
            get
            {
                double intrinsic = IntrinsicValue;

                double lotSize = LotSize;

                // Scales the per-unit intrinsic value to one contract. For example, an intrinsic
                // value of 2 with LotSize 100 and PointValue 1 gives 200.
                return intrinsic * lotSize * PointValue;
            }
        }

        public virtual double PositionIntrinsicValue_AssetCurrency
        {
            get
            {
                // Adds Quantity to the contract product, so the sign of Quantity carries into the
                // result. For example, 2 × 3 × 100 × 1 gives 600, and a quantity of -3 gives -600.
                return IntrinsicValue * Quantity * LotSize * PointValue;
            }
        }


        public virtual double ContractIntrinsicValue
        {
            get { return ConvertToStrategyCurrency(ContractIntrinsicValue_AssetCurrency); }
        }

        public virtual double PositionIntrinsicValue
        {
            get { return ConvertToStrategyCurrency(PositionIntrinsicValue_AssetCurrency); }
        }

        public virtual double NetProfitLoss
        {
            get
            {
                // Realized comes from prop_Realized and UnRealized from m_trades, which is 0 when
                // m_trades is null. For example, 500 + 200 − 30 in broker costs gives 670.
                return Realized + UnRealized - TotalBrokerCosts;
            }
        }

        public virtual double DailyPL
        {
            get
            {
                // The difference between the current net P&L and the baseline stored in
                // m_netProfitLossOnDeserialization. For example, 670 now against a stored 600
                // gives a daily P&L of 70.
                return NetProfitLoss - m_netProfitLossOnDeserialization;
            }
        }
    }
}
