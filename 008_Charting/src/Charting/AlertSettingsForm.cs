/*
 * Modal dialog that shows up to three numeric text boxes with captions and unit labels, fills them
 * from a caller's list according to a mode string, and on OK parses the visible boxes into the
 * public Values list. The constructor must run first: it hides every box and clears the captions,
 * then shows only those its mode branch needs. OkButtonClick stops at the first visible box that
 * fails to parse and refocuses it. Otherwise it appends exactly three numbers and sets
 * DialogResult. The class also carries static pass-through helpers that read or set one property
 * on a typed argument, plus two plain data holders.
 */
using zalneBex;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
using ToolTip = System.Windows.Forms.ToolTip;

namespace Charting
{
	internal sealed class AlertSettingsForm : MetroForm
	{
		public AlertSettingsForm(string mode, List<double> values)
		{
			// Created before anything else so it exists even if the dialog is cancelled; it stays
			// empty until OK succeeds.
			Values = new List<double>();
			InitializeComponent();

			// The icon path is the application base directory joined with two looked-up segments;
			// if no file exists there, the form keeps its default icon.
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ChartSettingsPanel.LookupString(1142325523, 0, 8), SelectChartGroupForm.DecodeString(1757356584, typeof(ChartStrategyBase), 2, null));
			if (File.Exists(iconPath))
			{
				Icon = new System.Drawing.Icon(iconPath);
			}

			firstValueText.Enter += new EventHandler(FirstValueEnter);
			secondValueText.Enter += new EventHandler(SecondValueEnter);
			thirdValueText.Enter += new EventHandler(ThirdValueEnter);
			firstValueText.KeyPress += new KeyPressEventHandler(beeUI.beeNumericUpDown.UpDownKeyPress);
			secondValueText.KeyPress += new KeyPressEventHandler(beeUI.beeNumericUpDown.UpDownKeyPress);
			thirdValueText.KeyPress += new KeyPressEventHandler(beeUI.beeNumericUpDown.UpDownKeyPress);
			// Reset everything before the mode branches, so a mode that matches no branch leaves
			// every box hidden and every caption blank.
			firstValueText.Visible = false;
			secondValueText.Visible = false;
			thirdValueText.Visible = false;
			ValueLabel.Text = string.Empty;
			UnitLabel.Text = string.Empty;
			TitleLabel.Text = string.Empty;
			firstUnitLabel.Text = string.Empty;
			secondUnitLabel.Text = string.Empty;
			thirdUnitLabel.Text = string.Empty;

			this.mode = mode;
			// String == is ordinal and case-sensitive. Branches one and four index values[0] and
			// values[1], so values must hold at least two entries there, and at least one in
			// branches two and three. values is not read when no branch matches.
			if (this.mode == OptimizationEstimateControl.GetLookupString(636421268, 1, 7, null))
			{
				firstValueText.Text = values[0].ToString(beeChart.Resources.ctlSidebarAlerts.GetText(933729187, '\u000B', 30, 8), (IFormatProvider)beeChart.beeOptimizationDialogManager.GetFormatProvider(950, 'Τ'));
				ValueLabel.Text = OptimizationEstimateControl.GetLookupString(636421295, 8, 10, null);
				firstValueText.Visible = true;
				ValueLabel.Visible = true;
				firstUnitLabel.Text = beeChart.Resources.ctlSidebarAlerts.GetText(933729178, '\u000E', 27, 8);
				secondValueText.Text = values[1].ToString(beeChart.Resources.ctlSidebarAlerts.GetText(933729187, '\n', 14, 8), (IFormatProvider)beeChart.beeOptimizationDialogManager.GetFormatProvider(648, 'ʚ'));
				UnitLabel.Text = OptimizationEstimateControl.GetLookupString(636421289, 1, 0, null);
				secondValueText.Visible = true;
				UnitLabel.Visible = true;
				secondUnitLabel.Text = beeChart.Resources.ctlSidebarAlerts.GetText(933729278, '\u0005', 16, 7);
			}
			else if (this.mode == beeChart.Resources.chartBacktest.Decode(839122774, 7L, 2))
			{
				firstValueText.Text = values[0].ToString(beeChart.Resources.ctlSidebarAlerts.GetText(933729199, '^', 9, 4), (IFormatProvider)beeChart.beeOptimizationDialogManager.GetFormatProvider(430, 'Ƽ'));
				ValueLabel.Text = LocalizationHelper.GetText(12, 1, 6, 1631130834);
				firstValueText.Visible = true;
				ValueLabel.Visible = true;
				firstUnitLabel.Text = LocalizationHelper.GetText(16, 4, 8, 1631130842);
			}
			else if (this.mode == OptimizationPanel.ResolveString(19, 5, 708861049))
			{
				// Branches three and four format with the invariant culture; the first two use a
				// looked-up format provider.
				firstValueText.Text = values[0].ToString(beeChart.Resources.ctlSidebarAlerts.GetText(933729199, '8', 8, 4), (IFormatProvider)CultureInfo.InvariantCulture);
				ValueLabel.Text = OptimizationEstimateControl.GetLookupString(636421283, 4, 1, null);
				firstValueText.Visible = true;
				ValueLabel.Visible = true;
				firstUnitLabel.Text = OptimizationPanel.ResolveString(1, 4, 708861024);
			}
			else if (this.mode == beeChart.Resources.ctlSidebarAlerts.GetText(933729275, '\u0008', 9, 5))
			{
				firstValueText.Text = values[0].ToString(beeChart.Resources.ctlSidebarAlerts.GetText(933729195, '6', 21, 0), (IFormatProvider)CultureInfo.InvariantCulture);
				ValueLabel.Text = OptimizationEstimateControl.GetLookupString(636421289, 1, 0, null);
				firstValueText.Visible = true;
				ValueLabel.Visible = true;
				secondValueText.Text = values[1].ToString(beeChart.Resources.ctlSidebarAlerts.GetText(933729197, 'Ù', 29, 6), (IFormatProvider)CultureInfo.InvariantCulture);
				UnitLabel.Text = OptimizationEstimateControl.GetLookupString(636421310, 6, 11, null);
				secondValueText.Visible = true;
				UnitLabel.Visible = true;
				secondUnitLabel.Text = beeChart.Resources.ctlSidebarAlerts.GetText(933729273, 'ù', 27, 8);
			}
		}

		private void OkButtonClick(object sender, EventArgs e)
		{
			double first = 0d;
			double second = 0d;
			double third = 0d;

			try
			{
				// A hidden box is skipped, so its slot keeps 0. On a parse failure the box is
				// refocused and DialogResult is left unset, so a modal dialog stays open and
				// Values stays empty.
				if (firstValueText.Visible && !calneVo.Extensions.ToDouble(firstValueText.Text, out first))
				{
					firstValueText.Focus();
					return;
				}
			}
			catch (Exception ex)
			{
				// An exception thrown during parsing is logged and handled like a failed parse.
				Logger.Main.Error((object)ControlTextHelper.GetText('Ź', 277), ex);
				if (firstValueText.Visible)
				{
					firstValueText.Focus();
				}
				return;
			}

			try
			{
				if (secondValueText.Visible && !calneVo.Extensions.ToDouble(secondValueText.Text, out second))
				{
					secondValueText.Focus();
					return;
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error((object)ControlTextHelper.GetText(';', 87), ex);
				if (secondValueText.Visible)
				{
					secondValueText.Focus();
				}
				return;
			}

			try
			{
				if (thirdValueText.Visible && !calneVo.Extensions.ToDouble(thirdValueText.Text, out third))
				{
					thirdValueText.Focus();
					return;
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				if (thirdValueText.Visible)
				{
					thirdValueText.Focus();
				}
				return;
			}

			// Order matters: positions 0, 1 and 2 match the first, second and third box. With only
			// the first box visible and "5" typed, Values becomes [5, 0, 0].
			Values.Add(first);
			Values.Add(second);
			Values.Add(third);
			// On a modally shown form, setting DialogResult closes it and returns OK to the
			// caller.
			DialogResult = DialogResult.OK;
		}

		private void FormShown(object sender, EventArgs e)
		{
			// Enforces a minimum size of 360 by 180 once the form is shown. A 300 by 200 form
			// becomes 360 by 200, and a larger form is not shrunk.
			int width = Math.Max(Width, 360);
			int height = Math.Max(Height, 180);
			Size = new Size(width, height);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a 5-column, 7-row grid. Rows 1 to 3 each hold a caption in column 1, a text box
		/// in column 2 and a unit label in column 3, and OK sits in row 5, column 2. At 360 pixels
		/// wide, the fixed columns take 8 + 100 + 8 = 116, leaving 244 split as 122 per percent
		/// column.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			OkButton = new ButtonX();
			Hints = new ToolTip(components);
			TitleLabel = new Label();
			UnitLabel = new Label();
			ValueLabel = new Label();
			layoutPanel = new beeUI.beeTableLayoutPanel();
			firstUnitLabel = new Label();
			secondUnitLabel = new Label();
			thirdUnitLabel = new Label();
			firstValueText = new TextBoxX();
			secondValueText = new TextBoxX();
			thirdValueText = new TextBoxX();
			contentPanel = new PanelEx();
			layoutPanel.SuspendLayout();
			contentPanel.SuspendLayout();
			SuspendLayout();

			OkButton.AccessibleRole = AccessibleRole.PushButton;
			OkButton.Dock = DockStyle.Fill;
			OkButton.Location = new Point(133, 109);
			OkButton.Name = beeChart.Resources.chartBacktest.Decode(839122551, 3L, 1);
			OkButton.Size = new Size(94, 22);
			OkButton.Style = eDotNetBarStyle.StyleManagerControlled;
			OkButton.TabIndex = 40;
			OkButton.Text = ChartSettingsPanel.LookupString(1142325639, 4, 6);
			OkButton.Click += new EventHandler(OkButtonClick);

			TitleLabel.Cursor = ChartSettingsControl.GetCursor('\u0019', 74);
			TitleLabel.Dock = DockStyle.Fill;
			TitleLabel.Location = new Point(11, 60);
			TitleLabel.Name = OptimizationEstimateControl.GetLookupString(636421197, 8, 2, null);
			TitleLabel.RightToLeft = RightToLeft.No;
			TitleLabel.Size = new Size(116, 26);
			TitleLabel.TabIndex = 26;
			TitleLabel.Text = OptimizationEstimateControl.GetLookupString(636421306, 2, 4, null);
			TitleLabel.TextAlign = ContentAlignment.MiddleRight;
			TitleLabel.Visible = false;

			UnitLabel.Cursor = ChartSettingsControl.GetCursor('b', 49);
			UnitLabel.Dock = DockStyle.Fill;
			UnitLabel.Location = new Point(11, 34);
			UnitLabel.Name = OptimizationEstimateControl.GetLookupString(636421139, 7, 14, null);
			UnitLabel.RightToLeft = RightToLeft.No;
			UnitLabel.Size = new Size(116, 26);
			UnitLabel.TabIndex = 25;
			UnitLabel.Text = SelectChartGroupForm.DecodeString(1757356839, typeof(AlertsPanel), 7, null);
			UnitLabel.TextAlign = ContentAlignment.MiddleRight;
			UnitLabel.Visible = false;

			ValueLabel.Cursor = ChartSettingsControl.GetCursor('\u0378', 811);
			ValueLabel.Dock = DockStyle.Fill;
			ValueLabel.Location = new Point(11, 8);
			ValueLabel.Name = LocalizationHelper.GetText(23, 4, 4, 1631131047);
			ValueLabel.RightToLeft = RightToLeft.No;
			ValueLabel.Size = new Size(116, 26);
			ValueLabel.TabIndex = 24;
			ValueLabel.Text = SelectChartGroupForm.DecodeString(1757356838, typeof(beeChart.Resources.Common), 6, null);
			ValueLabel.TextAlign = ContentAlignment.MiddleRight;
			ValueLabel.Visible = false;

			layoutPanel.BackColor = beeChart.Resources.DataManager.GetColor('Ϫ', '\u038B');
			layoutPanel.ColumnCount = 5;
			layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
			layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
			layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
			layoutPanel.Controls.Add(OkButton, 2, 5);
			layoutPanel.Controls.Add(TitleLabel, 1, 3);
			layoutPanel.Controls.Add(UnitLabel, 1, 2);
			layoutPanel.Controls.Add(ValueLabel, 1, 1);
			layoutPanel.Controls.Add(firstUnitLabel, 3, 1);
			layoutPanel.Controls.Add(secondUnitLabel, 3, 2);
			layoutPanel.Controls.Add(thirdUnitLabel, 3, 3);
			layoutPanel.Controls.Add(firstValueText, 2, 1);
			layoutPanel.Controls.Add(secondValueText, 2, 2);
			layoutPanel.Controls.Add(thirdValueText, 2, 3);
			layoutPanel.Dock = DockStyle.Fill;
			layoutPanel.Location = new Point(0, 0);
			layoutPanel.Name = beeChart.Resources.ctlSidebarAlerts.GetText(933728814, 'ê', 17, 3);
			layoutPanel.RowCount = 7;
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
			layoutPanel.Size = new Size(360, 142);
			layoutPanel.TabIndex = 33;

			firstUnitLabel.AutoSize = true;
			firstUnitLabel.Dock = DockStyle.Fill;
			firstUnitLabel.Location = new Point(233, 8);
			firstUnitLabel.Name = ChartSettingsPanel.LookupString(1142325576, 2, 3);
			firstUnitLabel.Size = new Size(116, 26);
			firstUnitLabel.TabIndex = 33;
			firstUnitLabel.Text = beeChart.Resources.ctlSidebarAlerts.GetText(933729025, '\u0019', 27, 7);
			firstUnitLabel.TextAlign = ContentAlignment.MiddleLeft;

			secondUnitLabel.AutoSize = true;
			secondUnitLabel.Dock = DockStyle.Fill;
			secondUnitLabel.Location = new Point(233, 34);
			secondUnitLabel.Name = beeChart.Resources.chartBacktest.Decode(839122442, 12L, 4);
			secondUnitLabel.Size = new Size(116, 26);
			secondUnitLabel.TabIndex = 34;
			secondUnitLabel.Text = SelectChartGroupForm.DecodeString(1757356862, typeof(ResourceMarkerTwo), 4, null);
			secondUnitLabel.TextAlign = ContentAlignment.MiddleLeft;

			thirdUnitLabel.AutoSize = true;
			thirdUnitLabel.Dock = DockStyle.Fill;
			thirdUnitLabel.Location = new Point(233, 60);
			thirdUnitLabel.Name = beeChart.Resources.chartBacktest.Decode(839122477, 11L, 3);
			thirdUnitLabel.Size = new Size(116, 26);
			thirdUnitLabel.TabIndex = 35;
			thirdUnitLabel.Text = beeChart.Resources.ctlSidebarAlerts.GetText(933729053, '\u008E', 20, 2);
			thirdUnitLabel.TextAlign = ContentAlignment.MiddleLeft;

			firstValueText.BackColor = beeChart.beeAnalyzerDialogManager.GetColor('ϊ', 949);
			firstValueText.Border.Class = ChartSettingsPanel.LookupString(1142325690, 5, 1);
			firstValueText.Border.CornerType = eCornerType.Square;
			firstValueText.DisabledBackColor = Color.White;
			firstValueText.Dock = DockStyle.Fill;
			firstValueText.ForeColor = Color.Black;
			firstValueText.Location = new Point(133, 11);
			firstValueText.Name = beeChart.Resources.chartBacktest.Decode(839122465, 15L, 4);
			firstValueText.PreventEnterBeep = true;
			firstValueText.Size = new Size(94, 22);
			firstValueText.TabIndex = 10;

			secondValueText.BackColor = Color.White;
			secondValueText.Border.Class = ChartSettingsPanel.LookupString(1142325695, 14, 4);
			secondValueText.Border.CornerType = eCornerType.Square;
			secondValueText.DisabledBackColor = Color.White;
			secondValueText.Dock = DockStyle.Fill;
			secondValueText.ForeColor = Color.Black;
			secondValueText.Location = new Point(133, 37);
			secondValueText.Name = OptimizationPanel.ResolveString(24, 2, 708861425);
			secondValueText.PreventEnterBeep = true;
			secondValueText.Size = new Size(94, 22);
			secondValueText.TabIndex = 20;

			thirdValueText.BackColor = Color.White;
			thirdValueText.Border.Class = ChartSettingsPanel.LookupString(1142325690, 5, 1);
			thirdValueText.Border.CornerType = eCornerType.Square;
			thirdValueText.DisabledBackColor = Color.White;
			thirdValueText.Dock = DockStyle.Fill;
			thirdValueText.ForeColor = Color.Black;
			thirdValueText.Location = new Point(133, 63);
			thirdValueText.Name = OptimizationPanel.ResolveString(20, 8, 708861419);
			thirdValueText.PreventEnterBeep = true;
			thirdValueText.Size = new Size(94, 22);
			thirdValueText.TabIndex = 30;

			contentPanel.CanvasColor = SystemColors.Control;
			contentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			contentPanel.Controls.Add(layoutPanel);
			contentPanel.DisabledBackColor = Color.Empty;
			contentPanel.Dock = DockStyle.Fill;
			contentPanel.Location = new Point(0, 0);
			contentPanel.Name = beeChart.Resources.chartBacktest.Decode(839122478, 0L, 5);
			contentPanel.Size = new Size(360, 142);
			contentPanel.Style.Alignment = StringAlignment.Center;
			contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			contentPanel.Style.Border = eBorderType.SingleLine;
			contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			contentPanel.Style.GradientAngle = 90;
			contentPanel.TabIndex = 36;

			AcceptButton = OkButton;
			AutoScaleDimensions = new SizeF(7f, 14f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(360, 142);
			Controls.Add(contentPanel);
			DoubleBuffered = true;
			Font = new Font(beeChart.Resources.chartBacktest.Decode(839122505, 3L, 6), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			ForeColor = Color.Black;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = LocalizationHelper.GetText(9, 8, 0, 1631130862);
			StartPosition = FormStartPosition.CenterParent;
			Text = LocalizationHelper.GetText(14, 3, 0, 1631130859);
			Shown += new EventHandler(FormShown);
			layoutPanel.ResumeLayout(false);
			layoutPanel.PerformLayout();
			contentPanel.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Selecting the whole text on entry lets typing replace the prefilled value instead of
		/// appending to it.
		/// </summary>
		private void FirstValueEnter(object sender, EventArgs e)
		{
			firstValueText.SelectAll();
		}

		private void SecondValueEnter(object sender, EventArgs e)
		{
			secondValueText.SelectAll();
		}

		private void ThirdValueEnter(object sender, EventArgs e)
		{
			thirdValueText.SelectAll();
		}

		/// <summary>
		/// In this and the following static helpers, the trailing key arguments are ignored; each
		/// helper reads or writes one member of its first argument.
		/// </summary>
		internal static void SetColumnAutoSize<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode mode, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			panel.ColumnAutoSizeMode = mode;
		}

		/// <summary>
		/// The name is cast to string, so a T1 other than string throws InvalidCastException.
		/// </summary>
		internal static object GetSetting<T0, T1>(T0 settings, T1 name, int key1, int key2) where T0 : System.Configuration.SettingsBase where T1 : class
		{
			return settings[(string)(object)name];
		}

		internal static void SetBorderBottomWidth<T0>(T0 style, int width, char key1, short key2) where T0 : ElementStyle
		{
			style.BorderBottomWidth = width;
		}

		internal static DevComponents.Editors.InputButtonSettings GetButtonSettings<T0>(T0 input, char key1, char key2) where T0 : DevComponents.Editors.NumericInputBase
		{
			return input.ButtonFreeText;
		}

		internal static void SetTabImage<T0>(T0 colorTable, Color color, int key1, short key2) where T0 : DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable
		{
			colorTable.Image = color;
		}

		internal static Color GetGridColor<T0>(T0 chart, short key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
		{
			return chart.Gridcolor;
		}

		internal static void SetCandleUpOutlineColor<T0>(T0 chart, Color color, int key1, short key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
		{
			chart.CandleUpOutlineColor = color;
		}

		internal static System.Collections.IEnumerator GetItemEnumerator<T0>(T0 items, int key1, char key2) where T0 : System.Collections.CollectionBase
		{
			return items.GetEnumerator();
		}

		internal static void SetScaleOffset<T0>(T0 layout, float offset, short key1, short key2) where T0 : DevComponents.Instrumentation.TickMarkLayout
		{
			layout.ScaleOffset = offset;
		}

		internal static PrinoTec.EasyScript.Alert CreateAlert<T0>(T0 identification, short key1, short key2) where T0 : PrinoTec.EasyScript.AlertIdentification
		{
			// The as-cast yields null when the generated object is not an Alert.
			return jallaLix.EditorUtils.GenerateAlert(identification) as PrinoTec.EasyScript.Alert;
		}

		internal static void LogError<T0, T1, T2>(T1 logger, T0 message, T2 exception, char key1, int key2) where T1 : Logger where T2 : Exception
		{
			logger.Error((object)message, exception);
		}

		internal static int GetSlippageTicks<T0>(T0 settings, short key1, int key2) where T0 : calneVo.StrategySettings
		{
			return settings.SlippageTicks;
		}

		internal static DataFeed.BarSerie GetBarSeries<T0>(T0 source, char key1, char key2) where T0 : DataFeed.IChartSource
		{
			// Returns null when the bars returned are not a BarSerie.
			return source.GetBars() as DataFeed.BarSerie;
		}

		internal static void SetDialogTitle<T0, T1>(T1 dialog, T0 title, char key1, int key2) where T0 : class where T1 : FileDialog
		{
			dialog.Title = (string)(object)title;
		}

		internal static Point ToClientPoint<T0>(T0 control, Point point, short key1, short key2) where T0 : Control
		{
			return control.PointToClient(point);
		}

		internal static Rectangle GetScreenBounds<T0>(T0 screen, int key1, int key2) where T0 : Screen
		{
			return screen.Bounds;
		}

		internal static void SetItemText<T0, T1>(T1 item, T0 value, int key1, short key2) where T0 : class where T1 : ToolStripItem
		{
			// The two keys choose the target. With key1 24 and key2 0, the XOR is 24 and minus 24
			// gives 0, so Text is set. With key1 25 and key2 0 the result is 1, so Name is set.
			// Any other result changes nothing.
			switch ((key1 ^ key2) - 24)
			{
				case 0:
					item.Text = (string)(object)value;
					break;
				case 1:
					item.Name = (string)(object)value;
					break;
			}
		}

		/// <summary>
		/// After a successful OK, holds exactly three numbers in text-box order.
		/// </summary>
		public List<double> Values;

		private System.ComponentModel.IContainer components;

		internal ButtonX OkButton;

		public ToolTip Hints;

		public Label TitleLabel;

		public Label UnitLabel;

		public Label ValueLabel;

		private Label secondUnitLabel;

		private TextBoxX firstValueText;

		private TextBoxX secondValueText;

		private TextBoxX thirdValueText;

		private beeUI.beeTableLayoutPanel layoutPanel;

		private Label firstUnitLabel;

		private Label thirdUnitLabel;

		private PanelEx contentPanel;

		/// <summary>
		/// Kept only for the comparisons in the constructor.
		/// </summary>
		private string mode;

		/// <summary>
		/// Holds references to a set of layout, input, label, group and check-box controls, plus a
		/// Dirty flag. It has no behaviour of its own.
		/// </summary>
		internal sealed class DialogControls
		{
			internal bool Dirty;

			internal beeUI.beeTableLayoutPanel GridLayout;

			internal beeUI.beeDoubleInput MinInput;

			internal beeUI.beeDoubleInput MaxInput;

			internal Label MinLabel;

			internal Label MaxLabel;

			internal Label UnitLabel;

			internal Label NoteLabel;

			internal Label ValueLabel;

			internal Label HeaderLabel;

			internal GroupPanel FirstGroup;

			internal PanelEx ContentPanel;

			internal GroupPanel SecondGroup;

			internal TableLayoutPanel RootLayout;

			internal CheckBoxX FirstCheck;

			internal CheckBoxX SecondCheck;
		}

		/// <summary>
		/// Pairs a time with a text. LayoutKind.Auto lets the runtime reorder the fields, so the
		/// struct cannot be passed to native code by layout.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct NoteEntry
		{
			internal DateTime Time;

			internal string Text;
		}
	}
}
