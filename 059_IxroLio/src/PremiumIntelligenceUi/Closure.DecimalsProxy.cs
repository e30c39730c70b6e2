// Proxy wrapper that the strategy evaluator's pieces (PayoffChartPanel.AxisDisplay/.DisplayRefresh) calls and no file holds:
// the security's price decimals, which Security holds as PriceDecimalDigits; the trailing arguments are obfuscation and
// are ignored.
using galdaLio;

namespace IxroLio.Tools
{
    public partial class ctlVolatilityCalculator
    {
        internal static int GetSecurityDecimals<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return security.PriceDecimalDigits;
        }
    }
}
