// The designers (InitializeComponent) of the monthly, aggregate monthly and trades
// reports, which no file holds (their constructors call them), in their plainest form: each control the report
// declares is created through its accessor and added to the report (tab items are not controls: they are only
// created). No texts, sizes, layout or docking, which no file gives.
using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    public partial class BackTestReport_Monthly
    {
        private void InitializeComponent()
        {
            MyTitleControl = new MyNRichTextLabel();
            tabStrip = new DevComponents.DotNetBar.SuperTabControl();
            SuperTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            panelEx2 = new DevComponents.DotNetBar.PanelEx();
            superTabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            SuperTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            TabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            TableLayoutPanel2 = new beeUI.beeTableLayoutPanel();
            _Label1 = new MyNRichTextLabel();
            _Label13 = new MyNRichTextLabel();
            _MySuperGrid1 = new MySuperGrid();
            _MySuperGrid2 = new MySuperGrid();
            _MySuperGrid3 = new MySuperGrid();
            Panel1 = new DevComponents.DotNetBar.PanelEx();
            TabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            SuperTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            panelEx1 = new DevComponents.DotNetBar.PanelEx();
            TableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            _MyTableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            Controls.Add(MyTitleControl);
            Controls.Add(tabStrip);
            Controls.Add(SuperTabControlPanel3);
            Controls.Add(panelEx2);
            Controls.Add(SuperTabControlPanel1);
            Controls.Add(TableLayoutPanel2);
            Controls.Add(_Label1);
            Controls.Add(_Label13);
            Controls.Add(_MySuperGrid1);
            Controls.Add(_MySuperGrid2);
            Controls.Add(_MySuperGrid3);
            Controls.Add(Panel1);
            Controls.Add(SuperTabControlPanel2);
            Controls.Add(panelEx1);
            Controls.Add(TableLayoutPanel1);
            Controls.Add(_MyTableLayoutPanel1);
        }
    }

    public partial class BackTestReport_AGGREGATE_Monthly
    {
        private void InitializeComponent()
        {
            MyNRichTextLabel_MainLabel = new MyNRichTextLabel();
            MyNRichTextLabel_MainSummary = new MyNRichTextLabel();
            boh = new MyNRichTextLabel();
            SuperGrid_cumulative = new MySuperGrid();
            MySuperGrid1 = new MySuperGrid();
            SuperGrid_incremental = new MySuperGrid();
            STabItem_Stats = new SuperTabControl();
            STabPanel_summary = new SuperTabControlPanel();
            STabItem_Summary = new SuperTabItem();
            STabPanel_Detail = new SuperTabControlPanel();
            STabItem_detail = new SuperTabItem();
            STabPanel_grid = new SuperTabControlPanel();
            STabItem_Grid = new SuperTabItem();
            Tbl_Summary = new PanelEx();
            Pnl_ColumnSummary = new PanelEx();
            Pnl_Main = new PanelEx();
            PanelEx1 = new beeUI.beeTableLayoutPanel();
            tblColumnsSummary = new beeUI.beeTableLayoutPanel();
            tblColumnsSummary1 = new beeUI.beeTableLayoutPanel();
            Controls.Add(MyNRichTextLabel_MainLabel);
            Controls.Add(MyNRichTextLabel_MainSummary);
            Controls.Add(boh);
            Controls.Add(SuperGrid_cumulative);
            Controls.Add(MySuperGrid1);
            Controls.Add(SuperGrid_incremental);
            Controls.Add(STabItem_Stats);
            Controls.Add(STabPanel_summary);
            Controls.Add(STabPanel_Detail);
            Controls.Add(STabPanel_grid);
            Controls.Add(Tbl_Summary);
            Controls.Add(Pnl_ColumnSummary);
            Controls.Add(Pnl_Main);
            Controls.Add(PanelEx1);
            Controls.Add(tblColumnsSummary);
            Controls.Add(tblColumnsSummary1);
        }
    }

    public partial class BackTestReport_Trades
    {
        private void InitializeComponent()
        {
            LabelName = new MyNRichTextLabel();
            ButtonShowTradeGrid = new System.Windows.Forms.Button();
            mtTradesGrid1 = new MySuperGrid();
            ButtonShowTradeSummaryGrid = new System.Windows.Forms.Button();
            ButtonShowTradeChart = new System.Windows.Forms.Button();
            _Button_8 = new System.Windows.Forms.Button();
            ConfigurationTabcontrol = new Nevron.UI.WinForm.Controls.NTabControl();
            SummarizedReturnPage = new NTabPage();
            StrategyConfigPage = new NTabPage();
            _LabelShowGrid = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            ReflectionLabel1 = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            ReflectionLabel5 = new System.Windows.Forms.Button();
            SuperTabControl1 = new SuperTabControl();
            TreeGridContainerPanel = new SuperTabControlPanel();
            ContainerPanel = new PanelEx();
            tabPageContainerItem = new SuperTabItem();
            ChartContainerPanel = new SuperTabControlPanel();
            Panel3 = new PanelEx();
            SuperTabItem2 = new SuperTabItem();
            ProgressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            Controls.Add(LabelName);
            Controls.Add(ButtonShowTradeGrid);
            Controls.Add(mtTradesGrid1);
            Controls.Add(ButtonShowTradeSummaryGrid);
            Controls.Add(ButtonShowTradeChart);
            Controls.Add(_Button_8);
            Controls.Add(ConfigurationTabcontrol);
            Controls.Add(SummarizedReturnPage);
            Controls.Add(StrategyConfigPage);
            Controls.Add(_LabelShowGrid);
            Controls.Add(ReflectionLabel1);
            Controls.Add(ReflectionLabel5);
            Controls.Add(SuperTabControl1);
            Controls.Add(TreeGridContainerPanel);
            Controls.Add(ContainerPanel);
            Controls.Add(ChartContainerPanel);
            Controls.Add(Panel3);
            Controls.Add(ProgressBarX1);
        }
    }
}
