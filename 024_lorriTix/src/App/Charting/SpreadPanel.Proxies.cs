// Proxies and decoder keys the order panel SpreadPanel.cs names and no file holds. The bodies follow its twin
// Cointegration.SpreadGridPanel (hidden columns skipped by column.Visible, rows matched by equal OrderId) and the proxy's
// name (the row-header proxy does what frmSpreadGridView.SetRowHeadersVisible does). The key classes are decoder keys
// (typeof) only.
using System;
using DevComponents.DotNetBar.SuperGrid;

namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlSpreadViewComplete
    {
        internal static void SetRowHeadersVisible<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel
        {
            panel.ShowRowHeaders = value;
        }
    }
}

namespace lorriTix
{
    public partial class JohansenCointegrationResults
    {
        internal static bool GuidsEqual(Guid first, Guid second, char key1, int key2)
        {
            return first == second;
        }
    }

    public partial class CointegrationPair
    {
        internal sealed class BuyTradeState
        {
        }
    }
}

namespace App.Charting
{
    internal sealed partial class SpreadChartView2
    {
        internal static bool IsGridElementVisible<T0>(T0 element, int key1, int key2) where T0 : GridElement
        {
            return element.Visible;
        }
    }

    internal static partial class BacktestRunner
    {
        internal sealed class IdentityHolder
        {
        }
    }

    internal sealed partial class SpreadPanel
    {
        internal sealed class ResourceKey
        {
        }
    }
}
