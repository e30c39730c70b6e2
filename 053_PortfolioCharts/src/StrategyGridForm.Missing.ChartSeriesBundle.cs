using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    internal sealed partial class StrategyGridForm
    {
        /// <summary>
        /// ChartPointRangeForm's chart state (its model): the portfolio it charts, the chart and its
        /// five series, the range slider, the label colours and the container its Dispose disposes.
        /// No file held the class; each member is typed by what the form's pieces do with it.
        /// </summary>
        internal sealed class ChartSeriesBundle
        {
            public PortfolioData Portfolio;
            public Chart Chart;
            public Series ExposureSeries;
            public Series GammaSeries;
            public Series PriceSeries;
            public Series ThetaSeries;
            public Series VegaSeries;
            public NHRangeSlider RangeSlider;
            public Color BackColor;
            public Color ForeColor;
            public IContainer Components;
        }
    }
}
