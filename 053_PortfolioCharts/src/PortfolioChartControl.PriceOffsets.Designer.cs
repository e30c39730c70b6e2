namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Offsets of a single option position.
        /// </summary>
        internal sealed partial class PriceOffsets
        {
            public double BaseOffset;
            public double AdjustedOffset;

            public PriceOffsets()
            {
            }

            internal double ApplyBaseOffset(string m, double as1)
            {
                return as1 + BaseOffset;
            }

            internal double AddAdjustedOffset(string m, double as1)
            {
                return as1 + AdjustedOffset;
            }

            internal double AddAdjustedValue(string m, double as1)
            {
                return as1 + AdjustedOffset;
            }
        }

        internal sealed class RateState
        {
            public double Rate;

            public RateState()
            {
            }

            internal double ApplyRate(string m, double as1)
            {
                return as1 + Rate;
            }
        }

        internal sealed class AmountState
        {
            public double Amount;

            public AmountState()
            {
            }

            internal double ComputeTotal(string m, double as1)
            {
                double num = as1;
                double num2 = Amount;
                return num + num2;
            }
        }
    }
}
