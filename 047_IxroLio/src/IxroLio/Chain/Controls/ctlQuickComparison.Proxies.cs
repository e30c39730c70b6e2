using System.Drawing;
using System.Globalization;
using System.Resources;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.Chain.Controls
{
    public partial class ctlQuickComparison
    {

        // One proxy for several values: key ^ salt picks the member (the same pair gives the same
        // member at every call site, e.g. the chain's theta, delta and time value columns).
        internal static double GetSecurityValue<T0>(T0 security, int key, int salt) where T0 : galdaLio.Security
        {
            switch (key ^ salt)
            {
                case 93: return security.ProfitLossPriceValue;
                case 94: return security.Quantity;
                case 95: return security.Theta;
                case 96: return security.Delta;
                case 97: return security.TimeValue;
            }
            return double.NaN;
        }

        internal static Underlying GetMainUnderlying<T0>(T0 context, int key = 0, char salt = '\0') where T0 : StrategyContext
        {
            return context.MainUnderlying;
        }

        internal static OptionChain GetOptionsChain<T0>(T0 underlying, int key = 0, char salt = '\0') where T0 : Underlying
        {
            return underlying.OptionsChain;
        }

        internal static CustomCollection<GridElement> GetGridRows<T0>(T0 container, char salt, int key) where T0 : GridContainer
        {
            return container.Rows;
        }

        internal static CultureInfo GetInvariantCulture(char salt, int key)
        {
            return CultureInfo.InvariantCulture;
        }

        // key ^ salt picks the member, named by the chain column it fills (ctlChain): 91 the
        // contract daily time value, 92 the average load price.
        internal static double GetSecurityPrice<T0>(T0 security, char key, int salt) where T0 : galdaLio.Security
        {
            switch (key ^ salt)
            {
                case 91: return security.ContractDailyTimeValue;
                case 92: return security.AverageLoadPrice;
            }
            return double.NaN;
        }
    }
}
