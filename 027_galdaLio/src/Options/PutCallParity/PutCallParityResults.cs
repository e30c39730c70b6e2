using System;

namespace galdaLio.Options.PutCallParity
{
    /// <summary>
    /// Result of a put-call parity check; valid only while Parity is a finite, non-zero number.
    /// </summary>
    public class PutCallParityResults
    {
        private double _parity = double.NaN;
        private double _theoreticalDividends;
        /// <summary>
        /// LastToParityDifference and ImpliedRiskFreeRate are kept in this block's lower and upper
        /// bounds.
        /// </summary>
        private Loader.TradePosition.HedgeSettingsBlock _bounds = new Loader.TradePosition.HedgeSettingsBlock();

        public double Parity
        {
            get => _parity;
            set => _parity = value;
        }

        public double LastToParityDifference
        {
            get => _bounds.LowerBound;
            set => _bounds.LowerBound = value;
        }

        public double TheoreticalDividends
        {
            get => _theoreticalDividends;
            set => _theoreticalDividends = value;
        }

        public double ImpliedRiskFreeRate
        {
            get => _bounds.UpperBound;
            set => _bounds.UpperBound = value;
        }

        public bool IsValid
        {
            get
            {
                if (!double.IsNaN(Parity) && !double.IsInfinity(Parity))
                {
                    // Zero, or a value no larger than double.Epsilon, counts as no result, so the
                    // NaN default stays invalid.
                    return Math.Abs( Parity) > double.Epsilon;
                }

                return false;
            }
        }

        /// <summary>
        /// Copies the four values into a new instance, so the copy gets its own bounds block.
        /// </summary>
        public PutCallParityResults Clone()
        {
            return new PutCallParityResults
            {
                Parity = Parity,
                LastToParityDifference = LastToParityDifference,
                TheoreticalDividends = TheoreticalDividends,
                ImpliedRiskFreeRate = ImpliedRiskFreeRate
            };
        }
    }
}
