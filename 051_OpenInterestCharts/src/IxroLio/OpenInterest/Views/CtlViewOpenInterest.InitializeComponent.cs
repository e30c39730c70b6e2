using IxroLio.UI;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxroLio.OpenInterest.Views
{
    public partial class CtlViewOpenInterest : AbstractPartControl
    {
        /// <summary>
        /// Metodo richiesto per il supporto della finestra di progettazione. 
        /// Non modificare il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtlViewOpenInterest));
            this.state.Host = new PanelEx();
            this.state.TabHost = new SuperTabControl();
            this.chartPanel = new SuperTabControlPanel();
            this.chartTab = new SuperTabItem();
            this.state.ThirdTabPanel = new SuperTabControlPanel();
            this.fourthTabItem = new SuperTabItem();
            this.expiriesPanel = new SuperTabControlPanel();
            this.distributionTab2 = new SuperTabItem();
            this.distributionPanel = new SuperTabControlPanel();
            this.state.SecondTab = new SuperTabItem();
            this.state.FirstTabPanel = new SuperTabControlPanel();
            this.distributionTab = new SuperTabItem();
            this.state.SecondTabPanel = new SuperTabControlPanel();
            this.state.FirstTab = new SuperTabItem();
            this.contentPanel = new PanelEx();
            this.state.LayoutHost = new beeTableLayoutPanel();
            this.state.StatusLabel = new System.Windows.Forms.Label();
            this.progressBar = new ProgressBarX();
            this.cancelButton = new ButtonX();
            this.state.Host.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.state.TabHost)).BeginInit();
            this.state.TabHost.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.state.LayoutHost.SuspendLayout();
            this.SuspendLayout();
            // Host
            this.state.Host.CanvasColor = System.Drawing.Color.Empty;
            this.state.Host.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.state.Host.Controls.Add(this.state.TabHost);
            this.state.Host.CanvasColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.state.Host, "panelEx2");
            this.state.Host.Name = "panelEx2";
            this.state.Host.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.state.Host.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.state.Host.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.state.Host.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.state.Host.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.state.Host.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.state.Host.Style.GradientAngle = 90;
            // TabHost
            this.state.TabHost.ControlBox.CloseBox.Name = "";
            this.state.TabHost.ControlBox.MenuBox.Name = "";
            this.state.TabHost.ControlBox.Name = "";
            this.state.TabHost.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.state.TabHost.ControlBox.MenuBox,
                    this.state.TabHost.ControlBox.CloseBox});
            this.state.TabHost.Controls.Add(this.chartPanel);
            this.state.TabHost.Controls.Add(this.state.ThirdTabPanel);
            this.state.TabHost.Controls.Add(this.expiriesPanel);
            this.state.TabHost.Controls.Add(this.distributionPanel);
            this.state.TabHost.Controls.Add(this.state.FirstTabPanel);
            this.state.TabHost.Controls.Add(this.state.SecondTabPanel);
            resources.ApplyResources(this.state.TabHost, "superTabControl");
            this.state.TabHost.Name = "";
            this.state.TabHost.ReorderTabsEnabled = true;
            this.state.TabHost.SelectedTabIndex = 0;
            this.state.TabHost.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.chartTab,
                    this.distributionTab,
                    this.state.FirstTab,
                    this.state.SecondTab,
                    this.distributionTab2,
                    this.fourthTabItem});
            this.state.TabHost.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // chartPanel
            resources.ApplyResources(this.chartPanel, "superTabControlPanelTradingClasses");
            this.chartPanel.Name = "superTabControlPanelTradingClasses";
            this.chartPanel.TabItem = this.chartTab;
            // chartTab
            this.chartTab.AttachedControl = this.chartPanel;
            this.chartTab.GlobalItem = false;
            this.chartTab.Name = "tabItemTradingClasses";
            this.chartTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.chartTab, "tabItemTradingClasses");
            // ThirdTabPanel
            resources.ApplyResources(this.state.ThirdTabPanel, "superTabControlPanel6");
            this.state.ThirdTabPanel.Name = "superTabControlPanel6";
            this.state.ThirdTabPanel.TabItem = this.fourthTabItem;
            // fourthTabItem
            this.fourthTabItem.AttachedControl = this.state.ThirdTabPanel;
            this.fourthTabItem.GlobalItem = false;
            this.fourthTabItem.Name = "superTabItem6";
            this.fourthTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)21;
            resources.ApplyResources(this.fourthTabItem, "superTabItem6");
            // expiriesPanel
            resources.ApplyResources(this.expiriesPanel, "superTabControlPanel5");
            this.expiriesPanel.Name = "superTabControlPanel5";
            this.expiriesPanel.TabItem = this.distributionTab2;
            // distributionTab2
            this.distributionTab2.AttachedControl = this.expiriesPanel;
            this.distributionTab2.GlobalItem = false;
            this.distributionTab2.Name = "superTabItem5";
            this.distributionTab2.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)20;
            resources.ApplyResources(this.distributionTab2, "superTabItem5");
            // distributionPanel
            resources.ApplyResources(this.distributionPanel, "superTabControlPanelExpiryDates");
            this.distributionPanel.Name = "superTabControlPanelExpiryDates";
            this.distributionPanel.TabItem = this.state.SecondTab;
            // SecondTab
            this.state.SecondTab.AttachedControl = this.distributionPanel;
            this.state.SecondTab.GlobalItem = false;
            this.state.SecondTab.Name = "superTabItemExpiryDates";
            this.state.SecondTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)19;
            resources.ApplyResources(this.state.SecondTab, "superTabItemExpiryDates");
            // FirstTabPanel
            resources.ApplyResources(this.state.FirstTabPanel, "superTabControlPanelStrikes");
            this.state.FirstTabPanel.Name = "superTabControlPanelStrikes";
            this.state.FirstTabPanel.TabItem = this.distributionTab;
            // distributionTab
            this.distributionTab.AttachedControl = this.state.FirstTabPanel;
            this.distributionTab.GlobalItem = false;
            this.distributionTab.Name = "superTabItemStrikes";
            this.distributionTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.distributionTab, "superTabItemStrikes");
            // SecondTabPanel
            resources.ApplyResources(this.state.SecondTabPanel, "superTabControlPanelDistribution");
            this.state.SecondTabPanel.Name = "superTabControlPanelDistribution";
            this.state.SecondTabPanel.TabItem = this.state.FirstTab;
            // FirstTab
            this.state.FirstTab.AttachedControl = this.state.SecondTabPanel;
            this.state.FirstTab.GlobalItem = false;
            this.state.FirstTab.Name = "superTabItemDistribution";
            this.state.FirstTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.state.FirstTab, "superTabItemDistribution");
            // contentPanel
            this.contentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contentPanel.Controls.Add(this.state.LayoutHost);
            this.contentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.contentPanel, "panelEx1");
            this.contentPanel.Name = "panelEx1";
            this.contentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.contentPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.contentPanel.Style.GradientAngle = 90;
            // LayoutHost
            resources.ApplyResources(this.state.LayoutHost, "tlpBack");
            this.state.LayoutHost.Controls.Add(this.state.StatusLabel, 1, 1);
            this.state.LayoutHost.Controls.Add(this.progressBar, 1, 2);
            this.state.LayoutHost.Controls.Add(this.cancelButton, 2, 3);
            this.state.LayoutHost.Name = "tlpBack";
            // StatusLabel
            resources.ApplyResources(this.state.StatusLabel, "lblMessage");
            this.state.LayoutHost.SetColumnSpan(this.state.StatusLabel, 3);
            this.state.StatusLabel.Name = "lblMessage";
            // progressBar
            this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.state.LayoutHost.SetColumnSpan(this.progressBar, 3);
            resources.ApplyResources(this.progressBar, "pBar");
            this.progressBar.Name = "pBar";
            this.progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.progressBar.TextVisible = true;
            // cancelButton
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cancelButton, "btnRetry");
            this.cancelButton.Name = "btnRetry";
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
            // CtlViewOpenInterest
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.state.Host);
            this.Name = "CtlViewOpenInterest";
            this.state.Host.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.state.TabHost)).EndInit();
            this.state.TabHost.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.state.LayoutHost.ResumeLayout(false);
            this.state.LayoutHost.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
