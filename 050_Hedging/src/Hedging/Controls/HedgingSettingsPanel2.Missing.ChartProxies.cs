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
    internal sealed partial class HedgingSettingsPanel2
    {
        internal static string FormatString(string format, object arg0, object arg1, object arg2, char key1, char key2)
        {
            return string.Format(format, arg0, arg1, arg2);
        }

        internal static StripLinesCollection GetChartStripLines(Axis axis, int key1, int key2)
        {
            return axis.StripLines;
        }

        internal static string GetCurrencySymbol<T0>(T0 strategy, int key1, char key2) where T0 : StrategyContext
        {
            return strategy.CurrencySymbol;
        }

        internal static void LogError<T0, T1>(T1 logger, T0 message, int key1, int key2) where T1 : zalneBex.Logger
        {
            logger.Error(message);
        }
    }
}
