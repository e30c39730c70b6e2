using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The wrappers ChartPartControl.3.2 (a legend item's marker colour),
    // HedgeColorSettingsControl (two hedge-history colours) and ctlPortfolio.FormsControl (a cell's style) call as
    // ChartLegendHelpers, which no file holds.
    internal partial class ChartLegendHelpers
    {
        internal static void SetMarkerColor<T0>(T0 item, Color color, int key1, char key2) where T0 : LegendItem => item.MarkerColor = color;

        internal static CellVisualStyle GetCellStyle<T0>(T0 e, int key1, int key2) where T0 : GridGetCellStyleEventArgs => e.Style;

        internal static void SetHedgeHistoryColor<T>(T settings, Color color, char key, char check) where T : PortfolioViewHedgeHistoryDataSettings
        {
            // As its twin PortfolioSettingsControl4.SetHedgeColors (57 bottom background, 58 disabled): an XOR of 97 sets the
            // top background colour (the first picker), 98 the grid colour (the fourth), any other pair changes nothing.
            switch ((check ^ key) - 97)
            {
                case 0:
                    settings.BackgroundTopColor = color;
                    break;
                case 1:
                    settings.GridColor = color;
                    break;
            }
        }
    }
}
