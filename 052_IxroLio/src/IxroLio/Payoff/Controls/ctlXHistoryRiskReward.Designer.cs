// Written: the control's InitializeComponent is in no file. It creates the declared fields in their plainest working
// form, adds them to Controls and hooks the handlers the code implies; no texts, no sizes or layout beyond Dock.
// The chart holds what the constructor indexes: two chart areas (area 0: eight AxisY strip lines and one AxisX strip
// line; area 1: ten AxisY2 and four AxisX strip lines), four series (0 and 1 in area 0, 2 and 3 in area 1) and three
// titles.
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Support;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            chart = new Chart();
            contextMenu = new ContextMenuStrip(components);
            menuShowCalls = new ToolStripMenuItem();
            menuItemRefresh = new ToolStripMenuItem();
            menuItemCopy = new ToolStripMenuItem();
            menuItemExport = new ToolStripMenuItem();
            contextMenuItem = new ToolStripMenuItem();
            hideMenuItem = new ToolStripMenuItem();
            menuSeparator = new ToolStripSeparator();
            resetMenuItem = new ToolStripMenuItem();
            noneMenuItem = new ToolStripMenuItem();
            oiMenuItem = new ToolStripMenuItem();
            gexMenuItem = new ToolStripMenuItem();
            copyMenuItem = new ToolStripMenuItem();
            modeMenuItemTwo = new ToolStripMenuItem();
            refreshTimer = new Timer(components);
            refreshTimer.Tick += new System.EventHandler(OnRefreshTimerTick);
            layoutPanel = new beeTableLayoutPanel();
            gridLayout = new beeTableLayoutPanel();
            titleLabel = new Label();
            titleLabel2 = new Label();
            rewardLabel = new Label();
            lossLabel = new Label();
            dpdValueLabel = new Label();
            riskLabel = new Label();
            maxLabel = new Label();
            captionLabel = new Label();
            footerLabel2 = new Label();
            statusLabel3 = new Label();
            statusLabel2 = new Label();
            emptyLabel = new Label();
            noDataLabel = new Label();
            hintLabel = new Label();
            footerLabel = new Label();
            captionLabelOne = new Label();
            priceLabel = new Label();
            captionLabelThree = new Label();
            captionLabelFour = new Label();
            statusLabel = new Label();
            infoPanel = new PanelEx();
            panelBody = new PanelEx();
            footerPanel = new PanelEx();
            chartPanel = new Panel();
            axisPanel = new Panel();
            legendPanel = new Panel();
            topPanel = new Panel();
            bottomPanel = new Panel();
            styleManager = new StyleManagerAmbient(components);
            expiryCombo = new ComboBoxEx();

            chartContext.FirstMenuItem = new ToolStripMenuItem();
            chartContext.SecondMenuItem = new ToolStripMenuItem();
            chartContext.ThirdMenuItem = new ToolStripMenuItem();
            chartContext.FourthMenuItem = new ToolStripMenuItem();
            chartContext.FifthMenuItem = new ToolStripMenuItem();
            chartContext.SeventhMenuItem = new ToolStripMenuItem();
            chartContext.EighthMenuItem = new ToolStripMenuItem();
            chartContext.NinthMenuItem = new ToolStripMenuItem();
            chartContext.TenthMenuItem = new ToolStripMenuItem();
            chartContext.EleventhMenuItem = new ToolStripMenuItem();
            chartContext.TwelfthMenuItem = new ToolStripMenuItem();
            chartContext.ThirteenthMenuItem = new ToolStripMenuItem();
            chartContext.SaveDialog = new SaveFileDialog();
            chartContext.ToolTipHelper = new ToolTip(components);
            chartContext.MainPanel = new PanelEx();
            chartContext.AmountInput = new beeDoubleInput();
            chartContext.ComboBoxSelector = new ComboBoxEx();
            chartContext.FooterLabel = new Label();
            chartContext.HintLabel = new Label();
            chartContext.TitleLabel = new Label();
            chartContext.SubtitleLabel = new Label();
            chartContext.TopLabel = new Label();
            chartContext.FirstCaption = new Label();
            chartContext.SecondCaption = new Label();
            chartContext.ThirdCaption = new Label();
            chartContext.FourthCaption = new Label();
            chartContext.ExtraLabelTwo = new Label();
            chartContext.ExtraLabelThree = new Label();
            chartContext.LeftPanel = new Panel();
            chartContext.RightPanel = new Panel();
            chartContext.SidePanel = new Panel();
            chartContext.panel_infoBar = new Panel();
            chartContext.panel_infoBarValues = new beeTableLayoutPanel();
            chartContext.TitleControl = new Panel();
            chartContext.InfoLabelOne = new Label();
            chartContext.InfoLabelTwo = new Label();
            chartContext.InfoLabelThree = new Label();
            chartContext.InfoLabelFour = new Label();
            chartContext.CrossedCallColorBox = new Panel();
            chartContext.CrossedPutColorBox = new Panel();

            for (int i = 0; i < 2; i++)
                chart.ChartAreas.Add(new ChartArea());
            for (int i = 0; i < 8; i++)
                chart.ChartAreas[0].AxisY.StripLines.Add(new StripLine());
            chart.ChartAreas[0].AxisX.StripLines.Add(new StripLine());
            for (int i = 0; i < 10; i++)
                chart.ChartAreas[1].AxisY2.StripLines.Add(new StripLine());
            for (int i = 0; i < 4; i++)
                chart.ChartAreas[1].AxisX.StripLines.Add(new StripLine());
            for (int i = 0; i < 4; i++)
            {
                Series series = new Series();
                series.ChartArea = chart.ChartAreas[i / 2].Name;
                // The payoff area's lines stand on its secondary Y axis (the constructor takes them from AxisY2).
                if (i >= 2)
                    series.YAxisType = AxisType.Secondary;
                chart.Series.Add(series);
            }
            // The price series holds high/low/open/close points as bars (ChartMode.Bars, the starting mode: OnModeSelected).
            chart.Series[0].ChartType = SeriesChartType.Stock;
            chart.Series[0].YValuesPerPoint = 4;
            for (int i = 0; i < 3; i++)
                chart.Titles.Add(new Title());
            chart.ContextMenuStrip = contextMenu;
            chart.Dock = DockStyle.Fill;

            contextMenu.Items.AddRange(new ToolStripItem[] {
                chartContext.FirstMenuItem, menuItemCopy, chartContext.SeventhMenuItem, menuItemExport, contextMenuItem, hideMenuItem,
                chartContext.SecondMenuItem, chartContext.ThirdMenuItem, chartContext.FourthMenuItem, chartContext.FifthMenuItem,
                menuSeparator, noneMenuItem, chartContext.NinthMenuItem, oiMenuItem, gexMenuItem, chartContext.TenthMenuItem,
                chartContext.EleventhMenuItem, chartContext.TwelfthMenuItem, modeMenuItemTwo, chartContext.ThirteenthMenuItem,
                menuShowCalls, menuItemRefresh, resetMenuItem, copyMenuItem, chartContext.EighthMenuItem });
            // The time frame items carry their periodicity in their Tag (set by the constructor); OnPeriodicityMenuClick reads it.
            foreach (ToolStripMenuItem item in new[] { chartContext.FirstMenuItem, menuItemCopy, chartContext.SeventhMenuItem, menuItemExport,
                contextMenuItem, hideMenuItem, chartContext.SecondMenuItem, chartContext.ThirdMenuItem, chartContext.FourthMenuItem, chartContext.FifthMenuItem })
                item.Click += OnPeriodicityMenuClick;

            infoPanel.Controls.AddRange(new Control[] {
                titleLabel, titleLabel2, rewardLabel, lossLabel, dpdValueLabel, riskLabel, maxLabel, captionLabel, footerLabel2, statusLabel3,
                statusLabel2, emptyLabel, noDataLabel, hintLabel, footerLabel, captionLabelOne, priceLabel, captionLabelThree, captionLabelFour,
                statusLabel, chartPanel, axisPanel, legendPanel, topPanel, bottomPanel, expiryCombo, chartContext.FooterLabel,
                chartContext.HintLabel, chartContext.TitleLabel, chartContext.SubtitleLabel, chartContext.TopLabel, chartContext.FirstCaption,
                chartContext.SecondCaption, chartContext.ThirdCaption, chartContext.FourthCaption, chartContext.ExtraLabelTwo,
                chartContext.ExtraLabelThree, chartContext.LeftPanel, chartContext.RightPanel, chartContext.SidePanel, chartContext.panel_infoBar,
                chartContext.panel_infoBarValues, chartContext.TitleControl, chartContext.InfoLabelOne, chartContext.InfoLabelTwo,
                chartContext.InfoLabelThree, chartContext.InfoLabelFour, chartContext.CrossedCallColorBox, chartContext.CrossedPutColorBox,
                chartContext.AmountInput, chartContext.ComboBoxSelector });
            // The info bar table's two rows (ctlXHistoryRiskReward.InfoBarPaint sets their heights).
            chartContext.panel_infoBarValues.RowStyles.Add(new RowStyle());
            chartContext.panel_infoBarValues.RowStyles.Add(new RowStyle());
            infoPanel.Dock = DockStyle.Top;
            layoutPanel.Controls.Add(gridLayout);
            layoutPanel.Controls.Add(panelBody);
            layoutPanel.Controls.Add(footerPanel);
            layoutPanel.Controls.Add(chartContext.MainPanel);

            Controls.Add(chart);
            Controls.Add(infoPanel);
            Controls.Add(layoutPanel);
        }
    }
}
