/*
 * Connects a double-barrier touch calculator to the OptionCalc base. CalculateMethod passes the
 * stored market inputs to FxOptionCalculator.ComputeGreeks and copies the returned price and
 * Greeks onto the base properties. GetPayoffAtExpiry uses FxOptionCalculator.DigitalPayoff. The
 * barrier setters work out both base barriers from the new value and the other stored barrier
 * through MinimumOf and Ⴃ. The constructors fix the class, method and exotic settings, and
 * CreateCopy and WriteTo handle cloning and serialization.
 */
namespace elbeRen.FX.Binary
{
    using elbeRen;
    using elbeRen.FX;
    using elbeRen.FutureBinomial;
    using DataFeed;
    using OptionPricing;
    using System.IO;

    public partial class FXOptionCalcDoubleTouch : OptionCalc
    {
        /// <summary>
        /// Reads the barriers through the overridden getters, so the payoff uses the derived pair
        /// rather than the raw fields.
        /// </summary>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            return FxOptionCalculator.DigitalPayoff(this.LowerBarrier, this.UpperBarrier, underlyingPrice);
        }

        protected override bool CalculateMethod()
        {
            // The foreign rate is multiplied by 100 before the call, while the domestic rate and
            // the volatility are passed as stored.
            FxOptionCalculator.OptionGreeks greeks = FxOptionCalculator.ComputeGreeks(base.m_underlyingPrice, this.LowerBarrier, this.UpperBarrier, base.m_LLRiskFreeRate, base.m_LLForeignRiskFreeRate * 100.0, base.m_yearsToExpiry, this.Volatility, base.m_deltaConvention, base.m_premiumConvention, base.m_barrierForeignDomestic);
            // The price and Greeks are copied even when the result is not valid, and the validity
            // flag is only returned.
            base.Price = greeks.Price;
            base.Delta = greeks.Delta;
            base.Gamma = greeks.Gamma;
            base.Vega = greeks.Vega;
            base.Theta = greeks.Theta;
            base.Rho = greeks.Rho;
            this.ႨႼ();
            return greeks.IsValid;
        }

        public override double LowerBarrier
        {
            get
            {
                // The getter works out the lower barrier from both stored fields through MinimumOf
                // rather than returning m_lowerBarrier directly.
                return OptionCalcFutureBinomialCall.MinimumOf(this.m_lowerBarrier, this.m_upperBarrier, 387, 'ǉ');
            }
            set
            {
                // The caller's CalcEnabled is saved, switched off while the barriers are written,
                // and restored afterwards, so its earlier setting is kept whatever it was.
                bool calcEnabled = base.CalcEnabled;
                base.CalcEnabled = false;
                if (BarrierPricing2.IsValidInput(value, 'Ϋ', 945) && BarrierPricing2.IsValidInput(this.m_upperBarrier, 'Ϥ', 1022))
                {
                    // When both values pass validation, both base barriers are recomputed from the
                    // new value and the current upper barrier.
                    double lower = OptionCalcFutureBinomialCall.MinimumOf(value, this.m_upperBarrier, 109, '\'');
                    double upper = FXOptionCalcBinaryCall.Ⴃ(value, this.m_upperBarrier, 'ʬ', 656);
                    base.LowerBarrier = lower;
                    base.UpperBarrier = upper;
                }
                else
                {
                    // If either value fails validation, only the lower barrier is written and the
                    // pair is not worked out.
                    base.LowerBarrier = value;
                }
                base.CalcEnabled = calcEnabled;
            }
        }

        public override double UpperBarrier
        {
            get
            {
                return FXOptionCalcBinaryCall.Ⴃ(this.m_lowerBarrier, this.m_upperBarrier, 'Ǔ', 495);
            }
            set
            {
                bool calcEnabled = base.CalcEnabled;
                base.CalcEnabled = false;
                // Mirrors the LowerBarrier setter with the roles swapped: the pair comes from the
                // new value and the stored lower barrier, and an invalid pair writes only the
                // upper barrier.
                if (BarrierPricing2.IsValidInput(value, '<', 38) && BarrierPricing2.IsValidInput(this.m_lowerBarrier, 'Ɠ', 393))
                {
                    double lower = OptionCalcFutureBinomialCall.MinimumOf(value, this.m_lowerBarrier, 800, '\u036A');
                    double upper = FXOptionCalcBinaryCall.Ⴃ(value, this.m_lowerBarrier, '\u032B', 791);
                    base.LowerBarrier = lower;
                    base.UpperBarrier = upper;
                }
                else
                {
                    base.UpperBarrier = value;
                }
                base.CalcEnabled = calcEnabled;
            }
        }

        public override bool UseSimulatedGreeks
        {
            get
            {
                return this.simulatedGreeks;
            }
            set
            {
                this.simulatedGreeks = value;
            }
        }

        public override bool IsFX
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Sets up a continuous knock-in TOUCH exotic that is priced analytically, with simulated
        /// Greeks on and the default foreign rate.
        /// </summary>
        public FXOptionCalcDoubleTouch()
        {
            this.simulatedGreeks = true;
            base.m_class = OptionClass.SIN;
            base.m_series = OptionSeries.NONE;
            base.m_method = OptionCalcMethod.ANALYTIC;
            base.m_futureOption = false;
            this.m_exotic = true;
            this.m_barrierActive = BarrierActiveEnum.CONTINUOS;
            this.m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            this.m_exoticType = ExoticType.TOUCH;
            base.ForeignRiskFreeRate = OptionCalc.DEFAULT_FOREIGN_RISK_FREE_RATE;
        }

        /// <summary>
        /// After the base copy, the class, series, method and future flag are set again, and
        /// simulatedGreeks is taken from rhs.
        /// </summary>
        public FXOptionCalcDoubleTouch(FXOptionCalcDoubleTouch rhs) : base(rhs)
        {
            this.simulatedGreeks = true;
            base.m_class = OptionClass.SIN;
            base.m_series = OptionSeries.NONE;
            base.m_method = OptionCalcMethod.ANALYTIC;
            base.m_futureOption = false;
            this.simulatedGreeks = rhs.simulatedGreeks;
        }

        /// <summary>
        /// Returns a new instance built by the copy constructor from this one.
        /// </summary>
        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcDoubleTouch(this);
        }

        internal override void WriteTo(BinaryWriter bw)
        {
            // Serialization is handed to Ⴗ together with the writer.
            this.Ⴗ(bw, 881526241);
        }
    }
}
