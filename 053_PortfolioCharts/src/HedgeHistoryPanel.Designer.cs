using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The designer the constructor calls, which no file holds: the plainest one
    // that creates what the constructor and the other pieces use (the chart with its area, crosshair strip line, three titles, a
    // legend and the six series taken by index; the context menu's periodicity items; the summary labels, table and footer; the
    // quick-alert holder's labels, panels, items and redraw timer); the resource texts are not in the source, so none is set.
    internal sealed partial class HedgeHistoryPanel
    {
        private void BuildLayout()
        {
            components = new System.ComponentModel.Container();
            chart = new Chart();
            contextMenu = new ContextMenuStrip(components);
            toolTip = new ToolTip(components);
            summaryLayout = new beeUI.beeTableLayoutPanel();
            footerPanel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)chart).BeginInit();
            SuspendLayout();

            ChartArea area = new ChartArea();
            area.AxisX.StripLines.Add(new StripLine());
            chart.ChartAreas.Add(area);
            for (int i = 0; i < 3; i++)
                chart.Titles.Add(new Title());
            chart.Legends.Add(new Legend());
            for (int i = 0; i < 6; i++)
                chart.Series.Add(new Series());
            chart.ContextMenuStrip = contextMenu;
            chart.Dock = DockStyle.Fill;

            quickAlerts.OneMinuteItem = new ToolStripMenuItem();
            exportMenuItem = new ToolStripMenuItem();
            quickAlerts.TenMinuteItem = new ToolStripMenuItem();
            fifteenMinuteItem = new ToolStripMenuItem();
            refreshMenuItem = new ToolStripMenuItem();
            clearMenuItem = new ToolStripMenuItem();
            quickAlerts.TwoHourItem = new ToolStripMenuItem();
            quickAlerts.FourHourItem = new ToolStripMenuItem();
            quickAlerts.DailyItem = new ToolStripMenuItem();
            quickAlerts.WeeklyItem = new ToolStripMenuItem();
            quickAlerts.MonthlyItem = new ToolStripMenuItem();
            contextMenu.Items.AddRange(new ToolStripItem[] { quickAlerts.OneMinuteItem, exportMenuItem, quickAlerts.TenMinuteItem, fifteenMinuteItem, refreshMenuItem, clearMenuItem, quickAlerts.TwoHourItem, quickAlerts.FourHourItem, quickAlerts.DailyItem, quickAlerts.WeeklyItem, quickAlerts.MonthlyItem });

            titleLabel = new Label();
            atNowLabel = new Label();
            dateLabel = new Label();
            rangeLabel = new Label();
            priceLabel = new Label();
            legendLabel = new Label();
            exposureLabel = new Label();
            hedgeLabel = new Label();
            averageLabel = new Label();
            subtitleLabel = new Label();
            footerLabel = new Label();
            quickAlerts.CaptionLabel = new Label();
            quickAlerts.DetailLabel = new Label();
            quickAlerts.StatusLabel = new Label();
            quickAlerts.ValueLabel = new Label();
            quickAlerts.PrimaryValueLabel = new Label();
            quickAlerts.SecondaryValueLabel = new Label();
            quickAlerts.TertiaryValueLabel = new Label();
            quickAlerts.PriceHelperValueLabel = new Label();
            quickAlerts.PointsValueLabel = new Label();
            summaryLayout.Controls.AddRange(new Control[] { titleLabel, atNowLabel, dateLabel, rangeLabel, priceLabel, legendLabel, exposureLabel, hedgeLabel, averageLabel, quickAlerts.CaptionLabel, quickAlerts.DetailLabel, quickAlerts.ValueLabel, quickAlerts.PrimaryValueLabel, quickAlerts.SecondaryValueLabel, quickAlerts.TertiaryValueLabel, quickAlerts.PriceHelperValueLabel, quickAlerts.PointsValueLabel });
            summaryLayout.Dock = DockStyle.Top;
            footerPanel.Controls.AddRange(new Control[] { subtitleLabel, footerLabel, quickAlerts.StatusLabel });
            footerPanel.Dock = DockStyle.Bottom;
            quickAlerts.PrimaryPanel = summaryLayout;
            quickAlerts.SecondaryPanel = footerPanel;
            quickAlerts.RedrawTimer = new Timer(components);

            Controls.Add(chart);
            Controls.Add(summaryLayout);
            Controls.Add(footerPanel);
            ((System.ComponentModel.ISupportInitialize)chart).EndInit();
            ResumeLayout(false);
        }
    }
}
