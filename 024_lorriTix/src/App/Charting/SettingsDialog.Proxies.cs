// Obfuscation proxies that the monitor's settings dialog chain (AssetGridPanel*.cs, StrategySnapshot.cs, SpreadChartView2.cs in
// App/Charting) names on other classes and that no file holds; the trailing key arguments are ignored.
using System;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;

namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlSpreadViewTechnical_it
    {
        // The cell of the row under the column whose id is the key (beeSuperGrid.GetCell), as 027's twin proxy of this name does.
        internal static GridCell FindGridCell<T0, T1, T2>(T0 grid, T2 row, T1 key, int key1, char key2) where T0 : beeUI.beeSuperGrid where T2 : GridRow
        {
            return grid.GetCell(row, (object)key) as GridCell;
        }
    }
}

namespace App.Charting
{
    internal sealed partial class CointegrationMonitorForm
    {
        // An edited cell's value (EditorValue) or a snapshot field read as a number.
        internal static double ToDoubleValue<T0>(T0 value, char key1, int key2)
        {
            return Convert.ToDouble(value);
        }
    }
}

// These bodies are not pinned by any caller (a colour per designer property of SpreadChartView2, chosen by the keys alone):
// they return the empty colour.
namespace lorriTix
{
    public partial class ZScoreBacktestResult
    {
        internal static Color GetChartColor(char key1, int key2)
        {
            return Color.Empty;
        }
    }
}
