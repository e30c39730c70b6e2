/*
 * A modal dialog edits the start, end and step values of a beeScripts.Param. EditParam fills three
 * text boxes from the parameter in invariant culture, shows the form, and after OK parses the text
 * back into the parameter. OnOkClicked closes the dialog with OK only when start is below end and
 * step is positive; otherwise it shows an error and leaves the dialog open. Most of the static
 * generic helpers below pass through to one property or method of a typed argument. None of the
 * helpers use their trailing numeric or character arguments.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Charting
{
	internal sealed class ParamEditorForm : RibbonForm
	{
		private IContainer components;

		private System.Windows.Forms.Label titleLabel;

		private beeUI.beeTableLayoutPanel tableLayout;

		private QatCustomizeItem qatCustomizeItem;

		private PanelEx mainPanel;

		private TextBoxX endTextBox;

		private System.Windows.Forms.Label startLabel;

		private System.Windows.Forms.Label endLabel;

		private System.Windows.Forms.Label stepLabel;

		private ButtonX okButton;

		private ButtonX cancelButton;

		private TextBoxX startTextBox;

		private TextBoxX stepTextBox;

		private RibbonControl ribbonControl;

		public static bool EditParam(beeScripts.Param c)
		{
			// A null parameter returns false without showing the dialog.
			if (c == null)
			{
				return false;
			}
			bool y;
			using (ParamEditorForm e = new ParamEditorForm())
			{
				e.titleLabel.Text = beeChart.Resources.frmObjectProperties.Format<object, string>(beeChart.Resources.frmOptimizeParameter.ႥႰ(), beeChart.Resources.ctlSidebarStrategy.Ⴜ<beeScripts.Param>(c, 888, 851), 660, 742);
				// Invariant culture matches the parsing below, so 1.5 shows as "1.5" and
				// round-trips on any locale.
				e.startTextBox.Text = c.StartValue.ToString(CultureInfo.InvariantCulture);
				e.endTextBox.Text = c.EndValue.ToString(CultureInfo.InvariantCulture);
				e.stepTextBox.Text = c.ParamStep.ToString(CultureInfo.InvariantCulture);
				// The Cancel button carries DialogResult.Cancel, and closing the window also
				// yields a non-OK result, so the parameter is left untouched.
				if (e.ShowDialog() != DialogResult.OK)
				{
					y = false;
				}
				else
				{
					double p;
					// Each value is written back only if its text parses; otherwise that property
					// keeps its old value.
					if (double.TryParse(e.startTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out p))
					{
						c.StartValue = p;
					}
					if (double.TryParse(e.endTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out p))
					{
						c.EndValue = p;
					}
					if (double.TryParse(e.stepTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out p))
					{
						c.ParamStep = p;
					}
					// The result is true whenever the dialog closed with OK, whether or not all
					// three values parsed.
					y = true;
				}
			}
			return y;
		}

		public ParamEditorForm()
		{
			this.InitializeComponent();
			// The icon path is combined from three parts, the first taken from the current
			// AppDomain, and the icon is loaded only when the existence check on that path
			// succeeds.
			IComparable iconPath = OrderSettings.CombineParts<string, string, string>(beeChart.Resources.chartStrategy.GetBaseDirectory<AppDomain>(AppDomain.CurrentDomain, 'ʋ', 754), ChartSettingsPanel.LookupString(1142325528, 14, 3), SelectChartGroupForm.DecodeString(1757356591, typeof(beeChart.Resources.DataManager), 5, null), 267, 'ŕ');
			if (ControlHelper2.Exists<string>((string)iconPath, 862, 891))
			{
				this.Icon = new Icon((string)iconPath);
			}
			// The boxes start empty; EditParam fills them after construction, before the dialog is
			// shown.
			this.startTextBox.Text = string.Empty;
			this.endTextBox.Text = string.Empty;
			this.stepTextBox.Text = string.Empty;
		}

		private void OnOkClicked(object c, EventArgs e)
		{
			double start;
			// Text that does not parse counts as 0.0, so an empty step becomes 0 and fails the
			// check below.
			if (!double.TryParse(this.startTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out start))
			{
				start = 0.0;
			}
			double end;
			if (!double.TryParse(this.endTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out end))
			{
				end = 0.0;
			}
			double step;
			if (!double.TryParse(this.stepTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out step))
			{
				step = 0.0;
			}
			// For example, start 10 and end 5 is rejected, and so is start 5 and end 5; start 1,
			// end 10 and step 0 is also rejected; start 1, end 10 and step 1 passes.
			if (start >= end || step <= 0.0)
			{
				beeUI.beeDialogs.ShowTaskError(beeChart.Resources.frmOptimizeParameter.ႥႠ(), beeChart.Resources.frmOptimizeParameter.ႥႳ(), true, null);
				return;
			}
			// Setting DialogResult on a modal form closes it, and ShowDialog in EditParam then
			// returns OK.
			base.DialogResult = DialogResult.OK;
		}

		private void OnShown(object c, EventArgs e)
		{
			// The size is forced once the form is shown, replacing any size applied from
			// resources.
			this.Size = new Size(400, 230);
		}

		protected override void Dispose(bool c)
		{
			if (c && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(c);
		}

		/// <summary>
		/// The title spans five columns in row 0, labels sit in column 1 of rows 2–4, and text
		/// boxes sit in column 4 spanning two columns. OK and Cancel share row 6. Only OK gets a
		/// click handler; Cancel closes the form through its DialogResult.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ParamEditorForm));
			this.titleLabel = new System.Windows.Forms.Label();
			this.startLabel = new System.Windows.Forms.Label();
			this.endLabel = new System.Windows.Forms.Label();
			this.stepLabel = new System.Windows.Forms.Label();
			this.okButton = new ButtonX();
			this.cancelButton = new ButtonX();
			this.tableLayout = new beeUI.beeTableLayoutPanel();
			this.startTextBox = new TextBoxX();
			this.endTextBox = new TextBoxX();
			this.stepTextBox = new TextBoxX();
			this.ribbonControl = new RibbonControl();
			this.qatCustomizeItem = new QatCustomizeItem();
			this.mainPanel = new PanelEx();
			this.tableLayout.SuspendLayout();
			this.mainPanel.SuspendLayout();
			this.SuspendLayout();
			this.tableLayout.SetColumnSpan(this.titleLabel, 5);
			resources.ApplyResources(this.titleLabel, OptimizationEstimateControl.GetLookupString(636421220, 1, 1, null));
			this.titleLabel.Name = OptimizationEstimateControl.GetLookupString(636421220, 1, 13, null);
			resources.ApplyResources(this.startLabel, OptimizationEstimateControl.GetLookupString(636421137, 5, 2, null));
			this.tableLayout.SetColumnSpan(this.startLabel, 2);
			this.startLabel.Name = OptimizationEstimateControl.GetLookupString(636421136, 4, 6, null);
			resources.ApplyResources(this.endLabel, beeChart.Resources.chartBacktest.Decode(839122489, 5L, 0));
			this.tableLayout.SetColumnSpan(this.endLabel, 2);
			this.endLabel.Name = beeChart.Resources.chartBacktest.Decode(839122490, 7L, 3);
			resources.ApplyResources(this.stepLabel, beeChart.Resources.chartBacktest.Decode(839122485, 10L, 8));
			this.tableLayout.SetColumnSpan(this.stepLabel, 2);
			this.stepLabel.Name = beeChart.Resources.chartBacktest.Decode(839122491, 8L, 6);
			this.okButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.okButton, OptimizationPanel.ResolveString(5, 0, 708861199));
			this.okButton.Name = OptimizationPanel.ResolveString(12, 6, 708861193);
			this.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.okButton.Click += new EventHandler(this.OnOkClicked);
			this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, ControlHelper2.Ⴍ(29, 0, 19, 1631131043));
			this.cancelButton.Name = ControlHelper2.Ⴍ(17, 7, 27, 1631131044);
			this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			SignalColorEditor.SetControlColors(this.tableLayout, beeChart.Resources.DataManager.Ⴅ('ɶ', 'ȗ'), 'ͦ', 883);
			resources.ApplyResources(this.tableLayout, beeChart.Resources.ctlSidebarAlerts.Ⴍ(933728814, 'K', 23, 3));
			this.tableLayout.Controls.Add(this.cancelButton, 4, 6);
			this.tableLayout.Controls.Add(this.okButton, 2, 6);
			this.tableLayout.Controls.Add(this.stepLabel, 1, 4);
			this.tableLayout.Controls.Add(this.endLabel, 1, 3);
			this.tableLayout.Controls.Add(this.startLabel, 1, 2);
			this.tableLayout.Controls.Add(this.titleLabel, 1, 0);
			this.tableLayout.Controls.Add(this.startTextBox, 4, 2);
			this.tableLayout.Controls.Add(this.endTextBox, 4, 3);
			this.tableLayout.Controls.Add(this.stepTextBox, 4, 4);
			this.tableLayout.Name = beeChart.Resources.ctlSidebarAlerts.Ⴍ(933728814, 'Ü', 28, 3);
			this.startTextBox.Border.Class = ChartSettingsPanel.LookupString(1142325694, 12, 5);
			this.startTextBox.Border.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.startTextBox, 2);
			resources.ApplyResources(this.startTextBox, ChartSettingsPanel.LookupString(1142325574, 13, 4));
			this.startTextBox.Name = ChartSettingsPanel.LookupString(1142325575, 2, 5);
			this.startTextBox.PreventEnterBeep = true;
			this.endTextBox.Border.Class = ChartSettingsPanel.LookupString(1142325695, 0, 4);
			this.endTextBox.Border.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.endTextBox, 2);
			resources.ApplyResources(this.endTextBox, beeChart.Resources.ctlSidebarAlerts.Ⴍ(933728888, 'æ', 16, 6));
			this.endTextBox.Name = beeChart.Resources.ctlSidebarAlerts.Ⴍ(933728888, 'n', 3, 6);
			this.endTextBox.PreventEnterBeep = true;
			this.stepTextBox.Border.Class = ChartSettingsPanel.LookupString(1142325695, 15, 4);
			this.stepTextBox.Border.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.stepTextBox, 2);
			resources.ApplyResources(this.stepTextBox, SelectChartGroupForm.DecodeString(1757356848, typeof(AccessibilityHelper), 5, null));
			this.stepTextBox.Name = SelectChartGroupForm.DecodeString(1757356854, typeof(beeChart.ctlChart2.ႤႼႨ), 3, null);
			this.stepTextBox.PreventEnterBeep = true;
			this.ribbonControl.BackgroundStyle.CornerType = eCornerType.Square;
			this.ribbonControl.CaptionVisible = true;
			resources.ApplyResources(this.ribbonControl, beeChart.Resources.chartBacktest.Decode(839122551, 4L, 1));
			this.ribbonControl.KeyTipsFont = new Font(beeChart.Resources.chartBacktest.Decode(839122504, 3L, 7), 7f);
			this.ribbonControl.Name = beeChart.Resources.chartBacktest.Decode(839122549, 4L, 3);
			this.ribbonControl.QuickToolbarItems.AddRange(new BaseItem[] { this.qatCustomizeItem });
			this.ribbonControl.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ribbonControl.SystemText.MaximizeRibbonText = resources.GetString(OptimizationEstimateControl.GetLookupString(636421462, 2, 12, null));
			this.ribbonControl.SystemText.MinimizeRibbonText = resources.GetString(SelectChartGroupForm.DecodeString(1757356809, typeof(beeChart.ctlChart2.ႤႣႭ), 7, null));
			this.ribbonControl.SystemText.QatAddItemText = resources.GetString(beeChart.Resources.ctlSidebarAlerts.Ⴍ(933729041, '\u009C', 14, 5));
			this.ribbonControl.SystemText.QatCustomizeMenuLabel = resources.GetString(beeChart.Resources.chartBacktest.Decode(839122759, 13L, 4));
			this.ribbonControl.SystemText.QatCustomizeText = resources.GetString(ControlHelper2.Ⴍ(5, 0, 26, 1631130759));
			this.ribbonControl.SystemText.QatDialogAddButton = resources.GetString(ChartSettingsPanel.LookupString(1142325667, 13, 8));
			this.ribbonControl.SystemText.QatDialogCancelButton = resources.GetString(OptimizationPanel.ResolveString(22, 6, 708861036));
			this.ribbonControl.SystemText.QatDialogCaption = resources.GetString(OptimizationEstimateControl.GetLookupString(636421491, 5, 2, null));
			this.ribbonControl.SystemText.QatDialogCategoriesLabel = resources.GetString(SelectChartGroupForm.DecodeString(1757356911, typeof(beeChart.Resources.frmObjectProperties), 3, null));
			this.ribbonControl.SystemText.QatDialogOkButton = resources.GetString(beeChart.Resources.ctlSidebarAlerts.Ⴍ(933729074, 'k', 13, 4));
			this.ribbonControl.SystemText.QatDialogPlacementCheckbox = resources.GetString(beeChart.Resources.chartBacktest.Decode(839122735, 10L, 3));
			this.ribbonControl.SystemText.QatDialogRemoveButton = resources.GetString(ControlHelper2.Ⴍ(31, 3, 20, 1631130788));
			this.ribbonControl.SystemText.QatPlaceAboveRibbonText = resources.GetString(ChartSettingsPanel.LookupString(1142325711, 5, 6));
			this.ribbonControl.SystemText.QatPlaceBelowRibbonText = resources.GetString(OptimizationPanel.ResolveString(7, 0, 708860977));
			this.ribbonControl.SystemText.QatRemoveItemText = resources.GetString(OptimizationEstimateControl.GetLookupString(636421397, 3, 4, null));
			this.ribbonControl.TabGroupHeight = 14;
			this.qatCustomizeItem.Name = OptimizationEstimateControl.GetLookupString(636421430, 7, 10, null);
			this.mainPanel.CanvasColor = SystemColors.Control;
			this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.mainPanel.Controls.Add(this.tableLayout);
			this.mainPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.mainPanel, OptimizationEstimateControl.GetLookupString(636421153, 2, 9, null));
			this.mainPanel.Name = OptimizationEstimateControl.GetLookupString(636421153, 2, 14, null);
			this.mainPanel.Style.Alignment = StringAlignment.Center;
			this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.mainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.mainPanel.Style.Border = eBorderType.SingleLine;
			this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.mainPanel.Style.GradientAngle = 90;
			base.AutoScaleMode = AutoScaleMode.None;
			resources.ApplyResources(this, beeChart.Resources.chartBacktest.Decode(839122668, 15L, 2));
			base.Controls.Add(this.mainPanel);
			base.Controls.Add(this.ribbonControl);
			this.EnableGlass = false;
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = OptimizationEstimateControl.GetLookupString(636421583, 2, 5, null);
			base.Shown += new EventHandler(this.OnShown);
			this.tableLayout.ResumeLayout(false);
			this.tableLayout.PerformLayout();
			this.mainPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Runs a call on beeOptimizationDialogManager once, before the type is first used.
		/// </summary>
		static ParamEditorForm()
		{
			beeChart.beeOptimizationDialogManager.Ⴍ();
		}

		internal static void SetRibbonStyle<T0>(T0 ribbon, eDotNetBarStyle style, short key1, int key2) where T0 : RibbonControl
		{
			ribbon.Style = style;
		}

		internal static ElementStyle GetPanelStyle<T0>(T0 panel, int key1, char key2) where T0 : PanelControl
		{
			return panel.StyleMouseDown;
		}

		internal static DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable GetSuperTabGradient<T0>(T0 colorTable, int key1, char key2) where T0 : DevComponents.DotNetBar.Rendering.SuperTabColorTable
		{
			return colorTable.Background;
		}

		internal static DataFeed.IChartSourceAssetsSettingsControl GetAssetsSettingsControl<T0>(T0 source, int key1, char key2) where T0 : DataFeed.IChartSource
		{
			return source.GetAssetsSettingsControl();
		}

		internal static void SetControlEnabled<T0>(T0 control, bool enabled, short key1, short key2) where T0 : Control
		{
			control.Enabled = enabled;
		}

		internal static int GetInterval<T0>(T0 pair, int key1, int key2) where T0 : DataFeed.PeriodicityPair
		{
			return pair.Interval;
		}

		internal static void SetGaugeBorderColor<T0>(T0 scale, Color color, int key1, char key2) where T0 : DevComponents.Instrumentation.GaugeScale
		{
			scale.BorderColor = color;
		}

		internal static void SetBookBorderColor<T0>(T0 book, Color color, int key1, int key2) where T0 : beeBook.ctlBook2
		{
			book.BorderColor = color;
		}

		internal static void SetDoubleValue<T0>(T0 target, double value, int key1, char key2) where T0 : calneVo.ThreadSafeDouble
		{
			target.Value = value;
		}

		internal static double GetFilledQuantity<T0>(T0 order, short key1, int key2) where T0 : DataFeed.RealMarketOrder
		{
			return order.FilledQuantity;
		}

		internal static int GetPanelCount<T0>(T0 chart, char key1, short key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
		{
			return chart.PanelCount;
		}

		internal static double GetObjectEndValue2<T0, T1>(T0 chart, T1 name, short key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX where T1 : class
		{
			// The name is cast through object to string, so a non-string argument throws
			// InvalidCastException.
			return chart.GetObjectEndValue((string)(object)name);
		}

		internal static string GetObjectText<T0, T1>(T1 chart, T0 name, short key1, int key2) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX
		{
			return chart.get_ObjectText((string)(object)name);
		}

		internal static int GetRecordCount<T0>(T0 chart, short key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
		{
			return chart.RecordCount;
		}

		internal static void LogDebug<T0, T1, T2, T3, T4>(T1 logger, T0 format, T4 arg0, T2 arg1, T3 arg2, char key1, char key2) where T0 : class where T1 : zalneBex.Logger
		{
			// The format is cast to string the same way, and exactly three arguments are
			// forwarded.
			logger.DebugFormat((string)(object)format, arg0, arg1, arg2);
		}

		internal static ImageFormat GetImageFormat(short key1, char key2)
		{
			// Returns Png whatever arguments are passed.
			return ImageFormat.Png;
		}

		/// <summary>
		/// Auto layout lets the runtime choose field order, so this struct has no fixed memory
		/// layout.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
		internal struct GridHeaderInfo
		{
			internal string Title;

			internal string Description;

			internal bool IsVisible;

			internal beeUI.beeSuperGrid Grid;
		}
	}
}
