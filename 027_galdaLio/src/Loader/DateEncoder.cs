using galdaLio.Options.FX;
using galdaLio.Strategies;

namespace Loader
{
    /// <summary>
    /// Moneyness model of a forward underlying: put-call parity over the two rates, as
    /// UnderlyingForward computes exp((r - rf) * 0.01 * T).
    /// </summary>
    internal sealed class DateEncoder : IOptionPosition
    {
        [System.Security.SecuritySafeCritical]
        static DateEncoder()
        {
            FXOptionBinaryCall.EnsureResolverRegistered();
        }

        public DateEncoder()
        {
        }

        public DateEncoder(DateEncoder source)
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
            return new DateEncoder(this);
        }

        public void Recalculate()
        {
            // ChartState's two-rate form: Volatility is the domestic and BreakEven the foreign rate, in percent.
            double discount = StrategySettings.ComputeExponential(-Volatility * 0.01 * Rho, 274, 297);
            double foreignGrowth = StrategySettings.ComputeExponential(BreakEven * 0.01 * Rho, 656, 683);
            double difference = Theta - Vega;
            Underlying = (Gamma * discount + difference) * foreignGrowth;
            Spread = Delta * (1d - 1d / foreignGrowth);
            Price = Spread;

            double ratio = (Delta / foreignGrowth - difference) / Gamma;
            Quantity = ratio > 0d
                ? -FXOptionEuropeanPutBarrierDoubleOut.ApplyLogCeilingTransform(ratio, 537, 594) / (0.01 * Rho)
                : double.NaN;
        }
    }
}
