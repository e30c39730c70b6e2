using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal sealed partial class HedgeSettingsControl
    {
        // The body is in no file of the tree; this is the least its callers need.
        private void UI_updRowHeaderSecurity(GridRow row, Security security)
        {
        }

        internal static HedgeFrequency GetHedgeFrequency<T0>(T0 settings, char key1, int key2) where T0 : StrategySettings
        {
            return settings.HedgeFrequency;
        }

        internal static TableLayoutRowStyleCollection GetRowStyles(TableLayoutPanel layout, int key1, int key2)
        {
            return layout.RowStyles;
        }

        internal static bool RemoveTrade(TradeList list, Trade trade, bool dispose, int key1, char key2)
        {
            list.RemoveTrade(trade, dispose);
            return true;
        }
    }
}
