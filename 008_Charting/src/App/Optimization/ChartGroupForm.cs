/*
 * Dialog that shows a chart group's name and image and lets the user toggle four flags (symbol,
 * time frame, indicators, template), which are written back to that group when OK is clicked. The
 * group-taking constructor copies the group's flags into the check boxes and stores the group in
 * the shared controls holder, which OnOkClick later reads. The parameterless constructor stores no
 * group, so OK then changes nothing. The static members that follow each read or set one property
 * on a grid, panel, chart, gauge, dialog, menu item or script object, and three of them choose
 * their action from a key and a seed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Instrumentation;

namespace App.Optimization
{
    internal sealed class ChartGroupForm : MetroForm
	{
		private beeTableLayoutPanel tableLayoutPanel;
		private Label lblName;
		private Label lblTemplate;
		private ButtonX btnOk;
		private ButtonX btnCancel;
		private PanelEx panelEx;
		private CheckBoxX chkIndicators;
		private CheckBoxX chkTemplate;
		/// <summary>
		/// Holds the symbol and time-frame check boxes, their labels, the picture box, the
		/// component container and the edited group, so the constructors, InitializeComponent,
		/// OnOkClick and Dispose all work on the same instances.
		/// </summary>
		private ItemStyleApplier.FormControls controls;

		public ChartGroupForm()
		{
			// Must be created before InitializeComponent, which assigns new controls into this
			// holder; in the reverse order those assignments would hit a null reference.
			controls = new ItemStyleApplier.FormControls();
			InitializeComponent();
			string iconPath = string.Concat(AppDomain.CurrentDomain.BaseDirectory, KeyLookup.DecodeString(5, 1875831098, null, null), OcoPairDialog.DecodeString(22, null, 6, 1562257246));
			// The icon is replaced only when the file exists; otherwise the form keeps its default
			// icon.
			if (File.Exists(iconPath))
			{
                Icon = new Icon(iconPath);
			}
		}

		public ChartGroupForm(calneVo.ChartGroup chartGroup)
		{
			controls = new ItemStyleApplier.FormControls();
			InitializeComponent();
			string iconPath = string.Concat(AppDomain.CurrentDomain.BaseDirectory, KeyLookup.DecodeString(3, 1875831100, null, null), OcoPairDialog.DecodeString(3, null, 3, 1562257243));
			if (File.Exists(iconPath))
			{
				Icon = new Icon(iconPath);
			}
			lblName.Text = chartGroup.Name;
			controls.SymbolCheckBox.Checked = chartGroup.Symbol;
			controls.TimeFrameCheckBox.Checked = chartGroup.TimeFrame;
			chkIndicators.Checked = chartGroup.Indicators;
			chkTemplate.Checked = chartGroup.Template;
			// Storing the group here is what lets OnOkClick write the user's choices back later.
			controls.ChartGroup = chartGroup;
			if (chartGroup != null)
			{
				controls.PictureBox.Load(chartGroup.ImageFileName);
			}
		}

		/// <summary>
		/// Runs on the OK click, before the dialog closes with DialogResult.OK. It copies each
		/// check box state into the same group object the caller passed in, so the caller sees the
		/// changes on that instance; Cancel leaves the group unchanged.
		/// </summary>
		private void OnOkClick(object sender, EventArgs e)
		{
			if (controls.ChartGroup == null)
			{
				return;
			}
			controls.ChartGroup.Symbol = controls.SymbolCheckBox.Checked;
			controls.ChartGroup.TimeFrame = controls.TimeFrameCheckBox.Checked;
			controls.ChartGroup.Indicators = chkIndicators.Checked;
			controls.ChartGroup.Template = chkTemplate.Checked;
		}

		private void OnShown(object sender, EventArgs e)
		{
			// Sizes the form once it is first displayed, using a base size of 330 by 190.
			ContainerHelper.SetSize<Form>(this, new Size(330, 190), 695, 757);
		}

		protected override void Dispose(bool disposing)
		{
			// The container may be null, so it is disposed only when it exists and Dispose was
			// called with disposing set to true.
			if (disposing && controls.Components != null)
			{
				controls.Components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartGroupForm));
			tableLayoutPanel = new beeTableLayoutPanel();
			lblName = new Label();
			controls.SymbolLabel = new Label();
			controls.TimeFrameLabel = new Label();
			controls.IndicatorsLabel = new Label();
			lblTemplate = new Label();
			btnOk = new ButtonX();
			btnCancel = new ButtonX();
			controls.PictureBox = new PictureBox();
			controls.SymbolCheckBox = new CheckBoxX();
			controls.TimeFrameCheckBox = new CheckBoxX();
			chkIndicators = new CheckBoxX();
			chkTemplate = new CheckBoxX();
			panelEx = new PanelEx();
			tableLayoutPanel.SuspendLayout();
			((ISupportInitialize)controls.PictureBox).BeginInit();
			panelEx.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(tableLayoutPanel, beeChart.Resources.frmOptimizeParameter.DecodeString(null, 2, 2, 1494713998));
			tableLayoutPanel.BackColor = beeChart.Resources.frmSelectChartGroup.GetPanelBackColor(789, 781);
			tableLayoutPanel.Controls.Add(lblName, 1, 0);
			tableLayoutPanel.Controls.Add(controls.SymbolLabel, 1, 1);
			tableLayoutPanel.Controls.Add(controls.TimeFrameLabel, 1, 2);
			tableLayoutPanel.Controls.Add(controls.IndicatorsLabel, 1, 3);
			tableLayoutPanel.Controls.Add(lblTemplate, 1, 4);
			tableLayoutPanel.Controls.Add(btnOk, 2, 6);
			tableLayoutPanel.Controls.Add(btnCancel, 3, 6);
			tableLayoutPanel.Controls.Add(controls.PictureBox, 0, 0);
			tableLayoutPanel.Controls.Add(controls.SymbolCheckBox, 3, 1);
			tableLayoutPanel.Controls.Add(controls.TimeFrameCheckBox, 3, 2);
			tableLayoutPanel.Controls.Add(chkIndicators, 3, 3);
			tableLayoutPanel.Controls.Add(chkTemplate, 3, 4);
			tableLayoutPanel.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(null, 6, 1, 1494713994);
			resources.ApplyResources(lblName, beeChart.Resources.frmOptimizeParameter.DecodeString(null, 0, 9, 1494713921));
			tableLayoutPanel.SetColumnSpan(lblName, 3);
			lblName.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(null, 5, 11, 1494713924);
			resources.ApplyResources(controls.SymbolLabel, beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975965, 7, typeof(SeriesExtensions)));
			tableLayoutPanel.SetColumnSpan(controls.SymbolLabel, 2);
			controls.SymbolLabel.Name = beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975960, 2, typeof(beeChart.ctlChart2.IndicatorPanelType));
			resources.ApplyResources(controls.TimeFrameLabel, OcoPairDialog.DecodeString(12, null, 1, 1562257220));
			tableLayoutPanel.SetColumnSpan(controls.TimeFrameLabel, 2);
			controls.TimeFrameLabel.Name = OcoPairDialog.DecodeString(31, null, 5, 1562257216);
			resources.ApplyResources(controls.IndicatorsLabel, KeyLookup.DecodeString(4, 1875831091, null, null));
			tableLayoutPanel.SetColumnSpan(controls.IndicatorsLabel, 2);
			controls.IndicatorsLabel.Name = KeyLookup.DecodeString(2, 1875831093, null, null);
			resources.ApplyResources(lblTemplate, beeChart.Resources.frmOptimizeParameter.DecodeString(1097304655, 2, 24));
			tableLayoutPanel.SetColumnSpan(lblTemplate, 2);
			lblTemplate.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(1097304650, 7, 18);
			resources.ApplyResources(btnOk, OcoPairDialog.DecodeString(21, null, 1, 1562257216));
			btnOk.AccessibleRole = AccessibleRole.PushButton;
			btnOk.DialogResult = DialogResult.OK;
			btnOk.Name = OcoPairDialog.DecodeString(24, null, 2, 1562257219);
			btnOk.Style = eDotNetBarStyle.StyleManagerControlled;
			btnOk.Click += OnOkClick;
			resources.ApplyResources(btnCancel, BarDataEditor.DecodeString(3, 477952248, null, null));
			btnCancel.AccessibleRole = AccessibleRole.PushButton;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Name = BarDataEditor.DecodeString(1, 477952250, null, null);
			btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(controls.PictureBox, KeyLookup.DecodeString(8, 1875831175, null, null));
			controls.PictureBox.Name = KeyLookup.DecodeString(2, 1875831181, null, null);
			controls.PictureBox.TabStop = false;
			resources.ApplyResources(controls.SymbolCheckBox, beeChart.Resources.frmOptimizeParameter.DecodeString(1097304833, 4, 27));
			controls.SymbolCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			controls.SymbolCheckBox.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(1097304845, 8, 13);
			controls.SymbolCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(controls.TimeFrameCheckBox, KeyLookup.DecodeString(4, 1875830938, null, null));
			controls.TimeFrameCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			controls.TimeFrameCheckBox.Name = KeyLookup.DecodeString(0, 1875830942, null, null);
			controls.TimeFrameCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(chkIndicators, beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975569, 3, typeof(beeChart.ctlChart2.IndicatorCheckType)));
			chkIndicators.BackgroundStyle.CornerType = eCornerType.Square;
			chkIndicators.Name = beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975574, 4, typeof(beeChart.ctlChart2.IndicatorTextType));
			chkIndicators.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(chkTemplate, KeyLookup.DecodeString(0, 1875830937, null, null));
			chkTemplate.BackgroundStyle.CornerType = eCornerType.Square;
			chkTemplate.Name = KeyLookup.DecodeString(7, 1875830942, null, null);
			chkTemplate.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(panelEx, beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975868, 0, typeof(beeChart.Resources.chartStrategy)));
			panelEx.CanvasColor = SystemColors.Control;
			panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelEx.Controls.Add(tableLayoutPanel);
			panelEx.DisabledBackColor = Color.Empty;
			panelEx.Name = beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975868, 0, typeof(ContainerHelper.EditorPanelType));
			panelEx.Style.Alignment = StringAlignment.Center;
			panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx.Style.Border = eBorderType.SingleLine;
			panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx.Style.GradientAngle = 90;
			resources.ApplyResources(this, BarDataEditor.DecodeString(7, 477952238, null, null));
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(panelEx);
			DoubleBuffered = true;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = BarDataEditor.DecodeString(6, 477952661, null, null);
			Shown += OnShown;
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			((ISupportInitialize)controls.PictureBox).EndInit();
			panelEx.ResumeLayout(false);
			ResumeLayout(false);
		}

		[SecuritySafeCritical]
		internal static GridColumnCollection GetGridColumns<T0>(T0 panel, char key, short seed) where T0 : GridPanel
		{
			return panel.Columns;
		}

		[SecuritySafeCritical]
		internal static ElementStyle GetElementStyle<T0>(T0 panel, int key, int seed) where T0 : PanelControl
		{
			return panel.Style;
		}

		[SecuritySafeCritical]
		internal static void SetBorderColorPart<T0>(T0 style, eColorSchemePart part, short key, char seed) where T0 : ElementStyle
		{
			style.BorderColorSchemePart = part;
		}

		[SecuritySafeCritical]
		internal static Color PickColor(short first, short second)
		{
			// The color comes from first XOR second minus 30. For example, 31 and 0 give 31, minus
			// 30 is 1, so Maroon is returned. Any result outside 0 to 4 returns the empty default
			// Color.
			switch ((first ^ second) - 30)
			{
			case 0:
				return Color.PaleGreen;
			case 1:
				return Color.Maroon;
			case 2:
				return Color.DarkGreen;
			case 3:
				return Color.DarkRed;
			case 4:
				return Color.Magenta;
			default:
				return default(Color);
			}
		}

		[SecuritySafeCritical]
		internal static void SetBackGradientTop<T0>(T0 chart, Color color, short key, int seed) where T0 : AxStockChartX
		{
			chart.BackGradientTop = color;
		}

		[SecuritySafeCritical]
		internal static int GetQuantityAmount(char key, short seed)
		{
			// Reads the quantity amount from the shared chart settings on every call, so it always
			// returns the current value.
			return beeSettings.Chart.QuantityAmountValue;
		}

		[SecuritySafeCritical]
		internal static void SetGaugeItemName<T0, T1>(T1 item, T0 name, short key, int seed) where T0 : class where T1 : GaugeItem
		{
			// The generic name is cast to string at run time, so an argument that is not a string
			// throws InvalidCastException.
			item.Name = (string)(object)name;
		}

		[SecuritySafeCritical]
		internal static void SetScaleOffset<T0>(T0 pointer, float offset, int key, int seed) where T0 : GaugePointer
		{
			pointer.ScaleOffset = offset;
		}

		[SecuritySafeCritical]
		internal static void SetFrameSigmaFocus<T0>(T0 frame, float focus, short key, short seed) where T0 : GaugeFrame
		{
			frame.FrameSigmaFocus = focus;
		}

		[SecuritySafeCritical]
		internal static void SetFrameSigmaScale<T0>(T0 frame, float scale, char key, int seed) where T0 : GaugeFrame
		{
			frame.FrameSigmaScale = scale;
		}

		[SecuritySafeCritical]
		internal static void ApplySymbol<T0, T1>(T0 chart, T1 symbol, int key, int seed) where T0 : AxStockChartX where T1 : class
		{
			// Only two results act. If (seed XOR key) minus 124 is 0, the chart displays the
			// symbol; if it is 1, the series with that name is removed. For example, seed 125 and
			// key 0 give 1 and remove the series. Any other pair does nothing.
			switch ((seed ^ key) - 124)
			{
			case 0:
				chart.DisplaySymbol = (string)(object)symbol;
				break;
			case 1:
				chart.RemoveSeries((string)(object)symbol);
				break;
			}
		}

		[SecuritySafeCritical]
		internal static bool GetAutoOptimize<T0>(T0 param, char key, int seed) where T0 : beeScripts.Param
		{
			return param.ISAutoOttimizzante;
		}

		[SecuritySafeCritical]
		internal static string GetAlertName<T0>(T0 alert, int key, int seed) where T0 : PrinoTec.EasyScript.Alert
		{
			return alert.AlertName;
		}

		[SecuritySafeCritical]
		internal static bool EndsWithText<T0, T1>(T0 text, T1 suffix, char key, short seed) where T0 : class where T1 : class
		{
			// Uses string.EndsWith with its default culture-sensitive comparison; a null text
			// throws NullReferenceException and a null suffix throws ArgumentNullException.
			return ((string)(object)text).EndsWith((string)(object)suffix);
		}

		[SecuritySafeCritical]
		internal static STOCKCHARTXLib.ScaleType GetScaleType<T0>(T0 chart, char key, short seed) where T0 : AxStockChartX
		{
			return chart.ScaleType;
		}

		[SecuritySafeCritical]
		internal static int GetOutputWidth<T0>(T0 output, char key, int seed) where T0 : beeScripts.TIndicatorOutput
		{
			return output.Width;
		}

		[SecuritySafeCritical]
		internal static void SetInitialDirectory<T0, T1>(T0 dialog, T1 directory, int key, char seed) where T0 : FileDialog where T1 : class
		{
			dialog.InitialDirectory = (string)(object)directory;
		}

		[SecuritySafeCritical]
		internal static Point GetScreenLocation<T0>(T0 control, Point location, char key, short seed) where T0 : Control
		{
			// Converts a point from the control's client coordinates to screen coordinates.
			return control.PointToScreen(location);
		}

		[SecuritySafeCritical]
		internal static object GetTag<T0>(T0 item, char key, char seed) where T0 : ToolStripItem
		{
			return item.Tag;
		}

		[SecuritySafeCritical]
		internal static void SetItemText<T0, T1>(T1 item, T0 text, int key, short seed) where T0 : class where T1 : ToolStripItem
		{
			// (key XOR seed) minus 41 chooses the target: 0 sets the item's Text, 1 sets its Name,
			// and anything else leaves the item unchanged. For example, key 42 and seed 0 give 1,
			// so Name is set.
			switch ((key ^ seed) - 41)
			{
			case 0:
				item.Text = (string)(object)text;
				break;
			case 1:
				item.Name = (string)(object)text;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static bool SetFirstBarDate<T0>(T0 source, DateTime date, short key, int seed) where T0 : DataFeed.IChartSource
		{
			return source.SetFirstBarDateTime(date);
		}
	}
}
