/*
 * Builds the control tree: a main panel holds the editor group panel, a splitter and the grid
 * group panel. The editor group panel hosts a button layout with the submit button, the cancel
 * button and the editor panel, and the grid group panel hosts a read-only, single-column grid. A
 * timer runs UpdatePreview every second.
 */
namespace IxroLio.Workflow.Designer.Editors {
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using System;
    using System.Windows.Forms;

    partial class ctlActionEditor {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Owned by components, so Dispose stops it; until then UpdatePreview ticks every 1000 ms,
        /// even while the control is hidden.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private DevComponents.DotNetBar.Controls.GroupPanel editorGroupPanel;
        private beeUI.beeTableLayoutPanel buttonsLayout;
        private DevComponents.DotNetBar.ButtonX submitButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private System.Windows.Forms.Panel editorPanel;
        private DevComponents.DotNetBar.ExpandableSplitter splitter;
        private DevComponents.DotNetBar.Controls.GroupPanel gridGroupPanel;
        private beeUI.beeSuperGrid actionsGrid;
        private DevComponents.DotNetBar.SuperGrid.GridColumn nameColumn;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlActionEditor));
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.editorGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonsLayout = new beeUI.beeTableLayoutPanel();
            this.submitButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.editorPanel = new System.Windows.Forms.Panel();
            this.splitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.gridGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.actionsGrid = new beeUI.beeSuperGrid();
            this.nameColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.mainPanel.SuspendLayout();
            this.editorGroupPanel.SuspendLayout();
            this.buttonsLayout.SuspendLayout();
            this.gridGroupPanel.SuspendLayout();
            this.SuspendLayout();

            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new System.EventHandler(this.UpdatePreview);

            this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.editorGroupPanel);
            this.mainPanel.Controls.Add(this.splitter);
            this.mainPanel.Controls.Add(this.gridGroupPanel);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mainPanel, Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020582, 5));
            this.mainPanel.Name = Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020577, 2);
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;

            this.editorGroupPanel.CanvasColor = StrategyAlertEditors.StrategyAlertEditor.GetControlDefaultColor(67, 'k');
            this.editorGroupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.editorGroupPanel.Controls.Add(this.buttonsLayout);
            this.editorGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.editorGroupPanel, Resources.frmEditStrategyAlert.DecodeString(null, 6, 1340963431));
            this.editorGroupPanel.Name = Resources.frmEditStrategyAlert.DecodeString(null, 6, 1340963431);
            this.editorGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.editorGroupPanel.Style.BackColorGradientAngle = 90;
            this.editorGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.editorGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
            this.editorGroupPanel.Style.BorderBottomWidth = 1;
            this.editorGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.editorGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
            this.editorGroupPanel.Style.BorderLeftWidth = 1;
            this.editorGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
            this.editorGroupPanel.Style.BorderRightWidth = 1;
            this.editorGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
            this.editorGroupPanel.Style.BorderTopWidth = 1;
            this.editorGroupPanel.Style.CornerDiameter = 4;
            this.editorGroupPanel.Style.CornerType = eCornerType.Rounded;
            this.editorGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            this.editorGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.editorGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.editorGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
            this.editorGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;

            this.buttonsLayout.BackColor = frmEditStrategyAlert.GetStatusColor(510, 399);
            resources.ApplyResources(this.buttonsLayout, Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020665, 3));
            this.buttonsLayout.Controls.Add(this.submitButton, 2, 1);
            this.buttonsLayout.Controls.Add(this.cancelButton, 3, 1);
            this.buttonsLayout.Controls.Add(this.editorPanel, 0, 0);
            this.buttonsLayout.Name = Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020664, 2);

            this.submitButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.submitButton, Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020591, 7));
            this.submitButton.Name = Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020590, 6);
            this.submitButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.submitButton.Click += new System.EventHandler(this.SubmitButton_Click);

            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cancelButton, Resources.frmEditStrategyAlert.DecodeString(null, 5, 1340963438));
            this.cancelButton.Name = Resources.frmEditStrategyAlert.DecodeString(null, 7, 1340963436);
            this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);

            this.buttonsLayout.SetColumnSpan(this.editorPanel, 5);
            resources.ApplyResources(this.editorPanel, Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020589, 0));
            this.editorPanel.Name = Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020588, 1);

            this.splitter.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.splitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitter.BackColor2SchemePart = eColorSchemePart.PanelBorder;
            this.splitter.BackColorSchemePart = eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.splitter, Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020623, 4));
            this.splitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitter.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            this.splitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.splitter.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.splitter.ForeColor = frmEditStrategyAlert.GetStatusColor(618, 518);
            this.splitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.splitter.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            this.splitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.splitter.GripLightColorSchemePart = eColorSchemePart.BarBackground;
            this.splitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.splitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.splitter.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            this.splitter.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.splitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitter.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            this.splitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.splitter.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.splitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitter.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
            this.splitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.splitter.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
            this.splitter.Name = Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020616, 3);
            this.splitter.Style = eSplitterStyle.Office2007;
            this.splitter.TabStop = false;

            this.gridGroupPanel.CanvasColor = StrategyAlertEditors.StrategyAlertEditor.GetControlDefaultColor(738, 'ˊ');
            this.gridGroupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.gridGroupPanel.Controls.Add(this.actionsGrid);
            this.gridGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.gridGroupPanel, Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020614, 0));
            this.gridGroupPanel.Name = Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020608, 6);
            this.gridGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gridGroupPanel.Style.BackColorGradientAngle = 90;
            this.gridGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gridGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
            this.gridGroupPanel.Style.BorderBottomWidth = 1;
            this.gridGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gridGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
            this.gridGroupPanel.Style.BorderLeftWidth = 1;
            this.gridGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
            this.gridGroupPanel.Style.BorderRightWidth = 1;
            this.gridGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
            this.gridGroupPanel.Style.BorderTopWidth = 1;
            this.gridGroupPanel.Style.CornerDiameter = 4;
            this.gridGroupPanel.Style.CornerType = eCornerType.Rounded;
            this.gridGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gridGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gridGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gridGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
            this.gridGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;

            this.actionsGrid.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.actionsGrid, Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020664, 8));
            this.actionsGrid.ExpandButtonType = ExpandButtonType.None;
            this.actionsGrid.LicenseKey = Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020163, 4);
            this.actionsGrid.Name = Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020661, 5);
            this.actionsGrid.PrimaryGrid.AllowEdit = false;
            this.actionsGrid.PrimaryGrid.AllowRowHeaderResize = true;
            this.actionsGrid.PrimaryGrid.AllowRowResize = true;
            this.actionsGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            this.actionsGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.actionsGrid.PrimaryGrid.Columns.Add(this.nameColumn);
            this.actionsGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            this.actionsGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
            this.actionsGrid.PrimaryGrid.Footer.AllowSelection = false;
            this.actionsGrid.PrimaryGrid.Footer.RowHeight = 40;
            this.actionsGrid.PrimaryGrid.Footer.Visible = false;
            this.actionsGrid.PrimaryGrid.GroupByRow.WatermarkText = Resources.frmEditStrategyAlert.DecodeString(null, 4, 1340963042);
            this.actionsGrid.PrimaryGrid.MultiSelect = false;
            this.actionsGrid.PrimaryGrid.ReadOnly = true;
            this.actionsGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.actionsGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.actionsGrid.PrimaryGrid.ShowCheckBox = false;
            this.actionsGrid.PrimaryGrid.ShowDropShadow = false;
            this.actionsGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.actionsGrid.PrimaryGrid.ShowTreeButton = false;

            this.nameColumn.AllowEdit = false;
            this.nameColumn.AutoSizeMode = ColumnAutoSizeMode.AllCells;
            resources.ApplyResources(this.nameColumn, Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020665, 6));
            this.nameColumn.Name = Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020561, 3);
            this.nameColumn.ReadOnly = true;

            resources.ApplyResources(this, Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020875, 2));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            base.Name = Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020525, 8);
            this.mainPanel.ResumeLayout(false);
            this.editorGroupPanel.ResumeLayout(false);
            this.buttonsLayout.ResumeLayout(false);
            this.gridGroupPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
