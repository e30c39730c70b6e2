using System.Threading;

using calneVo;
using galdaLio.Analysis;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using beeTheoreticals;

using DataFeed;

namespace Loader
{
    internal sealed class DerivedPointSnapshot : IOptionPosition
    {
        private double theta;
        private double vega;
        private double volatility;
        private double spread;
        private double quantity;
        private FXOptionCallWindowBarrierDownOut.RiskSlots riskSlots;

        [System.Security.SecuritySafeCritical]
        static DerivedPointSnapshot()
        {
            FXOptionBinaryCall.EnsureResolverRegistered();
        }

        public DerivedPointSnapshot()
        {
        }

        public DerivedPointSnapshot(DerivedPointSnapshot source)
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
            get { return StrategyMoneynessMode.PUT_CALL_PARITY; }
        }

        public double Delta
        {
            get { return riskSlots.Slot1; }
            set { riskSlots.Slot1 = value; }
        }

        public double Gamma
        {
            get { return riskSlots.Slot2; }
            set { riskSlots.Slot2 = value; }
        }

        public double Theta
        {
            get { return theta; }
            set { theta = value; }
        }

        public double Vega
        {
            get { return vega; }
            set { vega = value; }
        }

        public double Rho
        {
            get { return riskSlots.Slot3; }
            set { riskSlots.Slot3 = value; }
        }

        public double Volatility
        {
            get { return volatility; }
            set { volatility = value; }
        }

        public double BreakEven
        {
            get { return riskSlots.Slot4; }
            set { riskSlots.Slot4 = value; }
        }

        public double Price
        {
            get { return riskSlots.Slot5; }
            set { riskSlots.Slot5 = value; }
        }

        public double Underlying
        {
            get { return riskSlots.Slot6; }
            private set { riskSlots.Slot6 = value; }
        }

        public double Spread
        {
            get { return spread; }
            private set { spread = value; }
        }

        public double Quantity
        {
            get { return quantity; }
            private set { quantity = value; }
        }

        public IOptionPosition Clone()
        {
            return new DerivedPointSnapshot(this);
        }

        public override string ToString()
        {
            return FXOptionFendetixBlackScholesPut.DecodeLookupString(4, typeof(DerivedPointSnapshot), 1921023381);
        }

        public void Recalculate()
        {
            Underlying = Gamma + (Theta - Vega);
            Spread = 0d;
            Price = 0d;

            double ratio = Underlying / Delta;
            Quantity = ratio > 0d
                ? FXOptionEuropeanPutBarrierDoubleOut.ApplyLogCeilingTransform(ratio, 104, 35) / (0.01 * Rho)
                : double.NaN;
        }

        [System.Security.SecuritySafeCritical]
        internal static void BuildMergedSurfaces<T0>(T0 surfaces, char keyA, char keyB) where T0 : TheoreticalSurfacesCollection
        {
            if ((keyA ^ keyB) == 26)
            {
                surfaces.CreatedMergedSurfaces();
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetMinimum<T0>(T0 costs, char keyA, char keyB) where T0 : BrokerCosts
        {
            if ((keyB ^ keyA) != 96)
            {
                return 0.31405435308219326;
            }

            return costs.Min;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool ConfirmOrder<T0>(T0 request, double price, ref bool confirmed, short keyA, char keyB) where T0 : OrderRequest
        {
            if ((keyA ^ keyB) != 63)
            {
                return true;
            }

            return FrmOrderConfirmation.AskOrderConfirm(request, price, ref confirmed);
        }

        [System.Security.SecuritySafeCritical]
        internal static int NextId(ref int counter, int fallback, char key)
        {
            if ((fallback ^ key) != 83)
            {
                return fallback;
            }

            return Interlocked.Increment(ref counter);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRiskMetrics<T0>(T0 point, double value, int keyA, short keyB) where T0 : AnalysisPointData
        {
            switch ((keyB ^ keyA) - 60)
            {
                case 0:
                    point.RiskFreeRate = value;
                    break;
                case 1:
                    point.Vomma = value;
                    break;
                case 2:
                    point.TimeValue = value;
                    break;
                case 3:
                    point.GammaPercent = value;
                    break;
                case 4:
                    point.ThetaPercent = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCharm<T0>(T0 point, double value, char keyA, short keyB) where T0 : AnalysisPointData
        {
            if ((keyB ^ keyA) == 58)
            {
                point.Charm = value;
            }
        }
    }
}
