using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal sealed partial class StrategySettingsPanel
    {
        internal static bool IsControlReady<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            return control.IsDisposed;
        }

        // Key-switched: the currency the chart formats amounts in (202), the security's name in the log lines.
        internal static string GetSecurityLabel(Security security, int key1, int key2)
        {
            if (key1 == 202)
                return security.CurrencySymbol;
            return security.Name;
        }
    }
}
