/*
 * Plugs a European FX binary put into the OptionCalc framework. CalculateMethod hands the stored
 * inputs to BinaryPricing.CalculateGreeks, copies price and Greeks onto the base properties, and
 * then calls PostCalculate. The barrier properties map the lower barrier onto the strike and fix
 * the upper one at 0. The static helpers at the end act only when their two keys XOR to a set
 * value.
 */
using DataFeed;
using OptionPricing;
using elbeRen.ExoticInferfaces;
using elbeRen.FX.BAW;
using elbeRen.FX.BlackScholes;
using elbeRen.Shared;
using System;
using System.IO;
using System.Security;
namespace elbeRen.FX.Binary
{
    public class FXOptionCalcBinaryPut : OptionCalc
    {
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            return BinaryPricing.BinaryPayoff(Strike, underlyingPrice);
        }

        protected override bool CalculateMethod()
        {
            // The foreign rate is multiplied by 100 because CalculateGreeks scales it back by
            // 0.01. The domestic rate goes through unchanged, and m_barrierForeignDomestic selects
            // the payment currency.
            BinaryPricing.PricingResult fxBinaryCCalc = BinaryPricing.CalculateGreeks(m_underlyingPrice, m_strike, m_LLRiskFreeRate, m_LLForeignRiskFreeRate * 100.0, m_yearsToExpiry, Volatility, m_deltaConvention, m_premiumConvention, m_barrierForeignDomestic);
            Price = fxBinaryCCalc.Price;
            Delta = fxBinaryCCalc.Delta;
            Gamma = fxBinaryCCalc.Gamma;
            Vega = fxBinaryCCalc.Vega;
            Theta = fxBinaryCCalc.Theta;
            Rho = fxBinaryCCalc.Rho;
            // Runs after all six values are assigned, including when the result is invalid and
            // they are all 0.
            PostCalculate();
            return fxBinaryCCalc.IsValid;
        }

        /// <summary>
        /// Lower barrier and strike are one value; setting either changes both.
        /// </summary>
        public override double LowerBarrier
        {
            get
            {
                return Strike;
            }
            set
            {
                Strike = value;
            }
        }

        /// <summary>
        /// Fixed at 0; assignments are discarded.
        /// </summary>
        public override double UpperBarrier
        {
            get
            {
                return 0.0;
            }
            set
            {
            }
        }

        public override bool UseSimulatedGreeks
        {
            get
            {
                return useSimulatedGreeks;
            }
            set
            {
                useSimulatedGreeks = value;
            }
        }

        public override bool IsFX => true;

        /// <summary>
        /// Starts true; the copy constructor carries it over.
        /// </summary>
        private bool useSimulatedGreeks = true;

        public FXOptionCalcBinaryPut()
        {
            m_class = OptionClass.European;
            m_series = OptionSeries.Put;
            m_method = OptionCalcMethod.Analytic;
            m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.MATURITY;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            m_exoticType = ExoticType.BINARY;
            ForeignRiskFreeRate = OptionCalc.DEFAULT_FOREIGN_RISK_FREE_RATE;
        }

        public FXOptionCalcBinaryPut(FXOptionCalcBinaryPut rhs)
            : base(rhs)
        {
            // The exotic, barrier and foreign-rate settings of the default constructor are not set
            // again here and come only from base(rhs).
            m_class = OptionClass.European;
            m_series = OptionSeries.Put;
            m_method = OptionCalcMethod.Analytic;
            m_futureOption = false;
            useSimulatedGreeks = rhs.useSimulatedGreeks;
        }

        public override OptionCalc CreateCopy()
        {
            return new FXOptionCalcBinaryPut(this);
        }

        internal override void SerializeTo(BinaryWriter writer)
        {
            WriteBase(writer, 891385955);
        }

        [SecuritySafeCritical]
        internal static double NormalizeValue(double value, int key1, int key2)
        {
            // Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes 4.
            if ((key2 ^ key1) == 47)
            {
                return Math.Round(value);
            }
            return value;
        }

        [SecuritySafeCritical]
        internal static int ReadInt<TReader>(TReader reader, int key1, int key2) where TReader : BinaryReader
        {
            // Reads four bytes only when the keys XOR to 20; otherwise it consumes nothing and
            // returns 9.
            if ((key2 ^ key1) == 20)
            {
                return reader.ReadInt32();
            }
            return 9;
        }

        [SecuritySafeCritical]
        internal static DateTime TruncateToDate(ref DateTime value, char key1, int key2)
        {
            // Strips the time of day when the keys XOR to 81, else returns DateTime.MinValue. The
            // ref argument itself is never modified.
            if ((key2 ^ key1) == 81)
            {
                return value.Date;
            }
            return default(DateTime);
        }
    }
}
