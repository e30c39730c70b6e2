using galdaLio.Options.FX;
using galdaLio.Strategies;

namespace Loader
{
    /// <summary>
    /// Moneyness model of a commodity underlying: put-call parity with the cost of carry at the rate.
    /// </summary>
    internal sealed class ThresholdHedgeParameters : IOptionPosition
    {
        [System.Security.SecuritySafeCritical]
        static ThresholdHedgeParameters()
        {
            FXOptionBinaryCall.EnsureResolverRegistered();
        }

        public ThresholdHedgeParameters()
        {
        }

        public ThresholdHedgeParameters(ThresholdHedgeParameters source)
        {
            Delta = source.Delta;
            Gamma = source.Gamma;
            Theta = source.Theta;
            Vega = source.Vega;
            Rho = source.Rho;
            Volatility = source.Volatility;
            BreakEven = source.BreakEven;
            Price = source.Price;
            Underlying = source.Underlying;
            Spread = source.Spread;
            Quantity = source.Quantity;
        }

        public StrategyMoneynessMode Moneyness
        {
            get => StrategyMoneynessMode.PUT_CALL_PARITY;
        }

        public double Delta { get; set; }

        public double Gamma { get; set; }

        public double Theta { get; set; }

        public double Vega { get; set; }

        public double Rho { get; set; }

        public double Volatility { get; set; }

        public double BreakEven { get; set; }

        public double Price { get; set; }

        public double Underlying { get; private set; }

        public double Spread { get; private set; }

        public double Quantity { get; private set; }

        public IOptionPosition Clone()
        {
            return new ThresholdHedgeParameters(this);
        }

        public void Recalculate()
        {
            // No file holds a commodity formula: GreeksSnapshot's, an underlying without dividends carried at the rate.
            double growth = StrategySettings.ComputeExponential(Volatility * 0.01 * Rho, 515, 568);
            double difference = Theta - Vega;
            Underlying = Gamma + difference * growth;
            Spread = Delta - (difference + Gamma / growth);
            Price = Spread;

            double ratio = (Delta - difference) / Gamma;
            Quantity = ratio > 0d
                ? -FXOptionEuropeanPutBarrierDoubleOut.ApplyLogCeilingTransform(ratio, 113, 58) / (0.01 * Rho)
                : double.NaN;
        }
    }
}
