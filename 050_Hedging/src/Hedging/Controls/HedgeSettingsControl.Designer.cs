namespace Hedging.Controls
{
    partial class HedgeSettingsControl
    {
        protected DevComponents.DotNetBar.SuperGrid.GridRow OldSecurityRow;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label settingPlaceHedgingOrders;
        private DevComponents.DotNetBar.Controls.ComboBoxEx settingPlaceHedgingOrdersBox;

        private System.Windows.Forms.ContextMenuStrip contextOrderPointMenu;
        private System.Windows.Forms.ToolStripMenuItem ctxFAMarket;
        private System.Windows.Forms.ToolStripMenuItem ctxFAStop10P;
        private System.Windows.Forms.ToolStripMenuItem ctxFAStop20P;
        private System.Windows.Forms.ToolStripMenuItem ctxFAStop30P;
        private System.Windows.Forms.ToolStripMenuItem ctxFAStopCustom;

        private System.Windows.Forms.ContextMenuStrip ctxFAOrderPointPriority;
        private System.Windows.Forms.ToolStripMenuItem ctxTrailReversalEnable;
        private System.Windows.Forms.ToolStripMenuItem ctxTrailReversalDisable;
        private System.Windows.Forms.ToolStripMenuItem ctxSecSetPriorityOverrideOrders;

        private ControlHelpers.SecurityMenuControls menuControls;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
            }
            base.Dispose(disposing);
        }

#region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HedgeSettingsControl));
            this.menuControls.RootLayout = new beeUI.beeTableLayoutPanel();
            this.settingPlaceHedgingOrders = new System.Windows.Forms.Label();
            this.settingPlaceHedgingOrdersBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.menuControls.StatusLabel = new System.Windows.Forms.Label();
            this.summaryGrid = new beeUI.beeSuperGrid();
            this.contextOrderPointMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxFAMarket = new System.Windows.Forms.ToolStripMenuItem();
            this.menuControls.FirstMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxFAStop10P = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxFAStop30P = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxFAStop20P = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxFAStopCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuControls.SecondMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxTrailReversalEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxTrailReversalDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.resetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxFAOrderPointPriority = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuControls.ThirdMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxSecSetPriorityOverrideOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.menuControls.HostPanel = new DevComponents.DotNetBar.PanelEx();
            this.menuControls.RootLayout.SuspendLayout();
            this.contextOrderPointMenu.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.ctxFAOrderPointPriority.SuspendLayout();
            this.menuControls.HostPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // RootLayout
            // 
            this.menuControls.RootLayout.BackColor = HedgingOptionsView.ChooseColor('\u00DC', '\u00C0');
            resources.ApplyResources(this.menuControls.RootLayout, HedgeSettingsPanel3.LookupResourceText(4, 543690260, null, null));
            this.menuControls.RootLayout.Controls.Add(this.settingPlaceHedgingOrders, 2, 3);
            this.menuControls.RootLayout.Controls.Add(this.settingPlaceHedgingOrdersBox, 3, 3);
            this.menuControls.RootLayout.Controls.Add(this.menuControls.StatusLabel, 1, 5);
            this.menuControls.RootLayout.Controls.Add(this.summaryGrid, 1, 1);
            this.menuControls.RootLayout.Name = HedgeSettingsPanel3.LookupResourceText(4, 543690260, null, null);
            // 
            // settingPlaceHedgingOrders
            // 
            resources.ApplyResources(this.settingPlaceHedgingOrders, HedgeSettingsPanel3.LookupResourceText(5, 543690462, null, null));
            this.settingPlaceHedgingOrders.Name = HedgeSettingsPanel3.LookupResourceText(3, 543690456, null, null);
            // 
            // settingPlaceHedgingOrdersBox
            // 
            this.settingPlaceHedgingOrdersBox.DisplayMember = HedgeSettingsPanel3.LookupResourceText(4, 543689107, null, null);
            resources.ApplyResources(this.settingPlaceHedgingOrdersBox, HedgeSettingsPanel3.LookupResourceText(3, 543690460, null, null));
            this.settingPlaceHedgingOrdersBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.settingPlaceHedgingOrdersBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.settingPlaceHedgingOrdersBox.FormattingEnabled = true;
            this.settingPlaceHedgingOrdersBox.Name = HedgeSettingsPanel3.LookupResourceText(3, 543690460, null, null);
            this.settingPlaceHedgingOrdersBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.settingPlaceHedgingOrdersBox.SelectedIndexChanged += new System.EventHandler(this.settingPlaceHedgingOrdersBox_SelectedIndexChanged);
            // 
            // StatusLabel
            // 
            resources.ApplyResources(this.menuControls.StatusLabel, IxroLio.Hedging.Properties.Resources.LookupString(1417208167, 0, 3, typeof(SecurityChartView.RangeState)));
            TradeStatisticsPanel.SetCellSpan(this.menuControls.RootLayout, this.menuControls.StatusLabel, 4, 747, '\u02A3');
            this.menuControls.StatusLabel.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417208165, 9, 1, typeof(HedgingSettingsPanel));
            // 
            // summaryGrid
            // 
            TradeStatisticsPanel.SetCellSpan(this.menuControls.RootLayout, this.summaryGrid, 4, 636, '\u0234');
            resources.ApplyResources(this.summaryGrid, HedgeSettingsPanel3.LookupResourceText(7, 543689113, null, null));
            TradeStatisticsPanel.SetExpandButtonType(this.summaryGrid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, '\u0005', 77);
            this.summaryGrid.FilterExpressionColors.SysFunction = HedgeFrequencyPanel.GetColorForIndex(828, 815);
            this.summaryGrid.LicenseKey = HedgeSettingsPanel3.LookupResourceText(1, 543690485, null, null);
            this.summaryGrid.Name = HedgeSettingsPanel3.LookupResourceText(6, 543689112, null, null);
            IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ApplyGridPanelOptions(this.summaryGrid.PrimaryGrid, false, '\u0209', 635);
            IxroLio.Hedging.SubViews.ctlSubviewSettings.SetGridPanelOptions(this.summaryGrid.PrimaryGrid, true, 81, 'S');
            IxroLio.Hedging.SubViews.ctlSubviewSettings.SetGridPanelOptions(this.summaryGrid.PrimaryGrid, true, 783, '\u030C');
            this.summaryGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.summaryGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            StrategyHedgePanel.ApplyGridLayout(this.summaryGrid.PrimaryGrid, 24, 526, 625);
            this.summaryGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.summaryGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.summaryGrid.PrimaryGrid.GroupByRow.WatermarkText = IxroLio.Hedging.Properties.Resources.LookupString(1417208172, 6, 4, typeof(IxroLio.Hedging.SubViews.ctlSubviewCharts));
            IxroLio.Hedging.SubViews.ctlSubviewSettings.SetGridPanelOptions(this.summaryGrid.PrimaryGrid, false, 446, '\u01BF');
            StrategyHedgePanel.ApplyGridOptions(this.summaryGrid.PrimaryGrid, true, '\u0258', '\u025F');
            StrategyHedgePanel.ApplyGridLayout(this.summaryGrid.PrimaryGrid, 1, 338, 466);
            StrategyHedgePanel.ApplyGridLayout(this.summaryGrid.PrimaryGrid, 40, 294, 423);
            StrategyHedgePanel.ApplyGridOptions(this.summaryGrid.PrimaryGrid, false, 'h', '`');
            IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ApplyGridPanelOptions(this.summaryGrid.PrimaryGrid, false, '\u0247', 564);
            IxroLio.Hedging.SubViews.ctlSubviewSettings.SetGridPanelOptions(this.summaryGrid.PrimaryGrid, true, 194, '\u00C6');
            StrategyHedgePanel.ApplyGridOptions(this.summaryGrid.PrimaryGrid, false, '\u0287', '\u028E');
            this.summaryGrid.PrimaryGrid.VirtualRowHeight = 24;
            // 
            // contextOrderPointMenu
            // 
            this.contextOrderPointMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxFAMarket,
            this.menuControls.FirstMenuItem,
            this.ctxFAStop10P,
            this.ctxFAStop30P,
            this.ctxFAStop20P,
            this.ctxFAStopCustom,
            this.menuControls.SecondMenuItem});
            this.contextOrderPointMenu.Name = HedgeSettingsPanel3.LookupResourceText(2, 543690378, null, null);
            resources.ApplyResources(this.contextOrderPointMenu, HedgeSettingsPanel3.LookupResourceText(6, 543690382, null, null));
            // 
            // ctxFAMarket
            // 
            this.ctxFAMarket.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417208656, 12, 7, typeof(HedgeFrequencyControl));
            resources.ApplyResources(this.ctxFAMarket, IxroLio.Hedging.Properties.Resources.LookupString(1417208198, 9, 1, typeof(HedgeFrequencyPanel2)));
            this.ctxFAMarket.Click += new System.EventHandler(this.optPriceType_Click);
            // 
            // FirstMenuItem
            // 
            this.menuControls.FirstMenuItem.Name = HedgeSettingsPanel3.LookupResourceText(1, 543689114, null, null);
            resources.ApplyResources(this.menuControls.FirstMenuItem, HedgeSettingsPanel3.LookupResourceText(4, 543690602, null, null));
            this.menuControls.FirstMenuItem.Click += new System.EventHandler(this.optPriceType_Click);
            // 
            // ctxFAStop10P
            // 
            this.ctxFAStop10P.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417208652, 4, 4, typeof(PositionChartPart.AxisRangeUpdater));
            resources.ApplyResources(this.ctxFAStop10P, HedgeSettingsPanel3.LookupResourceText(0, 543689318, null, null));
            this.ctxFAStop10P.Click += new System.EventHandler(this.optPriceType_Click);
            // 
            // ctxFAStop30P
            // 
            this.ctxFAStop30P.Name = HedgeSettingsPanel3.LookupResourceText(8, 543689214, null, null);
            resources.ApplyResources(this.ctxFAStop30P, HedgeSettingsPanel3.LookupResourceText(0, 543689341, null, null));
            this.ctxFAStop30P.Click += new System.EventHandler(this.optPriceType_Click);
            // 
            // ctxFAStop20P
            // 
            this.ctxFAStop20P.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417208672, 7, 2, typeof(HedgeSettingsPanel));
            resources.ApplyResources(this.ctxFAStop20P, HedgeSettingsPanel3.LookupResourceText(6, 543689843, null, null));
            this.ctxFAStop20P.Click += new System.EventHandler(this.optPriceType_Click);
            // 
            // ctxFAStopCustom
            // 
            this.ctxFAStopCustom.Name = HedgeSettingsPanel3.LookupResourceText(8, 543689194, null, null);
            resources.ApplyResources(this.ctxFAStopCustom, IxroLio.Hedging.Properties.Resources.LookupString(1417208633, 12, 1, typeof(FlickerFreeRichTextBox)));
            this.ctxFAStopCustom.Click += new System.EventHandler(this.optPriceType_Click);
            // 
            // SecondMenuItem
            // 
            this.menuControls.SecondMenuItem.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417208977, 4, 7, typeof(HedgeSettingsPanel3));
            resources.ApplyResources(this.menuControls.SecondMenuItem, IxroLio.Hedging.Properties.Resources.LookupString(1417208626, 11, 5, typeof(IxroLio.Hedging.Resources.ctlSettingsWizardOrders)));
            this.menuControls.SecondMenuItem.Click += new System.EventHandler(this.optPriceType_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxTrailReversalEnable,
            this.ctxTrailReversalDisable,
            this.resetMenuItem});
            this.contextMenu.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417208969, 12, 5, typeof(IxroLio.Hedging.SubViews.ctlSubviewCharts));
            resources.ApplyResources(this.contextMenu, IxroLio.Hedging.Properties.Resources.LookupString(1417208964, 10, 8, typeof(IxroLio.Hedging.SubViews.ctlSubviewCharts)));
            // 
            // ctxTrailReversalEnable
            // 
            this.ctxTrailReversalEnable.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417209015, 11, 6, typeof(IxroLio.Hedging.SubViews.ctlSubviewSettings.TradeEventState));
            resources.ApplyResources(this.ctxTrailReversalEnable, HedgeSettingsPanel3.LookupResourceText(2, 543689330, null, null));
            this.ctxTrailReversalEnable.Click += new System.EventHandler(this.optDirection_Click);
            // 
            // ctxTrailReversalDisable
            // 
            this.ctxTrailReversalDisable.Name = HedgeSettingsPanel3.LookupResourceText(8, 543689172, null, null);
            resources.ApplyResources(this.ctxTrailReversalDisable, HedgeSettingsPanel3.LookupResourceText(0, 543689298, null, null));
            this.ctxTrailReversalDisable.Click += new System.EventHandler(this.optDirection_Click);
            // 
            // resetMenuItem
            // 
            this.resetMenuItem.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417208999, 12, 2, typeof(HedgeSettingsPanel));
            resources.ApplyResources(this.resetMenuItem, HedgeSettingsPanel3.LookupResourceText(6, 543689166, null, null));
            this.resetMenuItem.Click += new System.EventHandler(this.optDirection_Click);
            // 
            // ctxFAOrderPointPriority
            // 
            this.ctxFAOrderPointPriority.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuControls.ThirdMenuItem,
            this.ctxSecSetPriorityOverrideOrders});
            this.ctxFAOrderPointPriority.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417209053, 7, 3, typeof(PerformanceChartPanel));
            resources.ApplyResources(this.ctxFAOrderPointPriority, IxroLio.Hedging.Properties.Resources.LookupString(1417209048, 15, 6, typeof(FlickerFreeRichTextBox)));
            // 
            // ThirdMenuItem
            // 
            this.menuControls.ThirdMenuItem.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417209027, 11, 0, typeof(IxroLio.Hedging.SubViews.ctlSubviewSettings.TradeEventState));
            resources.ApplyResources(this.menuControls.ThirdMenuItem, HedgeSettingsPanel3.LookupResourceText(1, 543689012, null, null));
            this.menuControls.ThirdMenuItem.Click += new System.EventHandler(this.optPriority_Click);
            // 
            // ctxSecSetPriorityOverrideOrders
            // 
            this.ctxSecSetPriorityOverrideOrders.Name = HedgeSettingsPanel3.LookupResourceText(8, 543689014, null, null);
            resources.ApplyResources(this.ctxSecSetPriorityOverrideOrders, IxroLio.Hedging.Properties.Resources.LookupString(1417209072, 15, 4, typeof(TradeStatisticsPanel.Selectors)));
            this.ctxSecSetPriorityOverrideOrders.Click += new System.EventHandler(this.optPriority_Click);
            // 
            // HostPanel
            // 
            this.menuControls.HostPanel.CanvasColor = System.Drawing.Color.Empty;
            this.menuControls.HostPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.menuControls.HostPanel.Controls.Add(this.menuControls.RootLayout);
            this.menuControls.HostPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.menuControls.HostPanel, HedgeSettingsPanel3.LookupResourceText(6, 543689004, null, null));
            this.menuControls.HostPanel.Name = HedgeSettingsPanel3.LookupResourceText(8, 543688994, null, null);
            this.menuControls.HostPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.menuControls.HostPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.menuControls.HostPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.menuControls.HostPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.menuControls.HostPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.menuControls.HostPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.menuControls.HostPanel.Style.GradientAngle = 90;
            // 
            // HedgeSettingsControl
            // 
            resources.ApplyResources(this, IxroLio.Hedging.Properties.Resources.LookupString(1417208507, 0, 6, typeof(SecurityChartView)));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menuControls.HostPanel);
            this.Name = HedgeSettingsPanel3.LookupResourceText(6, 543688977, null, null);
            this.menuControls.RootLayout.ResumeLayout(false);
            this.menuControls.RootLayout.PerformLayout();
            this.contextOrderPointMenu.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.ctxFAOrderPointPriority.ResumeLayout(false);
            this.menuControls.HostPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
#endregion

    }
}
