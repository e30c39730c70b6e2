using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.UI.Forms.Portfolio;

namespace PortfolioCharts
{
    // The fields PortfolioHistoryControl's designer and pieces (.2-.7,
    // .Settings) read, which no file declares, and the editor-closing state .7 fills (as the twin PortfolioChartControl5's
    // StrategyCloseHandler).
    internal sealed partial class PortfolioHistoryControl
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();
        private PortfolioData portfolio;
        private SeriesKind displayMode;
        private readonly ConcurrentDictionary<Series, LegendCell> legendCells = new ConcurrentDictionary<Series, LegendCell>();
        private readonly Dictionary<StrategyContext, frmPortfolioHistoryDataEditor> editorsByStrategy = new Dictionary<StrategyContext, frmPortfolioHistoryDataEditor>();
        private Nevron.UI.WinForm.Controls.NHRangeSlider rangeSlider;
        private Color defaultColor;
        private Color axisColor;
        private Panel chartPanel;
        private Label captionLabel, dateLabel, dateLabel2, exposureLabel, minLabel, valueLabel, rangeLabel;
        private StripLine stripLine;
        private int selectedIndex = -1;

        internal PeriodicityPair Interval => chartHost.Periodicity;

        internal sealed partial class EditorHandlerState
        {
            internal PortfolioHistoryControl owner;
            internal StrategyContext strategyContext;

            internal void OnFormClosing(object sender, FormClosingEventArgs e) => owner.editorsByStrategy.Remove(strategyContext);
        }
    }
}
