using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using galdaLio.Portfolio;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    internal sealed partial class PayoffSettingsPanel
    {
        /// <summary>
        /// ChartPartControl4's state (its chartState): the portfolio (its Portfolio property), the
        /// series and sums per key it draws, the two range sliders, the menu panel, the tool tip and
        /// its container. No file held the class; each member is typed by what the control's pieces
        /// assign to it or do with it (PriceSeries holds the new Container the tool tip is built on,
        /// HighlightColor the tool tip, SelectedIndex the NHRangeSlider its designer creates).
        /// </summary>
        internal sealed class ChartState
        {
            public PortfolioData Portfolio;
            public PortfolioData RenderCompleted;
            public Series ReferenceLine;
            public Series TrendSeries;
            public Series SeriesAtExpiry;
            public Series SeriesAtNow;
            public Series SeriesCenterLine;
            public ConcurrentDictionary<string, double> Periodicity;
            public ConcurrentDictionary<string, double> VolumeSeries;
            public ConcurrentDictionary<string, double> ExpiryValues;
            public ConcurrentDictionary<string, double> NowValues;
            public NHRangeSlider SelectedIndex;
            public NHRangeSlider RangeSlider;
            public PanelEx ChartMenu;
            public ToolTip HighlightColor;
            public IContainer PriceSeries;
            public IContainer Components;
        }
    }
}
