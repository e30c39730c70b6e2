using galdaLio.Strategies;

namespace Loader
{
    /// <summary>
    /// Each greek, volatility, break-even and price is read through a getter and written through an
    /// overload of the same name; Underlying, Spread and Quantity have no setter.
    /// </summary>
    internal interface IOptionPosition
    {
        StrategyMoneynessMode Moneyness();

        double Delta();

        void Delta(double value);

        double Gamma();

        void Gamma(double value);

        double Theta();

        void Theta(double value);

        double Vega();

        void Vega(double value);

        double Rho();

        void Rho(double value);

        double Volatility();

        void Volatility(double value);

        double BreakEven();

        void BreakEven(double value);

        double Price();

        void Price(double value);

        double Underlying();

        double Spread();

        double Quantity();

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
