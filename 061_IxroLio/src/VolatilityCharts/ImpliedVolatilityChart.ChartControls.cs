// The chart-state holder of the implied-volatility comparison (ctlImpliedCompare names it ImpliedVolatilityChart.ChartControls):
// ImpliedVolatilityChart.11.cs holds this class, and that file is left out with the rest of ImpliedVolatilityChart.
// This is its copy, field for field; it goes once ImpliedVolatilityChart.11.cs is in.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart
    {
        internal sealed class ChartControls
        {
            internal ThreadSafeObject<Tuple<double, double, double, double, double, double>> ValueCache;
            internal Control HostControl;
            internal SymbolSelection SymbolPicker;
            internal BarSerie BarData;
            internal bool IsRunning;
            internal CrossHairHelper CrossHair;
            internal System.Timers.Timer RefreshTimer;
            internal Series PrimarySeries;
            internal Series SecondarySeries;
            internal LastValueMarker PrimaryMarker;
            internal LastValueMarker SecondaryMarker;
            internal Color LineColor;
            internal Nevron.UI.WinForm.Controls.NHRangeSlider RangeSlider;
            internal Panel ChartPanel;
            internal Label MinLabel;
            internal Label MaxLabel;
            internal Label AverageLabel;
            internal Label CurrentLabel;
            internal Label StatusLabel;
            internal PanelEx LegendPanel;
            internal Panel ToolbarPanel;

            internal ChartControls()
            {
            }
        }
    }
}
