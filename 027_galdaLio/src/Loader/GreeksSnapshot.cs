using galdaLio.Options.FX;
using galdaLio.Resources;
using galdaLio.Strategies;

namespace Loader
{
    /// <summary>
    /// Position-like snapshot whose Recalculate turns parity inputs into Underlying, Spread and
    /// Quantity.
    /// </summary>
    internal sealed partial class GreeksSnapshot : IOptionPosition
    {
        private double _gamma;
        private double _rho;
        private double _spread;
        private double _quantity;
        private PortfolioDataTooltip.GreekState _state = new PortfolioDataTooltip.GreekState();

        public GreeksSnapshot()
        {
        }

        /// <summary>
        /// Underlying, Spread and Quantity have private setters, so this copy is the only way to
        /// carry them over.
        /// </summary>
        public GreeksSnapshot(GreeksSnapshot source)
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

        public double Delta
        {
            get => _state.Delta;
            set => _state.Delta = value;
        }

        public double Gamma
        {
            get => _gamma;
            set => _gamma = value;
        }

        public double Theta
        {
            get => _state.Theta;
            set => _state.Theta = value;
        }

        public double Vega
        {
            get => _state.Vega;
            set => _state.Vega = value;
        }

        public double Rho
        {
            get => _rho;
            set => _rho = value;
        }

        public double Volatility
        {
            get => _state.Volatility;
            set => _state.Volatility = value;
        }

        public double BreakEven
        {
            get => _state.BreakEven;
            set => _state.BreakEven = value;
        }

        public double Price
        {
            get => _state.Price;
            set => _state.Price = value;
        }

        public double Underlying
        {
            get => _state.Underlying;
            private set => _state.Underlying = value;
        }

        public double Spread
        {
            get => _spread;
            private set => _spread = value;
        }

        public double Quantity
        {
            get => _quantity;
            private set => _quantity = value;
        }

        public IOptionPosition Clone()
        {
            return new GreeksSnapshot(this);
        }

        public override string ToString()
        {
            return FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof(galdaLio.Underlyings.Underlying), 1921023650);
        }

        public void Recalculate()
        {
            // Volatility and Rho are scaled by 0.01 each before they are multiplied.
            double discount = StrategySettings.ComputeExponential(Volatility * 0.01 * Rho, 515, 568);
            double inverseDiscount = 1d / discount;
            double difference = Theta - Vega;

            // Underlying and Spread must be set before Price, which is then overwritten with
            // Spread.
            Underlying = Gamma + difference * discount;
            Spread = Delta - (difference + Gamma * inverseDiscount);
            Price = Spread;

            // Gamma of zero makes this ratio infinite or NaN, and neither passes the check below.
            double ratio = (Delta - difference) / Gamma;
            // Quantity is NaN unless the ratio is positive, so a zero or negative ratio never
            // reaches the transform; Rho of zero divides by zero.
            Quantity = ratio > 0d
                ? -FXOptionEuropeanPutBarrierDoubleOut.ApplyLogCeilingTransform(ratio, 113, 58) / (0.01 * Rho)
                : double.NaN;
        }
    }
}
