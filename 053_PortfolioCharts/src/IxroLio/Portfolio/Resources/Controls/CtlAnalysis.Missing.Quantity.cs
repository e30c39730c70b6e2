using galdaLio;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The position quantity its cash-flow fill reads, which no file holds.
    internal static partial class CtlAnalysis
    {
        internal static double GetQuantity<T0>(T0 security, char key1, int key2) where T0 : Security
        {
            return security.Quantity;
        }
    }
}
