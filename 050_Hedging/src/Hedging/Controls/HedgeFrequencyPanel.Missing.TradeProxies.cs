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
    sealed partial class HedgeFrequencyPanel
    {
        internal static void ApplyRedrawFlags(AbstractPartControl part, bool value, char key1, char key2)
        {
            part.FullRedrawRequired = value;
        }

        internal static bool CancelTrade(Trade trade, int key1, int key2)
        {
            return trade.Cancel();
        }

        internal static void CreateGridRowCells<T0, T1>(T0 row, T1 panel, int key1, char key2) where T0 : GridRow where T1 : GridPanel
        {
            for (int i = row.Cells.Count; i < panel.Columns.Count; i++)
                row.Cells.Add(new GridCell());
        }

        internal static Trade FindTradeById(TradeList trades, Guid id, int key1, char key2)
        {
            return trades.FindTrade(id);
        }

        internal static void SetGridElementTag(GridElement element, object tag, int key1, int key2)
        {
            element.Tag = tag;
        }
    }
}
