/*
 * Holds small helper classes that each add a stored amount to the given number and return the sum;
 * the string argument plays no part in any result.
 */
namespace PortfolioCharts
{
    using IxroLio.UI;

    internal sealed partial class ChartExportControl : AbstractPartControl
    {
        internal sealed partial class Accumulator
        {
            internal double ComputeSum(string m, double n) { return n + Offset; }
            /// <summary>
            /// Returns the same value as ComputeSum; for example, n of 2 with Offset 3 gives 5.
            /// </summary>
            internal double AddOffset(string m, double n) { return n + Offset; }
        }
        private sealed class Adder
        {
            /// <summary>
            /// Starts at zero, so Add2 returns n unchanged until this is set.
            /// </summary>
            public double Addend;
            internal double Add2(string m, double n) { return n + Addend; }
        }
        private sealed class LabelEntry
        {
            public double Amount;
            internal double AddAmount(string m, double n) { return n + Amount; }
        }
    }
}
