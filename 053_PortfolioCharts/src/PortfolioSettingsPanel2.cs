/*
 * Shows seven colour pickers in a table layout and copies colours between them and a legs object
 * taken from a portfolio's view settings. The constructor builds the controls, stores the
 * portfolio in a holder object and loads the colours into the pickers. SaveSettingsFromControls
 * writes the colours back and is not called from this class. Four pickers, the status label, the
 * portfolio and the component container live on the holder; the other pickers and labels are
 * fields of this class. Below the panel code sits a set of static generic helpers, each forwarding
 * to one member of its argument.
 */
using galdaLio;
using galdaLio.Portfolio;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioSettingsPanel2 : UserControl
	{
		/// <summary>
		/// A null portfolio leaves every picker at its designer default, because LoadSettings
		/// returns at once.
		/// </summary>
		public PortfolioSettingsPanel2(PortfolioData m)
		{
			// Must run first: LoadSettings writes to pickers that exist only after this call. The
			// holder already exists because field initializers run before the constructor body.
			InitializeComponent();
			this.controlHolder.Portfolio = m;
			this.LoadSettings();
		}

		/// <summary>
		/// When disposing is true, this disposes the holder's component container once and nulls it
		/// so a second Dispose skips it. It also drops the portfolio reference before the base
		/// class disposes the child controls.
		/// </summary>
		protected override void Dispose(bool m)
		{
			if (m)
			{
				if (this.controlHolder.Components != null)
				{
					this.controlHolder.Components.Dispose();
					this.controlHolder.Components = null;
				}
				this.controlHolder.Portfolio = null;
			}
			base.Dispose(m);
		}

		/// <summary>
		/// Returns without change when the portfolio, its view settings or the legs object is null.
		/// </summary>
		private void LoadSettings()
		{
			if (this.controlHolder.Portfolio != null)
			{
				// View settings are fetched once for this null check and again below; only the
				// second result is passed on.
				if (IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings<PortfolioData>(this.controlHolder.Portfolio, 'ϳ', 'ά') == null)
				{
					return;
				}
				object obj = SeriesAccessor.GetLegs<PortfolioViewSettings>(IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings<PortfolioData>(this.controlHolder.Portfolio, 'Ë', '\u0094'), 206, 186);
				// The direct cast throws InvalidCastException if the object is of another type,
				// while null passes and skips the block. After this check, the casts and
				// as-conversions below all yield the same object.
				bool flag = (PortfolioViewLegs)obj != null;
				if (flag)
				{
					// The first three pickers get their colours through helper calls on other
					// classes. The remaining four read legs properties directly: for example,
					// BackgroundButton shows GridColor and BorderButton shows PositiveValueColor.
					this.controlHolder.ForegroundButton.SelectedColor = IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetLegsColor<PortfolioViewLegs>(obj as PortfolioViewLegs, 140, 'Ò');
					this.secondColorPicker.SelectedColor = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetLabelColor<PortfolioViewLegs>((PortfolioViewLegs)obj, '\u001D', 'P');
					this.thirdColorPicker.SelectedColor = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetLabelColor<PortfolioViewLegs>((PortfolioViewLegs)obj, '\u0019', 'S');
					this.controlHolder.BackgroundButton.SelectedColor = ((PortfolioViewLegs)obj).GridColor;
					this.controlHolder.BorderButton.SelectedColor = (obj as PortfolioViewLegs).PositiveValueColor;
					this.negativeColorPicker.SelectedColor = (obj as PortfolioViewLegs).NegativeValueColor;
					this.controlHolder.AccentButton.SelectedColor = ((PortfolioViewLegs)obj).DisabledColor;
				}
			}
		}

		/// <summary>
		/// Mirrors LoadSettings with the same early returns, so nothing is written when the
		/// portfolio, its view settings or the legs object is null.
		/// </summary>
		public void SaveSettingsFromControls()
		{
			if (this.controlHolder.Portfolio != null)
			{
				if (IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings<PortfolioData>(this.controlHolder.Portfolio, '˷', 'ʨ') == null)
				{
					return;
				}
				object obj = SeriesAccessor.GetLegs<PortfolioViewSettings>(IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings<PortfolioData>(this.controlHolder.Portfolio, 'ͤ', '̻'), 143, 251);
				bool flag = (PortfolioViewLegs)obj != null;
				if (flag)
				{
					// The setters for the first three colours are different helpers from the
					// getters used in LoadSettings. The last four assignments are plain property
					// writes that reverse the reads in LoadSettings.
					AxisAccess.SetLegsColor<PortfolioViewLegs>(obj as PortfolioViewLegs, this.controlHolder.ForegroundButton.SelectedColor, 257, 362);
					CollectionHelpers.SetLegsColor<PortfolioViewLegs>(obj as PortfolioViewLegs, this.secondColorPicker.SelectedColor, 339, 292);
					HistoryChartForm.SetLegsForegroundColor<PortfolioViewLegs>(obj as PortfolioViewLegs, this.thirdColorPicker.SelectedColor, 471, 494);
					((PortfolioViewLegs)obj).GridColor = this.controlHolder.BackgroundButton.SelectedColor;
					((PortfolioViewLegs)obj).PositiveValueColor = this.controlHolder.BorderButton.SelectedColor;
					((PortfolioViewLegs)obj).NegativeValueColor = this.negativeColorPicker.SelectedColor;
					(obj as PortfolioViewLegs).DisabledColor = this.controlHolder.AccentButton.SelectedColor;
				}
			}
		}

		/// <summary>
		/// Layout is suspended on all three containers while children are created, placed and
		/// styled, then resumed from the inner panel outward. Labels sit in column 1, rows 2–8,
		/// each beside its picker in column 2 of the same row, and the title is at column 2, row 1.
		/// Row 7 pairs StatusLabel with negativeColorPicker. Each picker gets a 12×12 swatch
		/// rectangle at (2,2) and style-manager styling. Resource keys and control names come from
		/// lookup calls.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(PortfolioSettingsPanel2));
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.titleLabel = new Label();
			this.firstColorLabel = new Label();
			this.secondColorLabel = new Label();
			this.thirdColorLabel = new Label();
			this.gridColorLabel = new Label();
			this.positiveColorLabel = new Label();
			this.controlHolder.StatusLabel = new Label();
			this.disabledColorLabel = new Label();
			this.controlHolder.ForegroundButton = new ColorPickerButton();
			this.secondColorPicker = new ColorPickerButton();
			this.thirdColorPicker = new ColorPickerButton();
			this.controlHolder.BackgroundButton = new ColorPickerButton();
			this.controlHolder.BorderButton = new ColorPickerButton();
			this.negativeColorPicker = new ColorPickerButton();
			this.controlHolder.AccentButton = new ColorPickerButton();
			this.mainPanel = new PanelEx();
			this.layoutPanel.SuspendLayout();
			this.mainPanel.SuspendLayout();
			base.SuspendLayout();
			IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.SetBackColor<Control>(this.layoutPanel, ColorSettingsControl.GetNamedColor(275, 'Ğ'), 'ɫ', 606);
			componentResourceManager.ApplyResources(this.layoutPanel, BloombergSecurityImporter.DecodeString('t', 790972637, null, 4));
			this.layoutPanel.Controls.Add(this.titleLabel, 2, 1);
			this.layoutPanel.Controls.Add(this.firstColorLabel, 1, 2);
			this.layoutPanel.Controls.Add(this.secondColorLabel, 1, 3);
			this.layoutPanel.Controls.Add(this.thirdColorLabel, 1, 4);
			this.layoutPanel.Controls.Add(this.gridColorLabel, 1, 5);
			this.layoutPanel.Controls.Add(this.positiveColorLabel, 1, 6);
			this.layoutPanel.Controls.Add(this.controlHolder.StatusLabel, 1, 7);
			this.layoutPanel.Controls.Add(this.disabledColorLabel, 1, 8);
			this.layoutPanel.Controls.Add(this.controlHolder.ForegroundButton, 2, 2);
			this.layoutPanel.Controls.Add(this.secondColorPicker, 2, 3);
			this.layoutPanel.Controls.Add(this.thirdColorPicker, 2, 4);
			this.layoutPanel.Controls.Add(this.controlHolder.BackgroundButton, 2, 5);
			this.layoutPanel.Controls.Add(this.controlHolder.BorderButton, 2, 6);
			this.layoutPanel.Controls.Add(this.negativeColorPicker, 2, 7);
			this.layoutPanel.Controls.Add(this.controlHolder.AccentButton, 2, 8);
			this.layoutPanel.Name = BloombergSecurityImporter.DecodeString('Ê', 790972638, null, 7);
			componentResourceManager.ApplyResources(this.titleLabel, ChartPartControl4.DecodeString(6, null, 1202621414, null));
			this.titleLabel.Name = ChartPartControl4.DecodeString(0, null, 1202621408, null);
			componentResourceManager.ApplyResources(this.firstColorLabel, ChartPartControl3.DecodeString(2, typeof(PortfolioView), typeof(GridPartControl.AlertGridPanel.ColumnId), 1105043683));
			this.firstColorLabel.Name = ChartPartControl3.DecodeString(0, typeof(PayoffAnalysisControl), typeof(GridPartControl.AlertGridPanel.ItemHolderEight), 1105043681);
			componentResourceManager.ApplyResources(this.secondColorLabel, TextDecoder.LookupString(1020529077, 3, 3));
			this.secondColorLabel.Name = TextDecoder.LookupString(1020529077, 12, 3);
			componentResourceManager.ApplyResources(this.thirdColorLabel, ChartPartControl3.DecodeString(6, typeof(PortfolioGridControl.SelectorCache), typeof(SecurityFactory), 1105043683));
			this.thirdColorLabel.Name = ChartPartControl3.DecodeString(4, typeof(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts), typeof(ComparisonHelper), 1105043681);
			componentResourceManager.ApplyResources(this.gridColorLabel, ChartPartControl2.DecodeString(8, 1813050073, typeof(IxroLio.Portfolio.Forms.HedgeSettings.FrmHedgeSettings.HedgeSettingsType), 13L));
			this.gridColorLabel.Name = ChartPartControl2.DecodeString(7, 1813050070, typeof(PortfolioColorSettingsControl2), 13L);
			componentResourceManager.ApplyResources(this.positiveColorLabel, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(6, 1271192704, null, typeof(PortfolioChartControl2.LegendCellHolder)));
			this.positiveColorLabel.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(8, 1271192718, null, typeof(PortfolioChartControl2.CutoffDateFilter));
			componentResourceManager.ApplyResources(this.controlHolder.StatusLabel, IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806222, 12L));
			this.controlHolder.StatusLabel.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(5, 1854806219, 11L);
			componentResourceManager.ApplyResources(this.disabledColorLabel, TextDecoder.LookupString(1020528693, 0, 8));
			this.disabledColorLabel.Name = TextDecoder.LookupString(1020528701, 12, 0);
			this.controlHolder.ForegroundButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.controlHolder.ForegroundButton, BloombergSecurityImporter.DecodeString('G', 790972866, null, 5));
			this.controlHolder.ForegroundButton.Image = (Image)componentResourceManager.GetObject(IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854807514, 5L));
			this.controlHolder.ForegroundButton.Name = BloombergSecurityImporter.DecodeString('Q', 790972879, null, 8);
			this.controlHolder.ForegroundButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.controlHolder.ForegroundButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.secondColorPicker.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.secondColorPicker, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(null, 1713409952, 6, 6));
			this.secondColorPicker.Image = (Image)componentResourceManager.GetObject(TextDecoder.LookupString(1020530412, 7, 2));
			this.secondColorPicker.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(null, 1713409955, 3, 5);
			this.secondColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.secondColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
			this.thirdColorPicker.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.thirdColorPicker, TextDecoder.LookupString(1020528688, 2, 0));
			this.thirdColorPicker.Image = (Image)componentResourceManager.GetObject(ChartPartControl4.DecodeString(5, null, 1202621801, null));
			this.thirdColorPicker.Name = TextDecoder.LookupString(1020528692, 9, 4);
			this.thirdColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.thirdColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controlHolder.BackgroundButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.controlHolder.BackgroundButton, ChartPartControl2.DecodeString(3, 1813050333, typeof(AnalysisTypeMarker), 14L));
			this.controlHolder.BackgroundButton.Image = (Image)componentResourceManager.GetObject(ChartPartControl4.DecodeString(6, null, 1202621799, null));
			this.controlHolder.BackgroundButton.Name = ChartPartControl2.DecodeString(4, 1813050330, typeof(GridPartControl.BarSummary), 10L);
			this.controlHolder.BackgroundButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.controlHolder.BackgroundButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controlHolder.BorderButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.controlHolder.BorderButton, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(null, 1713409568, 0, 1));
			this.controlHolder.BorderButton.Image = (Image)componentResourceManager.GetObject(ChartPartControl4.DecodeString(4, null, 1202621823, null));
			this.controlHolder.BorderButton.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(null, 1713409572, 9, 5);
			this.controlHolder.BorderButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.controlHolder.BorderButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.negativeColorPicker.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.negativeColorPicker, ChartPartControl4.DecodeString(6, null, 1202621187, null));
			this.negativeColorPicker.Image = (Image)componentResourceManager.GetObject(TextDecoder.LookupString(1020530422, 11, 7));
			this.negativeColorPicker.Name = ChartPartControl4.DecodeString(4, null, 1202621185, null);
			this.negativeColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.negativeColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controlHolder.AccentButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.controlHolder.AccentButton, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(null, 1713409966, 14, 5));
			this.controlHolder.AccentButton.Image = (Image)componentResourceManager.GetObject(ChartPartControl4.DecodeString(7, null, 1202622147, null));
			this.controlHolder.AccentButton.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(null, 1713409966, 8, 5);
			this.controlHolder.AccentButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.controlHolder.AccentButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.mainPanel.CanvasColor = Color.Empty;
			this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.mainPanel.Controls.Add(this.layoutPanel);
			this.mainPanel.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(this.mainPanel, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(4, 1271192934, null, typeof(PortfolioGridControl)));
			this.mainPanel.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(0, 1271192930, null, typeof(ComparisonHelper));
			this.mainPanel.Style.Alignment = StringAlignment.Center;
			this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.mainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.mainPanel.Style.Border = eBorderType.SingleLine;
			this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.mainPanel.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(this, ChartPartControl2.DecodeString(5, 1813049902, typeof(SecurityPricer.FxVolatilityWorker), 4L));
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.mainPanel);
			base.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeName(27, 6, 456482615);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.mainPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Every helper from here on ignores its key parameters. Casting through object to string
		/// throws InvalidCastException for a non-string argument, and Path.Combine throws
		/// ArgumentNullException if either part is null.
		/// </summary>
		[SecuritySafeCritical]
		internal static string CombinePaths<T0, T1>(T0 first, T1 second, int key1, short key2) where T0 : class where T1 : class
		{
			return Path.Combine((string)((object)first), (string)((object)second));
		}

		[SecuritySafeCritical]
		internal static Control.ControlCollection GetControlCollection<T0>(T0 control, char key1, short key2) where T0 : Control
		{
			return control.Controls;
		}

		[SecuritySafeCritical]
		internal static int GetPanelCount<T0>(T0 panels, char key1, char key2) where T0 : Nevron.Chart.NPanelDeck
		{
			return panels.Count;
		}

		[SecuritySafeCritical]
		internal static System.Windows.Forms.DataVisualization.Charting.DataPointCollection GetDataPoints<T0>(T0 series, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
		{
			return series.Points;
		}

		[SecuritySafeCritical]
		internal static void SetPopupStyle<T0>(T0 item, eDotNetBarStyle style, int key1, int key2) where T0 : PopupItemControl
		{
			item.Style = style;
		}

		[SecuritySafeCritical]
		internal static System.Windows.Forms.DataVisualization.Charting.StripLinesCollection GetStripLines<T0>(T0 axis, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
		{
			return axis.StripLines;
		}

		[SecuritySafeCritical]
		internal static System.Windows.Forms.DataVisualization.Charting.LabelStyle GetLabelStyle<T0>(T0 axis, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
		{
			return axis.LabelStyle;
		}

		[SecuritySafeCritical]
		internal static Color GetCustomPointColor<T0>(T0 properties, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
		{
			return properties.Color;
		}

		[SecuritySafeCritical]
		internal static MouseButtons GetMouseButton<T0>(T0 args, int key1, char key2) where T0 : MouseEventArgs
		{
			return args.Button;
		}

		[SecuritySafeCritical]
		internal static void SetAxisTitleColor<T0>(T0 axis, Color color, char key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
		{
			axis.TitleForeColor = color;
		}

		/// <summary>
		/// The cast throws InvalidCastException unless handler is a KeyPressEventHandler.
		/// </summary>
		[SecuritySafeCritical]
		internal static void RemoveKeyPressHandler<T0, T1>(T1 control, T0 handler, char key1, short key2) where T0 : class where T1 : Control
		{
			control.KeyPress -= (KeyPressEventHandler)((object)handler);
		}

		[SecuritySafeCritical]
		internal static void SetLabelFormat<T0, T1>(T0 properties, T1 format, short key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties where T1 : class
		{
			properties.LabelFormat = (string)((object)format);
		}

		[SecuritySafeCritical]
		internal static void LogWarning<T0, T1>(T1 logger, T0 message, char key1, char key2) where T1 : zalneBex.Logger
		{
			logger.Warn(message);
		}

		[SecuritySafeCritical]
		internal static void SetCommandParameter<T0, T1>(T0 item, T1 parameter, short key1, int key2) where T0 : BaseItem
		{
			item.CommandParameter = parameter;
		}

		[SecuritySafeCritical]
		internal static void SetCheckValue<T0, T1>(T1 checkBox, T0 value, char key1, char key2) where T1 : DevComponents.DotNetBar.Controls.CheckBoxX
		{
			checkBox.CheckValue = value;
		}

		/// <summary>
		/// Same casting rules as CombinePaths. Parts are joined in parameter order (first to
		/// fourth), whatever the order of the generic type parameters.
		/// </summary>
		[SecuritySafeCritical]
		internal static string CombineFourPaths<T0, T1, T2, T3>(T2 first, T1 second, T0 third, T3 fourth, int key1, short key2) where T0 : class where T1 : class where T2 : class where T3 : class
		{
			return Path.Combine((string)((object)first), (string)((object)second), (string)((object)third), (string)((object)fourth));
		}

		[SecuritySafeCritical]
		internal static void SetDialogColor<T0>(T0 dialog, Color color, int key1, char key2) where T0 : ColorDialog
		{
			dialog.Color = color;
		}

		/// <summary>
		/// Returns whatever the cell's GetCurrentValue call produces.
		/// </summary>
		[SecuritySafeCritical]
		internal static double GetGridCellValue<T0>(T0 cell, char key1, char key2) where T0 : beeUI.PriceGridCell
		{
			return cell.GetCurrentValue();
		}

		[SecuritySafeCritical]
		internal static void SetUseCorrelation<T0>(T0 portfolio, bool value, int key1, char key2) where T0 : PortfolioData
		{
			portfolio.UseCorrelationForMontecarloResults = value;
		}

		[SecuritySafeCritical]
		internal static void SetButtonText<T0, T1>(T0 settings, T1 text, char key1, char key2) where T0 : DevComponents.Editors.InputButtonSettings where T1 : class
		{
			settings.Text = (string)((object)text);
		}

		[SecuritySafeCritical]
		internal static galdaLio.BloombergImport.DbBloombergRatesHeader[] GetBloombergRatesHeaders<T0>(T0 data, short key1, short key2) where T0 : galdaLio.BloombergImport.DbBloombergData
		{
			return data.BloombergRatesHeader;
		}

		private beeUI.beeTableLayoutPanel layoutPanel;

		private Label titleLabel;

		private Label firstColorLabel;

		private Label secondColorLabel;

		private Label thirdColorLabel;

		private Label gridColorLabel;

		private Label positiveColorLabel;

		private Label disabledColorLabel;

		private PanelEx mainPanel;

		private ColorPickerButton secondColorPicker;

		private ColorPickerButton thirdColorPicker;

		private ColorPickerButton negativeColorPicker;

		/// <summary>
		/// Created at field initialization so that InitializeComponent can assign controls into it.
		/// Its type is nested in SimulationSettingsPanel.
		/// </summary>
		private SimulationSettingsPanel.ControlHolder controlHolder = new SimulationSettingsPanel.ControlHolder();

		/// <summary>
		/// Holds a portfolio, a component container, a panel and a check box as plain fields with
		/// no behaviour.
		/// </summary>
		internal sealed class ControlScope
		{
			internal ControlScope()
			{
			}

			internal PortfolioData portfolioData;

			internal IContainer components;

			internal PanelEx scopePanel;

			internal DevComponents.DotNetBar.Controls.CheckBoxX scopeCheckBox;
		}

		/// <summary>
		/// Holds a component container, a tab panel, a tab item and a canvas panel as plain fields.
		/// </summary>
		internal sealed class TabScope
		{
			internal TabScope()
			{
			}

			internal IContainer tabComponents;

			internal SuperTabControlPanel tabPanel;

			internal SuperTabItem tabItem;

			internal PanelEx tabCanvas;
		}
	}
}
