/*
 * A Windows Forms part control that shows a portfolio's history as a chart drawn in mesh mode.
 * Assigning Portfolio moves the strategy event subscriptions to the new object, calls
 * ApplyTemplate and flags a full redraw. INT_FullRedraw removes the existing history charts and
 * rebuilds the layout only when the portfolio has at least one strategy. INT_Redraw then refreshes
 * one chart control per call, in rotation, through BeginInvoke. Dispose closes any open history
 * forms and detaches the portfolio events.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI.Controls;
using PortfolioCharts;

namespace IxroLio.Portfolio.Views
{
    public partial class ctlViewHistoryMesh : UI.AbstractPartControl
    {
        private galdaLio.Portfolio.PortfolioData portfolioData;
        private List<PortfolioHistoryForm> historyEntries;
        private Color firstColor;
        private Color gridColor;
        private Color legendForeColor;
        private List<Series> chartSeries;
        private IContainer components;
        private Chart historyChart;
        private ctlCommitmentPieChart.CommitmentLayoutHost chartHost;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public galdaLio.Portfolio.PortfolioData Portfolio
        {
            get { return portfolioData; }
            set
            {
                // Reference comparison: assigning the instance already held does nothing, so
                // handlers are never attached twice to the same portfolio.
                if (portfolioData != value)
                {
                    // Handlers come off the old portfolio before the field is replaced, so a
                    // portfolio that has been swapped out no longer calls into this control.
                    if (portfolioData != null)
                    {
                        portfolioData.OnStrategyRemoving -= OnTitleChanged;
                        portfolioData.OnStrategyAdded -= OnStrategyChanged;
                    }

                    portfolioData = value;

                    if (portfolioData != null)
                    {
                        portfolioData.OnStrategyRemoving += OnTitleChanged;
                        portfolioData.OnStrategyAdded += OnStrategyChanged;
                    }

                    // ApplyTemplate runs even when the new value is null. The charts themselves
                    // are rebuilt later, on the next full redraw.
                    ApplyTemplate();
                    m_fullRedrawRequired = true;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override galdaLio.Strategies.StrategyContext Strategy
        {
            // This view has no single strategy: the getter always returns null and the setter
            // ignores its value.
            get { return null; }
            set { }
        }

        public ctlViewHistoryMesh()
        {
            chartHost = new ctlCommitmentPieChart.CommitmentLayoutHost();
            chartHost.ChartControls = new List<CtlPortfolioHistoryDataChart>();
            historyEntries = new List<PortfolioHistoryForm>();
            firstColor = CashFlowSettingsPanel.MakeColor('ľ', 'Ł');
            chartHost.AccentColor = PortfolioWorkspaceControl.ChooseColor(342, 351);
            gridColor = SuspendedStrategyPair.PickHighlightColor(324, 297);
            legendForeColor = SuspendedStrategyPair.PickHighlightColor(367, 259);
            chartHost.SeriesItems = new List<Series>();
            chartSeries = new List<Series>();

            // historyChart is first used after InitializeComponent. The series tags and lists
            // below index Series[0] to Series[11], so the chart must hold at least twelve series
            // or an ArgumentOutOfRangeException is thrown.
            InitializeComponent();

            chartHost.InfoPanel.CurrencySymbol = string.Empty;
            chartHost.InfoPanel.DrawingMode = CtlPortfolioHistoryDataChart.ChartType.Mesh;
            chartHost.InfoPanel.Height = chartHost.InfoPanel.GetIdealHeight();

            historyChart.Series[0].Tag = CtlPortfolioHistoryDataChart.HistoryChartSeries.GAMMA;
            historyChart.Series[1].Tag = CtlPortfolioHistoryDataChart.HistoryChartSeries.DEST_DELTA;
            historyChart.Series[2].Tag = CtlPortfolioHistoryDataChart.HistoryChartSeries.SPEED;
            historyChart.Series[3].Tag = CtlPortfolioHistoryDataChart.HistoryChartSeries.VEGA;
            historyChart.Series[4].Tag = CtlPortfolioHistoryDataChart.HistoryChartSeries.PNL;
            historyChart.Series[5].Tag = CtlPortfolioHistoryDataChart.HistoryChartSeries.FEES;
            historyChart.Series[6].Tag = CtlPortfolioHistoryDataChart.HistoryChartSeries.VOLUME;
            historyChart.Series[7].Tag = CtlPortfolioHistoryDataChart.HistoryChartSeries.VOLATIILITY;
            historyChart.Series[8].Tag = CtlPortfolioHistoryDataChart.HistoryChartSeries.PRICE;
            historyChart.Series[9].Tag = CtlPortfolioHistoryDataChart.HistoryChartSeries.THETA;
            historyChart.Series[10].Tag = CtlPortfolioHistoryDataChart.HistoryChartSeries.DELTA;
            historyChart.Series[11].Tag = CtlPortfolioHistoryDataChart.HistoryChartSeries.ETA;

            historyChart.CustomizeLegend += PopulateLegendItems;

            historyChart.MouseClick += HandleChartClick;

            // Series 6 down to 0 are added to the host in reverse index order, so SeriesItems
            // starts with the VOLUME series and ends with GAMMA.
            chartHost.SeriesItems.Add(historyChart.Series[6]);
            chartHost.SeriesItems.Add(historyChart.Series[5]);
            chartHost.SeriesItems.Add(historyChart.Series[4]);
            chartHost.SeriesItems.Add(historyChart.Series[3]);
            chartHost.SeriesItems.Add(historyChart.Series[2]);
            chartHost.SeriesItems.Add(historyChart.Series[1]);
            chartHost.SeriesItems.Add(historyChart.Series[0]);

            // The remaining series, 11 down to 7, go into chartSeries in the same reverse order,
            // so it starts with ETA and ends with VOLATIILITY.
            chartSeries.Add(historyChart.Series[11]);
            chartSeries.Add(historyChart.Series[10]);
            chartSeries.Add(historyChart.Series[9]);
            chartSeries.Add(historyChart.Series[8]);
            chartSeries.Add(historyChart.Series[7]);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (historyEntries != null)
                {
                    // The field is copied, cleared and set to null before any form is closed. The
                    // loop therefore works over a private copy, and the field is already null
                    // while the forms close.
                    List<PortfolioHistoryForm> entries = new List<PortfolioHistoryForm>(historyEntries);
                    historyEntries.Clear();
                    historyEntries = null;

                    foreach (PortfolioHistoryForm entry in entries)
                    {
                        // Forms that are already disposed or in the middle of disposing are
                        // skipped, so Close is called only on live forms.
                        if ((entry is PortfolioHistoryForm) && (!entry.IsDisposed) && (!entry.Disposing))
                        {
                            entry.Close();
                        }
                    }
                }

                if (portfolioData != null)
                {
                    portfolioData.OnStrategyRemoving -= OnTitleChanged;
                    portfolioData.OnStrategyAdded -= OnStrategyChanged;
                }

                RemoveHistoryCharts();
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                portfolioData = null;
                // The host's list is emptied and then dropped, so the host keeps no references to
                // the chart controls after disposal.
                if (chartHost.ChartControls != null)
                {
                    chartHost.ChartControls.Clear();
                }
                chartHost.ChartControls = null;
            }

            base.Dispose(disposing);
        }

        protected override void INT_AutoSize()
        {
            // Each call leaves m_autoSize false, so this control never keeps auto-sizing switched
            // on.
            m_autoSize = false;
        }

        protected override void INT_FullRedraw()
        {
            // Old charts are removed before the empty check, so a portfolio with a null or empty
            // strategy list ends up with no charts at all.
            RemoveHistoryCharts();

            if ((portfolioData == null) ||
                (portfolioData.Strategies == null) ||
                (portfolioData.Strategies.Count < 1))
            {
                return;
            }

            RebuildHistogramLayout();
            ApplyTemplate();
        }

        protected override void INT_Redraw()
        {
            ChartRefresher refresher = new ChartRefresher();

            if ((chartHost.ChartControls == null) ||
                (chartHost.ChartControls.Count < 1))
            {
                return;
            }

            // The controls are refreshed round-robin. For example, with 3 controls and
            // SelectedIndex 2, control 2 is refreshed and the index becomes 3. On the next call 3
            // >= 3 resets it to 0, control 0 is refreshed, and the index becomes 1.
            if (chartHost.SelectedIndex >= chartHost.ChartControls.Count)
            {
                chartHost.SelectedIndex = 0;
            }

            int selectedIndex = chartHost.SelectedIndex;
            chartHost.SelectedIndex += 1;

            refresher.Chart = chartHost.ChartControls[selectedIndex];

            if (refresher.Chart != null)
            {
                // BeginInvoke queues the refresh on the control's UI thread and returns at once,
                // so the chart updates after this redraw call has finished.
                this.BeginInvoke(new MethodInvoker(refresher.RefreshChart));
            }
        }
    }
}
