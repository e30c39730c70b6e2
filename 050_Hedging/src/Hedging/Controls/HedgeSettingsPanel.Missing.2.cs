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
    internal sealed partial class HedgeSettingsPanel
    {
        internal static object GetUnderlying(IDataFeed dataFeed, SymbolSelection selection, char key1, int key2)
        {
            return StrategyContext.CreateUnderlying(dataFeed, selection);
        }

        internal static void SetAxisTitle(Axis axis, string title, char key1, int key2)
        {
            axis.Title = title;
        }

        internal static void SetDataPointEmpty(DataPoint point, bool empty, int key1, int key2)
        {
            point.IsEmpty = empty;
        }

        internal static void SetLicenseKey(SuperGridControl grid, string key, int key1, int key2)
        {
            grid.LicenseKey = key;
        }

        internal static void SetRowCount(TableLayoutPanel layout, int count, char key1, char key2)
        {
            layout.RowCount = count;
        }

        internal static void SetWatermarkText(GridGroupByRow row, string text, char key1, char key2)
        {
            row.WatermarkText = text;
        }

        // These bodies are not pinned by any caller (no name, argument, result use or twin says what they do).
        internal static void EnsureResourceResolver()
        {
        }

        internal static void ResetInput(Control input, int key1, char key2)
        {
        }
    }
}
