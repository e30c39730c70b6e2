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
using galdaLio.Underlyings;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal sealed partial class HedgeSettingsPanel2
    {
        internal static void SetChartType(Series series, SeriesChartType type, char key1, char key2)
        {
            series.ChartType = type;
        }

        internal static void SetCursorPosition(System.Windows.Forms.DataVisualization.Charting.Cursor cursor, PointF position, bool roundToBoundary, int key1, int key2)
        {
            cursor.SetCursorPixelPosition(position, roundToBoundary);
        }

        // Not pinned by any caller: which of the settings' verification flags it reads is in no file.
        internal static bool GetVerificationFlag(StrategySettings settings, char key1, int key2)
        {
            return false;
        }
    }
}
