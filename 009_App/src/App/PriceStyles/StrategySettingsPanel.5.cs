/*
 * Builds the whole control tree of the strategy settings panel in one pass: it creates every
 * button, combo box, numeric input, grid, group panel and table layout, then sets each one's
 * properties and places it in its parent. The finished nesting is MainPanel, then LayoutPanel,
 * then three group panels holding buttonPanel, ParamGrid and SettingsLayout, plus HostPanel and a
 * block of buttons. Many of the parts live on the BrokerCosts member, and others are fields of the
 * panel itself. All containers have layout suspended before any child is added and resumed only at
 * the end. User actions reach the rest of the class only through the event handlers wired here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using beeUI;

namespace App.PriceStyles
{
	internal sealed partial class StrategySettingsPanel : UserControl
	{
		private void InitializeComponents()
		{
			// The container is created first because the timer and tooltip built further down are
			// handed to it, so disposing the container also disposes them.
			this.BrokerCosts.Components = new Container();
			// The resource manager is bound to this panel's type, so ApplyResources reads this
			// class's own resources and copies each stored property (size, location, text and so
			// on) onto the object whose resource name matches the key passed in.
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(StrategySettingsPanel));
			// Every object is constructed before any is configured, so the later steps can nest
			// one control inside another in any order without meeting a null field.
			this.buttonPanel = new beeTableLayoutPanel();
			this.BrokerCosts.EditButton = new ButtonX();
			this.ItemComboBox = new ComboBoxEx();
			this.BrokerCosts.TemplateButton = new ButtonX();
			this.ActionButton = new ButtonX();
			this.BrokerCosts.SettingsLayout = new beeTableLayoutPanel();
			this.SelectionLabel = new System.Windows.Forms.Label();
			this.BrokerCosts.ModeLabel = new System.Windows.Forms.Label();
			this.ModeCombo = new ComboBoxEx();
			this.BlockSizeInput = new beeDoubleInput();
			this.cancelButton = new ButtonX();
			this.BrokerCosts.RefreshButton = new ButtonX();
			this.BrokerCosts.SymbolButton = new ButtonX();
			this.LayoutPanel = new beeTableLayoutPanel();
			this.HostPanel = new ControlLayoutHelper();
			this.BrokerCosts.ActionsGroup = new GroupPanel();
			this.BrokerCosts.ParametersGroup = new GroupPanel();
			this.ParamGrid = new beeSuperGrid();
			this.nameColumn = new GridColumn();
			this.BrokerCosts.ValueColumn = new GridColumn();
			this.NameColumn = new GridColumn();
			this.BrokerCosts.SettingsGroup = new GroupPanel();
			this.ConfigureButton = new ButtonX();
			this.BrokerCosts.RefreshTimer = new System.Windows.Forms.Timer(this.BrokerCosts.Components);
			this.BrokerCosts.ToolTip = new System.Windows.Forms.ToolTip(this.BrokerCosts.Components);
			this.BrokerCosts.MainPanel = new PanelEx();
			this.BrokerCosts.KeyColumn = new DataGridViewTextBoxColumn();
			this.textColumn = new DataGridViewTextBoxColumn();
			this.buttonColumn = new DataGridViewButtonColumn();
			// Layout is suspended on each container, and BeginInit is called on the numeric input,
			// so the many property changes and child additions below don't trigger a layout pass
			// each time; the matching resume and EndInit calls at the end must stay paired with
			// these.
			this.buttonPanel.SuspendLayout();
			this.BrokerCosts.SettingsLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.BlockSizeInput).BeginInit();
			this.LayoutPanel.SuspendLayout();
			this.BrokerCosts.ActionsGroup.SuspendLayout();
			this.BrokerCosts.ParametersGroup.SuspendLayout();
			this.BrokerCosts.SettingsGroup.SuspendLayout();
			this.BrokerCosts.MainPanel.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.buttonPanel, RenkoSettingsControl.DecryptString(6, 11L, 1868265731));
			this.buttonPanel.Controls.Add(this.BrokerCosts.EditButton, 2, 2);
			this.buttonPanel.Controls.Add(this.ItemComboBox, 1, 1);
			this.buttonPanel.Name = RenkoSettingsControl.DecryptString(6, 1L, 1868265731);
			// The PushButton role tells accessibility tools to treat the control as a button; the
			// same setting is repeated on each button below.
			this.BrokerCosts.EditButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.BrokerCosts.EditButton, miraFen.Forms.FormOpenPositionSettings.DecryptString(4L, 1112379498, 0));
			this.BrokerCosts.EditButton.Name = miraFen.Forms.FormOpenPositionSettings.DecryptString(14L, 1112379490, 8);
			// StyleManagerControlled makes the control take its colours from the application's
			// DotNetBar style manager, so a theme change restyles it without code here.
			this.BrokerCosts.EditButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// A click on the edit button runs OpenEditorHandler.
			this.BrokerCosts.EditButton.Click += new System.EventHandler(this.OpenEditorHandler);
			this.buttonPanel.SetColumnSpan(this.ItemComboBox, 2);
			this.ItemComboBox.DisplayMember = miraFen.Resources.ctlChart.DecryptString(7, 1009522249, null, null);
			componentResourceManager.ApplyResources(this.ItemComboBox, miraFen.Resources.Images.DecryptString(8L, 1376436983, 3));
			this.ItemComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			// DropDownList allows no typed text, so the selection is always one of the listed
			// items or none.
			this.ItemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ItemComboBox.FormattingEnabled = true;
			this.ItemComboBox.Name = miraFen.Resources.Images.DecryptString(12L, 1376436976, 4);
			// Sorted reorders items by their display text, so an item's index need not match the
			// order it was added in; code that reads SelectedIndex must allow for this.
			this.ItemComboBox.Sorted = true;
			this.ItemComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// Each change of selection, including one made from code, runs RebuildParamGrid, which
			// ties the grid's contents to the chosen item.
			this.ItemComboBox.SelectedIndexChanged += new System.EventHandler(this.RebuildParamGrid);
			this.BrokerCosts.TemplateButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.BrokerCosts.TemplateButton, miraFen.Resources.ctlChartRibbon.DecryptString(26, 1049562671, 0));
			this.BrokerCosts.TemplateButton.Name = miraFen.Resources.ctlChartRibbon.DecryptString(10, 1049562663, 8);
			this.BrokerCosts.TemplateButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// The template button's click goes to OnTemplateChanged.
			this.BrokerCosts.TemplateButton.Click += new System.EventHandler(this.OnTemplateChanged);
			this.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.ActionButton, miraFen.Resources.ctlChart.DecryptString(1, 1009522248, null, null));
			this.ActionButton.Name = miraFen.Resources.ctlChart.DecryptString(5, 1009522252, null, null);
			this.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// The action button's click goes to OnSetMode.
			this.ActionButton.Click += new System.EventHandler(this.OnSetMode);
			componentResourceManager.ApplyResources(this.BrokerCosts.SettingsLayout, VolumeOverlayOptionsPanel.ResolveLookupString(1099424292, 13, 3, null));
			// SettingsLayout is a two-by-two block: labels in column 1 and editors in column 2,
			// with the mode label and mode combo on row 1 and the selection label and block-size
			// input on row 2.
			this.BrokerCosts.SettingsLayout.Controls.Add(this.SelectionLabel, 1, 2);
			this.BrokerCosts.SettingsLayout.Controls.Add(this.BrokerCosts.ModeLabel, 1, 1);
			this.BrokerCosts.SettingsLayout.Controls.Add(this.ModeCombo, 2, 1);
			this.BrokerCosts.SettingsLayout.Controls.Add(this.BlockSizeInput, 2, 2);
			this.BrokerCosts.SettingsLayout.Name = VolumeOverlayOptionsPanel.ResolveLookupString(1099424295, 6, 0, null);
			componentResourceManager.ApplyResources(this.SelectionLabel, ResourceLookup.DecryptString(1, null, null, 2009569463));
			this.SelectionLabel.ForeColor = miraFen.Resources.frmStrategySettings.GetColor(957, 918);
			this.SelectionLabel.Name = ResourceLookup.DecryptString(2, null, null, 2009569460);
			componentResourceManager.ApplyResources(this.BrokerCosts.ModeLabel, miraFen.Resources.ctlChartRibbon.DecryptString(0, 1049562654, 1));
			this.BrokerCosts.ModeLabel.Name = miraFen.Resources.ctlChartRibbon.DecryptString(22, 1049562647, 8);
			this.ModeCombo.DisplayMember = miraFen.Resources.ctlChart.DecryptString(5, 1009522251, null, null);
			componentResourceManager.ApplyResources(this.ModeCombo, TypeHelpers.DecryptString(8, 1553595015, typeof(miraFen.ctlChart.StringKeyA), 20));
			this.ModeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.ModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ModeCombo.FormattingEnabled = true;
			this.ModeCombo.Name = TypeHelpers.DecryptString(3, 1553595020, typeof(miraFen.ctlChart.StringKeyB), 14);
			this.ModeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// Changing the mode runs UpdateQuantityInput, which links the mode combo to the
			// block-size input on the row below it.
			this.ModeCombo.SelectedIndexChanged += new System.EventHandler(this.UpdateQuantityInput);
			this.BlockSizeInput.AutoDisplayFormat = true;
			// With automatic increments off and Increment fixed at 1, each up or down click moves
			// the value by exactly 1.0, e.g. 5 becomes 6.
			this.BlockSizeInput.AutoSetIncrement = false;
			this.BlockSizeInput.BackgroundStyle.Class = miraFen.Resources.Images.DecryptString(15L, 1376436810, 3);
			this.BlockSizeInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// F2 is the shortcut that switches the input into free-text entry.
			this.BlockSizeInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.BlockSizeInput.DisplayFormat = miraFen.Properties.Resources.DecryptString(null, 0, 1934101964);
			componentResourceManager.ApplyResources(this.BlockSizeInput, miraFen.Resources.Images.DecryptString(12L, 1376436986, 3));
			this.BlockSizeInput.Increment = 1D;
			this.BlockSizeInput.Name = miraFen.Resources.Images.DecryptString(15L, 1376436989, 4);
			// ShowUpDown adds the spin buttons that use the increment set above.
			this.BlockSizeInput.ShowUpDown = true;
			miraFen.Resources.ctlSidebarBacktest.SetTriggerType(this.BlockSizeInput, DevComponents.Editors.eTriggerType.LostFocus, 'ƭ', 'Ƭ');
			this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.LayoutPanel.SetColumnSpan(this.cancelButton, 2);
			componentResourceManager.ApplyResources(this.cancelButton, RenkoSettingsControl.DecryptString(8, 10L, 1868265979));
			this.cancelButton.Name = RenkoSettingsControl.DecryptString(3, 2L, 1868265968);
			this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// The cancel button's click runs OnEditProperties, not a handler named after
			// cancelling.
			this.cancelButton.Click += new System.EventHandler(this.OnEditProperties);
			this.BrokerCosts.RefreshButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.BrokerCosts.RefreshButton, TypeHelpers.DecryptString(3, 1553595009, typeof(miraFen.Controls.CtlTextEditor.StringKey), 7));
			this.BrokerCosts.RefreshButton.Name = TypeHelpers.DecryptString(8, 1553595018, typeof(miraFen.Forms.FormOpenPositionSettings), 22);
			this.BrokerCosts.RefreshButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// The refresh button's click runs RefreshParameterRows.
			this.BrokerCosts.RefreshButton.Click += new System.EventHandler(this.RefreshParameterRows);
			this.BrokerCosts.SymbolButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.BrokerCosts.SymbolButton, TypeHelpers.DecryptString(6, 1553595022, typeof(miraFen.ctlChart.StringKeyC), 22));
			this.BrokerCosts.SymbolButton.Name = TypeHelpers.DecryptString(2, 1553595018, typeof(ChartStyleSettings), 25);
			this.BrokerCosts.SymbolButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// The symbol button's click runs OpenSymbolDialog.
			this.BrokerCosts.SymbolButton.Click += new System.EventHandler(this.OpenSymbolDialog);
			this.LayoutPanel.BackColor = miraFen.Resources.frmStrategySettings.GetColor(570, 529);
			componentResourceManager.ApplyResources(this.LayoutPanel, VolumeOverlayOptionsPanel.ResolveLookupString(1099424460, 4, 8, null));
			// LayoutPanel is a four-column grid: the groups fill rows 1, 2 and 5 across all
			// columns, HostPanel fills row 3, and rows 6 and 7 each hold a button in column 0, one
			// spanning columns 1 and 2, and one in column 3; rows 0 and 4 get no control here.
			this.LayoutPanel.Controls.Add(this.BrokerCosts.TemplateButton, 0, 6);
			this.LayoutPanel.Controls.Add(this.ActionButton, 0, 7);
			this.LayoutPanel.Controls.Add(this.cancelButton, 1, 6);
			this.LayoutPanel.Controls.Add(this.BrokerCosts.RefreshButton, 3, 6);
			this.LayoutPanel.Controls.Add(this.BrokerCosts.SymbolButton, 3, 7);
			this.LayoutPanel.Controls.Add(this.HostPanel, 0, 3);
			this.LayoutPanel.Controls.Add(this.BrokerCosts.ActionsGroup, 0, 1);
			this.LayoutPanel.Controls.Add(this.BrokerCosts.ParametersGroup, 0, 2);
			this.LayoutPanel.Controls.Add(this.BrokerCosts.SettingsGroup, 0, 5);
			this.LayoutPanel.Controls.Add(this.ConfigureButton, 1, 7);
			this.LayoutPanel.Name = VolumeOverlayOptionsPanel.ResolveLookupString(1099424460, 3, 8, null);
			this.HostPanel.BackColor = miraFen.Resources.frmStrategySettings.GetColor(676, 655);
			// HostPanel spans all four columns, the same as the three group panels.
			this.LayoutPanel.SetColumnSpan(this.HostPanel, 4);
			componentResourceManager.ApplyResources(this.HostPanel, miraFen.Resources.beeAnalyzerDialogManager.DecryptString(null, 2, 736734933, 7L));
			this.HostPanel.Name = miraFen.Resources.beeAnalyzerDialogManager.DecryptString(null, 2, 736734933, 13L);
			// ActionsGroup frames buttonPanel, i.e. the item combo and the edit button.
			this.BrokerCosts.ActionsGroup.CanvasColor = ImbalanceSettingsPanel.ResolveSystemColor(249, 185);
			this.BrokerCosts.ActionsGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.LayoutPanel.SetColumnSpan(this.BrokerCosts.ActionsGroup, 4);
			this.BrokerCosts.ActionsGroup.Controls.Add(this.buttonPanel);
			this.BrokerCosts.ActionsGroup.DisabledBackColor = System.Drawing.Color.Empty;
			componentResourceManager.ApplyResources(this.BrokerCosts.ActionsGroup, miraFen.Resources.beeAnalyzerDialogManager.DecryptString(null, 2, 736734927, 13L));
			this.BrokerCosts.ActionsGroup.Name = miraFen.Resources.beeAnalyzerDialogManager.DecryptString(null, 3, 736734926, 7L);
			// The three group panels share one style block: a vertical (90 degree) gradient
			// between the scheme's two panel backgrounds, a 1-pixel solid border on every side and
			// rounded corners of diameter 4. A change to one should be made to all three if they
			// are to match.
			this.BrokerCosts.ActionsGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.BrokerCosts.ActionsGroup.Style.BackColorGradientAngle = 90;
			this.BrokerCosts.ActionsGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.BrokerCosts.ActionsGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BrokerCosts.ActionsGroup.Style.BorderBottomWidth = 1;
			this.BrokerCosts.ActionsGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.BrokerCosts.ActionsGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BrokerCosts.ActionsGroup.Style.BorderLeftWidth = 1;
			this.BrokerCosts.ActionsGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BrokerCosts.ActionsGroup.Style.BorderRightWidth = 1;
			this.BrokerCosts.ActionsGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BrokerCosts.ActionsGroup.Style.BorderTopWidth = 1;
			this.BrokerCosts.ActionsGroup.Style.CornerDiameter = 4;
			this.BrokerCosts.ActionsGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.BrokerCosts.ActionsGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.BrokerCosts.ActionsGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.BrokerCosts.ActionsGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// On mouse down and mouse over the corner type is set to square rather than rounded.
			this.BrokerCosts.ActionsGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.BrokerCosts.ActionsGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.BrokerCosts.ParametersGroup.CanvasColor = System.Drawing.Color.Empty;
			this.BrokerCosts.ParametersGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.LayoutPanel.SetColumnSpan(this.BrokerCosts.ParametersGroup, 4);
			// ParametersGroup frames the parameter grid and nothing else.
			this.BrokerCosts.ParametersGroup.Controls.Add(this.ParamGrid);
			this.BrokerCosts.ParametersGroup.DisabledBackColor = System.Drawing.Color.Empty;
			componentResourceManager.ApplyResources(this.BrokerCosts.ParametersGroup, miraFen.Resources.Images.DecryptString(1L, 1376436943, 3));
			this.BrokerCosts.ParametersGroup.Name = miraFen.Resources.Images.DecryptString(9L, 1376436941, 1);
			this.BrokerCosts.ParametersGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.BrokerCosts.ParametersGroup.Style.BackColorGradientAngle = 90;
			this.BrokerCosts.ParametersGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.BrokerCosts.ParametersGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BrokerCosts.ParametersGroup.Style.BorderBottomWidth = 1;
			this.BrokerCosts.ParametersGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.BrokerCosts.ParametersGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BrokerCosts.ParametersGroup.Style.BorderLeftWidth = 1;
			this.BrokerCosts.ParametersGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BrokerCosts.ParametersGroup.Style.BorderRightWidth = 1;
			this.BrokerCosts.ParametersGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BrokerCosts.ParametersGroup.Style.BorderTopWidth = 1;
			this.BrokerCosts.ParametersGroup.Style.CornerDiameter = 4;
			this.BrokerCosts.ParametersGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.BrokerCosts.ParametersGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.BrokerCosts.ParametersGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.BrokerCosts.ParametersGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.BrokerCosts.ParametersGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.BrokerCosts.ParametersGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ParamGrid.BackColor = miraFen.Resources.frmStrategySettings.GetColor(177, 154);
			componentResourceManager.ApplyResources(this.ParamGrid, miraFen.Resources.ctlChartRibbon.DecryptString(3, 1049562648, 2));
			this.ParamGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
			this.ParamGrid.ForeColor = PriceStyleSettingsForm3.GetNamedColor('N', 54);
			this.ParamGrid.LicenseKey = VolumeOverlayOptionsPanel.ResolveLookupString(1099424417, 7, 4, null);
			this.ParamGrid.Name = miraFen.Resources.ctlChartRibbon.DecryptString(31, 1049562653, 7);
			this.ParamGrid.PrimaryGrid.AllowEdit = false;
			miraFen.Resources.chartBacktest.SetGridPanelFlag(this.ParamGrid.PrimaryGrid, true, 86, 30);
			miraFen.Resources.chartBacktest.SetGridPanelFlag(this.ParamGrid.PrimaryGrid, true, 12, 69);
			// Columns fill the grid's width by default; each column below sets its own auto-size
			// mode as well.
			this.ParamGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
			// The header row and the row headers are each 40 pixels.
			this.ParamGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			// Columns show in the order added: nameColumn, then ValueColumn, then NameColumn; the
			// first and third names differ only in letter case, so they are easy to confuse.
			this.ParamGrid.PrimaryGrid.Columns.Add(this.nameColumn);
			this.ParamGrid.PrimaryGrid.Columns.Add(this.BrokerCosts.ValueColumn);
			this.ParamGrid.PrimaryGrid.Columns.Add(this.NameColumn);
			this.ParamGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
			// No filter row is shown and only one row can be selected at a time.
			this.ParamGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
			this.ParamGrid.PrimaryGrid.GroupByRow.WatermarkText = miraFen.Resources.Images.DecryptString(0L, 1376436845, 5);
			this.ParamGrid.PrimaryGrid.MultiSelect = false;
			this.ParamGrid.PrimaryGrid.ReadOnly = true;
			// With ShowRowGridIndex on, an offset of 1 makes the row header numbers start at 1, so
			// the first row shows 1 rather than 0.
			this.ParamGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
			this.ParamGrid.PrimaryGrid.RowHeaderWidth = 40;
			this.ParamGrid.PrimaryGrid.ShowCheckBox = false;
			this.ParamGrid.PrimaryGrid.ShowDropShadow = false;
			this.ParamGrid.PrimaryGrid.ShowRowGridIndex = true;
			this.ParamGrid.PrimaryGrid.ShowTreeButton = false;
			// BeginEdit runs ValidateParamEdit before a cell goes into edit mode, and EndEdit runs
			// OnParameterGridEdit when the edit finishes, always in that order for a given cell.
			this.ParamGrid.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.ValidateParamEdit);
			this.ParamGrid.EndEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.OnParameterGridEdit);
			// The first column is read-only and cannot be edited; ColumnSortMode None on all three
			// columns means a header click never reorders rows, so rows stay in the order they
			// were inserted.
			this.nameColumn.AllowEdit = false;
			this.nameColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
			this.nameColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
			componentResourceManager.ApplyResources(this.nameColumn, miraFen.Resources.Images.DecryptString(10L, 1376436931, 4));
			this.nameColumn.Name = miraFen.Resources.ctlChartRibbon.DecryptString(16, 1049562224, 1);
			this.nameColumn.ReadOnly = true;
			this.nameColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
			// A width of 64 is a starting size; Fill mode then stretches the column into the width
			// left over.
			this.nameColumn.Width = 64;
			// AllCells sizes the value column to its widest content, starting from 66 pixels.
			this.BrokerCosts.ValueColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
			this.BrokerCosts.ValueColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
			componentResourceManager.ApplyResources(this.BrokerCosts.ValueColumn, miraFen.Resources.beeAnalyzerDialogManager.DecryptString(null, 7, 736734913, 5L));
			this.BrokerCosts.ValueColumn.Name = miraFen.Forms.FormOpenPositionSettings.DecryptString(2L, 1112379953, 4);
			this.BrokerCosts.ValueColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
			this.BrokerCosts.ValueColumn.Width = 66;
			// NameColumn also fills, so it and the first column share the width the value column
			// leaves.
			this.NameColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
			this.NameColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
			componentResourceManager.ApplyResources(this.NameColumn, miraFen.Properties.Resources.DecryptString(null, 7, 1934101938));
			this.NameColumn.Name = miraFen.Properties.Resources.DecryptString(null, 1, 1934102297);
			this.NameColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
			this.BrokerCosts.SettingsGroup.CanvasColor = System.Drawing.Color.Empty;
			this.BrokerCosts.SettingsGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.LayoutPanel.SetColumnSpan(this.BrokerCosts.SettingsGroup, 4);
			// SettingsGroup frames the two-by-two SettingsLayout of mode and block-size controls.
			this.BrokerCosts.SettingsGroup.Controls.Add(this.BrokerCosts.SettingsLayout);
			this.BrokerCosts.SettingsGroup.DisabledBackColor = System.Drawing.Color.Empty;
			// The resource key and the Name come from identical calls, so this group's resource
			// prefix is the same as its control name.
			componentResourceManager.ApplyResources(this.BrokerCosts.SettingsGroup, miraFen.Properties.Resources.DecryptString(null, 1, 1934101945));
			this.BrokerCosts.SettingsGroup.Name = miraFen.Properties.Resources.DecryptString(null, 1, 1934101945);
			this.BrokerCosts.SettingsGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.BrokerCosts.SettingsGroup.Style.BackColorGradientAngle = 90;
			this.BrokerCosts.SettingsGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.BrokerCosts.SettingsGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BrokerCosts.SettingsGroup.Style.BorderBottomWidth = 1;
			this.BrokerCosts.SettingsGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.BrokerCosts.SettingsGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BrokerCosts.SettingsGroup.Style.BorderLeftWidth = 1;
			this.BrokerCosts.SettingsGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BrokerCosts.SettingsGroup.Style.BorderRightWidth = 1;
			this.BrokerCosts.SettingsGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.BrokerCosts.SettingsGroup.Style.BorderTopWidth = 1;
			this.BrokerCosts.SettingsGroup.Style.CornerDiameter = 4;
			this.BrokerCosts.SettingsGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.BrokerCosts.SettingsGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.BrokerCosts.SettingsGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.BrokerCosts.SettingsGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.BrokerCosts.SettingsGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.BrokerCosts.SettingsGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ConfigureButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			// ConfigureButton spans columns 1 and 2 of row 7, under the cancel button.
			this.LayoutPanel.SetColumnSpan(this.ConfigureButton, 2);
			componentResourceManager.ApplyResources(this.ConfigureButton, miraFen.Resources.ctlChart.DecryptString(7, 1009522197, null, null));
			this.ConfigureButton.Name = miraFen.Resources.ctlChart.DecryptString(2, 1009522192, null, null);
			this.ConfigureButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// ConfigureButton's click runs OnChartRefresh.
			this.ConfigureButton.Click += new System.EventHandler(this.OnChartRefresh);
			// Only the Tick handler is set on the timer; Enabled keeps its default of false here,
			// so OnRefreshTimerTick runs only once the timer has been started.
			this.BrokerCosts.RefreshTimer.Tick += new System.EventHandler(this.OnRefreshTimerTick);
			this.BrokerCosts.MainPanel.CanvasColor = System.Drawing.Color.Empty;
			this.BrokerCosts.MainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// MainPanel is the outer frame around LayoutPanel and carries a single-line border
			// drawn in the scheme's panel border colour.
			this.BrokerCosts.MainPanel.Controls.Add(this.LayoutPanel);
			this.BrokerCosts.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
			componentResourceManager.ApplyResources(this.BrokerCosts.MainPanel, miraFen.Resources.Images.DecryptString(7L, 1376436969, 6));
			this.BrokerCosts.MainPanel.Name = miraFen.Resources.Images.DecryptString(8L, 1376436972, 3);
			this.BrokerCosts.MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.BrokerCosts.MainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.BrokerCosts.MainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.BrokerCosts.MainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.BrokerCosts.MainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			// The gradient angle of 90 runs the background vertically, matching the group panels.
			this.BrokerCosts.MainPanel.Style.GradientAngle = 90;
			this.BrokerCosts.KeyColumn.Frozen = true;
			componentResourceManager.ApplyResources(this.BrokerCosts.KeyColumn, miraFen.Forms.FormOpenPositionSettings.DecryptString(8L, 1112379454, 7));
			this.BrokerCosts.KeyColumn.Name = miraFen.Resources.beeAnalyzerDialogManager.DecryptString(null, 4, 736735015, 11L);
			this.BrokerCosts.KeyColumn.ReadOnly = true;
			this.textColumn.Frozen = true;
			componentResourceManager.ApplyResources(this.textColumn, miraFen.Resources.ctlChart.DecryptString(5, 1009522377, null, null));
			this.textColumn.Name = miraFen.Resources.ctlChart.DecryptString(5, 1009521737, null, null);
			this.textColumn.Resizable = DataGridViewTriState.True;
			componentResourceManager.ApplyResources(this.buttonColumn, RenkoSettingsControl.DecryptString(5, 2L, 1868265981));
			this.buttonColumn.Name = miraFen.Properties.Resources.DecryptString(null, 6, 1934102287);
			this.buttonColumn.Text = miraFen.Resources.Images.DecryptString(13L, 1376436697, 5);
			this.buttonColumn.UseColumnTextForButtonValue = true;
			// The panel's own resources are applied after every child is set up, so size and other
			// stored values for the control itself come last.
			componentResourceManager.ApplyResources(this, ResourceLookup.DecryptString(0, null, null, 2009569453));
			// Font scaling resizes the layout in proportion to the system font, keeping the
			// resource sizes usable at other DPI settings.
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			// MainPanel is the one direct child added to this control; every other visible control
			// sits inside it.
			this.Controls.Add(this.BrokerCosts.MainPanel);
			// Double buffering paints into an off-screen buffer first, which cuts flicker when the
			// grid and panels redraw.
			this.DoubleBuffered = true;
			this.Name = miraFen.Forms.FormOpenPositionSettings.DecryptString(15L, 1112380009, 8);
			// Layout resumes from the inner containers outwards with false, so no layout runs at
			// each step; the pending layout happens once the control is shown or resized, and
			// EndInit on the block-size input completes its BeginInit.
			this.buttonPanel.ResumeLayout(false);
			this.BrokerCosts.SettingsLayout.ResumeLayout(false);
			// SettingsLayout alone gets an explicit PerformLayout, so its label and editor cells
			// are arranged now rather than on the next layout pass.
			this.BrokerCosts.SettingsLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.BlockSizeInput).EndInit();
			this.LayoutPanel.ResumeLayout(false);
			this.BrokerCosts.ActionsGroup.ResumeLayout(false);
			this.BrokerCosts.ParametersGroup.ResumeLayout(false);
			this.BrokerCosts.SettingsGroup.ResumeLayout(false);
			this.BrokerCosts.MainPanel.ResumeLayout(false);
			// The control's own layout resumes last, after all children are complete, so the first
			// full layout sees the finished tree.
			base.ResumeLayout(false);
		}
	}
}
