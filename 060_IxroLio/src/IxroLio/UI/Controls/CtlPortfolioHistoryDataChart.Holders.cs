using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using DataFeed;

// The two state holders CtlPortfolioHistoryDataChart's pieces name and no file holds (its designer creates
// the members it types here); each member typed by its use in those pieces.
namespace App.OptionStrategyEditors
{
    internal partial class DividendsForm
    {
        internal sealed class ChartSeriesState
        {
            // created by the chart's designer
            internal ToolStripMenuItem LineChartMenuItem;
            internal ToolStripMenuItem SplineChartMenuItem;
            internal ToolStripMenuItem AreaMenuItem;
            internal ToolStripMenuItem ArrowMenuItem;
            internal ToolStripSeparator InfoPanelSeparator;
            internal ToolStripMenuItem ShowInfoPanelMenuItem;
            internal ToolStripMenuItem ZoomingMenuItem;
            internal Timer RefreshTimer;
            internal SaveFileDialog SaveDialog;

            // set and read by the pieces
            internal Series volumeSeries;
            internal Series bidSeries;
            internal Series askSeries;
            internal Series priceSeries;
            internal PeriodicityPair periodicity;
            internal int lineWidth;
            internal EventHandler changedHandler;
            internal bool showLabels;
            internal string seriesName;
            internal LastValueMarker rangeMarker;
            internal LastValueMarker lastValueMarker;
            internal LastValueMarker firstValueMarker;
            internal Color seriesColor;
            internal Color PositiveColor;
        }
    }

    internal partial class UnderlyingEditorControl
    {
        internal sealed class PeriodicityHolder
        {
            internal PeriodicityPair Periodicity;
        }
    }
}

namespace IxroLio.UI.Controls
{
    // The controls CtlPortfolioHistoryDataChart's designer (InitializeChartComponents) creates and no file declares.
    public sealed partial class CtlPortfolioHistoryDataChart
    {
        private System.ComponentModel.IContainer components;
        private Chart chart;
        private ContextMenuStrip chartContextMenu;
        private ToolStripMenuItem mnuItemMain;
        private ToolStripMenuItem mnuSignalsAddAll;
        private ToolStripMenuItem mnuItemStileLineChart;
        private ToolStripMenuItem mnuItemOther;
        private ToolStripSeparator toolsSeparator;
        private CtlPortfolioHistoryDataInfoPanel infoPanel;

        // bound in the constructor (.2) to the designer's series 8, 9 and 12, and the list of the greek series
        private Series rhoSeries, vegaSeries, deltaSeries;
        private System.Collections.Generic.List<Series> greekSeries;
        private LastValueMarker secondaryMarker, tertiaryMarker, quaternaryMarker, bidMarker, askMarker;
        private System.Threading.ManualResetEvent redrawEvent;
        private int hoverIndex, rollingWindow;
        private bool autoRefresh;

        // the mouse's x on the chart (.8 sets it, -1 when the mouse leaves; .9 reads it) and the control that had the focus before the chart took it (.8)
        private int cursorX;
        private Control previousFocusedControl;

        // the MeshComponent property's field
        private bool meshComponent;

        // portfolio mode (.3's redraw, .12's menu and clear-history): set by the Strategy and Portfolio setters, as the other
        // version's (ctlPortfolioHistoryDataChart.16) set it
        private bool isPortfolio;
        // read by the pieces and set by none (not pinned): the portfolio's history as the data source (.4; so a chart
        // given only a portfolio shows its no-data title), the info panel hidden (.2), the compact layout (.10), the name in
        // the image's file name (.11) and the portfolio template in use (.5's ApplyTemplate)
        private bool usePortfolioData, overlayHidden, compactLayout, UseNameInFileName, historyChartConfigured;
    }
}
