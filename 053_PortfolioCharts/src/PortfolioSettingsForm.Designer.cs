using System;
using System.Drawing;
using System.Windows.Forms;

namespace PortfolioCharts
{
	partial class PortfolioSettingsForm
	{
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioSettingsForm));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.tabControlPortfolioViews = new DevComponents.DotNetBar.SuperTabControl();
            this.tabPanelPayoff = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemPayoff = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanelAdvanced = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemAdvanced = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanelCorrelation = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemCorrelation = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanelTabs = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemTabs = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanelSummary = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemSummary = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanelWorkspace = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemWorkspace = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanelColors = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemColors = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanelLegs = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemLegs = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanelPortfolio = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemPortfolio = new DevComponents.DotNetBar.SuperTabItem();
            this.buttonOk = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonReset = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlPortfolioViews)).BeginInit();
            this.tabControlPortfolioViews.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.tabControlPortfolioViews, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonOk, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 4, 3);
            this.tableLayoutPanel.Controls.Add(this.buttonReset, 1, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // tabControlPortfolioViews
            // 
            this.tabControlPortfolioViews.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tabControlPortfolioViews.BackColor = System.Drawing.Color.White;
            this.tabControlPortfolioViews.CloseButtonOnTabsVisible = false;
            this.tableLayoutPanel.SetColumnSpan(this.tabControlPortfolioViews, 6);
            // 
            // 
            // 
            this.tabControlPortfolioViews.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tabControlPortfolioViews.ControlBox.MenuBox.Name = "";
            this.tabControlPortfolioViews.ControlBox.Name = "";
            this.tabControlPortfolioViews.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControlPortfolioViews.ControlBox.MenuBox,
            this.tabControlPortfolioViews.ControlBox.CloseBox});
            this.tabControlPortfolioViews.Controls.Add(this.tabPanelPayoff);
            this.tabControlPortfolioViews.Controls.Add(this.tabPanelAdvanced);
            this.tabControlPortfolioViews.Controls.Add(this.tabPanelCorrelation);
            this.tabControlPortfolioViews.Controls.Add(this.tabPanelTabs);
            this.tabControlPortfolioViews.Controls.Add(this.tabPanelSummary);
            this.tabControlPortfolioViews.Controls.Add(this.tabPanelWorkspace);
            this.tabControlPortfolioViews.Controls.Add(this.tabPanelColors);
            this.tabControlPortfolioViews.Controls.Add(this.tabPanelLegs);
            this.tabControlPortfolioViews.Controls.Add(this.tabPanelPortfolio);
            resources.ApplyResources(this.tabControlPortfolioViews, "tabControlPortfolioViews");
            this.tabControlPortfolioViews.ForeColor = System.Drawing.Color.Black;
            this.tabControlPortfolioViews.HorizontalText = false;
            this.tabControlPortfolioViews.Name = "tabControlPortfolioViews";
            this.tabControlPortfolioViews.ReorderTabsEnabled = false;
            this.tableLayoutPanel.SetRowSpan(this.tabControlPortfolioViews, 2);
            this.tabControlPortfolioViews.SelectedTabIndex = 0;
            this.tabControlPortfolioViews.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabControlPortfolioViews.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.tabControlPortfolioViews.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabItemPayoff,
            this.tabItemPortfolio,
            this.tabItemLegs,
            this.tabItemColors,
            this.tabItemWorkspace,
            this.tabItemSummary,
            this.tabItemTabs,
            this.tabItemCorrelation,
            this.tabItemAdvanced});
            this.tabControlPortfolioViews.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // tabPanelPayoff
            // 
            resources.ApplyResources(this.tabPanelPayoff, "tabPanelPayoff");
            this.tabPanelPayoff.Name = "tabPanelPayoff";
            this.tabPanelPayoff.TabItem = this.tabItemPayoff;
            // 
            // tabItemPayoff
            // 
            this.tabItemPayoff.AttachedControl = this.tabPanelPayoff;
            this.tabItemPayoff.GlobalItem = false;
            this.tabItemPayoff.Name = "tabItemPayoff";
            this.tabItemPayoff.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(16));
            resources.ApplyResources(this.tabItemPayoff, "tabItemPayoff");
            // 
            // tabPanelAdvanced
            // 
            resources.ApplyResources(this.tabPanelAdvanced, "tabPanelAdvanced");
            this.tabPanelAdvanced.Name = "tabPanelAdvanced";
            this.tabPanelAdvanced.TabItem = this.tabItemAdvanced;
            // 
            // tabItemAdvanced
            // 
            this.tabItemAdvanced.AttachedControl = this.tabPanelAdvanced;
            this.tabItemAdvanced.GlobalItem = false;
            this.tabItemAdvanced.Name = "tabItemAdvanced";
            this.tabItemAdvanced.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(16));
            resources.ApplyResources(this.tabItemAdvanced, "tabItemAdvanced");
            // 
            // tabPanelCorrelation
            // 
            resources.ApplyResources(this.tabPanelCorrelation, "tabPanelCorrelation");
            this.tabPanelCorrelation.Name = "tabPanelCorrelation";
            this.tabPanelCorrelation.TabItem = this.tabItemCorrelation;
            // 
            // tabItemCorrelation
            // 
            this.tabItemCorrelation.AttachedControl = this.tabPanelCorrelation;
            this.tabItemCorrelation.GlobalItem = false;
            this.tabItemCorrelation.Name = "tabItemCorrelation";
            this.tabItemCorrelation.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(23));
            resources.ApplyResources(this.tabItemCorrelation, "tabItemCorrelation");
            // 
            // tabPanelTabs
            // 
            resources.ApplyResources(this.tabPanelTabs, "tabPanelTabs");
            this.tabPanelTabs.Name = "tabPanelTabs";
            this.tabPanelTabs.TabItem = this.tabItemTabs;
            // 
            // tabItemTabs
            // 
            this.tabItemTabs.AttachedControl = this.tabPanelTabs;
            this.tabItemTabs.GlobalItem = false;
            this.tabItemTabs.Name = "tabItemTabs";
            this.tabItemTabs.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(22));
            resources.ApplyResources(this.tabItemTabs, "tabItemTabs");
            // 
            // tabPanelSummary
            // 
            resources.ApplyResources(this.tabPanelSummary, "tabPanelSummary");
            this.tabPanelSummary.Name = "tabPanelSummary";
            this.tabPanelSummary.TabItem = this.tabItemSummary;
            // 
            // tabItemSummary
            // 
            this.tabItemSummary.AttachedControl = this.tabPanelSummary;
            this.tabItemSummary.GlobalItem = false;
            this.tabItemSummary.Name = "tabItemSummary";
            this.tabItemSummary.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(21));
            resources.ApplyResources(this.tabItemSummary, "tabItemSummary");
            // 
            // tabPanelWorkspace
            // 
            resources.ApplyResources(this.tabPanelWorkspace, "tabPanelWorkspace");
            this.tabPanelWorkspace.Name = "tabPanelWorkspace";
            this.tabPanelWorkspace.TabItem = this.tabItemWorkspace;
            // 
            // tabItemWorkspace
            // 
            this.tabItemWorkspace.AttachedControl = this.tabPanelWorkspace;
            this.tabItemWorkspace.GlobalItem = false;
            this.tabItemWorkspace.Name = "tabItemWorkspace";
            this.tabItemWorkspace.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(20));
            resources.ApplyResources(this.tabItemWorkspace, "tabItemWorkspace");
            // 
            // tabPanelColors
            // 
            resources.ApplyResources(this.tabPanelColors, "tabPanelColors");
            this.tabPanelColors.Name = "tabPanelColors";
            this.tabPanelColors.TabItem = this.tabItemColors;
            // 
            // tabItemColors
            // 
            this.tabItemColors.AttachedControl = this.tabPanelColors;
            this.tabItemColors.GlobalItem = false;
            this.tabItemColors.Name = "tabItemColors";
            this.tabItemColors.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(19));
            resources.ApplyResources(this.tabItemColors, "tabItemColors");
            // 
            // tabPanelLegs
            // 
            resources.ApplyResources(this.tabPanelLegs, "tabPanelLegs");
            this.tabPanelLegs.Name = "tabPanelLegs";
            this.tabPanelLegs.TabItem = this.tabItemLegs;
            // 
            // tabItemLegs
            // 
            this.tabItemLegs.AttachedControl = this.tabPanelLegs;
            this.tabItemLegs.GlobalItem = false;
            this.tabItemLegs.Name = "tabItemLegs";
            this.tabItemLegs.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(18));
            resources.ApplyResources(this.tabItemLegs, "tabItemLegs");
            // 
            // tabPanelPortfolio
            // 
            resources.ApplyResources(this.tabPanelPortfolio, "tabPanelPortfolio");
            this.tabPanelPortfolio.Name = "tabPanelPortfolio";
            this.tabPanelPortfolio.TabItem = this.tabItemPortfolio;
            // 
            // tabItemPortfolio
            // 
            this.tabItemPortfolio.AttachedControl = this.tabPanelPortfolio;
            this.tabItemPortfolio.GlobalItem = false;
            this.tabItemPortfolio.Name = "tabItemPortfolio";
            this.tabItemPortfolio.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(17));
            resources.ApplyResources(this.tabItemPortfolio, "tabItemPortfolio");
            // 
            // buttonOk
            // 
            this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonOk.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonReset.Click += new System.EventHandler(this.Reset);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // PortfolioSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PortfolioSettingsForm";
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlPortfolioViews)).EndInit();
            this.tabControlPortfolioViews.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
		
		private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private DevComponents.DotNetBar.SuperTabControl tabControlPortfolioViews;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPanelPayoff;
        private DevComponents.DotNetBar.SuperTabItem tabItemPayoff;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPanelAdvanced;
        private DevComponents.DotNetBar.SuperTabItem tabItemAdvanced;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPanelCorrelation;
        private DevComponents.DotNetBar.SuperTabItem tabItemCorrelation;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPanelTabs;
        private DevComponents.DotNetBar.SuperTabItem tabItemTabs;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPanelSummary;
        private DevComponents.DotNetBar.SuperTabItem tabItemSummary;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPanelWorkspace;
        private DevComponents.DotNetBar.SuperTabItem tabItemWorkspace;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPanelColors;
        private DevComponents.DotNetBar.SuperTabItem tabItemColors;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPanelLegs;
        private DevComponents.DotNetBar.SuperTabItem tabItemLegs;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPanelPortfolio;
        private DevComponents.DotNetBar.SuperTabItem tabItemPortfolio;
        private DevComponents.DotNetBar.ButtonX buttonOk;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private DevComponents.DotNetBar.ButtonX buttonReset;
        private DevComponents.DotNetBar.PanelEx panelEx1;
    }
}
