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
    // Proxy wrappers the hedging controls call on this class (not in the source; written by H4).
    internal sealed partial class SecurityChartView
    {
        internal sealed partial class HistoryLoader
        {
            // The body is in no file of the tree; written as the least its callers need (H4).
            private void UpdateChart()
            {
            }
        }

        internal static int GetAutoHedgeInterval(StrategySettings settings, int key1, int key2)
        {
            return settings.AutoHedgeIntervalSeconds;
        }

        // Key-switched: the pointer's x for the cursor (351), the wheel's delta for the zoom step (19, divided by 120).
        internal static int GetMouseValue(MouseEventArgs e, int key1, char key2)
        {
            if (key1 == 351)
                return e.X;
            if (key1 == 19)
                return e.Delta;
            return 0;
        }

        internal static SelectedElementCollection GetSelectedElements(SuperGridControl grid, char key1, int key2)
        {
            return grid.PrimaryGrid.GetSelectedRows();
        }

        internal static void SetChartSize(Chart chart, Size size, char key1, int key2)
        {
            chart.Size = size;
        }

        internal static Form ShowTaskDialog<TOwner, TMessage, TTitle>(TTitle title, TMessage message, bool flag, TOwner owner, char key1, int key2) where TOwner : IWin32Window where TMessage : class where TTitle : class
        {
            return beeUI.beeDialogs.ShowTaskMessage(title as string, message as string, flag, owner) as Form;
        }

        // Not pinned by any caller: which value of a history entry it reads is in no file.
        internal static double GetPortfolioDelta(object entry, int key1, int key2)
        {
            return 0.0;
        }
    }
}
