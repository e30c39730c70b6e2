// The layout of the probability chart control (DpdChartControl), whose designer is in no file: written from
// where its pieces use the controls, its own fields and those of its holder chartPanel (PayoffChartPanel.ExportState).
// Plain layout, no texts: the grid (caption, then the two value columns) at the left of the chart, the inputs, buttons
// and labels in a table below. The chart holds what the pieces read: one area with three strip lines on its Y axis,
// one legend with six custom items, two series. Wired as the pieces read them: the price input's Enter key and the run
// button refresh the charts, the menu item saves the chart's image, a new size shows or hides the chart; the
// OnIncreaseCount/OnDecreaseCount pair is left unwired (no file says which of actionButton and clearButton is which).
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Tools
{
    public partial class DpdChartControl
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            chartPanel.RunButton = new ButtonX();
            chartPanel.InfoLabel = new Label();
            chartPanel.ResultChart = new Chart();
            chartPanel.ChartMenu = new ContextMenuStrip(components);
            chartPanel.SaveDialog = new SaveFileDialog();
            chartPanel.LayoutPanel = new beeTableLayoutPanel();
            chartPanel.SuperGrid = new beeSuperGrid();
            chartPanel.ValueColumn = new GridColumn();
            actionButton = new ButtonX();
            contextMenuItem = new ToolStripMenuItem();
            statusLabel = new Label();
            priceInput = new beeDoubleInput();
            clearButton = new ButtonX();
            gridColumn = new GridColumn();
            valueColumn = new GridColumn();
            chartPanel2 = new PanelEx();
            chartSplitter = new ExpandableSplitter();
            bottomPanel = new PanelEx();
            SuspendLayout();
            // the grid: the captions, then the two value columns
            chartPanel.SuperGrid.Dock = DockStyle.Left;
            chartPanel.SuperGrid.PrimaryGrid.Columns.Add(chartPanel.ValueColumn);
            chartPanel.SuperGrid.PrimaryGrid.Columns.Add(gridColumn);
            chartPanel.SuperGrid.PrimaryGrid.Columns.Add(valueColumn);
            // the chart
            ChartArea area = new ChartArea();
            area.AxisY.StripLines.Add(new StripLine());
            area.AxisY.StripLines.Add(new StripLine());
            area.AxisY.StripLines.Add(new StripLine());
            chartPanel.ResultChart.ChartAreas.Add(area);
            Legend legend = new Legend();
            for (int i = 0; i < 6; i++)
                legend.CustomItems.Add(new LegendItem());
            chartPanel.ResultChart.Legends.Add(legend);
            chartPanel.ResultChart.Series.Add(new Series());
            chartPanel.ResultChart.Series.Add(new Series());
            chartPanel.ResultChart.Dock = DockStyle.Fill;
            chartPanel.ChartMenu.Items.Add(contextMenuItem);
            chartPanel.ResultChart.ContextMenuStrip = chartPanel.ChartMenu;
            contextMenuItem.Click += OnSaveImageClick;
            chartSplitter.Dock = DockStyle.Left;
            chartPanel2.Dock = DockStyle.Fill;
            chartPanel2.Controls.Add(chartPanel.ResultChart);
            chartPanel2.Controls.Add(chartSplitter);
            chartPanel2.Controls.Add(chartPanel.SuperGrid);
            // the inputs, buttons and labels
            chartPanel.LayoutPanel.ColumnCount = 6;
            chartPanel.LayoutPanel.AutoSize = true;
            chartPanel.LayoutPanel.Dock = DockStyle.Fill;
            chartPanel.LayoutPanel.Controls.Add(priceInput);
            chartPanel.LayoutPanel.Controls.Add(chartPanel.RunButton);
            chartPanel.LayoutPanel.Controls.Add(actionButton);
            chartPanel.LayoutPanel.Controls.Add(clearButton);
            chartPanel.LayoutPanel.Controls.Add(statusLabel);
            chartPanel.LayoutPanel.Controls.Add(chartPanel.InfoLabel);
            statusLabel.AutoSize = true;
            chartPanel.InfoLabel.AutoSize = true;
            priceInput.KeyDown += OnEnterKeyPressed;
            chartPanel.RunButton.Click += OnRefreshRequested;
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.AutoSize = true;
            bottomPanel.Controls.Add(chartPanel.LayoutPanel);
            Controls.Add(chartPanel2);
            Controls.Add(bottomPanel);
            SizeChanged += OnUpdateChartVisibility;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
