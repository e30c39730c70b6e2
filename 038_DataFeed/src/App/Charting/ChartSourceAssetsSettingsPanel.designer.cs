namespace App.Charting
{
    using DataFeed;
    using beeUI;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.Editors;

    internal sealed partial class ChartSourceAssetsSettingsPanel
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartSourceAssetsSettingsPanel));
            gridHost.mainLayout = new beeUI.beeTableLayoutPanel();
            gridGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            gridHost.gridLayout = new beeUI.beeTableLayoutPanel();
            gridHost.grid = new beeUI.beeSuperGrid();
            gridHost.gridContextMenu = new ContextMenuStrip(components);
            addMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            assetMenuItemUp = new System.Windows.Forms.ToolStripMenuItem();
            assetMenuItemDown = new System.Windows.Forms.ToolStripMenuItem();
            assetMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            gridHost.gridMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            assetMenuItemClear = new System.Windows.Forms.ToolStripMenuItem();
            assetMenuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            buySellColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            priceColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            tifColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            gridHost.sizeColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            enabledColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            autoSizingColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            browseButton = new DevComponents.DotNetBar.ButtonX();
            gridHost.cancelButton = new DevComponents.DotNetBar.ButtonX();
            deleteButton = new DevComponents.DotNetBar.ButtonX();
            gridHost.addButton = new DevComponents.DotNetBar.ButtonX();
            settingsGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            settingsLayout = new beeUI.beeTableLayoutPanel();
            gridHost.instrumentLabel = new System.Windows.Forms.Label();
            valueLabel = new System.Windows.Forms.Label();
            incrementLabel = new System.Windows.Forms.Label();
            intervalComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            contractSizeInput = new DevComponents.Editors.IntegerInput();
            barsCountInput = new DevComponents.Editors.IntegerInput();
            tradingClassGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            tradingClassLayout = new beeUI.beeTableLayoutPanel();
            tradingClassLabel = new System.Windows.Forms.Label();
            gridHost.tradingClassTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            assignTradingClassButton = new DevComponents.DotNetBar.ButtonX();
            gridHost.assignDefaultButton = new DevComponents.DotNetBar.ButtonX();
            tradingClassMenu = new ContextMenuStrip(components);
            gridHost.assignTradingClassMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            assignByContractDefaultMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            assignMenu = new ContextMenuStrip(components);
            assignMenuTradingClassItem = new System.Windows.Forms.ToolStripMenuItem();
            assignMenuContractDefaultItem = new System.Windows.Forms.ToolStripMenuItem();
            gridHost.mainLayout.SuspendLayout();
            gridGroupPanel.SuspendLayout();
            gridHost.gridLayout.SuspendLayout();
            gridHost.gridContextMenu.SuspendLayout();
            settingsGroupPanel.SuspendLayout();
            settingsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)contractSizeInput).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barsCountInput).BeginInit();
            tradingClassGroupPanel.SuspendLayout();
            tradingClassLayout.SuspendLayout();
            tradingClassMenu.SuspendLayout();
            assignMenu.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(gridHost.mainLayout, "tableLayoutPanel1");
            gridHost.mainLayout.Controls.Add(gridGroupPanel, 0, 2);
            gridHost.mainLayout.Controls.Add(settingsGroupPanel, 0, 1);
            gridHost.mainLayout.Controls.Add(tradingClassGroupPanel, 0, 0);
            gridHost.mainLayout.Name = "tableLayoutPanel1";
            // 
            // groupPanel1
            // 
            gridGroupPanel.CanvasColor = System.Drawing.Color.Empty;
            gridGroupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            gridGroupPanel.Controls.Add(gridHost.gridLayout);
            gridGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(gridGroupPanel, "groupPanel1");
            gridGroupPanel.Name = "groupPanel1";
            gridGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            gridGroupPanel.Style.BackColorGradientAngle = 90;
            gridGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            gridGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
            gridGroupPanel.Style.BorderBottomWidth = 1;
            gridGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            gridGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
            gridGroupPanel.Style.BorderLeftWidth = 1;
            gridGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
            gridGroupPanel.Style.BorderRightWidth = 1;
            gridGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
            gridGroupPanel.Style.BorderTopWidth = 1;
            gridGroupPanel.Style.CornerDiameter = 4;
            gridGroupPanel.Style.CornerType = eCornerType.Rounded;
            gridGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            gridGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            gridGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            gridGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
            gridGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tableLayoutPanel2
            // 
            gridHost.gridLayout.BackColor = ResolveStatusColor(279, 'Ź');
            resources.ApplyResources(gridHost.gridLayout, "tableLayoutPanel2");
            gridHost.gridLayout.Controls.Add(gridHost.grid, 0, 0);
            gridHost.gridLayout.Controls.Add(browseButton, 0, 1);
            gridHost.gridLayout.Controls.Add(gridHost.cancelButton, 3, 1);
            gridHost.gridLayout.Controls.Add(deleteButton, 2, 1);
            gridHost.gridLayout.Controls.Add(gridHost.addButton, 1, 1);
            gridHost.gridLayout.Name = "tableLayoutPanel2";
            gridHost.gridLayout.SetColumnSpan(gridHost.grid, 4);
            // 
            // superGrid1
            // 
            gridHost.grid.ContextMenuStrip = gridHost.gridContextMenu;
            resources.ApplyResources(gridHost.grid, "superGrid1");
            gridHost.grid.Name = "superGrid1";
            gridHost.grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            gridHost.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            gridHost.grid.PrimaryGrid.Columns.Add(buySellColumn);
            gridHost.grid.PrimaryGrid.Columns.Add(priceColumn);
            gridHost.grid.PrimaryGrid.Columns.Add(tifColumn);
            gridHost.grid.PrimaryGrid.Columns.Add(gridHost.sizeColumn);
            gridHost.grid.PrimaryGrid.Columns.Add(enabledColumn);
            gridHost.grid.PrimaryGrid.Columns.Add(autoSizingColumn);
            gridHost.grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            gridHost.grid.PrimaryGrid.FilterLevel = FilterLevel.None;
            gridHost.grid.PrimaryGrid.Footer.AllowSelection = false;
            gridHost.grid.PrimaryGrid.Footer.RowHeight = 40;
            gridHost.grid.PrimaryGrid.Footer.Visible = false;
            gridHost.grid.PrimaryGrid.ReadOnly = true;
            gridHost.grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            gridHost.grid.PrimaryGrid.RowHeaderWidth = 40;
            gridHost.grid.PrimaryGrid.ShowRowDirtyMarker = false;
            gridHost.grid.PrimaryGrid.ShowRowGridIndex = true;
            gridHost.grid.PrimaryGrid.ShowTreeButtons = false;
            // 
            // contextMenuStrip1
            // 
            gridHost.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{
                                                 addMenuItem,
                                                 assetMenuItemUp,
                                                 assetMenuItemDown,
                                                 assetMenuItemEdit,
                                                 gridHost.gridMenuSeparator,
                                                 assetMenuItemClear,
                                                 assetMenuItemRemove});
            gridHost.gridContextMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(gridHost.gridContextMenu, "contextMenuStrip1");
            // 
            // orderLevelToolStripMenuItem
            // 
            addMenuItem.Name = "orderLevelToolStripMenuItem";
            resources.ApplyResources(addMenuItem, "orderLevelToolStripMenuItem");
            // 
            // toolStripMenuItem1
            // 
            assetMenuItemUp.Name = "toolStripMenuItem1";
            resources.ApplyResources(assetMenuItemUp, "toolStripMenuItem1");
            // 
            // toolStripMenuItem2
            // 
            assetMenuItemDown.Name = "toolStripMenuItem2";
            resources.ApplyResources(assetMenuItemDown, "toolStripMenuItem2");
            // 
            // toolStripMenuItem3
            // 
            assetMenuItemEdit.Name = "toolStripMenuItem3";
            resources.ApplyResources(assetMenuItemEdit, "toolStripMenuItem3");
            // 
            // toolStripSeparator3
            // 
            gridHost.gridMenuSeparator.Name = "toolStripSeparator3";
            resources.ApplyResources(gridHost.gridMenuSeparator, "toolStripSeparator3");
            // 
            // toolStripMenuItem4
            // 
            assetMenuItemClear.Name = "toolStripMenuItem4";
            resources.ApplyResources(assetMenuItemClear, "toolStripMenuItem4");
            // 
            // toolStripMenuItem5
            // 
            assetMenuItemRemove.Name = "toolStripMenuItem5";
            resources.ApplyResources(assetMenuItemRemove, "toolStripMenuItem5");
            // 
            // gridColumn1
            // 
            buySellColumn.AllowEdit = false;
            buySellColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            buySellColumn.FilterAutoScan = true;
            resources.ApplyResources(buySellColumn, "BuySell");
            buySellColumn.Name = "BuySell";
            buySellColumn.ReadOnly = true;
            // 
            // dataGridViewComboBoxColumn2
            // 
            priceColumn.AllowEdit = false;
            priceColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            priceColumn.FilterAutoScan = true;
            resources.ApplyResources(priceColumn, "Price");
            priceColumn.Name = "Price";
            priceColumn.ReadOnly = true;
            // 
            // dataGridViewComboBoxColumn3
            // 
            tifColumn.AllowEdit = false;
            tifColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            tifColumn.FilterAutoScan = true;
            resources.ApplyResources(tifColumn, "TIF");
            tifColumn.Name = "TIF";
            tifColumn.ReadOnly = true;
            // 
            // dataGridViewImageColumn1
            // 
            gridHost.sizeColumn.AllowEdit = false;
            gridHost.sizeColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            gridHost.sizeColumn.FilterAutoScan = true;
            resources.ApplyResources(gridHost.sizeColumn, "Size");
            gridHost.sizeColumn.Name = "Size";
            gridHost.sizeColumn.ReadOnly = true;
            // 
            // dataGridViewImageColumn2
            // 
            enabledColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            enabledColumn.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl);
            enabledColumn.FilterAutoScan = true;
            resources.ApplyResources(enabledColumn, "Enabled");
            enabledColumn.Name = "Enabled";
            // 
            // GridColumn1
            // 
            autoSizingColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            autoSizingColumn.EditorType = typeof(beeUI.beeGridDoubleInputEditControl);
            autoSizingColumn.FilterAutoScan = true;
            resources.ApplyResources(autoSizingColumn, "auto_sizing");
            autoSizingColumn.Name = "auto_sizing";
            // 
            // btnOK
            // 
            browseButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(browseButton, "btnOK");
            browseButton.Name = "btnOK";
            browseButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnCancel
            // 
            gridHost.cancelButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(gridHost.cancelButton, "btnCancel");
            gridHost.cancelButton.Name = "btnCancel";
            gridHost.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnDelete
            // 
            deleteButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(deleteButton, "btnDelete");
            deleteButton.Name = "btnDelete";
            deleteButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnAdd
            // 
            gridHost.addButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(gridHost.addButton, "btnAdd");
            gridHost.addButton.Name = "btnAdd";
            gridHost.addButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // groupPanel4
            // 
            settingsGroupPanel.CanvasColor = System.Drawing.Color.Empty;
            settingsGroupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            settingsGroupPanel.Controls.Add(settingsLayout);
            settingsGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(settingsGroupPanel, "groupPanel4");
            settingsGroupPanel.Name = "groupPanel4";
            settingsGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            settingsGroupPanel.Style.BackColorGradientAngle = 90;
            settingsGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            settingsGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
            settingsGroupPanel.Style.BorderBottomWidth = 1;
            settingsGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            settingsGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
            settingsGroupPanel.Style.BorderLeftWidth = 1;
            settingsGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
            settingsGroupPanel.Style.BorderRightWidth = 1;
            settingsGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
            settingsGroupPanel.Style.BorderTopWidth = 1;
            settingsGroupPanel.Style.CornerDiameter = 4;
            settingsGroupPanel.Style.CornerType = eCornerType.Rounded;
            settingsGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            settingsGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            settingsGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            settingsGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
            settingsGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tableLayoutPanel3
            // 
            settingsLayout.BackColor = ResolveStatusColor(571, 'ɕ');
            resources.ApplyResources(settingsLayout, "tableLayoutPanel3");
            settingsLayout.Controls.Add(gridHost.instrumentLabel, 0, 0);
            settingsLayout.Controls.Add(valueLabel, 0, 1);
            settingsLayout.Controls.Add(incrementLabel, 0, 2);
            settingsLayout.Controls.Add(intervalComboBox, 1, 0);
            settingsLayout.Controls.Add(contractSizeInput, 1, 1);
            settingsLayout.Controls.Add(barsCountInput, 1, 2);
            settingsLayout.Name = "tableLayoutPanel3";
            // 
            // lblInstrument
            // 
            resources.ApplyResources(gridHost.instrumentLabel, "lblInstrument");
            gridHost.instrumentLabel.Name = "lblInstrument";
            // 
            // labelX1
            // 
            resources.ApplyResources(valueLabel, "labelX1");
            valueLabel.Name = "labelX1";
            // 
            // lblInceremtnValue
            // 
            resources.ApplyResources(incrementLabel, "lblInceremtnValue");
            incrementLabel.Name = "lblInceremtnValue";
            // 
            // cbV_Interval
            // 
            intervalComboBox.DisplayMember = "Text";
            resources.ApplyResources(intervalComboBox, "cbV_Interval");
            intervalComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            intervalComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            intervalComboBox.FormattingEnabled = true;
            intervalComboBox.Name = "cbV_Interval";
            intervalComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblContractSize
            // 
            contractSizeInput.AllowEmptyState = false;
            contractSizeInput.BackgroundStyle.Class = "DateTimeInputBackground";
            contractSizeInput.BackgroundStyle.CornerType = eCornerType.Square;
            contractSizeInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(contractSizeInput, "lblContractSize");
            contractSizeInput.MinValue = 1;
            contractSizeInput.Name = "lblContractSize";
            contractSizeInput.ShowUpDown = true;
            contractSizeInput.Value = 1;
            contractSizeInput.ValueChangedTrigger = eTriggerType.Immediate;
            // 
            // lblOrderSize
            // 
            barsCountInput.AllowEmptyState = false;
            barsCountInput.BackgroundStyle.Class = "DateTimeInputBackground";
            barsCountInput.BackgroundStyle.CornerType = eCornerType.Square;
            barsCountInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(barsCountInput, "lblOrderSize");
            barsCountInput.MinValue = 1;
            barsCountInput.Name = "lblOrderSize";
            barsCountInput.ShowUpDown = true;
            barsCountInput.Value = 250;
            // 
            // groupPanelTradingClass
            // 
            tradingClassGroupPanel.CanvasColor = System.Drawing.Color.Empty;
            tradingClassGroupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            tradingClassGroupPanel.Controls.Add(tradingClassLayout);
            tradingClassGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(tradingClassGroupPanel, "groupPanelTradingClass");
            tradingClassGroupPanel.Name = "groupPanelTradingClass";
            tradingClassGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            tradingClassGroupPanel.Style.BackColorGradientAngle = 90;
            tradingClassGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            tradingClassGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
            tradingClassGroupPanel.Style.BorderBottomWidth = 1;
            tradingClassGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            tradingClassGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
            tradingClassGroupPanel.Style.BorderLeftWidth = 1;
            tradingClassGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
            tradingClassGroupPanel.Style.BorderRightWidth = 1;
            tradingClassGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
            tradingClassGroupPanel.Style.BorderTopWidth = 1;
            tradingClassGroupPanel.Style.CornerDiameter = 4;
            tradingClassGroupPanel.Style.CornerType = eCornerType.Rounded;
            tradingClassGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            tradingClassGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            tradingClassGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            tradingClassGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
            tradingClassGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tableLayoutPanelTradingClass
            // 
            tradingClassLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(tradingClassLayout, "tableLayoutPanelTradingClass");
            tradingClassLayout.Controls.Add(tradingClassLabel, 0, 1);
            tradingClassLayout.Controls.Add(gridHost.tradingClassTextBox, 1, 1);
            tradingClassLayout.Controls.Add(assignTradingClassButton, 2, 1);
            tradingClassLayout.Controls.Add(gridHost.assignDefaultButton, 3, 1);
            tradingClassLayout.Name = "tableLayoutPanelTradingClass";
            // 
            // lblTradingClass
            // 
            resources.ApplyResources(tradingClassLabel, "lblTradingClass");
            tradingClassLabel.Name = "lblTradingClass";
            // 
            // txtTradingClass
            // 
            gridHost.tradingClassTextBox.Border.Class = "TextBoxBorder";
            gridHost.tradingClassTextBox.Border.CornerType = eCornerType.Square;
            resources.ApplyResources(gridHost.tradingClassTextBox, "txtTradingClass");
            gridHost.tradingClassTextBox.Name = "txtTradingClass";
            gridHost.tradingClassTextBox.PreventEnterBeep = true;
            // 
            // btnAssignTradingClass
            // 
            assignTradingClassButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(assignTradingClassButton, "btnAssignTradingClass");
            assignTradingClassButton.Name = "btnAssignTradingClass";
            assignTradingClassButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // assignTradingClassMenuStrip
            // 
            gridHost.assignDefaultButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(gridHost.assignDefaultButton, "assignTradingClassMenuStrip");
            gridHost.assignDefaultButton.Name = "assignTradingClassMenuStrip";
            gridHost.assignDefaultButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // tradingClassMenuStrip
            // 
            tradingClassMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{
                                              gridHost.assignTradingClassMenuItem,
                                              assignByContractDefaultMenuItem});
            tradingClassMenu.Name = "tradingClassMenuStrip";
            resources.ApplyResources(tradingClassMenu, "tradingClassMenuStrip");
            // 
            // assignTradingClassToolStripMenuItem
            // 
            gridHost.assignTradingClassMenuItem.Name = "assignTradingClassToolStripMenuItem";
            resources.ApplyResources(gridHost.assignTradingClassMenuItem, "assignTradingClassToolStripMenuItem");
            gridHost.assignTradingClassMenuItem.Click += new System.EventHandler(ResetGridRows);
            // 
            // assignByContractDefaultToolStripMenuItem
            // 
            assignByContractDefaultMenuItem.Name = "assignByContractDefaultToolStripMenuItem";
            resources.ApplyResources(assignByContractDefaultMenuItem, "assignByContractDefaultToolStripMenuItem");
            assignByContractDefaultMenuItem.Click += new System.EventHandler(ResetGridQuantityModes);
            // 
            // assignMenuStrip
            // 
            assignMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{
                                              assignMenuTradingClassItem,
                                              assignMenuContractDefaultItem});
            assignMenu.Name = "assignMenuStrip";
            resources.ApplyResources(assignMenu, "assignMenuStrip");
            // 
            // assignTradingClassToolStripMenuItem1
            // 
            assignMenuTradingClassItem.Name = "assignTradingClassToolStripMenuItem1";
            resources.ApplyResources(assignMenuTradingClassItem, "assignTradingClassToolStripMenuItem1");
            assignMenuTradingClassItem.Click += new System.EventHandler(ApplyGridPrice);
            // 
            // assignByContractDefaultToolStripMenuItem1
            // 
            assignMenuContractDefaultItem.Name = "assignByContractDefaultToolStripMenuItem1";
            resources.ApplyResources(assignMenuContractDefaultItem, "assignByContractDefaultToolStripMenuItem1");
            assignMenuContractDefaultItem.Click += new System.EventHandler(ApplySplitAmount);
            // 
            // FrmSelectDatafeedTickerSettings
            // 
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gridHost.mainLayout);
            DoubleBuffered = true;
            Name = "FrmSelectDatafeedTickerSettings";
            gridHost.mainLayout.ResumeLayout(false);
            gridGroupPanel.ResumeLayout(false);
            gridHost.gridLayout.ResumeLayout(false);
            gridHost.gridContextMenu.ResumeLayout(false);
            settingsGroupPanel.ResumeLayout(false);
            settingsLayout.ResumeLayout(false);
            settingsLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)contractSizeInput).EndInit();
            ((System.ComponentModel.ISupportInitialize)barsCountInput).EndInit();
            tradingClassGroupPanel.ResumeLayout(false);
            tradingClassLayout.ResumeLayout(false);
            tradingClassLayout.PerformLayout();
            tradingClassMenu.ResumeLayout(false);
            assignMenu.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
