/*
 * Provides a small user control that collects a time-frame choice from a six-entry drop-down plus
 * four on/off options, and turns them into a list of five doubles. A saved list of that shape can
 * be passed back through the constructor to restore the controls. InitializeComponent builds and
 * styles the control tree, the constructor then optionally restores state, and ReadValues appends
 * the current state to the public Values list. The remaining static members are one-line wrappers
 * that set or read a single property on a control, style, settings object or file loader.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security;
using System.Windows.Forms;

namespace Charting
{
	internal sealed class TimeFrameSettingsPanel : UserControl
	{
		private System.ComponentModel.IContainer components;

		private beeUI.beeTableLayoutPanel tablePanel;

		private Label timeFrameLabel;

		private DevComponents.DotNetBar.Controls.CheckBoxX optionCheck1;

		private DevComponents.DotNetBar.Controls.CheckBoxX optionCheck2;

		private DevComponents.DotNetBar.Controls.CheckBoxX optionCheck3;

		private DevComponents.DotNetBar.Controls.CheckBoxX optionCheck4;

		private DevComponents.DotNetBar.PanelEx mainPanel;

		private DevComponents.DotNetBar.Controls.ComboBoxEx timeFrameCombo;

		private DevComponents.Editors.ComboItem timeFrameItem1;

		private DevComponents.Editors.ComboItem timeFrameItem2;

		private DevComponents.Editors.ComboItem timeFrameItem3;

		private DevComponents.Editors.ComboItem timeFrameItem4;

		private DevComponents.Editors.ComboItem timeFrameItem5;

		private DevComponents.Editors.ComboItem ticksItem;

		/// <summary>
		/// Filled only by ReadValues, in this order: the combo's selected index, then the four
		/// checkboxes as 1.0 or 0.0. The constructor's restore reads the same positions.
		/// </summary>
		public List<double> Values = new List<double>();

		public TimeFrameSettingsPanel(Color color, int value1, int value2, bool flag, Font font = null, double? number = default(double?), bool restore = false, List<double> savedValues = null, bool option1 = false, bool option2 = false)
		{
			InitializeComponent();
			// Restoring needs restore set and exactly five entries; any other count keeps the
			// designer defaults.
			if (restore && savedValues.Count == 5)
			{
				// Entry 0 is truncated to int and used as the combo index, so 2.0 selects the
				// third time-frame item.
				OptimizationEstimateControl.SetSelectedIndex<ListControl>(timeFrameCombo, (int)savedValues[0], '̹', 856);
				// A box is checked only when its stored value equals 1.0 within double.Epsilon, so
				// 1.0 checks it while 0.0 or 0.999 leaves it clear; entries 1 to 4 map to
				// optionCheck1 to optionCheck4 in turn.
				SeriesStyle.SetChecked<DevComponents.DotNetBar.Controls.CheckBoxX>(optionCheck1, ChartOptionsForm.AbsValue(savedValues[1] - 1.0, 'β', 899) < double.Epsilon, 809, '̷');
				SeriesStyle.SetChecked<DevComponents.DotNetBar.Controls.CheckBoxX>(optionCheck2, ChartOptionsForm.AbsValue(savedValues[2] - 1.0, '·', 950) < double.Epsilon, 566, 'Ȩ');
				optionCheck3.Checked = ChartOptionsForm.AbsValue(savedValues[3] - 1.0, 'Ü', 237) < double.Epsilon;
				optionCheck4.Checked = Math.Abs(savedValues[4] - 1.0) < double.Epsilon;
			}
		}

		/// <summary>
		/// Appends rather than replaces, so two calls leave ten entries, and a list of ten would
		/// not pass the constructor's five-entry restore check.
		/// </summary>
		public void ReadValues()
		{
			Values.Add(beeChart.Resources.ctlChartRibbon.ReadSelectedIndex<ListControl>(timeFrameCombo, 157, 'Ø'));
			Values.Add(ChartOrder.IsChecked<DevComponents.DotNetBar.Controls.CheckBoxX>(optionCheck1, 181, 178) ? 1.0 : 0.0);
			Values.Add(ChartOrder.IsChecked<DevComponents.DotNetBar.Controls.CheckBoxX>(optionCheck2, 258, 261) ? 1.0 : 0.0);
			Values.Add(ChartOrder.IsChecked<DevComponents.DotNetBar.Controls.CheckBoxX>(optionCheck3, 56, 63) ? 1.0 : 0.0);
			Values.Add(optionCheck4.Checked ? 1.0 : 0.0);
		}

		protected override void Dispose(bool c)
		{
			if (c)
			{
				components?.Dispose();
			}
			base.Dispose(c);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(TimeFrameSettingsPanel));
			tablePanel = new beeUI.beeTableLayoutPanel();
			timeFrameLabel = new Label();
			optionCheck4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			optionCheck3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			optionCheck1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			optionCheck2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			mainPanel = new DevComponents.DotNetBar.PanelEx();
			timeFrameCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			timeFrameItem1 = new DevComponents.Editors.ComboItem();
			timeFrameItem2 = new DevComponents.Editors.ComboItem();
			timeFrameItem3 = new DevComponents.Editors.ComboItem();
			timeFrameItem4 = new DevComponents.Editors.ComboItem();
			timeFrameItem5 = new DevComponents.Editors.ComboItem();
			ticksItem = new DevComponents.Editors.ComboItem();
			beeChart.Properties.Resources.PrepareControl<Control>(tablePanel, 'ǒ', 433);
			beeChart.Properties.Resources.PrepareControl<Control>(mainPanel, 'ʍ', 750);
			beeChart.Resources.frmEditData.RedrawControl<Control>(this, '(', 47);
			ParameterInputForm.SetBackColor<Control>(tablePanel, beeChart.Resources.frmEditData.PickColor('͍', 808), 559, 'Ȥ');
			ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(componentResourceManager, tablePanel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366042, 7, 5), 50, 0);
			ProgressPanel2.AddToLayout<TableLayoutControlCollection, Control>(beeChart.Resources.frmOptimizeParameter.GetControls<TableLayoutPanel>(tablePanel, 408, 'ƈ'), timeFrameLabel, 1, 5, 'ˏ', 745);
			ProgressPanel2.AddToLayout<TableLayoutControlCollection, Control>(beeChart.Resources.frmOptimizeParameter.GetControls<TableLayoutPanel>(tablePanel, 800, '̰'), optionCheck4, 1, 4, 'ͱ', 855);
			ProgressPanel2.AddToLayout<TableLayoutControlCollection, Control>(beeChart.Resources.frmOptimizeParameter.GetControls<TableLayoutPanel>(tablePanel, 925, '\u038D'), optionCheck3, 1, 3, 'Ƴ', 405);
			ProgressPanel2.AddToLayout<TableLayoutControlCollection, Control>(beeChart.Resources.frmOptimizeParameter.GetControls<TableLayoutPanel>(tablePanel, 353, 'ű'), optionCheck1, 1, 2, 'ʶ', 656);
			ProgressPanel2.AddToLayout<TableLayoutControlCollection, Control>(beeChart.Resources.frmOptimizeParameter.GetControls<TableLayoutPanel>(tablePanel, 1014, 'Ϧ'), optionCheck2, 1, 1, 'ģ', 261);
			ProgressPanel2.AddToLayout<TableLayoutControlCollection, Control>(beeChart.Resources.frmOptimizeParameter.GetControls<TableLayoutPanel>(tablePanel, 820, '̤'), timeFrameCombo, 3, 5, '_', 121);
			OrderSignalHandler.SetControlName<string, Control>(tablePanel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366044, 1, 5), 109, 81);
			ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(componentResourceManager, timeFrameLabel, beeChart.Resources.frmOptimizeParameter.DecodeString(78271719, null, 7, '\u009A'), 584, 634);
			OrderSignalHandler.SetControlName<string, Control>(timeFrameLabel, beeChart.Resources.frmOptimizeParameter.DecodeString(78271712, null, 0, '\u0004'), 294, 282);
			ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(componentResourceManager, optionCheck4, SignalColorEditor.DecodeString(2, 1637666671, 24, 11L), 395, 441);
			ChartOptionsForm.SetCornerType<DevComponents.DotNetBar.ElementStyle>(beeChart.Resources.beeOptimizationDialogManager.GetBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(optionCheck4, '̣', 807), (DevComponents.DotNetBar.eCornerType)1, 'h', 20);
			OrderSignalHandler.SetControlName<string, Control>(optionCheck4, SignalColorEditor.DecodeString(0, 1637666669, 4, 3L), 1002, 982);
			ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(componentResourceManager, optionCheck3, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366025, 8, 20), 458, 504);
			ChartOptionsForm.SetCornerType<DevComponents.DotNetBar.ElementStyle>(beeChart.Resources.beeOptimizationDialogManager.GetBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(optionCheck3, 'Ŋ', 334), (DevComponents.DotNetBar.eCornerType)1, 'Î', 178);
			OrderSignalHandler.SetControlName<string, Control>(optionCheck3, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366023, 6, 3), 158, 162);
			ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(componentResourceManager, optionCheck1, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366018, 7, 15), 31, 45);
			ChartOptionsForm.SetCornerType<DevComponents.DotNetBar.ElementStyle>(beeChart.Resources.beeOptimizationDialogManager.GetBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(optionCheck1, '\u0004', 0), (DevComponents.DotNetBar.eCornerType)1, '˲', 654);
			OrderSignalHandler.SetControlName<string, Control>(optionCheck1, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366017, 4, 1), 390, 442);
			ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(componentResourceManager, optionCheck2, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366034, 3, 6), 731, 745);
			ChartOptionsForm.SetCornerType<DevComponents.DotNetBar.ElementStyle>(beeChart.Resources.beeOptimizationDialogManager.GetBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(optionCheck2, 'ƃ', 391), (DevComponents.DotNetBar.eCornerType)1, 'Ã', 191);
			OrderSignalHandler.SetControlName<string, Control>(optionCheck2, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366034, 3, 29), 775, 827);
			beeChart.frmSelectChartGroup.SetPanelCanvasColor<DevComponents.DotNetBar.PanelEx>(mainPanel, MainTabsControl.PickColor('9', 67), 4, 121);
			ChartExtensions.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, (DevComponents.DotNetBar.eDotNetBarStyle)9, 169, 155);
			beeChart.Resources.frmStrategySettings.GetChildControls<Control>(mainPanel, 361, 'ĩ').Add(tablePanel);
			beeChart.ctlStrategySettingsBrokerCosts.SetDisabledBackColor<DevComponents.DotNetBar.PanelEx>(mainPanel, Color.Empty, 'Ͽ', 1008);
			ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(componentResourceManager, mainPanel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366041, 0, 26), 782, 828);
			OrderSignalHandler.SetControlName<string, Control>(mainPanel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366043, 2, 18), 866, 862);
			beeChart.Resources.ctlChartRibbon.SetItemAlignment<DevComponents.DotNetBar.ItemStyle>(beeChart.Resources.beeAnalyzerDialogManager.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, 316, 356), StringAlignment.Center, 647, 731);
			CodeEventArgs.ApplyColorSchemePart<DevComponents.DotNetBar.ColorEx>(beeChart.frmSelectChartGroup.GetItemStyleBackColor<DevComponents.DotNetBar.ItemStyle>(beeChart.Resources.beeAnalyzerDialogManager.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, 753, 681), '̵', 820), (DevComponents.DotNetBar.eColorSchemePart)51, '˂', '˯');
			CodeEventArgs.ApplyColorSchemePart<DevComponents.DotNetBar.ColorEx>(SeriesStyle.GetBackColor2<DevComponents.DotNetBar.ItemStyle>(beeChart.Resources.beeAnalyzerDialogManager.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, 463, 407), 874, 866), (DevComponents.DotNetBar.eColorSchemePart)52, 't', 'Y');
			beeChart.Resources.frmSelectChartGroup.SetItemStyleBorder<DevComponents.DotNetBar.ItemStyle>(beeChart.Resources.beeAnalyzerDialogManager.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, 740, 700), (DevComponents.DotNetBar.eBorderType)1, '\u0095', 202);
			CodeEventArgs.ApplyColorSchemePart<DevComponents.DotNetBar.ColorEx>(StrategySettingsForm.GetStyleColor<DevComponents.DotNetBar.ItemStyle>(beeChart.Resources.beeAnalyzerDialogManager.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, 587, 531), '̲', 768), (DevComponents.DotNetBar.eColorSchemePart)53, 'ͺ', '͗');
			CodeEventArgs.ApplyColorSchemePart<DevComponents.DotNetBar.ColorEx>(StrategySettingsForm.GetStyleColor<DevComponents.DotNetBar.ItemStyle>(beeChart.Resources.beeAnalyzerDialogManager.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, 171, 243), '=', 14), (DevComponents.DotNetBar.eColorSchemePart)54, 'ʫ', 'ʆ');
			DataEditorControl.ApplyGradientAngle<DevComponents.DotNetBar.ItemStyle>(beeChart.Resources.beeAnalyzerDialogManager.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, 264, 336), 90, '̲', 868);
			beeChart.Resources.ctlSidebarAlerts.SetDisplayMember<string, ListControl>(timeFrameCombo, IndexRangeEventArgs.ResolveString(1, 2, 1836971509, 13L), 270, 'Ā');
			componentResourceManager.ApplyResources(timeFrameCombo, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.BarListLoader), 1554630101, 0));
			((ComboBox)timeFrameCombo).DrawMode = DrawMode.OwnerDrawFixed;
			((ComboBox)timeFrameCombo).DropDownStyle = ComboBoxStyle.DropDownList;
			((ListControl)timeFrameCombo).FormattingEnabled = true;
			timeFrameCombo.Items.AddRange(new object[6] { timeFrameItem1, timeFrameItem2, timeFrameItem3, timeFrameItem4, timeFrameItem5, ticksItem });
			((Control)timeFrameCombo).Name = beeChart.Resources.frmEditData.DecodeString(typeof(SignalColorEditor), 1554630097, 4);
			timeFrameCombo.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			componentResourceManager.ApplyResources(timeFrameItem1, beeChart.Resources.frmEditData.DecodeString(typeof(ChartSelectionForm.SortKeyCache), 1554630097, 0));
			componentResourceManager.ApplyResources(timeFrameItem2, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366856, 5, 10));
			componentResourceManager.ApplyResources(timeFrameItem3, IndexRangeEventArgs.ResolveString(0, 2, 1836971481, 14L));
			componentResourceManager.ApplyResources(timeFrameItem4, IndexRangeEventArgs.ResolveString(10, 4, 1836971425, 1L));
			componentResourceManager.ApplyResources(timeFrameItem5, ControllerSelectionForm.LookupString('Ä', 4, 1681117325));
			componentResourceManager.ApplyResources(ticksItem, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.frmObjectProperties), 1554630295, 8));
			componentResourceManager.ApplyResources(this, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(3, 14L, 1442576929, 3));
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(mainPanel);
			this.DoubleBuffered = true;
			base.Name = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.beeOptimizationDialogManager), 1554630449, 5);
			((Control)tablePanel).ResumeLayout(false);
			((Control)tablePanel).PerformLayout();
			((Control)mainPanel).ResumeLayout(false);
			base.ResumeLayout(false);
		}

		[SecuritySafeCritical]
		static TimeFrameSettingsPanel()
		{
			ChartGroupForm.ChartGroupEditor();
		}

		[SecuritySafeCritical]
		internal static Color ColorFromArgb(int red, int green, int blue, int reserved, char key)
		{
			// Alpha is fixed at 255, so the color is always opaque; a channel outside 0 to 255
			// makes Color.FromArgb throw ArgumentException.
			return Color.FromArgb(red, green, blue);
		}

		[SecuritySafeCritical]
		internal static void ApplyPosition<T0>(T0 control, int value, short key1, char key2)
			where T0 : Control
		{
			// Sets the control's position in keyboard tab order.
			control.TabIndex = value;
		}

		[SecuritySafeCritical]
		internal static TableLayoutRowStyleCollection GetRowStyles<T0>(T0 panel, short key1, char key2)
			where T0 : TableLayoutPanel
		{
			return panel.RowStyles;
		}

		[SecuritySafeCritical]
		internal static void SetShowUpDown<T0>(T0 input, bool value, char key1, char key2)
			where T0 : DevComponents.Editors.NumericInputBase
		{
			input.ShowUpDown = value;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SubItemsCollection GetSubItems<T0>(T0 ribbon, short key1, char key2)
			where T0 : DevComponents.DotNetBar.RibbonControl
		{
			return ribbon.QuickToolbarItems;
		}

		[SecuritySafeCritical]
		internal static bool GuidsEqual(Guid first, Guid second, int key1, char key2)
		{
			return first != second;
		}

		[SecuritySafeCritical]
		internal static ImageFormat ResolveImageFormat(char key1, int key2)
		{
			// Returns PNG whatever arguments are given.
			return ImageFormat.Png;
		}

		[SecuritySafeCritical]
		internal static void SetSchemePart<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, short key1, short key2)
			where T0 : DevComponents.DotNetBar.ElementStyle
		{
			style.BorderColorSchemePart = part;
		}

		[SecuritySafeCritical]
		internal static void AddRangeHandler<T0, T1>(T0 slider, T1 handler, char key1, char key2)
			where T0 : Nevron.UI.WinForm.Controls.NRangeSlider
			where T1 : class
		{
			// The cast succeeds only when handler really is a RangeSliderEventHandler; any other
			// delegate type throws InvalidCastException before anything is subscribed.
			slider.RangeChanged += (Nevron.UI.WinForm.Controls.RangeSliderEventHandler)(object)handler;
		}

		[SecuritySafeCritical]
		internal static void SetName<T0, T1>(T1 settings, T0 name, char key1, int key2) where T0 : class where T1 : beeChart.ChartBacktestSettings
		{
			// The name is cast to string, so passing a non-string object throws
			// InvalidCastException, while null is stored as null.
			settings.Name = (string)(object)name;
		}

		[SecuritySafeCritical]
		internal static void ApplyItemState<T0>(T0 item, bool value, short key1, short key2)
			where T0 : DevComponents.DotNetBar.BaseItem
		{
			item.GlobalItem = value;
		}

		[SecuritySafeCritical]
		internal static void EditExpert<T0, T1>(T1 form, T0 expert, int key1, int key2) where T0 : jallaLix.ExpertAdvisor where T1 : jallaLix.frmExpertProperties
		{
			form.Edit(expert);
		}

		[SecuritySafeCritical]
		internal static PrinoTec.EasyScript.AlertIdentificationList LoadAlerts<T0>(T0 fileName, int key1, char key2) where T0 : class
		{
			// The as cast yields null instead of throwing if the loaded object is not an
			// AlertIdentificationList; fileName is cast to string first.
			return (object)PrinoTec.EasyScript.AlertIdentificationList.LoadFromFile((string)(object)fileName) as PrinoTec.EasyScript.AlertIdentificationList;
		}

		[SecuritySafeCritical]
		internal static void SetBorderColor<T0>(T0 fill, Color color, int key1, int key2) where T0 : DevComponents.Instrumentation.GradientFillColor
		{
			fill.BorderColor = color;
		}
	}
}
