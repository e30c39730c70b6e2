/*
 * Builds a fixed two-tab dialog: one tab holds the parameter grid and three check boxes, the other
 * eight output editors, with OK, Cancel and Apply buttons below.
 */
using jallaLix;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace brameDor
{
	public partial class FrmIndicatorParameters2 : MetroForm
	{
		/// <summary>
		/// Each container suspends layout before its children are added and resumes at the end, so
		/// positioning runs once.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmIndicatorParameters2));
			this.okButton = new ButtonX();
			this.cancelButton = new ButtonX();
			this.layoutPanel = new beeTableLayoutPanel();
			this.chkAlternate = new CheckBoxX();
			this.chkOverlap = new CheckBoxX();
			this.context.enableCheck = new CheckBoxX();
			this.parameterGrid = new beeSuperGrid();
			this.valueGridColumn = new GridColumn();
			this.context.gridColumn = new GridColumn();
			this.outputEditor = new ctlIndicatorOutput();
			this.outputControl = new ctlIndicatorOutput();
			this.plotOutput6 = new ctlIndicatorOutput();
			this.context.firstOutput = new ctlIndicatorOutput();
			this.context.secondOutput = new ctlIndicatorOutput();
			this.context.thirdOutput = new ctlIndicatorOutput();
			this.context.fourthOutput = new ctlIndicatorOutput();
			this.context.fifthOutput = new ctlIndicatorOutput();
			this.context.layoutPanel = new beeTableLayoutPanel();
			this.tabControl = new SuperTabControl();
			this.context.tabPanel = new SuperTabControlPanel();
			this.bottomPanel = new PanelEx();
			this.parametersTab = new SuperTabItem();
			this.tabPanel = new SuperTabControlPanel();
			this.context.panel = new PanelEx();
			this.context.tabItem = new SuperTabItem();
			this.applyButton = new ButtonX();
			this.applyItem = new ButtonItem();
			this.context.textColumn = new DataGridViewTextBoxColumn();
			this.valueColumn = new DataGridViewTextBoxColumn();
			this.topPanel = new PanelEx();
			this.layoutPanel.SuspendLayout();
			this.context.layoutPanel.SuspendLayout();
			((ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.context.tabPanel.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.tabPanel.SuspendLayout();
			this.context.panel.SuspendLayout();
			this.topPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.okButton, jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(7, null, 630846948, null));
			this.okButton.Name = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630846949, null);
			this.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.okButton.Click += new EventHandler(this.OnOkClick);
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, IndicatorSerialization.LookupException.LookupString(1351681111, 3, null));
			this.cancelButton.Name = IndicatorSerialization.LookupException.LookupString(1351681105, 5, null);
			this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cancelButton.Click += new EventHandler(this.OnCancelClick);
			// 
			// layoutPanel
			// 
			this.layoutPanel.BackColor = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('¶', 253);
			resources.ApplyResources(this.layoutPanel, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(21, 3, 1311664132));
			this.layoutPanel.Controls.Add(this.chkAlternate, 1, 2);
			this.layoutPanel.Controls.Add(this.chkOverlap, 1, 1);
			this.layoutPanel.Controls.Add(this.context.enableCheck, 2, 1);
			this.layoutPanel.Controls.Add(this.parameterGrid, 1, 0);
			this.layoutPanel.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(17, 1, 1311664134);
			// 
			// chkAlternate
			// 
			resources.ApplyResources(this.chkAlternate, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(8, 5, 1311664613));
			this.chkAlternate.BackgroundStyle.CornerType = eCornerType.Square;
			this.chkAlternate.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(20, 7, 1311664615);
			this.chkAlternate.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// chkOverlap
			// 
			resources.ApplyResources(this.chkOverlap, jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(3, null, 630848950, null));
			this.chkOverlap.BackgroundStyle.CornerType = eCornerType.Square;
			this.chkOverlap.Name = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(5, null, 630848944, null);
			this.chkOverlap.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// chkExtra
			// 
			resources.ApplyResources(this.context.enableCheck, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(15, 2, 1659749053));
			this.context.enableCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.context.enableCheck.Name = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(4, 5, 1659749050);
			this.context.enableCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// parameterGrid
			// 
			this.parameterGrid.BackColor = jallaLix.frmSignalNotification.GetForeColor(373, 277);
			this.layoutPanel.SetColumnSpan(this.parameterGrid, 2);
			resources.ApplyResources(this.parameterGrid, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(8, 2, 1659750388));
			jallaLix.Resources.Editors.ctlEditorSignal.SetExpandButtonType(this.parameterGrid, ExpandButtonType.NotSet, 156, 'Ë');
			this.parameterGrid.FilterExprColors.SysFunction = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('Ȯ', 610);
			this.parameterGrid.ForeColor = jallaLix.ctlEditorFunction.GetContrastColor('ɑ', 523);
			this.parameterGrid.LicenseKey = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(8, null, 630846901, null);
			this.parameterGrid.Name = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(12, 4, 1659750386);
			jallaLix.Resources.Forms.frmSignalNotification.ConfigureGridPanel(this.parameterGrid.PrimaryGrid, false, '̩', 845);
			jallaLix.ctlDebugEasyScriptWindows.ConfigureGridPanel(this.parameterGrid.PrimaryGrid, true, 926, 977);
			jallaLix.Resources.Forms.frmSignalNotification.ConfigureGridPanel(this.parameterGrid.PrimaryGrid, true, 'Ʌ', 544);
			this.parameterGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
			this.parameterGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			this.parameterGrid.PrimaryGrid.Columns.Add(this.valueGridColumn);
			this.parameterGrid.PrimaryGrid.Columns.Add(this.context.gridColumn);
			jallaLix.ctlIndicatorOutput.SetRowHeights(this.parameterGrid.PrimaryGrid, 24, 15, 5);
			jallaLix.Resources.Editors.ctlIndicatorOutput.SetExpandButtonType(this.parameterGrid.PrimaryGrid, ExpandButtonType.Circle, 482, 494);
			this.parameterGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
			this.parameterGrid.PrimaryGrid.GroupByRow.WatermarkText = IndicatorSerialization.LookupException.LookupString(1351681102, 0, null);
			jallaLix.ctlDebugEasyScriptWindows.ConfigureGridPanel(this.parameterGrid.PrimaryGrid, false, 222, 142);
			jallaLix.Resources.Editors.ctlEditorExpert.SetGridReadOnly(this.parameterGrid.PrimaryGrid, true, 44, 14);
			jallaLix.Resources.Editors.Common.SetRowHeader(this.parameterGrid.PrimaryGrid, 1, 548, 'Ȟ');
			jallaLix.Resources.Editors.Common.SetRowHeader(this.parameterGrid.PrimaryGrid, 40, 205, 'ö');
			jallaLix.ctlIndicatorOutput.SetShowCheckBox(this.parameterGrid.PrimaryGrid, false, 861, 'ͷ');
			jallaLix.ctlDebugEasyScriptWindows.ConfigureGridPanel(this.parameterGrid.PrimaryGrid, false, 327, 278);
			jallaLix.ctlDebugEasyScriptWindows.ConfigureGridPanel(this.parameterGrid.PrimaryGrid, true, 647, 725);
			jallaLix.Resources.Editors.ctlEditorSignal.SetShowTreeButton(this.parameterGrid.PrimaryGrid, false, 355, 'ĳ');
			jallaLix.ctlIndicatorOutput.SetRowHeights(this.parameterGrid.PrimaryGrid, 24, 302, 293);
			// 
			// valueGridColumn
			// 
			this.valueGridColumn.AllowEdit = false;
			this.valueGridColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
			this.valueGridColumn.ColumnSortMode = ColumnSortMode.None;
			resources.ApplyResources(this.valueGridColumn, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(7, 5, 1311664907));
			this.valueGridColumn.Name = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(3, null, 630848933, null);
			this.valueGridColumn.ReadOnly = true;
			this.valueGridColumn.SortIndicator = SortIndicator.None;
			// 
			// nameGridColumn
			// 
			this.context.gridColumn.AutoSizeMode = ColumnAutoSizeMode.AllCellsExceptHeader;
			this.context.gridColumn.ColumnSortMode = ColumnSortMode.None;
			resources.ApplyResources(this.context.gridColumn, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(9, 4, 1659750399));
			this.context.gridColumn.Name = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(7, 5, 1659752189);
			this.context.gridColumn.SortIndicator = SortIndicator.None;
			// 
			// outputEditor
			// 
			this.outputEditor.Active = false;
			this.outputEditor.BackColor = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('˼', 695);
			resources.ApplyResources(this.outputEditor, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(3, 3, 1659749597));
			this.outputEditor.Name = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(3, 1, 1659749599);
			// 
			// outputControl
			// 
			this.outputControl.Active = false;
			this.outputControl.BackColor = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('Ϥ', 943);
			resources.ApplyResources(this.outputControl, IndicatorSerialization.LookupException.LookupString(1351681792, 0, null));
			this.outputControl.Name = IndicatorSerialization.LookupException.LookupString(1351681796, 4, null);
			// 
			// plotOutput6
			// 
			this.plotOutput6.Active = false;
			this.plotOutput6.BackColor = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('˼', 695);
			resources.ApplyResources(this.plotOutput6, IndicatorSerialization.LookupException.LookupString(1351681876, 3, null));
			this.plotOutput6.Name = IndicatorSerialization.LookupException.LookupString(1351681876, 3, null);
			// 
			// indicatorOutput4
			// 
			this.context.firstOutput.Active = false;
			this.context.firstOutput.BackColor = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('ϩ', 930);
			resources.ApplyResources(this.context.firstOutput, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(25, 4, 1311664176));
			this.context.firstOutput.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(7, 3, 1311664183);
			// 
			// indicatorOutput5
			// 
			this.context.secondOutput.Active = false;
			this.context.secondOutput.BackColor = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('¾', 245);
			resources.ApplyResources(this.context.secondOutput, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(21, 7, 1311664355));
			this.context.secondOutput.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(7, 7, 1311664355);
			// 
			// indicatorOutput6
			// 
			this.context.thirdOutput.Active = false;
			this.context.thirdOutput.BackColor = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('\u008E', 197);
			resources.ApplyResources(this.context.thirdOutput, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(19, 8, 1311664361));
			this.context.thirdOutput.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(13, 6, 1311664359);
			// 
			// indicatorOutput7
			// 
			this.context.fourthOutput.Active = false;
			this.context.fourthOutput.BackColor = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('\u008B', 192);
			resources.ApplyResources(this.context.fourthOutput, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(10, 2, 1659752140));
			this.context.fourthOutput.Name = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(15, 7, 1659752137);
			// 
			// indicatorOutput8
			// 
			this.context.fifthOutput.Active = false;
			this.context.fifthOutput.BackColor = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('ĩ', 354);
			resources.ApplyResources(this.context.fifthOutput, IndicatorSerialization.LookupException.LookupString(1351680327, 3, null));
			this.context.fifthOutput.Name = IndicatorSerialization.LookupException.LookupString(1351680332, 8, null);
			// 
			// mainLayoutPanel
			// 
			this.context.layoutPanel.BackColor = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('Ʀ', 493);
			resources.ApplyResources(this.context.layoutPanel, IndicatorSerialization.LookupException.LookupString(1351681890, 2, null));
			this.context.layoutPanel.Controls.Add(this.tabControl, 0, 0);
			this.context.layoutPanel.Controls.Add(this.cancelButton, 3, 2);
			this.context.layoutPanel.Controls.Add(this.okButton, 2, 2);
			this.context.layoutPanel.Controls.Add(this.applyButton, 0, 2);
			this.context.layoutPanel.Name = IndicatorSerialization.LookupException.LookupString(1351681888, 0, null);
			// 
			// tabControl
			// 
			this.tabControl.BackColor = jallaLix.frmSignalNotification.GetForeColor(49, 81);
			this.tabControl.CloseButtonOnTabsAlwaysDisplayed = false;
			this.context.layoutPanel.SetColumnSpan(this.tabControl, 4);
			this.tabControl.ControlBox.CloseBox.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(7, 1, 1311664555);
			this.tabControl.ControlBox.MenuBox.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(29, 6, 1311664556);
			this.tabControl.ControlBox.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(25, 8, 1311664546);
			this.tabControl.ControlBox.SubItems.AddRange(new BaseItem[] {
				this.tabControl.ControlBox.MenuBox,
				this.tabControl.ControlBox.CloseBox});
			this.tabControl.Controls.Add(this.context.tabPanel);
			this.tabControl.Controls.Add(this.tabPanel);
			resources.ApplyResources(this.tabControl, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(12, 4, 1311665798));
			this.tabControl.ForeColor = jallaLix.ctlEditorFunction.GetContrastColor('\u0378', 802);
			this.tabControl.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(11, 1, 1311665795);
			this.tabControl.ReorderTabsEnabled = true;
			this.tabControl.SelectedTabIndex = 0;
			this.tabControl.TabLayoutType = eSuperTabLayoutType.MultiLine;
			this.tabControl.Tabs.AddRange(new BaseItem[] {
				this.parametersTab,
				this.context.tabItem});
			this.tabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
			// 
			// parametersPanel
			// 
			this.context.tabPanel.Controls.Add(this.bottomPanel);
			resources.ApplyResources(this.context.tabPanel, jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(1, null, 630845872, null));
			this.context.tabPanel.Name = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(4, null, 630845877, null);
			this.context.tabPanel.TabItem = this.parametersTab;
			// 
			// bottomPanel
			// 
			this.bottomPanel.CanvasColor = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('×', 157);
			this.bottomPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.bottomPanel.Controls.Add(this.layoutPanel);
			this.bottomPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.bottomPanel, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(13, 1, 1659749022));
			this.bottomPanel.Name = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(11, 6, 1659749017);
			this.bottomPanel.Style.Alignment = StringAlignment.Center;
			this.bottomPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.bottomPanel.Style.Border = eBorderType.SingleLine;
			this.bottomPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.bottomPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.bottomPanel.Style.GradientAngle = 90;
			// 
			// parametersTab
			// 
			this.parametersTab.AttachedControl = this.context.tabPanel;
			this.parametersTab.GlobalItem = false;
			this.parametersTab.Name = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(3, 5, 1659752128);
			this.parametersTab.PredefinedColor = eTabItemColor.Teal;
			resources.ApplyResources(this.parametersTab, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(6, 8, 1659749042));
			// 
			// tabPanel
			// 
			this.tabPanel.Controls.Add(this.context.panel);
			resources.ApplyResources(this.tabPanel, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(0, 6, 1659749101));
			this.tabPanel.Name = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(14, 4, 1659749103);
			this.tabPanel.TabItem = this.context.tabItem;
			// 
			// outputsPanel
			// 
			this.context.panel.CanvasColor = SystemColors.Control;
			this.context.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.context.panel.Controls.Add(this.outputEditor);
			this.context.panel.Controls.Add(this.outputControl);
			this.context.panel.Controls.Add(this.plotOutput6);
			this.context.panel.Controls.Add(this.context.firstOutput);
			this.context.panel.Controls.Add(this.context.secondOutput);
			this.context.panel.Controls.Add(this.context.thirdOutput);
			this.context.panel.Controls.Add(this.context.fourthOutput);
			this.context.panel.Controls.Add(this.context.fifthOutput);
			this.context.panel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.context.panel, jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(8, null, 630846846, null));
			this.context.panel.Name = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(1, null, 630846839, null);
			this.context.panel.Style.Alignment = StringAlignment.Center;
			this.context.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.context.panel.Style.Border = eBorderType.SingleLine;
			this.context.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.context.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.context.panel.Style.GradientAngle = 90;
			// 
			// outputsTab
			// 
			this.context.tabItem.AttachedControl = this.tabPanel;
			this.context.tabItem.GlobalItem = false;
			this.context.tabItem.Name = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(10, 1, 1659748509);
			this.context.tabItem.PredefinedColor = eTabItemColor.Silver;
			resources.ApplyResources(this.context.tabItem, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(7, 3, 1311665841));
			// 
			// applyButton
			// 
			this.applyButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.applyButton, jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(7, null, 630846836, null));
			this.applyButton.Name = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(1, null, 630846834, null);
			this.applyButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.applyButton.SubItems.AddRange(new BaseItem[] {
				this.applyItem});
			this.applyButton.Click += new EventHandler(this.SaveIndicatorParameters);
			// 
			// applyItem
			// 
			this.applyItem.GlobalItem = false;
			this.applyItem.Name = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630848937, null);
			resources.ApplyResources(this.applyItem, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(8, 2, 1311664899));
			this.applyItem.Click += new EventHandler(this.LoadIndicatorParameters);
			// 
			// nameColumn
			// 
			this.context.textColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.context.textColumn, jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630846957, null));
			this.context.textColumn.Name = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(0, null, 630846392, null);
			this.context.textColumn.ReadOnly = true;
			// 
			// valueColumn
			// 
			this.valueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.valueColumn, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(4, 3, 1659749611));
			this.valueColumn.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(5, 8, 1311662696);
			// 
			// topPanel
			// 
			this.topPanel.CanvasColor = SystemColors.Control;
			this.topPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.topPanel.Controls.Add(this.context.layoutPanel);
			this.topPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.topPanel, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(0, 4, 1659748996));
			this.topPanel.Name = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(6, 4, 1659748996);
			this.topPanel.Style.Alignment = StringAlignment.Center;
			this.topPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.topPanel.Style.Border = eBorderType.SingleLine;
			this.topPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.topPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.topPanel.Style.GradientAngle = 90;
			// 
			// FrmIndicatorParameters2
			// 
			resources.ApplyResources(this, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(3, 2, 1659750174));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.topPanel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(15, 3, 1659752153);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.context.layoutPanel.ResumeLayout(false);
			((ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.context.tabPanel.ResumeLayout(false);
			this.bottomPanel.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.context.panel.ResumeLayout(false);
			this.topPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
