using System;
using System.Drawing;
using DataFeed;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The description split BloombergSecurityImporter.UnderlyingBuilding reads, the
    // payoff template's top background PayoffColorPanel writes, the history file SecurityPricer loads and the grid panel
    // options the grid parts set, which no file holds. ApplyGridPanelOptions is one name for several setters, told apart
    // by the keys: the twin PayoffAnalysisControl.12 sets the alternate row style and hides the row headers where .14 calls
    // it, GridPartControl.ColumnPanelSetup expands the panel where .AlertPanelSetup does; the one GridPartControl's constructor adds (53) no twin tells.
    internal sealed partial class HedgeSettingsForm
    {
        internal static string[] SplitString<T0>(T0 text, char[] separators, StringSplitOptions options, int key1, int key2) where T0 : class => ((string)(object)text).Split(separators, options);

        internal static void SetBackgroundColorTop<T0>(T0 template, Color color, char key1, int key2) where T0 : PayoffChartTemplate => template.BackgroundColorTop = color;

        internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            switch (key1 ^ key2)
            {
                case 46: panel.UseAlternateRowStyle = value; break;
                case 47: panel.ShowRowHeaders = value; break;
                case 51: panel.Expanded = value; break;
            }
        }

        internal static BarSerieInterface LoadBarSeries<T0>(T0 fileName, int key1, int key2) where T0 : class => BarSerieInterface.LoadFromFile(fileName as string);
    }
}
