namespace PortfolioCharts
{
    using System.Windows.Forms;

    internal sealed partial class PortfolioSettingsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private galdaLio.Portfolio.PortfolioData objPortfolio;
        private PayoffSettingsPanel ctlPayoffSettings;
        private PortfolioSettingsPanel3 ctlLegendSettings;
        private PortfolioView ctlPortfolioView;
        private PortfolioView2 ctlPortfolioView2;
        private PortfolioTabView ctlPortfolioTabView;
        private ColorSettingsControl ctlColorSettings;
        private PayoffChartSettingsControl ctlPayoffChartSettings;
        private PortfolioSettingsPanel4 ctlPortfolioSettings;
        private PortfolioColorSettingsPanel ctlPortfolioColorSettings;
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tlpMain;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnReset;
        private DevComponents.DotNetBar.PanelEx pnlMain;
        private DevComponents.DotNetBar.SuperTabControl tabMain;
        private DevComponents.DotNetBar.SuperTabControlPanel panelPayoff;
        private DevComponents.DotNetBar.SuperTabItem itmPayoff;
        private DevComponents.DotNetBar.SuperTabControlPanel panelPortfolioColors;
        private DevComponents.DotNetBar.SuperTabItem itmPortfolioColors;
        private DevComponents.DotNetBar.SuperTabControlPanel panelColorSettings;
        private DevComponents.DotNetBar.SuperTabItem itmColorSettings;
        private DevComponents.DotNetBar.SuperTabControlPanel panelTabView;
        private DevComponents.DotNetBar.SuperTabItem itmTabView;
        private DevComponents.DotNetBar.SuperTabControlPanel panelView2;
        private DevComponents.DotNetBar.SuperTabItem itmView2;
        private DevComponents.DotNetBar.SuperTabControlPanel panelView;
        private DevComponents.DotNetBar.SuperTabItem itmView;
        private DevComponents.DotNetBar.SuperTabControlPanel panelPortfolioSettings;
        private DevComponents.DotNetBar.SuperTabItem itmPortfolioSettings;
        private DevComponents.DotNetBar.SuperTabControlPanel panelLegend;
        private DevComponents.DotNetBar.SuperTabItem itmLegend;
        private DevComponents.DotNetBar.SuperTabControlPanel panelPayoffChart;
        private DevComponents.DotNetBar.SuperTabItem itmPayoffChart;
    }
}
