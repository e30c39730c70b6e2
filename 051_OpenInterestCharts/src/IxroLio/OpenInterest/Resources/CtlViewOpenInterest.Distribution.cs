// Written: the proxies that the open interest distribution chart (Charts/CtlDistribution) and the view
// (Views/CtlViewOpenInterest) call and no file holds. Each does what its name and arguments say; the trailing char/int
// arguments are obfuscation and are ignored.
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.OpenInterest.Resources
{
    internal static partial class CtlViewOpenInterest
    {
        internal static object GetElementTag<T0>(T0 element, int key1, int key2) where T0 : ChartElement { return element.Tag; }

        internal static partial class ControlHelpers
        {
            // The underlying's price of the given kind, as 048's twin of the view passes it to frmAcquisitionParams.
            internal static double GetProfitLoss<T0>(T0 security, ProfitLossPrice priceType, char key1, char key2) where T0 : Security { return security.GetProfitLossPrice(priceType); }

            internal static string FormatText<T0, T1>(T0 format, T1 arg0, int key1, int key2) where T0 : class { return string.Format((string)(object)format, arg0); }
        }
    }

    internal sealed partial class CtlTradingClassExpiry
    {
        internal sealed partial class AssemblyResolver
        {
            // The underlying that fetches the open interest from the market, as 048's twin of the view fetches its gamma
            // exposure from the strategy's user-defined main underlying.
            internal static Underlying GetOpenInterestProvider(StrategyContext strategy) { return strategy.UserDefinedMainUnderlying; }
        }
    }
}

namespace IxroLio.OpenInterest.Views
{
    public partial class CtlViewOpenInterest
    {
        // The view's progress post calls IsControlUsable without its keys before it posts to the view: it leaves when
        // the view is going away, as the view's own posting step UpdateCharts (.5) checks (Disposing || IsDisposed).
        internal static bool IsControlUsable<T0>(T0 control) where T0 : Control { return control.Disposing || control.IsDisposed; }
    }
}
