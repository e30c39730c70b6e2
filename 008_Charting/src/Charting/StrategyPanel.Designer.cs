namespace Charting
{
    partial class StrategyPanel
    {
        private DevComponents.DotNetBar.ButtonX reportButton;
        private DevComponents.DotNetBar.ButtonX backtestButton;
        private DevComponents.DotNetBar.ButtonX optionsButton;
        private DevComponents.DotNetBar.ButtonX stopButton;
        private beeUI.beeTableLayoutPanel mainLayout;
        private beeUI.beeTableLayoutPanel quantityLayout;
        private System.Windows.Forms.Label quantityModeLabel;
        private System.Windows.Forms.Label modeLabel;
        private DevComponents.DotNetBar.SuperGrid.GridColumn nameColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn valueColumn;
        internal beeUI.beeSuperGrid parameterGrid;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx sourceCombo;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx signalCombo;
        internal DevComponents.Editors.IntegerInput quantityInput;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx orderTypeCombo;
        private DevComponents.DotNetBar.ButtonX settingsButton;
        private System.Windows.Forms.Label neverAskLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX neverAskCheck;

        private void InitializeComponent()
        {
            ui.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyPanel));
            ui.tableLayout = new beeUI.beeTableLayoutPanel();
            ui.cancelButton = new DevComponents.DotNetBar.ButtonX();
            modeLabel = new System.Windows.Forms.Label();
            sourceCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            orderTypeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            neverAskLabel = new System.Windows.Forms.Label();
            neverAskCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            quantityLayout = new beeUI.beeTableLayoutPanel();
            ui.label = new System.Windows.Forms.Label();
            quantityModeLabel = new System.Windows.Forms.Label();
            signalCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            quantityInput = new DevComponents.Editors.IntegerInput();
            ui.okButton = new DevComponents.DotNetBar.ButtonX();
            reportButton = new DevComponents.DotNetBar.ButtonX();
            backtestButton = new DevComponents.DotNetBar.ButtonX();
            ui.imageList = new System.Windows.Forms.ImageList(ui.components);
            optionsButton = new DevComponents.DotNetBar.ButtonX();
            mainLayout = new beeUI.beeTableLayoutPanel();
            ui.mainGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            ui.sideGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            parameterGrid = new beeUI.beeSuperGrid();
            nameColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            valueColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            ui.footerGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            ui.buttonLayout = new beeUI.beeTableLayoutPanel();
            ui.applyButton = new DevComponents.DotNetBar.ButtonX();
            stopButton = new DevComponents.DotNetBar.ButtonX();
            settingsButton = new DevComponents.DotNetBar.ButtonX();
            ui.panel = new DevComponents.DotNetBar.PanelEx();
            ui.tableLayout.SuspendLayout();
            quantityLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(quantityInput)).BeginInit();
            mainLayout.SuspendLayout();
            ui.mainGroupPanel.SuspendLayout();
            ui.sideGroupPanel.SuspendLayout();
            ui.footerGroupPanel.SuspendLayout();
            ui.buttonLayout.SuspendLayout();
            ui.panel.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayout
            // 
            ui.tableLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(ui.tableLayout, SignalColorEditor.DecodeString(3, 1637666067, 11, 14L));
            ui.tableLayout.Controls.Add(ui.cancelButton, 2, 2);
            ui.tableLayout.Controls.Add(modeLabel, 1, 3);
            ui.tableLayout.Controls.Add(sourceCombo, 1, 1);
            ui.tableLayout.Controls.Add(orderTypeCombo, 2, 3);
            ui.tableLayout.Controls.Add(neverAskLabel, 1, 4);
            ui.tableLayout.Controls.Add(neverAskCheck, 2, 4);
            ui.tableLayout.Name = SignalColorEditor.DecodeString(2, 1637666066, 11, 9L);
            // 
            // cancelButton
            // 
            ui.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(ui.cancelButton, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.ctlSidebarStrategy), 1554630102, 3));
            ui.cancelButton.Name = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.OrderContext3), 1554630102, 3);
            ui.cancelButton.Click += new System.EventHandler(OnEditScriptClicked);
            // 
            // modeLabel
            // 
            resources.ApplyResources(modeLabel, beeChart.Resources.frmEditData.DecodeString(typeof(ChartSettingsPanel), 1554630283, 0));
            modeLabel.Name = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.ctlChart), 1554630282, 1);
            // 
            // sourceCombo
            // 
            ui.tableLayout.SetColumnSpan(sourceCombo, 2);
            sourceCombo.DisplayMember = IndexRangeEventArgs.ResolveString(26, 2, 1836971509, 11L);
            resources.ApplyResources(sourceCombo, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Properties.Resources), 1554630293, 7));
            sourceCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            sourceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            sourceCombo.FormattingEnabled = true;
            sourceCombo.Name = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.ctlChart), 1554630295, 5);
            sourceCombo.Sorted = true;
            sourceCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            sourceCombo.SelectedIndexChanged += new System.EventHandler(RebuildGrid);
            // 
            // orderTypeCombo
            // 
            orderTypeCombo.DisplayMember = IndexRangeEventArgs.ResolveString(24, 1, 1836971510, 4L);
            resources.ApplyResources(orderTypeCombo, ControllerSelectionForm.LookupString('_', 6, 1681117564));
            orderTypeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            orderTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            orderTypeCombo.FormattingEnabled = true;
            orderTypeCombo.Name = ControllerSelectionForm.LookupString('\u00CE', 2, 1681117560);
            orderTypeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            orderTypeCombo.SelectedIndexChanged += new System.EventHandler(OnOrderTypeChanged);
            // 
            // neverAskLabel
            // 
            resources.ApplyResources(neverAskLabel, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.ctlOptimizationEstimate), 1554630372, 2));
            neverAskLabel.Name = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.frmSelectChart), 1554630369, 7);
            // 
            // neverAskCheck
            // 
            neverAskCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(neverAskCheck, ControllerSelectionForm.LookupString('7', 5, 1681117318));
            neverAskCheck.Name = ControllerSelectionForm.LookupString('\u0096', 4, 1681117319);
            neverAskCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            neverAskCheck.CheckedChanged += new System.EventHandler(OnNeverAskChanged);
            // 
            // quantityLayout
            // 
            resources.ApplyResources(quantityLayout, beeChart.Resources.frmEditData.DecodeString(typeof(ExpertListControl.NotificationClosure), 1554630375, 4));
            quantityLayout.Controls.Add(ui.label, 1, 2);
            quantityLayout.Controls.Add(quantityModeLabel, 1, 1);
            quantityLayout.Controls.Add(signalCombo, 2, 1);
            quantityLayout.Controls.Add(quantityInput, 2, 2);
            quantityLayout.Name = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlStrategySettingsBrokerCosts.BrokerCostSettings), 1554630374, 5);
            // 
            // label
            // 
            resources.ApplyResources(ui.label, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366033, 8, 20));
            ui.label.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366046, 7, 19);
            // 
            // quantityModeLabel
            // 
            resources.ApplyResources(quantityModeLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366887, 3, 20));
            quantityModeLabel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366882, 6, 5);
            // 
            // signalCombo
            // 
            signalCombo.DisplayMember = IndexRangeEventArgs.ResolveString(15, 6, 1836971505, 11L);
            resources.ApplyResources(signalCombo, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(13, 3L, 1442576581, 8));
            signalCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            signalCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            signalCombo.FormattingEnabled = true;
            signalCombo.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(4, 9L, 1442576588, 1);
            signalCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            signalCombo.SelectedIndexChanged += new System.EventHandler(OnQuantityModeChanged);
            // 
            // quantityInput
            // 
            quantityInput.BackgroundStyle.Class = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366024, 5, 17);
            quantityInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            quantityInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(quantityInput, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366906, 8, 9));
            quantityInput.MinValue = 1;
            quantityInput.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366903, 5, 16);
            quantityInput.ShowUpDown = true;
            quantityInput.Value = 1;
            // 
            // okButton
            // 
            ui.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(ui.okButton, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366037, 4, 13));
            ui.okButton.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366032, 1, 5);
            ui.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ui.okButton.Click += new System.EventHandler(OnRunClicked);
            // 
            // reportButton
            // 
            reportButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(reportButton, SignalColorEditor.DecodeString(8, 1637666661, 10, 11L));
            reportButton.Name = SignalColorEditor.DecodeString(3, 1637666670, 4, 3L);
            reportButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            reportButton.Click += new System.EventHandler(OnStartClicked);
            // 
            // backtestButton
            // 
            backtestButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(backtestButton, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366016, 1, 22));
            backtestButton.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366016, 1, 7);
            backtestButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            backtestButton.Click += new System.EventHandler(OnSaveClicked);
            // 
            // imageList
            // 
            ui.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(beeChart.Resources.frmOptimizeParameter.DecodeString(78272298, null, 1, '\u00D4'))));
            ui.imageList.TransparentColor = System.Drawing.Color.Transparent;
            ui.imageList.Images.SetKeyName(0, beeChart.Resources.frmOptimizeParameter.DecodeString(78271748, null, 0, '\u00A0'));
            ui.imageList.Images.SetKeyName(1, SignalColorEditor.DecodeString(1, 1637666513, 4, 13L));
            ui.imageList.Images.SetKeyName(2, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366484, 0, 26));
            // 
            // optionsButton
            // 
            optionsButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(optionsButton, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(5, 0L, 1442576673, 0));
            optionsButton.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(0, 13L, 1442576675, 2);
            optionsButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            optionsButton.Click += new System.EventHandler(OnOptionsClicked);
            // 
            // mainLayout
            // 
            mainLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(mainLayout, IndexRangeEventArgs.ResolveString(21, 0, 1836971454, 7L));
            mainLayout.Controls.Add(ui.mainGroupPanel, 0, 1);
            mainLayout.Controls.Add(ui.sideGroupPanel, 0, 2);
            mainLayout.Controls.Add(ui.footerGroupPanel, 0, 3);
            mainLayout.Controls.Add(ui.buttonLayout, 0, 4);
            mainLayout.Name = IndexRangeEventArgs.ResolveString(4, 2, 1836971452, 5L);
            // 
            // mainGroupPanel
            // 
            ui.mainGroupPanel.CanvasColor = System.Drawing.SystemColors.Control;
            ui.mainGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            mainLayout.SetColumnSpan(ui.mainGroupPanel, 4);
            ui.mainGroupPanel.Controls.Add(ui.tableLayout);
            ui.mainGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(ui.mainGroupPanel, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(3, 7L, 1442576683, 1));
            ui.mainGroupPanel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(13, 15L, 1442576685, 7);
            ui.mainGroupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            ui.mainGroupPanel.Style.BackColorGradientAngle = 90;
            ui.mainGroupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            ui.mainGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ui.mainGroupPanel.Style.BorderBottomWidth = 1;
            ui.mainGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ui.mainGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ui.mainGroupPanel.Style.BorderLeftWidth = 1;
            ui.mainGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ui.mainGroupPanel.Style.BorderRightWidth = 1;
            ui.mainGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ui.mainGroupPanel.Style.BorderTopWidth = 1;
            ui.mainGroupPanel.Style.CornerDiameter = 4;
            ui.mainGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ui.mainGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            ui.mainGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ui.mainGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ui.mainGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ui.mainGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // sideGroupPanel
            // 
            ui.sideGroupPanel.CanvasColor = System.Drawing.SystemColors.Control;
            ui.sideGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            mainLayout.SetColumnSpan(ui.sideGroupPanel, 4);
            ui.sideGroupPanel.Controls.Add(parameterGrid);
            ui.sideGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(ui.sideGroupPanel, ControllerSelectionForm.LookupString('\u0096', 1, 1681117566));
            ui.sideGroupPanel.Name = ControllerSelectionForm.LookupString('\u00AB', 7, 1681117560);
            ui.sideGroupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            ui.sideGroupPanel.Style.BackColorGradientAngle = 90;
            ui.sideGroupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            ui.sideGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ui.sideGroupPanel.Style.BorderBottomWidth = 1;
            ui.sideGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ui.sideGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ui.sideGroupPanel.Style.BorderLeftWidth = 1;
            ui.sideGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ui.sideGroupPanel.Style.BorderRightWidth = 1;
            ui.sideGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ui.sideGroupPanel.Style.BorderTopWidth = 1;
            ui.sideGroupPanel.Style.CornerDiameter = 4;
            ui.sideGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ui.sideGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            ui.sideGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ui.sideGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ui.sideGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ui.sideGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // parameterGrid
            // 
            resources.ApplyResources(parameterGrid, beeChart.Resources.frmOptimizeParameter.DecodeString(78272039, null, 4, '\u0007'));
            parameterGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            parameterGrid.LicenseKey = beeChart.Resources.frmEditData.DecodeString(typeof(ChartDefaults), 1554630106, 0);
            parameterGrid.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272036, null, 7, '}');
            beeChart.frmSelectChartGroup.ApplyGridPanelFlags(parameterGrid.PrimaryGrid, false, 453, 388);
            beeChart.frmSelectChartGroup.ApplyGridPanelFlags(parameterGrid.PrimaryGrid, true, 715, 649);
            beeChart.Properties.Resources.ConfigureGridPanel(parameterGrid.PrimaryGrid, true, 238, '\u00AC');
            parameterGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            parameterGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            parameterGrid.PrimaryGrid.Columns.Add(nameColumn);
            parameterGrid.PrimaryGrid.Columns.Add(valueColumn);
            parameterGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            parameterGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            parameterGrid.PrimaryGrid.GroupByRow.WatermarkText = ControllerSelectionForm.LookupString('\u001F', 3, 1681117812);
            parameterGrid.PrimaryGrid.MultiSelect = false;
            parameterGrid.PrimaryGrid.ReadOnly = true;
            parameterGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            parameterGrid.PrimaryGrid.RowHeaderWidth = 40;
            parameterGrid.PrimaryGrid.ShowCheckBox = false;
            parameterGrid.PrimaryGrid.ShowDropShadow = false;
            parameterGrid.PrimaryGrid.ShowRowGridIndex = true;
            parameterGrid.PrimaryGrid.ShowTreeButton = false;
            // 
            // nameColumn
            // 
            nameColumn.AllowEdit = false;
            nameColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            nameColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(nameColumn, SignalColorEditor.DecodeString(4, 1637666048, 21, 6L));
            nameColumn.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272313, null, 5, '%');
            nameColumn.ReadOnly = true;
            nameColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            nameColumn.Width = 64;
            // 
            // valueColumn
            // 
            valueColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            valueColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(valueColumn, IndexRangeEventArgs.ResolveString(29, 7, 1836971478, 1L));
            valueColumn.Name = IndexRangeEventArgs.ResolveString(16, 6, 1836971623, 1L);
            valueColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            valueColumn.Width = 66;
            // 
            // footerGroupPanel
            // 
            ui.footerGroupPanel.CanvasColor = System.Drawing.SystemColors.Control;
            ui.footerGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            mainLayout.SetColumnSpan(ui.footerGroupPanel, 4);
            ui.footerGroupPanel.Controls.Add(quantityLayout);
            ui.footerGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(ui.footerGroupPanel, SignalColorEditor.DecodeString(4, 1637666059, 21, 6L));
            ui.footerGroupPanel.Name = SignalColorEditor.DecodeString(0, 1637666063, 27, 15L);
            ui.footerGroupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            ui.footerGroupPanel.Style.BackColorGradientAngle = 90;
            ui.footerGroupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            ui.footerGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ui.footerGroupPanel.Style.BorderBottomWidth = 1;
            ui.footerGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ui.footerGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ui.footerGroupPanel.Style.BorderLeftWidth = 1;
            ui.footerGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ui.footerGroupPanel.Style.BorderRightWidth = 1;
            ui.footerGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ui.footerGroupPanel.Style.BorderTopWidth = 1;
            ui.footerGroupPanel.Style.CornerDiameter = 4;
            ui.footerGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ui.footerGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            ui.footerGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ui.footerGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ui.footerGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ui.footerGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonLayout
            // 
            resources.ApplyResources(ui.buttonLayout, IndexRangeEventArgs.ResolveString(19, 5, 1836971446, 13L));
            mainLayout.SetColumnSpan(ui.buttonLayout, 4);
            ui.buttonLayout.Controls.Add(ui.applyButton, 0, 2);
            ui.buttonLayout.Controls.Add(backtestButton, 2, 0);
            ui.buttonLayout.Controls.Add(stopButton, 1, 0);
            ui.buttonLayout.Controls.Add(ui.okButton, 0, 0);
            ui.buttonLayout.Controls.Add(reportButton, 0, 1);
            ui.buttonLayout.Controls.Add(optionsButton, 2, 1);
            ui.buttonLayout.Controls.Add(settingsButton, 1, 1);
            ui.buttonLayout.Name = IndexRangeEventArgs.ResolveString(4, 2, 1836971441, 11L);
            mainLayout.SetRowSpan(ui.buttonLayout, 3);
            // 
            // applyButton
            // 
            ui.applyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            ui.applyButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            ui.buttonLayout.SetColumnSpan(ui.applyButton, 3);
            resources.ApplyResources(ui.applyButton, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.OnGetTwitterStatusDelegate), 1554630282, 4));
            ui.applyButton.Name = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.frmEditData), 1554630285, 3);
            ui.applyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ui.applyButton.Click += new System.EventHandler(OnAddSignalClicked);
            // 
            // stopButton
            // 
            stopButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(stopButton, ControllerSelectionForm.LookupString('3', 0, 1681117326));
            stopButton.Name = ControllerSelectionForm.LookupString('\n', 5, 1681117323);
            stopButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            stopButton.Click += new System.EventHandler(OnStopClicked);
            // 
            // settingsButton
            // 
            settingsButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(settingsButton, beeChart.Resources.frmEditData.DecodeString(typeof(BacktestChartPanel), 1554630325, 4));
            settingsButton.Name = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.ctlChart), 1554630322, 3);
            settingsButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            settingsButton.Click += new System.EventHandler(OnSettingsClicked);
            // 
            // panel
            // 
            ui.panel.CanvasColor = System.Drawing.SystemColors.Control;
            ui.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ui.panel.Controls.Add(mainLayout);
            ui.panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(ui.panel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366899, 4, 30));
            ui.panel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366898, 5, 2);
            ui.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            ui.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            ui.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            ui.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ui.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ui.panel.Style.GradientAngle = 90;
            // 
            // StrategyPanel
            // 
            resources.ApplyResources(this, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(13, 12L, 1442576935, 5));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(ui.panel);
            DoubleBuffered = true;
            Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(9, 7L, 1442576863, 2);
            ui.tableLayout.ResumeLayout(false);
            ui.tableLayout.PerformLayout();
            quantityLayout.ResumeLayout(false);
            quantityLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(quantityInput)).EndInit();
            mainLayout.ResumeLayout(false);
            ui.mainGroupPanel.ResumeLayout(false);
            ui.sideGroupPanel.ResumeLayout(false);
            ui.footerGroupPanel.ResumeLayout(false);
            ui.buttonLayout.ResumeLayout(false);
            ui.panel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
