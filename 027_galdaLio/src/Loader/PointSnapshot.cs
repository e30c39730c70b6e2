using System;

using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Resources;
using galdaLio.Strategies;

using DataFeed;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace Loader
{
    internal sealed class PointSnapshot : IOptionPosition
    {
        private double gamma;
        private double breakEven;
        private double underlying;
        private double spread;
        private PortfolioDataTooltip.GreekState greekState = new PortfolioDataTooltip.GreekState();

        [System.Security.SecuritySafeCritical]
        static PointSnapshot()
        {
            FXOptionBinaryCall.EnsureResolverRegistered();
        }

        public PointSnapshot()
        {
        }

        public PointSnapshot(PointSnapshot source)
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
            get { return StrategyMoneynessMode.THEORETICAL_DIVIDENDS; }
        }

        public double Delta
        {
            get { return greekState.Delta; }
            set { greekState.Delta = value; }
        }

        public double Gamma
        {
            get { return gamma; }
            set { gamma = value; }
        }

        public double Theta
        {
            get { return greekState.Theta; }
            set { greekState.Theta = value; }
        }

        public double Vega
        {
            get { return greekState.Vega; }
            set { greekState.Vega = value; }
        }

        public double Rho
        {
            get { return greekState.Rho; }
            set { greekState.Rho = value; }
        }

        public double Volatility
        {
            get { return greekState.Volatility; }
            set { greekState.Volatility = value; }
        }

        public double BreakEven
        {
            get { return breakEven; }
            set { breakEven = value; }
        }

        public double Price
        {
            get { return greekState.Price; }
            set { greekState.Price = value; }
        }

        public double Underlying
        {
            get { return underlying; }
            private set { underlying = value; }
        }

        public double Spread
        {
            get { return spread; }
            private set { spread = value; }
        }

        public double Quantity
        {
            get { return greekState.Quantity; }
            private set { greekState.Quantity = value; }
        }

        public IOptionPosition Clone()
        {
            return new PointSnapshot(this);
        }

        public override string ToString()
        {
            return FXOptionFendetixBlackScholesPut.DecodeLookupString(2, typeof(WarrantCall), 1921023427);
        }

        public void Recalculate()
        {
            Spread = Delta - (Theta - Vega + Gamma);
            Price = Spread;
            Underlying = Delta - Spread;

            double ratio = Underlying / Delta;
            Quantity = ratio > 0d
                ? FXOptionEuropeanPutBarrierDoubleOut.ApplyLogCeilingTransform(ratio, 723, 664) / (0.01 * Rho)
                : double.NaN;
        }

        [System.Security.SecuritySafeCritical]
        internal static string ConvertToString<T0>(T0 value, short keyA, int keyB)
        {
            if ((keyB ^ keyA) != 48)
            {
                return null;
            }

            return value.ToString();
        }

        [System.Security.SecuritySafeCritical]
        internal static Background GetBackground<T0>(T0 style, char keyA, char keyB) where T0 : VisualStyle
        {
            if ((keyB ^ keyA) != 52)
            {
                return null;
            }

            return style.Background;
        }

        [System.Security.SecuritySafeCritical]
        internal static void FillBar<T0>(T0 bar, DateTime time, double open, double high, double low, double close, double volume, long openInterest, short keyA, int keyB) where T0 : BarInterface
        {
            if ((keyA ^ keyB) == 120)
            {
                bar.SetValues(time, open, high, low, close, volume, openInterest);
            }
        }
    }
}
