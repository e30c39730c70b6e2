// Missing proxy wrappers called by the chart order panel (ChartOrderPanel.cs, ChartOrderPanel.Designer.cs): each does what
// its name says, its trailing keys are ignored; GetStringC/D/E/F/N/O read the part's string resources, which are not in the source.
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace App.Trading
{
    internal sealed partial class ScopeMarkerAttribute
    {
        internal static int GetSelectedIndex<T0>(T0 list, int key, char check) where T0 : ListControl => list.SelectedIndex;
    }

    internal sealed partial class OrderAmountRequest
    {
        internal static Control GetControlParent<T0>(T0 control, int key, int check) where T0 : Control => control.Parent;

        internal static double GetStopLossAmount<T0>(T0 parameters, int key, int check) where T0 : ChartOrderParameters => parameters.BracketStopLossPriceAmount;

        internal static double GetTakeProfitAmount<T0>(T0 parameters, int key, int check) where T0 : ChartOrderParameters => parameters.BracketTakeProfitPriceAmount;
    }

    internal sealed partial class OptionChainForm
    {
        internal static double GetInputValue<T0>(T0 input, char key, int check) where T0 : DoubleInput => input.Value;
    }

    internal sealed partial class LoginPanel
    {
        internal static void SetClientSize<T0>(T0 control, Size size, int key, char check) where T0 : Control => control.ClientSize = size;

        internal static Tick GetTickFromCache<T0>(T0 symbol, int key, char check) where T0 : class => TickCache.GetCacheDataByKey(symbol as string);
    }

    internal sealed partial class KeyValueGridControl
    {
        internal static bool IsPanelExpanded<T0>(T0 panel, int key, char check) where T0 : ExpandablePanel => panel.Expanded;

        internal static bool AreSymbolsEqual<T0, T1>(T0 first, T1 second, char key, char check) where T0 : SymbolSelection where T1 : SymbolSelection => first == second;
    }

    internal sealed partial class TradingSessionSelection
    {
        internal static object GetSelectedItem<T0>(T0 combo, int key, int check) where T0 : ComboBox => combo.SelectedItem;

        internal static void RefreshControl<T0>(T0 control, int key, char check) where T0 : Control => control.Refresh();
    }
}

namespace Fendetix.Resources
{
    internal sealed partial class Fendetix
    {
        internal static string GetStringC() => "";

        internal static string GetStringD() => "";

        internal static string GetStringE() => "";

        internal static string GetStringF() => "";

        internal static string GetStringN() => "";

        internal static string GetStringO() => "";
    }
}
