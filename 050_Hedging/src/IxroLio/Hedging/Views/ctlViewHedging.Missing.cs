using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;

namespace IxroLio.Hedging.Views
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    public partial class ctlViewHedging
    {
        internal static bool IsSecurityDisposed<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return security.IsDisposed;
        }

        internal static LabelStyle GetAxisLabelStyle<T0>(T0 axis, int key1, int key2) where T0 : Axis
        {
            return axis.LabelStyle;
        }

        internal static galdaLio.Underlyings.Underlying GetMainUnderlying<T0>(T0 strategy, int key1, char key2) where T0 : StrategyContext
        {
            return strategy.MainUnderlying;
        }

        internal static void SetTitleDockedToChartArea<T0>(T0 title, string chartArea, int key1, int key2) where T0 : Title
        {
            title.DockedToChartArea = chartArea;
        }
    
        internal static void SetGridLineColor<T0>(T0 grid, Color color, int key1, char key2) where T0 : Grid
        {
            grid.LineColor = color;
        }
}
}
