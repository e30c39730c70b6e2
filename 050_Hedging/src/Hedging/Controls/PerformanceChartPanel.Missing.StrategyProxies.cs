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
    internal sealed partial class PerformanceChartPanel
    {
        internal static object AddOptionToStrategy(StrategyContext context, Underlying underlying, OptionChainElement element, bool autoStartRealTime, bool hidden, char key1, char key2)
        {
            return context.AddOption(underlying, element, autoStartRealTime, hidden);
        }

        internal static object GetNewValue(GridCellValueChangedEventArgs e, int key1, int key2)
        {
            return e.NewValue;
        }

        internal static Guid GetTradeId(Trade trade, int key1, int key2)
        {
            return trade.ObjectID;
        }

        internal static bool SaveStrategyToFile(StrategyContext strategy, string fileName, bool verify, bool compressed, bool fileSystemLock, char key1, int key2)
        {
            return strategy.SaveToFile(fileName, verify, compressed, fileSystemLock);
        }

        internal static void SetColumnAutoSizeMode(GridPanel panel, ColumnAutoSizeMode mode, int key1, int key2)
        {
            panel.ColumnAutoSizeMode = mode;
        }

        internal static void SetFilterLevel(GridPanel panel, FilterLevel level, char key1, char key2)
        {
            panel.FilterLevel = level;
        }

        internal static void SetHighlightState(CtlStrategyPropertiesHorizontal properties, bool highlight, int key1, int key2)
        {
            properties.Highlight = highlight;
        }

        internal static void SetSuspended(StrategyContext strategy, bool suspended, int key1, char key2)
        {
            strategy.Suspended = suspended;
        }
    }
}
