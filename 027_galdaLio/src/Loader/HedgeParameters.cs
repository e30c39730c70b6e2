using galdaLio.Options.FX;
using galdaLio.Strategies;

namespace Loader
{
    /// <summary>
    /// Moneyness model of a bond underlying: put-call parity with the cost of carry at the rate.
    /// </summary>
    internal sealed class HedgeParameters : IOptionPosition
    {
        [System.Security.SecuritySafeCritical]
        static HedgeParameters()
        {
            FXOptionBinaryCall.EnsureResolverRegistered();
        }

        public HedgeParameters()
        {
        }

        public HedgeParameters(HedgeParameters source)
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
            return new HedgeParameters(this);
        }

        public void Recalculate()
        {
            // No file holds a bond formula: GreeksSnapshot's, an underlying without dividends carried at the rate.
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

        internal static System.DateTime GetBarDate<T0>(T0 bar, char key1, int key2) where T0 : DataFeed.BarInterface => bar.Date;
    }
}
