// The Monte Carlo panel's layout: no file holds its InitializeComponent. This is its plainest form, from what the
// pieces read: the inputs, the run button and trend slider, the result choice, the progress bar and redraw timer, the
// result grid (virtual rows), the price histogram (one series, three level strip lines on AxisY2, three titles), the
// path chart (a range series and seven lines on AxisY2, three level strip lines on AxisY2, one on AxisX, three titles)
// and the labels the results go to; the handlers the pieces hold are wired to the controls their names say. No texts.
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;

namespace IxroLio.Tools
{
    public partial class ctlMontecarlo
    {
        private void InitializeComponent()
        {
            components = new Container();
            layoutPanel = new beeTableLayoutPanel();
            OptionsGroup = new GroupPanel();
            runButton = new ButtonX();
            volatilitySlider = new Slider();
            StdDevInput = new beeDoubleInput();
            DownsideBepInput = new beeDoubleInput();
            priceChart = NewChart(1, false);
            ChartContextMenu = new ContextMenuStrip(components);
            exportMenuItem = new ToolStripMenuItem();
            statusLabel = new Label();
            ChartNoteLabel = new Label();
            ValueLabel = new Label();
            NoteLabel = new Label();
            DownsideLabel = new Label();
            UpsideLabel = new Label();
            progressLabel = new Label();
            MeanLabel = new Label();
            MedianLabel = new Label();
            CountLabel = new Label();

            simulationState.MainTabs = new SuperTabControl();
            simulationState.FirstTabPanel = new SuperTabControlPanel();
            simulationState.FirstTab = new SuperTabItem();
            simulationState.SecondTabPanel = new SuperTabControlPanel();
            simulationState.SecondTab = new SuperTabItem();
            simulationState.ResultChart = NewChart(8, true);
            simulationState.ResultGrid = new beeSuperGrid();
            simulationState.ResultComboBox = new ComboBoxEx();
            simulationState.ProgressBar = new ProgressBarX();
            simulationState.ProgressTimer = new Timer(components);
            simulationState.StrikeInput = new beeDoubleInput();
            simulationState.StrikeCountInput = new DevComponents.Editors.IntegerInput();
            simulationState.VolatilityInput = new beeDoubleInput();
            simulationState.VolatilityCountInput = new DevComponents.Editors.IntegerInput();
            simulationState.QuotationPanel = new Panel();
            simulationState.FormulaList = new Panel();
            simulationState.GridLabel4 = new Label();
            simulationState.GridLabel5 = new Label();
            simulationState.InputLabel4 = new Label();
            simulationState.InputLabel5 = new Label();
            simulationState.InputLabel6 = new Label();
            simulationState.ProgressLabel1 = new Label();
            simulationState.ProgressLabel4 = new Label();
            simulationState.ProgressLabel5 = new Label();
            simulationState.ProgressLabel6 = new Label();
            simulationState.ProgressLabel7 = new Label();
            simulationState.SecondLabel2 = new Label();

            SuspendLayout();

            // Inputs: price, days, deviation (or historical volatility, as the result choice says), upside and downside
            // levels, run count, trend.
            var inputs = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, AutoScroll = true };
            foreach (Control input in new Control[]
            {
                simulationState.StrikeInput, simulationState.StrikeCountInput, simulationState.ResultComboBox, StdDevInput,
                simulationState.VolatilityInput, DownsideBepInput, simulationState.VolatilityCountInput, volatilitySlider,
                simulationState.ProgressLabel1, runButton, simulationState.ProgressBar
            })
            {
                input.Dock = DockStyle.Top;
                inputs.Controls.Add(input);
            }
            simulationState.ResultComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            simulationState.StrikeCountInput.MinValue = 1;
            simulationState.StrikeCountInput.MaxValue = 2500;
            simulationState.VolatilityCountInput.MinValue = 1;
            simulationState.VolatilityCountInput.MaxValue = 100000;
            // Thousandths of the trend (Trend reads Value / 1000).
            volatilitySlider.Minimum = 0;
            volatilitySlider.Maximum = 1000;
            volatilitySlider.Value = 500;
            simulationState.ProgressBar.Visible = false;
            OptionsGroup.Dock = DockStyle.Fill;
            OptionsGroup.Controls.Add(inputs);

            // Results: the probabilities and extremes the runs give.
            var results = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
            results.Controls.AddRange(new Control[]
            {
                simulationState.GridLabel4, simulationState.GridLabel5, statusLabel, ChartNoteLabel, ValueLabel, NoteLabel,
                DownsideLabel, UpsideLabel, progressLabel, simulationState.SecondLabel2, MeanLabel, MedianLabel,
                simulationState.InputLabel4, simulationState.InputLabel5
            });
            simulationState.QuotationPanel.Dock = DockStyle.Fill;
            simulationState.QuotationPanel.Controls.Add(results);

            // Values under the mouse on the path chart.
            simulationState.FormulaList.Dock = DockStyle.Fill;
            var pointer = new FlowLayoutPanel { Dock = DockStyle.Fill };
            pointer.Controls.AddRange(new Control[]
            {
                simulationState.ProgressLabel4, simulationState.InputLabel6, simulationState.ProgressLabel5, CountLabel,
                simulationState.ProgressLabel6, simulationState.ProgressLabel7
            });
            simulationState.FormulaList.Controls.Add(pointer);

            simulationState.ResultGrid.Dock = DockStyle.Fill;
            simulationState.ResultGrid.PrimaryGrid.VirtualMode = true;
            simulationState.ResultGrid.LoadVirtualRow += FillVirtualRow;

            simulationState.MainTabs.Dock = DockStyle.Fill;
            simulationState.MainTabs.Controls.Add(simulationState.FirstTabPanel);
            simulationState.MainTabs.Controls.Add(simulationState.SecondTabPanel);
            simulationState.MainTabs.Tabs.AddRange(new BaseItem[] { simulationState.FirstTab, simulationState.SecondTab });
            simulationState.FirstTabPanel.TabItem = simulationState.FirstTab;
            simulationState.FirstTab.AttachedControl = simulationState.FirstTabPanel;
            simulationState.SecondTabPanel.TabItem = simulationState.SecondTab;
            simulationState.SecondTab.AttachedControl = simulationState.SecondTabPanel;
            var charts = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3 };
            simulationState.ResultChart.Dock = DockStyle.Fill;
            simulationState.FormulaList.Height = 24;
            simulationState.FormulaList.Dock = DockStyle.Top;
            priceChart.Dock = DockStyle.Fill;
            charts.Controls.Add(simulationState.ResultChart);
            charts.Controls.Add(simulationState.FormulaList);
            charts.Controls.Add(priceChart);
            simulationState.FirstTabPanel.Controls.Add(charts);
            simulationState.SecondTabPanel.Controls.Add(simulationState.ResultGrid);

            ChartContextMenu.Items.Add(exportMenuItem);
            priceChart.ContextMenuStrip = ChartContextMenu;
            simulationState.ResultChart.ContextMenuStrip = ChartContextMenu;

            layoutPanel.Dock = DockStyle.Fill;
            layoutPanel.ColumnCount = 3;
            layoutPanel.RowCount = 1;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
            layoutPanel.Controls.Add(OptionsGroup, 0, 0);
            layoutPanel.Controls.Add(simulationState.MainTabs, 1, 0);
            layoutPanel.Controls.Add(simulationState.QuotationPanel, 2, 0);
            Controls.Add(layoutPanel);

            runButton.Click += RunSimulation;
            simulationState.ProgressTimer.Interval = 100;
            simulationState.ProgressTimer.Tick += RestoreTimerState;
            simulationState.ResultComboBox.SelectedIndexChanged += RefreshValueInput;
            volatilitySlider.DoubleClick += OnSliderChanged;
            volatilitySlider.ValueChanged += ToggleHeaderFont;
            exportMenuItem.Click += OnTrendChanged;
            ChartContextMenu.Opening += OnMenuOpening;

            Name = "ctlMontecarlo";
            ResumeLayout(false);
        }

        // A chart with one area, three titles and three level strip lines on AxisY2 (one more on AxisX); the first series
        // is a range (two values a point) when the chart draws the paths, and every series is on AxisY2.
        private static Chart NewChart(int seriesCount, bool paths)
        {
            var chart = new Chart();
            var area = new ChartArea("Default");
            for (int i = 0; i < 3; i++)
            {
                area.AxisY2.StripLines.Add(new StripLine { BorderWidth = 2 });
                chart.Titles.Add(new Title());
            }
            area.AxisX.StripLines.Add(new StripLine { BorderWidth = 2 });
            chart.ChartAreas.Add(area);
            chart.Legends.Add(new Legend());
            for (int i = 0; i < seriesCount; i++)
            {
                var series = new Series("Series" + (i + 1))
                {
                    ChartArea = area.Name,
                    YAxisType = AxisType.Secondary,
                    ChartType = paths ? (i == 0 ? SeriesChartType.Range : SeriesChartType.Line) : SeriesChartType.Column,
                };
                if (paths && i == 0)
                    series.YValuesPerPoint = 2;
                chart.Series.Add(series);
            }
            return chart;
        }
    }
}
