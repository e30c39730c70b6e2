using galdaLio.Strategies;

namespace Loader
{
    /// <summary>
    /// Each greek, volatility, break-even and price is read and written through a property of its name; Underlying, Spread and Quantity have no setter.
    /// </summary>
    internal interface IOptionPosition
    {
        StrategyMoneynessMode Moneyness { get; }

        double Delta { get; set; }

        double Gamma { get; set; }

        double Theta { get; set; }

        double Vega { get; set; }

        double Rho { get; set; }

        double Volatility { get; set; }

        double BreakEven { get; set; }

        double Price { get; set; }

        double Underlying { get; }

        double Spread { get; }

        double Quantity { get; }

        /// <summary>
        /// Called after the setters so derived values reflect the values just written.
        /// </summary>
        void Recalculate();

        /// <summary>
        /// Returns a separate position, so a simulation can change values without touching the
        /// source.
        /// </summary>
        IOptionPosition Clone();
    }
}
