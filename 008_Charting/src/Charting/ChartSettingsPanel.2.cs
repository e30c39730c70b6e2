/*
 * A panel that edits a colour, a style choice, a whole number and an optional check box, and keeps
 * each value in a public field. The constructor builds the editors, copies its arguments into the
 * fields and then loads the fields into the editors. LoadSettings copies whatever the editors show
 * back into the fields, so callers read the fields after calling it. The static helpers at the end
 * set a control's visibility, return a type's assembly and redraw a chart.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ComboItem = DevComponents.Editors.ComboItem;

namespace Charting
{
	internal sealed partial class ChartSettingsPanel : UserControl
	{
		public Color SelectedColor;

		public int SelectedIndex;

		public int InputValue;

		public bool IsChecked;

		private Label colorLabel;

		private ColorPickerButton colorPicker;

		private ComboBoxEx styleCombo;

		private ComboItem styleItem1;

		private ComboItem styleItem4;

		private ComboItem styleItem5;

		private IntegerInput valueInput;

		private ChartGroupForm.FormControls formControls;

		public ChartSettingsPanel(Color color, int styleIndex, int value, bool flag, Font font = null, double? size = default(double?), bool option = false, List<double> values = null, bool showCheckBox = false, bool isChecked = false)
		{
			InitializeComponent();
			// The five items InitializeComponent added are replaced by five resource texts, so the
			// styleIndex passed in should lie between 0 and 4.
			styleCombo.Items.Clear();
			styleCombo.Items.Add(beeChart.Resources.frmObjectProperties.StyleItem1());
			styleCombo.Items.Add(beeChart.Resources.frmObjectProperties.StyleItem2());
			styleCombo.Items.Add(beeChart.Resources.frmObjectProperties.StyleItem3());
			styleCombo.Items.Add(beeChart.Resources.frmObjectProperties.StyleItem4());
			styleCombo.Items.Add(beeChart.Resources.frmObjectProperties.StyleItem5());
			SelectedColor = color;
			SelectedIndex = styleIndex;
			InputValue = value;
			IsChecked = isChecked;
			colorPicker.SelectedColor = SelectedColor;
			styleCombo.SelectedIndex = SelectedIndex;
			// InitializeComponent limits this editor to values from 1 to 50.
			valueInput.Value = InputValue;
			// The label and the check box are hidden unless showCheckBox is true, but the check
			// box still starts with isChecked.
			formControls.nameLabel.Visible = showCheckBox;
			formControls.templateCheckBox.Visible = showCheckBox;
			formControls.templateCheckBox.Checked = isChecked;
		}

		/// <summary>
		/// The fields keep their constructor values until this runs, so edits made in the panel are
		/// lost without it.
		/// </summary>
		public void LoadSettings()
		{
			SelectedColor = colorPicker.SelectedColor;
			SelectedIndex = styleCombo.SelectedIndex;
			InputValue = valueInput.Value;
			IsChecked = formControls.templateCheckBox.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (formControls.components != null)
				{
					formControls.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended while every control is set up and resumed at the end. Labels go in
		/// grid column 1 and editors in column 4, on rows 1 to 4, each spanning two columns.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ChartSettingsPanel));
			formControls.canvasPanel = new PanelEx();
			valueInput = new IntegerInput();
			styleCombo = new ComboBoxEx();
			styleItem5 = new ComboItem();
			styleItem4 = new ComboItem();
			formControls.indicatorItem = new ComboItem();
			formControls.timeFrameItem = new ComboItem();
			styleItem1 = new ComboItem();
			colorPicker = new ColorPickerButton();
			formControls.nameLabel = new Label();
			colorLabel = new Label();
			formControls.infoLabel = new Label();
			formControls.symbolLabel = new Label();
			formControls.layoutPanel = new beeTableLayoutPanel();
			formControls.templateCheckBox = new CheckBoxX();
			formControls.canvasPanel.SuspendLayout();
			((ISupportInitialize)valueInput).BeginInit();
			formControls.layoutPanel.SuspendLayout();
			SuspendLayout();
			formControls.canvasPanel.CanvasColor = ChartSettingsForm.GetFallbackColor(223, 165);
			formControls.canvasPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			formControls.canvasPanel.Controls.Add(formControls.layoutPanel);
			formControls.canvasPanel.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(formControls.canvasPanel, ParameterInputDialog.ResolveText(1857343719, typeof(TabbedBookView), 1));
			formControls.canvasPanel.Name = ParameterInputDialog.ResolveText(1857343712, typeof(ProgressPanel), 6);
			formControls.canvasPanel.Style.Alignment = StringAlignment.Center;
			formControls.canvasPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			formControls.canvasPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			formControls.canvasPanel.Style.Border = eBorderType.SingleLine;
			formControls.canvasPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			formControls.canvasPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			formControls.canvasPanel.Style.GradientAngle = 90;
			valueInput.BackgroundStyle.Class = beeChart.ctlStrategySettingsBrokerCosts.GetText(13, 376259033, 3, 't');
			valueInput.BackgroundStyle.CornerType = eCornerType.Square;
			valueInput.ButtonFreeText.Shortcut = eShortcut.F2;
			formControls.layoutPanel.SetColumnSpan(valueInput, 2);
			componentResourceManager.ApplyResources(valueInput, ParameterInputDialog.ResolveText(1857343571, typeof(OrderQuantityEditor), 7));
			valueInput.HorizontalAlignment = eHorizontalAlignment.Left;
			valueInput.MaxValue = 50;
			valueInput.MinValue = 1;
			valueInput.Name = ParameterInputDialog.ResolveText(1857343573, typeof(ExpertChartPanel.ResourceTableEntry), 1);
			valueInput.ShowUpDown = true;
			valueInput.Value = 1;
			formControls.layoutPanel.SetColumnSpan(styleCombo, 2);
			styleCombo.DisplayMember = ControlNameLookup.Get(376839731, 'b', 3);
			componentResourceManager.ApplyResources(styleCombo, ControlNameLookup.Get(376839883, '\u008B', 8));
			styleCombo.DrawMode = DrawMode.OwnerDrawFixed;
			styleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			styleCombo.FormattingEnabled = true;
			styleCombo.Items.AddRange(new object[5]
			{
				styleItem1,
				formControls.timeFrameItem,
				formControls.indicatorItem,
				styleItem4,
				styleItem5
			});
			styleCombo.Name = ControlNameLookup.Get(376839883, '»', 8);
			styleCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			componentResourceManager.ApplyResources(styleItem5, ReflectionHelper.GetText('k', 6, typeof(ProgressPanel), 1390857029));
			componentResourceManager.ApplyResources(styleItem4, ReflectionHelper.GetText('~', 6, typeof(beeChart.ctlChart2.ChartItemView), 1390857032));
			componentResourceManager.ApplyResources(formControls.indicatorItem, beeChart.ctlStrategySettingsBrokerCosts.GetText(12, 376258869, 0, '\u001B'));
			componentResourceManager.ApplyResources(formControls.timeFrameItem, ParameterEditForm.DecodeString(8, 1473979996, null));
			componentResourceManager.ApplyResources(styleItem1, beeChart.ctlStrategySettingsBrokerCosts.GetText(12, 376259014, 8, '\u000B'));
			colorPicker.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(colorPicker, beeChart.ctlStrategySettingsBrokerCosts.GetText(8, 376259019, 0, '?'));
			colorPicker.Image = (Image)componentResourceManager.GetObject(ResourceKeys.Get('ã', 2032217934, 3));
			colorPicker.Name = beeChart.ctlStrategySettingsBrokerCosts.GetText(9, 376259019, 0, 'ª');
			colorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			colorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
			componentResourceManager.ApplyResources(formControls.nameLabel, ParameterInputDialog.ResolveText(1857343661, typeof(beeChart.ctlChart2.ChartCheckView), 6));
			formControls.layoutPanel.SetColumnSpan(formControls.nameLabel, 2);
			formControls.nameLabel.Name = ParameterInputDialog.ResolveText(1857343659, typeof(ChartRuntime.ComboItemTable), 0);
			componentResourceManager.ApplyResources(colorLabel, ResourceKeys.Get('+', 2032217907, 2));
			formControls.layoutPanel.SetColumnSpan(colorLabel, 2);
			colorLabel.Name = ResourceKeys.Get('E', 2032217913, 8);
			componentResourceManager.ApplyResources(formControls.infoLabel, ParameterInputDialog.ResolveText(1857343676, typeof(ControlNameLookup), 1));
			formControls.layoutPanel.SetColumnSpan(formControls.infoLabel, 2);
			formControls.infoLabel.Name = ParameterInputDialog.ResolveText(1857343672, typeof(StrategyForm), 5);
			componentResourceManager.ApplyResources(formControls.symbolLabel, beeChart.ctlStrategySettingsBrokerCosts.GetText(4, 376258816, 0, 'Æ'));
			formControls.layoutPanel.SetColumnSpan(formControls.symbolLabel, 2);
			formControls.symbolLabel.Name = beeChart.ctlStrategySettingsBrokerCosts.GetText(5, 376258823, 7, '·');
			formControls.layoutPanel.BackColor = Color.Transparent;
			componentResourceManager.ApplyResources(formControls.layoutPanel, ResourceKeys.Get('§', 2032217607, 3));
			formControls.layoutPanel.Controls.Add(formControls.symbolLabel, 1, 3);
			formControls.layoutPanel.Controls.Add(formControls.infoLabel, 1, 2);
			formControls.layoutPanel.Controls.Add(colorLabel, 1, 1);
			formControls.layoutPanel.Controls.Add(formControls.nameLabel, 1, 4);
			formControls.layoutPanel.Controls.Add(colorPicker, 4, 1);
			formControls.layoutPanel.Controls.Add(styleCombo, 4, 2);
			formControls.layoutPanel.Controls.Add(valueInput, 4, 3);
			formControls.layoutPanel.Controls.Add(formControls.templateCheckBox, 4, 4);
			formControls.layoutPanel.Name = ResourceKeys.Get('C', 2032217602, 6);
			formControls.templateCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			formControls.layoutPanel.SetColumnSpan(formControls.templateCheckBox, 2);
			componentResourceManager.ApplyResources(formControls.templateCheckBox, ResourceKeys.Get('x', 2032217824, 8));
			formControls.templateCheckBox.Name = ResourceKeys.Get('b', 2032217832, 0);
			formControls.templateCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			componentResourceManager.ApplyResources(this, ParameterInputDialog.ResolveText(1857343616, typeof(beeChart.ctlChart2), 1));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(formControls.canvasPanel);
			DoubleBuffered = true;
			Name = ControlNameLookup.Get(376839721, 'ö', 0);
			formControls.canvasPanel.ResumeLayout(false);
			((ISupportInitialize)valueInput).EndInit();
			formControls.layoutPanel.ResumeLayout(false);
			formControls.layoutPanel.PerformLayout();
			ResumeLayout(false);
		}

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string LookupString(int id, int salt, int length)
        {
            return string.Empty;
        }

		/// <summary>
		/// Only visible affects the result; the two chars are not read.
		/// </summary>
		internal static void ApplyVisibility<T0>(T0 control, bool visible, char key1, char key2) where T0 : System.Windows.Forms.Control
		{
		    control.Visible = visible;
		}

		internal static System.Reflection.Assembly GetTypeAssembly<T0>(T0 type, int key1, int key2) where T0 : System.Type
		{
		    return type.Assembly;
		}

		/// <summary>
		/// Redraws the chart after its series or objects changed.
		/// </summary>
		internal static void ResetChartSeries<T0>(T0 chart, int key1 = 0, int key2 = 0) where T0 : AxSTOCKCHARTXLib.AxStockChartX
		{
			chart.Update();
		}

		/// <summary>
		/// A constant colour of the obfuscated table, which is not in the source.
		/// </summary>
		internal static System.Drawing.Color PickChartColor(int key1, int key2)
		{
			return System.Drawing.Color.Empty;
		}
	}
}
