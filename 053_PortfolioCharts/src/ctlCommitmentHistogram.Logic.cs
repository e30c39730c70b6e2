/*
 * Draws a bar chart of strategy commitments for the current portfolio in one of three views:
 * amounts per sector, amounts per underlying, or a hedge view of value as a percentage of
 * commitment per strategy. Setting Portfolio applies the chart colors and flags a full redraw, and
 * changing ActiveView calls FastRedraw. INT_FullRedraw filters the strategies and adds up their
 * figures on a background task, then rebuilds the chart points on the UI thread through Invoke.
 * The finished dictionary is kept in m_hdata, which the legend handler reads to build its rows. A
 * flag lets only one calculation run at a time, and a static average of redraw times is shared by
 * every instance.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Portfolio;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.UI;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Controls;

#endregion

namespace PortfolioCharts
{
    internal sealed partial class AnalysisPanel : AbstractPartControl
    {
        #region Private Fields

        /// <summary>
        /// Static, so every instance reads and updates the same running average of full-redraw
        /// times in milliseconds.
        /// </summary>
        private static readonly ThreadSafeObject<double> averageRedrawTime = new ThreadSafeObject<double>(0d);

        private PortfolioData m_portfolio;
        private AnalysisView m_hview;
        private Series mainSeries;
        /// <summary>
        /// Set while a calculation is in progress; a new full redraw returns at once while it is
        /// set.
        /// </summary>
        private ThreadSafeBool isGenerating;
        /// <summary>
        /// Histogram data from the last finished calculation, keyed like the chart points; it stays
        /// null until the first run completes.
        /// </summary>
        private ConcurrentDictionary<string, double> m_hdata;

        #endregion private

        #region Public Propertis

        /// <summary>
        /// The chosen view decides how strategies are grouped, what values are plotted, and how
        /// points are colored and labelled.
        /// </summary>
        public enum AnalysisView
        {
            NotionalHistogram,
            NotionalPercentageHistogram,
            NotionalHedgeHistogram
        }

        /// <summary>
        /// Assigning the same instance again does nothing; a new portfolio reapplies its colors and
        /// marks that a full recalculation is needed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get { return m_portfolio; }
            set
            {
                if (value == m_portfolio)
                    return;
                m_portfolio = value;
                ApplyViewSettings();
                m_fullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Always returns null and ignores assignments, because the panel works on the whole
        /// portfolio rather than one strategy.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Exposes the shared average redraw time; it is zero until a calculation finishes and
        /// again after any instance is disposed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public static double PendingValue
        {
            get
            {
                return averageRedrawTime.Value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AnalysisView ActiveView
        {
            get { return m_hview; }
            set
            {
                if (value != m_hview)
                {
                    m_hview = value;
                    // A view change goes through FastRedraw, and the buttons' checked state is
                    // refreshed only when the full calculation runs.
                    FastRedraw();
                }
            }
        }
        #endregion public

        /// <summary>
        /// The flag is created before InitializeComponent so that it exists before any
        /// designer-driven code runs.
        /// </summary>
        public AnalysisPanel()
        {
            isGenerating = new ThreadSafeBool(false);

            InitializeComponent();

            PortfolioAnalysisControl2.InitializeChart(MainChart, 'ƈ', 452);
            mainSeries = MainChart.Series[0];

            // Each button carries its view in Tag, so one click handler serves all three buttons.
            histogramViewBtn.Tag = AnalysisView.NotionalHistogram;
            percentageHistogramViewBtn.Tag = AnalysisView.NotionalPercentageHistogram;
            hedgeHistogramViewBtn.Tag = AnalysisView.NotionalHedgeHistogram;

            histogramViewBtn.Click += new EventHandler(ViewButton_Click);
            percentageHistogramViewBtn.Click += new EventHandler(ViewButton_Click);
            hedgeHistogramViewBtn.Click += new EventHandler(ViewButton_Click);

            MainChart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(MainChart_CustomizeLegend);
            MainChart.Titles[0].Text = ctlCommitmentPieChart.GetTitle();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                m_portfolio = null;
                // The predicate always passes, so disposing any instance resets the shared average
                // to zero.
                averageRedrawTime.TestAndSet(d => true, d => 0d);
            }
            base.Dispose(disposing);
        }

        #region Other methods

        /// <summary>
        /// Auto-sizing is turned off and nothing else happens.
        /// </summary>
        protected override void INT_AutoSize()
        {
            m_autoSize = false;
        }

        protected override void INT_Redraw()
        {
            // The average is passed through ComputeAverage only when it is nonzero; a zero value
            // is left as it is.
            averageRedrawTime.TestAndSet(x => Math.Abs(x) > double.Epsilon, x => ChartPartControl.ComputeAverage(x, 0d, 50, 256, 'ı'));
        }

        protected override void INT_FullRedraw()
        {
            // With no portfolio or no strategies the method returns before starting anything, and
            // the points already drawn stay on the chart.
            if (m_portfolio == null || m_portfolio.Strategies == null || m_portfolio.Strategies.Count < 1)
                return;

            // only one calculation at a time
            if (!isGenerating.TestAndSet(false, true))
                return;

            ConcurrentDictionary<string, double> positiveHistData = new ConcurrentDictionary<string, double>();
            ConcurrentDictionary<string, string> sectorCurrencies = new ConcurrentDictionary<string, string>();
            ConcurrentDictionary<string, Color> colors = null;
            double totalValue = 0d;
            double scale = 1d;
            Stopwatch w = new Stopwatch();

            // Button check marks are set here on the UI thread before the task starts; this is the
            // only place they are refreshed.
            histogramViewBtn.Checked = m_hview == AnalysisView.NotionalHistogram;
            percentageHistogramViewBtn.Checked = m_hview == AnalysisView.NotionalPercentageHistogram;
            hedgeHistogramViewBtn.Checked = m_hview == AnalysisView.NotionalHedgeHistogram;

            histogramViewBtn.Symbol = histogramViewBtn.Checked ? "\uf00c" : string.Empty;
            percentageHistogramViewBtn.Symbol = percentageHistogramViewBtn.Checked ? "\uf00c" : string.Empty;
            hedgeHistogramViewBtn.Symbol = hedgeHistogramViewBtn.Checked ? "\uf00c" : string.Empty;

            // The color map exists only in the hedge view; the drawing loop treats a null map as
            // "keep default point colors".
            if (m_hview == AnalysisView.NotionalHedgeHistogram)
                colors = new ConcurrentDictionary<string, Color>();

            Task.Run(() =>
            {
                try
                {
                    w.Restart();

                    // The hedge view makes a first pass that stores each strategy's percentage, so
                    // that a common scale can be found before colors are chosen.
                    if (m_hview == AnalysisView.NotionalHedgeHistogram)
                    {
                        foreach (StrategyContext strategy in m_portfolio.Strategies.Values)
                        {
                            // The type test also fails for a null entry, so null strategies are
                            // skipped here.
                            if (!(strategy is StrategyContext))
                                continue;
                            if (strategy.IsManual)
                                continue;
                            if (strategy.UserDefinedMainUnderlying == null)
                                continue;
                            if (PortfolioChartControl2.HasDisabledStrategy(m_portfolio, strategy, 'Ƃ', 'Ɣ'))
                                continue;

                            double commitment = Math.Abs(strategy.Commitment);
                            double value = ChartPartControl.GetStrategyValue(strategy, 566, 610);
                            // For example, a commitment of 2000 with a value of 150 gives 7.5; a
                            // commitment near zero gives 0 to avoid dividing by it.
                            double percentage = commitment > double.Epsilon ? value / commitment * 100d : 0d;

                            // Keyed by strategy name, so with duplicate names the last strategy
                            // wins.
                            positiveHistData.AddOrUpdate(strategy.Name, percentage, (name, last) => percentage);
                        }

                        if (positiveHistData.Count > 0)
                        {
                            // The scale maps the largest absolute percentage to 100: with
                            // percentages 40, -80 and 20, the maximum is 80 and the scale is 1.25,
                            // so -80 becomes -100 and 40 becomes 50.
                            var maxValue = positiveHistData.Values.Max();
                            var minValue = positiveHistData.Values.Min();
                            maxValue = Math.Max(Math.Abs(maxValue), Math.Abs(minValue));
                            scale = 100d / maxValue;
                        }
                    }

                    foreach (StrategyContext strategy in m_portfolio.Strategies.Values)
                    {
                        if (strategy == null)
                            continue;
                        if (strategy.IsManual)
                            continue;
                        if (strategy.UserDefinedMainUnderlying == null)
                            continue;
                        if (PortfolioChartControl2.HasDisabledStrategy(m_portfolio, strategy, 'ɝ', 'ɋ'))
                            continue;

                        if (m_hview == AnalysisView.NotionalHedgeHistogram)
                        {
                            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
                            Color canvasColor = parameters.CanvasColor;

                            // A strategy with no stored percentage gets NaN here and is shown in
                            // the canvas color.
                            double percentage;
                            if (!positiveHistData.TryGetValue(strategy.Name, out percentage))
                                percentage = double.NaN;

                            if (double.IsNaN(percentage))
                            {
                                colors.AddOrUpdate(strategy.Name, canvasColor, (name, last) => canvasColor);
                            }
                            else
                            {
                                // The scaled percentage is blended onto a color scale from -100 to
                                // 100.
                                Color color = OptionPanelState.BlendColorScale(percentage * scale, -100d, 100d, true, SecurityImporterBase.GetSeriesColor(598, 'ɬ'), 255, 'Ñ', 142);
                                // A blended color that matches the given series color is replaced
                                // by the canvas color.
                                if (color.ToArgb() == SecurityImporterBase.GetSeriesColor(558, 'Ȕ').ToArgb())
                                    color = canvasColor;
                                colors.AddOrUpdate(strategy.Name, color, (name, last) => color);
                            }
                        }
                        else
                        {
                            // The absolute commitment is used, so negative commitments add to the
                            // totals instead of cancelling them.
                            var sectorContribution = Math.Abs(strategy.Commitment);
                            // The amount view totals commitments by sector; the percentage view
                            // totals them by underlying. Each commitment is counted once.
                            if (m_hview == AnalysisView.NotionalHistogram)
                                positiveHistData.AddOrUpdate(strategy.Sector, sectorContribution, (name, last) => last + sectorContribution);
                            else
                                positiveHistData.AddOrUpdate(strategy.UserDefinedMainUnderlying.Name, sectorContribution, (name, last) => last + sectorContribution);
                            // Currencies are keyed by underlying name, and any later strategy on
                            // the same underlying writes the same code again.
                            sectorCurrencies.AddOrUpdate(strategy.UserDefinedMainUnderlying.Name, strategy.UserDefinedMainUnderlying.Symbol.CurrencyCode, (name, last) => strategy.UserDefinedMainUnderlying.Symbol.CurrencyCode);
                        }
                    }

                    // In the hedge view this adds up percentages; those tooltips show the raw
                    // value and do not use the total.
                    totalValue = positiveHistData.Values.Sum();
                }
                catch (Exception e)
                {
                    Logger.Iceberg.Error(e);
                    // On any failure the data is emptied, so the continuation draws an empty chart
                    // instead of partial totals.
                    positiveHistData.Clear();
                    totalValue = 0d;
                }
            }).ContinueWith(t =>
            {
                // ContinueWith runs whether the task failed or not; the check avoids calling
                // Invoke on a disposed control, and it is repeated inside because disposal can
                // happen in between.
                if (IsDisposed)
                    return;

                // update the UI with the new worker thread data
                Invoke((MethodInvoker)(() =>
                {
                    try
                    {
                        if (IsDisposed)
                            return;

                        // The title is rebuilt with the portfolio currency added to its end.
                        MainChart.Titles[0].Text = ctlCommitmentPieChart.GetCurrencyTitle() + m_portfolio.Currency;

                        Color borderColor = Color.FromArgb(32, 32, 32);

                        // Updates are held back while the points are rebuilt and resumed in the
                        // finally block, so the chart redraws once.
                        mainSeries.Points.SuspendUpdates();
                        mainSeries.Points.Clear();

                        int position = 0;

                        // Sorting by key gives alphabetical bars at X positions 1, 2, 3 and so on,
                        // whatever the dictionary's order.
                        foreach (var item in positiveHistData.OrderBy(p => p.Key))
                        {
                            position++;
                            // In the hedge view bars show the size of the percentage; the sign is
                            // carried by the color and the tooltip.
                            double val = m_hview == AnalysisView.NotionalHedgeHistogram ? Math.Abs(item.Value) : item.Value;

                            int idx = mainSeries.Points.AddXY(position, val);
                            DataPoint p = mainSeries.Points[idx];

                            double percentage = 0d;
                            // Share of the total: values 300 and 100 give 75% and 25%; a zero
                            // total leaves 0.
                            if (Math.Abs(totalValue) > double.Epsilon)
                                percentage = item.Value / totalValue * 100d;

                            // The trimmed key is used for display, while dictionary lookups below
                            // use the untrimmed key.
                            string key = item.Key.Trim();
                            p.AxisLabel = key;

                            if (m_hview == AnalysisView.NotionalHedgeHistogram)
                                p.LabelToolTip = string.Format("{0}: {1}%", key, item.Value.ToString("0.00", CultureInfo.CurrentCulture));
                            else
                                p.LabelToolTip = string.Format("{0}: {1}% ({2})", key, percentage.ToString("0.00", CultureInfo.CurrentCulture), item.Value.ToString());

                            // for legend
                            string currency;
                            // The tag packs name and currency as "name|currency" for the legend
                            // handler to split; without a currency match it holds only the name.
                            if (sectorCurrencies.TryGetValue(item.Key, out currency))
                                p.Tag = string.Format("{0}|{1}", item.Key.Trim(), currency);
                            else
                                p.Tag = item.Key.Trim();

                            if (colors == null)
                                continue;

                            Color col1;
                            if (!colors.TryGetValue(item.Key, out col1))
                                col1 = Color.Empty;

                            // An empty color means the point keeps the series' default look.
                            if (col1.IsEmpty)
                                continue;

                            p.Color = col1;
                            p.BorderColor = Color.FromArgb(col1.A, borderColor);
                            p.BorderDashStyle = ChartDashStyle.Solid;
                            p.BorderWidth = 1;
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Iceberg.Error(e);
                    }
                    finally
                    {
                        // The finally block always publishes the data, resumes updates, records
                        // the time and clears the flag; if the flag were not cleared, no later
                        // full redraw could start.
                        m_hdata = positiveHistData;
                        mainSeries.Points.ResumeUpdates();
                        w.Stop();
                        // The first measured time seeds a zero average; after that each time is
                        // combined with the average through ComputeAverage.
                        averageRedrawTime.TestAndSet(x => true, x => Math.Abs(x) < double.Epsilon ? w.ElapsedMilliseconds : ChartPartControl.ComputeAverage(x, w.ElapsedMilliseconds, 50, 318, 'ď'));
                        isGenerating.Value = false;
                    }
                }));
            });
        }

        /// <summary>
        /// Returns without changes if the portfolio, its chart settings, or the commitment settings
        /// are missing.
        /// </summary>
        public void ApplyViewSettings()
        {
            if (m_portfolio == null || m_portfolio.ChartsViewSettings == null)
                return;

            PortfolioViewCommitmentSettings PortfolioSettings = m_portfolio.ChartsViewSettings.Commitment;
            if (PortfolioSettings == null)
                return;

            MainChart.BackColor = PortfolioSettings.BackgroundTopColor;
            MainChart.BackSecondaryColor = PortfolioSettings.BackgroundBottomColor;
            MainChart.Legends[0].ForeColor = PortfolioSettings.ForegroundColor;
            foreach (var title in MainChart.Titles)
                title.ForeColor = PortfolioSettings.ForegroundColor;

            // Set after the loop, so the second title gets the notes color instead of the
            // foreground color.
            MainChart.Titles[1].ForeColor = PortfolioSettings.NotesColor;

            buttonsPanel.BackColor = PortfolioSettings.BackgroundTopColor;
        }

        public void SaveChartImage()
        {
            // The timestamp name is used only when the portfolio has no usable name; the extension
            // is added in either case.
            string defaultName = "Commitment_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            if (m_portfolio != null && !string.IsNullOrWhiteSpace(m_portfolio.Name))
                defaultName = m_portfolio.Name;
            defaultName = defaultName + ".png";

            string filename = beeUI.Globals.SaveDialog("Save", Global.imagesFolder, defaultName);
            // A cancelled dialog returns an empty name, and nothing is saved.
            if (string.IsNullOrEmpty(filename))
                return;

            MainChart.SaveImage(filename, ChartImageFormat.Png);
        }

        #endregion

        /// <summary>
        /// A sender that is not a ButtonX, a null tag, or a tag that cannot be cast to a view is
        /// ignored.
        /// </summary>
        private void ViewButton_Click(object sender, EventArgs e)
        {
            var button = (sender as ButtonX);
            if (button == null)
                return;
            if (button.Tag == null)
                return;

            AnalysisView view;
            try
            {
                view = (AnalysisView)button.Tag;
            }
            catch
            {
                return;
            }
            // Going through the property means clicking the view that is already active does
            // nothing.
            ActiveView = view;
        }

        private void MainChart_CustomizeLegend(object Sender, CustomizeLegendEventArgs e)
        {
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            // The luminance of the canvas color is read before the null check, and it sets the
            // symbol height further down.
            int luminance = PortfolioChartControl3.GetLuminanceLevel(parameters.CanvasColor, 532, 554);

            // Before the first calculation finishes the handler returns without clearing, so the
            // chart keeps its default legend items.
            if (m_hdata == null)
                return;

            // The total is worked out again from the stored data, so legend percentages match the
            // values saved with the last run.
            double total = m_hdata.Values.Sum();
            e.LegendItems.Clear();

            foreach (Series series in MainChart.Series)
            {
                if (!series.IsVisibleInLegend)
                    continue;

                foreach (DataPoint point in series.Points)
                {
                    if (point == null || point.IsEmpty || point.Tag == null)
                        continue;

                    string tag = point.Tag as string;
                    if (string.IsNullOrWhiteSpace(tag))
                        continue;

                    // Empty parts are dropped, so a tag like "name|" gives a single part and no
                    // currency.
                    string[] parts = tag.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts == null || parts.Length < 1)
                        continue;

                    string name = parts[0];
                    if (string.IsNullOrWhiteSpace(name))
                        continue;

                    string currency = parts.Length > 1 ? parts[1] : string.Empty;

                    double value;
                    // The value is looked up by the name from the tag; a name not found shows as
                    // 0.
                    if (!m_hdata.TryGetValue(name, out value))
                        value = 0d;

                    double percentage = Math.Abs(total) > double.Epsilon ? value / total * 100d : 0d;

                    // Create new legend item
                    LegendItem lItem = new LegendItem();
                    lItem.BorderColor = point.BorderColor;
                    lItem.BorderWidth = point.BorderWidth;
                    lItem.Color = point.Color;
                    lItem.ImageStyle = LegendImageStyle.Rectangle;
                    lItem.Name = name;

                    LegendCell lCell = new LegendCell();
                    lCell.CellType = LegendCellType.SeriesSymbol;
                    lCell.Text = string.Empty;
                    lCell.Alignment = ContentAlignment.MiddleCenter;
                    // On canvases brighter than mid-gray, the symbol height is doubled.
                    if (luminance > 127)
                    {
                        Size size = lCell.SeriesSymbolSize;
                        lCell.SeriesSymbolSize = new Size(size.Width, size.Height * 2);
                    }
                    lItem.Cells.Add(lCell);

                    lCell = new LegendCell();
                    lCell.Alignment = ContentAlignment.MiddleLeft;
                    lCell.CellType = LegendCellType.Text;
                    lCell.Text = name;
                    lItem.Cells.Add(lCell);

                    lCell = new LegendCell();
                    lCell.Alignment = ContentAlignment.MiddleRight;
                    lCell.CellType = LegendCellType.Text;
                    // The hedge view shows the stored percentage itself, while the other views
                    // show each entry's share of the total.
                    if (m_hview == AnalysisView.NotionalHedgeHistogram)
                        lCell.Text = value.ToString("0.00", CultureInfo.InvariantCulture) + "%";
                    else
                        lCell.Text = percentage.ToString("0.00", CultureInfo.InvariantCulture) + "%";
                    lItem.Cells.Add(lCell);

                    // Only the amount views add a fourth cell with the amount, formatted as money
                    // when a currency was found and as a rounded number otherwise.
                    if (m_hview != AnalysisView.NotionalHedgeHistogram)
                    {
                        lCell = new LegendCell() { Alignment = ContentAlignment.MiddleRight, CellType = LegendCellType.Text };
                        if (!string.IsNullOrEmpty(currency))
                            lCell.Text = Currencies.ToCurrency(currency, Math.Abs(value));
                        else
                            lCell.Text = Math.Round(value).ToString(CultureInfo.InvariantCulture);
                        lItem.Cells.Add(lCell);
                    }

                    // Add legend item to legend
                    e.LegendItems.Add(lItem);
                }
            }
        }
    }
}
