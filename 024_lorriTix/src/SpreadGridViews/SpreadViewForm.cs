/*
 * Builds a modal settings dialog that edits two objects in place: a set of integer indicator
 * periods (a CointegrationParams) and a chart color template (a SpreadViewTemplate). The
 * constructor builds the controls and styles the tab strip, then copies both objects into the
 * inputs through LoadParameters and LoadTemplate. The objects are written back only by
 * btnOk_Click, which copies every input onto the same instances passed in, so the caller sees the
 * edits through its own references. The Defaults button reloads freshly constructed objects into
 * the inputs of the selected tab only, and the Shown handler enforces a minimum window size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
// This version's symbols dialog, legs grid, filter form and monitor tabs are built under App.Charting.
using MainRibbonForm = App.Charting.MainRibbonForm;
using CointegrationGridPanel = App.Charting.CointegrationGridPanel;
using CointegrationResultForm = App.Charting.CointegrationResultForm;
using CointegrationMonitorPanel = App.Charting.CointegrationMonitorView;

namespace SpreadGridViews
{
	internal sealed class SpreadViewForm : MetroForm
	{
		/// <summary>
		/// The parameter object passed to the constructor; btnOk_Click overwrites its fields
		/// directly rather than returning a copy.
		/// </summary>
		protected lorriTix.CointegrationParams Parameters;

		/// <summary>
		/// The template passed to the constructor, updated in place by btnOk_Click in the same way
		/// as Parameters.
		/// </summary>
		protected lorriTix.SpreadViewTemplate Template;

		private IContainer components;

		private Label lblBackgroundBottom;

		private Label lblAreaTop;

		private Label lblAreaBottom;

		private Label lblForeground;

		private Label lblSymbol0;

		private Label lblPoints;

		private Label lblCriticalLevel;

		private Label lblUpLevel;

		private Label lblDownLevel;

		private ButtonX btnCancel;

		private ButtonX btnDefaults;

		private beeTableLayoutPanel tableLayoutMain;

		private Label lblRSquaredPeriod;

		private Label lblSineWavePeriod;

		private Label lblMacdShortCycle;

		private Label lblNumBars;

		private SuperTabControl superTabControl;

		private SuperTabItem tabParameters;

		private PanelEx panelMain;

		private PanelEx panelParameters;

		private PanelEx panelColors;

		private ColorPickerButton cpAreaTop;

		private ColorPickerButton cpSymbol0;

		private ColorPickerButton cpUpLevel;

		private IntegerInput intSineWavePeriod;

		private IntegerInput intMacdLongCycle;

		private IntegerInput intMacdSignal;

		private ColorPickerButton cpDisabledText;

		private ColorPickerButton cpCrosshairArea;

		private Label lblColorHeader;

		private Label lblOpacityHeader;

		/// <summary>
		/// Holds the alpha (0 to 255) of the crosshair color, which cpCrosshairArea shows only as
		/// an opaque color.
		/// </summary>
		private DevComponents.DotNetBar.Controls.Slider sliderCrosshairAlpha;

		/// <summary>
		/// Owns many of the dialog's controls; InitializeComponent assigns into its fields, so it
		/// must exist before that call.
		/// </summary>
		private lorriTix.ctlSpreadViewAssetsZScore.ZScoreViewControls viewControls;

		/// <summary>
		/// Runs once, before the first instance is built, so the resolver is set up before
		/// InitializeComponent reads resources.
		/// </summary>
		static SpreadViewForm()
		{
			ResourceInitializer.InitializeResolver();
		}

		public SpreadViewForm(lorriTix.CointegrationParams parameters, lorriTix.SpreadViewTemplate template)
		{
			// Must precede InitializeComponent, which stores new controls into this object's
			// fields and would fail on a null reference.
			viewControls = new lorriTix.ctlSpreadViewAssetsZScore.ZScoreViewControls();
			InitializeComponent();
			object iconPath = lorriTix.Resources.Controls.ctlSpreadViewTechnical.Combine<string, string, string>(ChartHelpers.GetBaseDirectory<AppDomain>(AppDomain.CurrentDomain, 965, 942), lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴃ('\0', null, 427993448, 0), lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996918, 3), 897, 960);
			// The icon is replaced only when this check on the built path passes; otherwise the
			// form keeps the icon it already has.
			if (ColorPickerHelpers.Exists<string>(iconPath as string, 'Ä', 178))
			{
				Icon = new Icon((string)iconPath);
			}
			SuperTabLinearGradientColorTable value = superTabControl.TabStripColor.Background;
			// A one-element color array gives the tab strip background a single canvas color
			// instead of a gradient.
			Color[] array = new Color[1];
			MetroColorGeneratorParameters colorParameters = lorriTix.ctlSpreadViewStategy.GetMetroColorParameters(742, '˰');
			array[0] = lorriTix.Resources.Forms.FrmRealMarketSettings.GetCanvasColor(ref colorParameters, 'ʃ', '˄');
			value.Colors = array;
			// Uses black when Luminance of the canvas color is above 127 and white otherwise, so
			// the control box contrasts with the strip.
			superTabControl.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;
			superTabControl.SelectedTabIndex = 0;
			// The references are stored first so that btnOk_Click can write back to the very
			// objects the inputs were loaded from.
			Parameters = parameters;
			Template = template;
			LoadParameters(parameters);
			LoadTemplate(template);
		}

		/// <summary>
		/// Clamps to the input's own range before assigning. For example, with MinValue 2 and
		/// MaxValue 250, a stored 300 becomes Math.Max(300, 2) = 300 and then Math.Min(300, 250) =
		/// 250. A null input is ignored.
		/// </summary>
		private static void SetClampedValue(IntegerInput input, int value)
		{
			if (input == null)
			{
				return;
			}
			value = Math.Max(value, input.MinValue);
			value = Math.Min(value, input.MaxValue);
			input.Value = value;
		}

		/// <summary>
		/// With a null object the inputs keep their current values; each field is clamped to its
		/// input's range.
		/// </summary>
		private void LoadParameters(lorriTix.CointegrationParams c)
		{
			if (c == null)
			{
				return;
			}
			SetClampedValue(viewControls.ႳႭ, c.paramNumBars);
			SetClampedValue(viewControls.ႳႣ, c.paramRSquaredPeriod);
			SetClampedValue(intSineWavePeriod, c.paramSineWavePeriod);
			SetClampedValue(viewControls.ႳႷ, c.paramRSIPeriod);
			SetClampedValue(viewControls.ႳႰ, c.paramMACDShortCycle);
			SetClampedValue(intMacdLongCycle, c.paramMACDLongCycle);
			SetClampedValue(intMacdSignal, c.paramMACDSignal);
		}

		/// <summary>
		/// Copies each template color into its picker and returns without change on null. The
		/// crosshair color is split: the picker gets the color forced to alpha 255 and the slider
		/// gets its alpha, for example A = 64 gives an opaque picker and slider value 64.
		/// </summary>
		private void LoadTemplate(lorriTix.SpreadViewTemplate c)
		{
			if (c == null)
			{
				return;
			}
			viewControls.ႠႨ.SelectedColor = c.backgroundColorTop;
			viewControls.ႠႭ.SelectedColor = c.backgroundColorBottom;
			cpAreaTop.SelectedColor = c.areaBackgroundTop;
			viewControls.ႠႣ.SelectedColor = c.areaBackgroundBottom;
			viewControls.ႠႷ.SelectedColor = c.foregroundColor;
			viewControls.ႠႰ.SelectedColor = c.gridColor;
			viewControls.ႠႼ.SelectedColor = c.primarySeriesColor;
			cpSymbol0.SelectedColor = c.symbol0Color;
			viewControls.ႳႥ.SelectedColor = c.symbol1Color;
			cpUpLevel.SelectedColor = c.upLevelColor;
			viewControls.ႳႤ.SelectedColor = c.downLevelColor;
			viewControls.ႳႳ.SelectedColor = c.criticalLevelColor;
			viewControls.ႳႠ.SelectedColor = c.pointsColor;
			viewControls.ႳႨ.SelectedColor = c.cursorLinesColor;
			cpDisabledText.SelectedColor = c.disabledTextColor;
			cpCrosshairArea.SelectedColor = Color.FromArgb(255, c.crosshairAreaColor);
			sliderCrosshairAlpha.Value = c.crosshairAreaColor.A;
		}

		/// <summary>
		/// The index follows the order of Tabs.AddRange in InitializeComponent: 0 is the colors tab
		/// and 1 is the parameters tab. Only the controls of that tab are reset, and nothing is
		/// written to Parameters or Template until OK.
		/// </summary>
		private void btnDefaults_Click(object sender, EventArgs e)
		{
			if (GetSelectedTabIndex<SuperTabControl>(superTabControl, 837, 774) == 1)
			{
				lorriTix.CointegrationParams cointegrationParams = new lorriTix.CointegrationParams();
				LoadParameters(cointegrationParams);
			}
			if (GetSelectedTabIndex<SuperTabControl>(superTabControl, 618, 553) == 0)
			{
				LoadTemplate(new lorriTix.SpreadViewTemplate());
			}
		}

		/// <summary>
		/// Runs before the OK button's DialogResult closes the form. If either object is null
		/// nothing is written, though the dialog still returns OK.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (Parameters == null || Template == null)
			{
				return;
			}
			Parameters.paramNumBars = viewControls.ႳႭ.Value;
			Parameters.paramRSquaredPeriod = viewControls.ႳႣ.Value;
			Parameters.paramSineWavePeriod = intSineWavePeriod.Value;
			Parameters.paramRSIPeriod = viewControls.ႳႷ.Value;
			Parameters.paramMACDShortCycle = viewControls.ႳႰ.Value;
			Parameters.paramMACDLongCycle = intMacdLongCycle.Value;
			Parameters.paramMACDSignal = intMacdSignal.Value;
			Template.backgroundColorTop = viewControls.ႠႨ.SelectedColor;
			Template.backgroundColorBottom = viewControls.ႠႭ.SelectedColor;
			Template.areaBackgroundTop = cpAreaTop.SelectedColor;
			Template.areaBackgroundBottom = viewControls.ႠႣ.SelectedColor;
			Template.foregroundColor = viewControls.ႠႷ.SelectedColor;
			Template.gridColor = viewControls.ႠႰ.SelectedColor;
			Template.primarySeriesColor = viewControls.ႠႼ.SelectedColor;
			Template.symbol0Color = cpSymbol0.SelectedColor;
			Template.symbol1Color = viewControls.ႳႥ.SelectedColor;
			Template.upLevelColor = cpUpLevel.SelectedColor;
			Template.downLevelColor = viewControls.ႳႤ.SelectedColor;
			Template.criticalLevelColor = viewControls.ႳႳ.SelectedColor;
			Template.pointsColor = viewControls.ႳႠ.SelectedColor;
			Template.cursorLinesColor = viewControls.ႳႨ.SelectedColor;
			Template.disabledTextColor = cpDisabledText.SelectedColor;
			// Rejoins the two halves of the crosshair color: slider 128 with an opaque picker
			// color yields that color with A = 128.
			Template.crosshairAreaColor = Color.FromArgb(sliderCrosshairAlpha.Value, cpCrosshairArea.SelectedColor);
		}

		/// <summary>
		/// Sets only a floor and keeps any larger dimension: a 400 x 600 window becomes 415 x 600.
		/// </summary>
		private void SpreadViewForm_Shown(object sender, EventArgs e)
		{
			Size size = default(Size);
			int num;
			int num2;
			num = Math.Max(415, Width);
			num2 = Math.Max(503, Height);
			size = new Size(num, num2);
			base.Size = size;
		}

		/// <summary>
		/// Disposes the component container when it exists; the base call disposes the child
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates every control, then suspends layout while it applies resources. It places the
		/// label and picker pairs in the color grid and the integer inputs in the parameters grid.
		/// The first integer input has MinValue 50 and the others range from 2 to 250. It wires
		/// Defaults, OK (DialogResult.OK with btnOk_Click), Cancel (DialogResult.Cancel) and Shown,
		/// and resumes layout last.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SpreadViewForm));
			tableLayoutMain = new beeTableLayoutPanel();
			superTabControl = new SuperTabControl();
			viewControls.ႠႠ = new SuperTabControlPanel();
			panelColors = new PanelEx();
			viewControls.Ⴅ = new beeTableLayoutPanel();
			viewControls.Ⴀ = new Label();
			lblBackgroundBottom = new Label();
			lblAreaTop = new Label();
			lblAreaBottom = new Label();
			lblForeground = new Label();
			viewControls.Ⴓ = new Label();
			viewControls.Ⴄ = new Label();
			lblSymbol0 = new Label();
			viewControls.Ⴈ = new Label();
			lblPoints = new Label();
			lblCriticalLevel = new Label();
			lblUpLevel = new Label();
			lblDownLevel = new Label();
			viewControls.Ⴃ = new Label();
			viewControls.ႠႨ = new ColorPickerButton();
			viewControls.ႠႭ = new ColorPickerButton();
			cpAreaTop = new ColorPickerButton();
			viewControls.ႠႣ = new ColorPickerButton();
			viewControls.ႠႷ = new ColorPickerButton();
			viewControls.ႠႰ = new ColorPickerButton();
			viewControls.ႠႼ = new ColorPickerButton();
			cpSymbol0 = new ColorPickerButton();
			viewControls.ႳႥ = new ColorPickerButton();
			viewControls.ႳႠ = new ColorPickerButton();
			viewControls.ႳႳ = new ColorPickerButton();
			cpUpLevel = new ColorPickerButton();
			viewControls.ႳႤ = new ColorPickerButton();
			viewControls.ႳႨ = new ColorPickerButton();
			viewControls.ႳႼ = new Label();
			cpDisabledText = new ColorPickerButton();
			viewControls.ႤႥ = new Label();
			cpCrosshairArea = new ColorPickerButton();
			lblColorHeader = new Label();
			viewControls.ႤႠ = new Label();
			viewControls.ႤႳ = new Label();
			lblOpacityHeader = new Label();
			viewControls.ႠႳ = new SuperTabItem();
			viewControls.ႠႤ = new SuperTabControlPanel();
			panelParameters = new PanelEx();
			viewControls.Ⴗ = new beeTableLayoutPanel();
			lblRSquaredPeriod = new Label();
			lblSineWavePeriod = new Label();
			viewControls.Ⴐ = new Label();
			lblMacdShortCycle = new Label();
			viewControls.Ⴜ = new Label();
			viewControls.ႠႥ = new Label();
			lblNumBars = new Label();
			viewControls.ႳႭ = new IntegerInput();
			viewControls.ႳႣ = new IntegerInput();
			intSineWavePeriod = new IntegerInput();
			viewControls.ႳႷ = new IntegerInput();
			viewControls.ႳႰ = new IntegerInput();
			intMacdLongCycle = new IntegerInput();
			intMacdSignal = new IntegerInput();
			tabParameters = new SuperTabItem();
			btnDefaults = new ButtonX();
			btnCancel = new ButtonX();
			viewControls.Ⴍ = new ButtonX();
			panelMain = new PanelEx();
			sliderCrosshairAlpha = new DevComponents.DotNetBar.Controls.Slider();
			tableLayoutMain.SuspendLayout();
			((ISupportInitialize)superTabControl).BeginInit();
			superTabControl.SuspendLayout();
			viewControls.ႠႠ.SuspendLayout();
			panelColors.SuspendLayout();
			viewControls.Ⴅ.SuspendLayout();
			viewControls.ႠႤ.SuspendLayout();
			panelParameters.SuspendLayout();
			viewControls.Ⴗ.SuspendLayout();
			((ISupportInitialize)viewControls.ႳႭ).BeginInit();
			((ISupportInitialize)viewControls.ႳႣ).BeginInit();
			((ISupportInitialize)intSineWavePeriod).BeginInit();
			((ISupportInitialize)viewControls.ႳႷ).BeginInit();
			((ISupportInitialize)viewControls.ႳႰ).BeginInit();
			((ISupportInitialize)intMacdLongCycle).BeginInit();
			((ISupportInitialize)intMacdSignal).BeginInit();
			panelMain.SuspendLayout();
			SuspendLayout();
			tableLayoutMain.BackColor = Color.Transparent;
			resources.ApplyResources(tableLayoutMain, lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(1, null, 413882034));
			tableLayoutMain.Controls.Add(superTabControl, 0, 0);
			tableLayoutMain.Controls.Add(btnDefaults, 1, 3);
			tableLayoutMain.Controls.Add(btnCancel, 4, 3);
			tableLayoutMain.Controls.Add(viewControls.Ⴍ, 3, 3);
			tableLayoutMain.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(1, null, 413882034);
			superTabControl.CloseButtonOnTabsAlwaysDisplayed = false;
			tableLayoutMain.SetColumnSpan(superTabControl, 6);
			superTabControl.ControlBox.CloseBox.Name = lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴃ('\u009D', null, 427993398, 0);
			superTabControl.ControlBox.MenuBox.Name = lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴃ('\u0099', null, 427993398, 0);
			superTabControl.ControlBox.Name = lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴃ('ù', null, 427993406, 8);
			superTabControl.ControlBox.SubItems.AddRange(new BaseItem[]
			{
				superTabControl.ControlBox.MenuBox,
				superTabControl.ControlBox.CloseBox
			});
			superTabControl.Controls.Add(viewControls.ႠႠ);
			superTabControl.Controls.Add(viewControls.ႠႤ);
			resources.ApplyResources(superTabControl, MainRibbonForm.ReadTableString('¾', 1958736062, 6));
			superTabControl.Name = MainRibbonForm.ReadTableString('\u0099', 1958736057, 1);
			superTabControl.ReorderTabsEnabled = true;
			tableLayoutMain.SetRowSpan(superTabControl, 2);
			superTabControl.SelectedTabIndex = 0;
			superTabControl.TabLayoutType = eSuperTabLayoutType.MultiLine;
			superTabControl.Tabs.AddRange(new BaseItem[]
			{
				viewControls.ႠႳ,
				tabParameters
			});
			superTabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
			viewControls.ႠႠ.Controls.Add(panelColors);
			resources.ApplyResources(viewControls.ႠႠ, ResourceKeyFactory.ႨႣ(4, 'Ê', typeof(SpreadPairsView), 2017122756));
			viewControls.ႠႠ.Name = ResourceKeyFactory.ႨႣ(6, 'z', typeof(CointegrationResultForm.FilterListContext), 2017122758);
			viewControls.ႠႠ.TabItem = viewControls.ႠႳ;
			panelColors.CanvasColor = SystemColors.Control;
			panelColors.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelColors.Controls.Add(viewControls.Ⴅ);
			panelColors.DisabledBackColor = Color.Empty;
			resources.ApplyResources(panelColors, ResourceKeyFactory.ႨႣ(1, '.', typeof(InfoForm), 2017122349));
			panelColors.Name = ResourceKeyFactory.ႨႣ(7, '$', typeof(lorriTix.ctlCointegrationResult.ႥႥႭ), 2017122347);
			panelColors.Style.Alignment = StringAlignment.Center;
			panelColors.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelColors.Style.Border = eBorderType.SingleLine;
			panelColors.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelColors.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelColors.Style.GradientAngle = 90;
			viewControls.Ⴅ.BackColor = Color.Transparent;
			resources.ApplyResources(viewControls.Ⴅ, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955589, 6, 4));
			viewControls.Ⴅ.Controls.Add(viewControls.Ⴀ, 1, 2);
			viewControls.Ⴅ.Controls.Add(lblBackgroundBottom, 4, 2);
			viewControls.Ⴅ.Controls.Add(lblAreaTop, 1, 3);
			viewControls.Ⴅ.Controls.Add(lblAreaBottom, 4, 3);
			viewControls.Ⴅ.Controls.Add(lblForeground, 1, 4);
			viewControls.Ⴅ.Controls.Add(viewControls.Ⴓ, 1, 5);
			viewControls.Ⴅ.Controls.Add(viewControls.Ⴄ, 4, 5);
			viewControls.Ⴅ.Controls.Add(lblSymbol0, 1, 6);
			viewControls.Ⴅ.Controls.Add(viewControls.Ⴈ, 4, 6);
			viewControls.Ⴅ.Controls.Add(lblPoints, 1, 7);
			viewControls.Ⴅ.Controls.Add(lblCriticalLevel, 4, 7);
			viewControls.Ⴅ.Controls.Add(lblUpLevel, 1, 8);
			viewControls.Ⴅ.Controls.Add(lblDownLevel, 4, 8);
			viewControls.Ⴅ.Controls.Add(viewControls.Ⴃ, 1, 9);
			viewControls.Ⴅ.Controls.Add(viewControls.ႠႨ, 2, 2);
			viewControls.Ⴅ.Controls.Add(viewControls.ႠႭ, 5, 2);
			viewControls.Ⴅ.Controls.Add(cpAreaTop, 2, 3);
			viewControls.Ⴅ.Controls.Add(viewControls.ႠႣ, 5, 3);
			viewControls.Ⴅ.Controls.Add(viewControls.ႠႷ, 2, 4);
			viewControls.Ⴅ.Controls.Add(viewControls.ႠႰ, 2, 5);
			viewControls.Ⴅ.Controls.Add(viewControls.ႠႼ, 5, 5);
			viewControls.Ⴅ.Controls.Add(cpSymbol0, 2, 6);
			viewControls.Ⴅ.Controls.Add(viewControls.ႳႥ, 5, 6);
			viewControls.Ⴅ.Controls.Add(viewControls.ႳႠ, 2, 7);
			viewControls.Ⴅ.Controls.Add(viewControls.ႳႳ, 5, 7);
			viewControls.Ⴅ.Controls.Add(cpUpLevel, 2, 8);
			viewControls.Ⴅ.Controls.Add(viewControls.ႳႤ, 5, 8);
			viewControls.Ⴅ.Controls.Add(viewControls.ႳႨ, 2, 9);
			viewControls.Ⴅ.Controls.Add(viewControls.ႳႼ, 4, 4);
			viewControls.Ⴅ.Controls.Add(cpDisabledText, 5, 4);
			viewControls.Ⴅ.Controls.Add(viewControls.ႤႥ, 4, 9);
			viewControls.Ⴅ.Controls.Add(cpCrosshairArea, 5, 9);
			viewControls.Ⴅ.Controls.Add(lblColorHeader, 2, 1);
			viewControls.Ⴅ.Controls.Add(viewControls.ႤႠ, 3, 1);
			viewControls.Ⴅ.Controls.Add(viewControls.ႤႳ, 5, 1);
			viewControls.Ⴅ.Controls.Add(lblOpacityHeader, 6, 1);
			viewControls.Ⴅ.Controls.Add(sliderCrosshairAlpha, 6, 9);
			viewControls.Ⴅ.Name = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955593, 31, 8);
			resources.ApplyResources(viewControls.Ⴀ, MainRibbonForm.ReadTableString('\u001B', 1958736334, 1));
			viewControls.Ⴀ.Name = MainRibbonForm.ReadTableString('Å', 1958736331, 4);
			resources.ApplyResources(lblBackgroundBottom, ResourceKeyFactory.ႨႣ(3, '\u000F', typeof(lorriTix.ctlCointegrationResult.ႥႥႨ), 2017122623));
			lblBackgroundBottom.Name = ResourceKeyFactory.ႨႣ(1, '\u0081', typeof(lorriTix.Resources.Forms.FrmRealMarketSettings), 2017122621);
			resources.ApplyResources(lblAreaTop, lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906702, 3));
			lblAreaTop.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906700, 1);
			resources.ApplyResources(lblAreaBottom, lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996903, 6));
			lblAreaBottom.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996896, 1);
			resources.ApplyResources(lblForeground, lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807159, null, 8));
			lblForeground.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807162, null, 5);
			resources.ApplyResources(viewControls.Ⴓ, lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(5, null, 413882225));
			viewControls.Ⴓ.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(2, null, 413882230);
			resources.ApplyResources(viewControls.Ⴄ, lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(6, null, 413882336));
			viewControls.Ⴄ.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(3, null, 413882341);
			resources.ApplyResources(lblSymbol0, ResourceKeyFactory.ႨႣ(0, '\u0016', typeof(lorriTix.Resources.Forms.frmNotifyOutOfMemory), 2017122801));
			lblSymbol0.Name = ResourceKeyFactory.ႨႣ(4, 'õ', typeof(CointegrationMonitorPanel.PairRefreshClosure), 2017122805);
			resources.ApplyResources(viewControls.Ⴈ, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955643, 9, 3));
			viewControls.Ⴈ.Name = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955632, 23, 8);
			resources.ApplyResources(lblPoints, lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618352, null, 1));
			lblPoints.Name = lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618358, null, 7);
			resources.ApplyResources(lblCriticalLevel, MainRibbonForm.ReadTableString('æ', 1958736223, 5));
			lblCriticalLevel.Name = MainRibbonForm.ReadTableString('\u009E', 1958736220, 6);
			resources.ApplyResources(lblUpLevel, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955639, 13, 2));
			lblUpLevel.Name = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955639, 14, 2);
			resources.ApplyResources(lblDownLevel, lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(4, null, 1851837636, '\u0099'));
			lblDownLevel.Name = lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(2, null, 1851837634, 'Þ');
			resources.ApplyResources(viewControls.Ⴃ, lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(0, null, 1851838060, 'ö'));
			viewControls.Ⴃ.Name = lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(3, null, 1851838063, 'Ã');
			viewControls.ႠႨ.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(viewControls.ႠႨ, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955853, 15, 7));
			viewControls.ႠႨ.Image = (Image)resources.GetObject(lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842806999, null, 6));
			viewControls.ႠႨ.Name = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955851, 15, 1);
			viewControls.ႠႨ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			viewControls.ႠႨ.Style = eDotNetBarStyle.StyleManagerControlled;
			viewControls.ႠႭ.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(viewControls.ႠႭ, lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618598, null, 4));
			viewControls.ႠႭ.Image = (Image)resources.GetObject(MainRibbonForm.ReadTableString('\u001D', 1958735951, 8));
			viewControls.ႠႭ.Name = lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618598, null, 4);
			viewControls.ႠႭ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			viewControls.ႠႭ.Style = eDotNetBarStyle.StyleManagerControlled;
			cpAreaTop.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(cpAreaTop, lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906813, 8));
			cpAreaTop.Image = (Image)resources.GetObject(MainRibbonForm.ReadTableString('\u008A', 1958735963, 7));
			cpAreaTop.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906800, 5);
			cpAreaTop.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			cpAreaTop.Style = eDotNetBarStyle.StyleManagerControlled;
			viewControls.ႠႣ.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(viewControls.ႠႣ, MainRibbonForm.ReadTableString('6', 1958736227, 8));
			viewControls.ႠႣ.Image = (Image)resources.GetObject(MainRibbonForm.ReadTableString('v', 1958735959, 6));
			viewControls.ႠႣ.Name = MainRibbonForm.ReadTableString('~', 1958736238, 5);
			viewControls.ႠႣ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			viewControls.ႠႣ.Style = eDotNetBarStyle.StyleManagerControlled;
			viewControls.ႠႷ.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(viewControls.ႠႷ, lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(7, null, 413881977));
			viewControls.ႠႷ.Image = (Image)resources.GetObject(lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴃ('T', null, 427993331, 3));
			viewControls.ႠႷ.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(3, null, 413881981);
			viewControls.ႠႷ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			viewControls.ႠႷ.Style = eDotNetBarStyle.StyleManagerControlled;
			viewControls.ႠႰ.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(viewControls.ႠႰ, lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807281, null, 1));
			viewControls.ႠႰ.Image = (Image)resources.GetObject(lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(0, null, 413882044));
			viewControls.ႠႰ.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807282, null, 2);
			viewControls.ႠႰ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			viewControls.ႠႰ.Style = eDotNetBarStyle.StyleManagerControlled;
			viewControls.ႠႼ.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(viewControls.ႠႼ, lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996954, 8));
			viewControls.ႠႼ.Image = (Image)resources.GetObject(lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(3, null, 1851838052, 'Ù'));
			viewControls.ႠႼ.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996948, 6);
			viewControls.ႠႼ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			viewControls.ႠႼ.Style = eDotNetBarStyle.StyleManagerControlled;
			cpSymbol0.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(cpSymbol0, lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906572, 4));
			cpSymbol0.Image = (Image)resources.GetObject(lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(8, null, 1851838100, 'd'));
			cpSymbol0.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906574, 6);
			cpSymbol0.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			cpSymbol0.Style = eDotNetBarStyle.StyleManagerControlled;
			viewControls.ႳႥ.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(viewControls.ႳႥ, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955610, 16, 4));
			viewControls.ႳႥ.Image = (Image)resources.GetObject(lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(0, null, 1851838089, 'ö'));
			viewControls.ႳႥ.Name = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955613, 4, 3);
			viewControls.ႳႥ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			viewControls.ႳႥ.Style = eDotNetBarStyle.StyleManagerControlled;
			viewControls.ႳႠ.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(viewControls.ႳႠ, lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906580, 8));
			viewControls.ႳႠ.Image = (Image)resources.GetObject(lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842806979, null, 5));
			viewControls.ႳႠ.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906588, 0);
			viewControls.ႳႠ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			viewControls.ႳႠ.Style = eDotNetBarStyle.StyleManagerControlled;
			viewControls.ႳႳ.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(viewControls.ႳႳ, lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906576, 3));
			viewControls.ႳႳ.Image = (Image)resources.GetObject(MainRibbonForm.ReadTableString('²', 1958735971, 5));
			viewControls.ႳႳ.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906580, 7);
			viewControls.ႳႳ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			viewControls.ႳႳ.Style = eDotNetBarStyle.StyleManagerControlled;
			cpUpLevel.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(cpUpLevel, lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(4, null, 1851837715, 'c'));
			cpUpLevel.Image = (Image)resources.GetObject(MainRibbonForm.ReadTableString('g', 1958735999, 4));
			cpUpLevel.Name = lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(4, null, 1851837715, 'w');
			cpUpLevel.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			cpUpLevel.Style = eDotNetBarStyle.StyleManagerControlled;
			viewControls.ႳႤ.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(viewControls.ႳႤ, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955726, 11, 5));
			viewControls.ႳႤ.Image = (Image)resources.GetObject(MainRibbonForm.ReadTableString('\u001E', 1958735988, 4));
			viewControls.ႳႤ.Name = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955727, 4, 4);
			viewControls.ႳႤ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			viewControls.ႳႤ.Style = eDotNetBarStyle.StyleManagerControlled;
			viewControls.ႳႨ.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(viewControls.ႳႨ, lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618471, null, 1));
			viewControls.ႳႨ.Image = (Image)resources.GetObject(lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴃ('\u0085', null, 427993342, 5));
			viewControls.ႳႨ.Name = lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618468, null, 2);
			viewControls.ႳႨ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			viewControls.ႳႨ.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(viewControls.ႳႼ, lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842806886, null, 6));
			viewControls.ႳႼ.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842806884, null, 4);
			cpDisabledText.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(cpDisabledText, lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴃ('&', null, 427993100, 7));
			cpDisabledText.Image = (Image)resources.GetObject(lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842806979, null, 8));
			cpDisabledText.Name = lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴃ('µ', null, 427993103, 4);
			cpDisabledText.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			cpDisabledText.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(viewControls.ႤႥ, lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618582, null, 6));
			viewControls.ႤႥ.Name = lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618580, null, 4);
			cpCrosshairArea.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(cpCrosshairArea, lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(1, null, 413881961));
			cpCrosshairArea.Image = (Image)resources.GetObject(lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴃ('é', null, 427993317, 3));
			cpCrosshairArea.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(6, null, 413881966);
			cpCrosshairArea.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			cpCrosshairArea.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(lblColorHeader, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955866, 0, 1));
			lblColorHeader.Name = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955870, 11, 5);
			resources.ApplyResources(viewControls.ႤႠ, lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(4, null, 413881991));
			viewControls.ႤႠ.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(3, null, 413881984);
			resources.ApplyResources(viewControls.ႤႳ, lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842806998, null, 0));
			viewControls.ႤႳ.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842806997, null, 3);
			resources.ApplyResources(lblOpacityHeader, lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906909, 2));
			lblOpacityHeader.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906903, 8);
			viewControls.ႠႳ.AttachedControl = viewControls.ႠႠ;
			viewControls.ႠႳ.GlobalItem = false;
			viewControls.ႠႳ.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807604, null, 4);
			viewControls.ႠႳ.PredefinedColor = eTabItemColor.Silver;
			resources.ApplyResources(viewControls.ႠႳ, lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842806882, null, 7));
			viewControls.ႠႤ.Controls.Add(panelParameters);
			resources.ApplyResources(viewControls.ႠႤ, MainRibbonForm.ReadTableString('ê', 1958736067, 2));
			viewControls.ႠႤ.Name = MainRibbonForm.ReadTableString('|', 1958736066, 3);
			viewControls.ႠႤ.TabItem = tabParameters;
			panelParameters.CanvasColor = SystemColors.Control;
			panelParameters.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelParameters.Controls.Add(viewControls.Ⴗ);
			panelParameters.DisabledBackColor = Color.Empty;
			resources.ApplyResources(panelParameters, MainRibbonForm.ReadTableString('0', 1958736183, 7));
			panelParameters.Name = MainRibbonForm.ReadTableString('k', 1958736180, 4);
			panelParameters.Style.Alignment = StringAlignment.Center;
			panelParameters.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelParameters.Style.Border = eBorderType.SingleLine;
			panelParameters.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelParameters.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelParameters.Style.GradientAngle = 90;
			viewControls.Ⴗ.BackColor = Color.Transparent;
			resources.ApplyResources(viewControls.Ⴗ, ResourceKeyFactory.ႨႣ(3, 'U', typeof(CointegrationGridPanel.ColumnKey), 2017122482));
			viewControls.Ⴗ.Controls.Add(lblRSquaredPeriod, 1, 2);
			viewControls.Ⴗ.Controls.Add(lblSineWavePeriod, 1, 3);
			viewControls.Ⴗ.Controls.Add(viewControls.Ⴐ, 1, 4);
			viewControls.Ⴗ.Controls.Add(lblMacdShortCycle, 1, 5);
			viewControls.Ⴗ.Controls.Add(viewControls.Ⴜ, 1, 6);
			viewControls.Ⴗ.Controls.Add(viewControls.ႠႥ, 1, 7);
			viewControls.Ⴗ.Controls.Add(lblNumBars, 1, 1);
			viewControls.Ⴗ.Controls.Add(viewControls.ႳႭ, 2, 1);
			viewControls.Ⴗ.Controls.Add(viewControls.ႳႣ, 2, 2);
			viewControls.Ⴗ.Controls.Add(intSineWavePeriod, 2, 3);
			viewControls.Ⴗ.Controls.Add(viewControls.ႳႷ, 2, 4);
			viewControls.Ⴗ.Controls.Add(viewControls.ႳႰ, 2, 5);
			viewControls.Ⴗ.Controls.Add(intMacdLongCycle, 2, 6);
			viewControls.Ⴗ.Controls.Add(intMacdSignal, 2, 7);
			viewControls.Ⴗ.Name = ResourceKeyFactory.ႨႣ(7, '\u008C', typeof(CointegrationGridPanel), 2017122486);
			resources.ApplyResources(lblRSquaredPeriod, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955733, 21, 0));
			lblRSquaredPeriod.Name = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955731, 28, 6);
			resources.ApplyResources(lblSineWavePeriod, lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906896, 2));
			lblSineWavePeriod.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906899, 1);
			resources.ApplyResources(viewControls.Ⴐ, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955741, 20, 5));
			viewControls.Ⴐ.Name = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955738, 3, 2);
			resources.ApplyResources(lblMacdShortCycle, lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996335, 8));
			lblMacdShortCycle.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996320, 7);
			resources.ApplyResources(viewControls.Ⴜ, lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618601, null, 6));
			viewControls.Ⴜ.Name = lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618605, null, 2);
			resources.ApplyResources(viewControls.ႠႥ, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955739, 28, 4));
			viewControls.ႠႥ.Name = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955739, 17, 4);
			resources.ApplyResources(lblNumBars, lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996320, 2));
			lblNumBars.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996320, 2);
			viewControls.ႳႭ.BackgroundStyle.Class = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807585, null, 5);
			viewControls.ႳႭ.BackgroundStyle.CornerType = eCornerType.Square;
			viewControls.ႳႭ.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(viewControls.ႳႭ, lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(5, null, 1851837875, 'T'));
			viewControls.ႳႭ.MinValue = 50;
			viewControls.ႳႭ.Name = lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(2, null, 1851837876, '¬');
			viewControls.ႳႭ.ShowUpDown = true;
			viewControls.ႳႭ.Value = 50;
			viewControls.ႳႭ.ValueChangedTrigger = eTriggerType.Update;
			viewControls.ႳႣ.BackgroundStyle.Class = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807588, null, 0);
			viewControls.ႳႣ.BackgroundStyle.CornerType = eCornerType.Square;
			viewControls.ႳႣ.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(viewControls.ႳႣ, lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618479, null, 7));
			viewControls.ႳႣ.MaxValue = 250;
			viewControls.ႳႣ.MinValue = 2;
			viewControls.ႳႣ.Name = lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618476, null, 4);
			viewControls.ႳႣ.ShowUpDown = true;
			viewControls.ႳႣ.Value = 2;
			viewControls.ႳႣ.ValueChangedTrigger = eTriggerType.Update;
			intSineWavePeriod.BackgroundStyle.Class = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807591, null, 3);
			intSineWavePeriod.BackgroundStyle.CornerType = eCornerType.Square;
			intSineWavePeriod.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(intSineWavePeriod, MainRibbonForm.ReadTableString('\'', 1958736076, 7));
			intSineWavePeriod.MaxValue = 250;
			intSineWavePeriod.MinValue = 2;
			intSineWavePeriod.Name = MainRibbonForm.ReadTableString('Ì', 1958736076, 7);
			intSineWavePeriod.ShowUpDown = true;
			intSineWavePeriod.Value = 2;
			intSineWavePeriod.ValueChangedTrigger = eTriggerType.Update;
			viewControls.ႳႷ.BackgroundStyle.Class = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807585, null, 5);
			viewControls.ႳႷ.BackgroundStyle.CornerType = eCornerType.Square;
			viewControls.ႳႷ.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(viewControls.ႳႷ, lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(2, null, 413881975));
			viewControls.ႳႷ.MaxValue = 250;
			viewControls.ႳႷ.MinValue = 2;
			viewControls.ႳႷ.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(3, null, 413881974);
			viewControls.ႳႷ.ShowUpDown = true;
			viewControls.ႳႷ.Value = 2;
			viewControls.ႳႷ.ValueChangedTrigger = eTriggerType.Update;
			viewControls.ႳႰ.BackgroundStyle.Class = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807585, null, 5);
			viewControls.ႳႰ.BackgroundStyle.CornerType = eCornerType.Square;
			viewControls.ႳႰ.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(viewControls.ႳႰ, lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842806908, null, 3));
			viewControls.ႳႰ.MaxValue = 250;
			viewControls.ႳႰ.MinValue = 2;
			viewControls.ႳႰ.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842806906, null, 5);
			viewControls.ႳႰ.ShowUpDown = true;
			viewControls.ႳႰ.Value = 2;
			viewControls.ႳႰ.ValueChangedTrigger = eTriggerType.Update;
			intMacdLongCycle.BackgroundStyle.Class = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807591, null, 3);
			intMacdLongCycle.BackgroundStyle.CornerType = eCornerType.Square;
			intMacdLongCycle.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(intMacdLongCycle, ResourceKeyFactory.ႨႣ(1, '«', typeof(lorriTix.Resources.Forms.FrmRealMarketSettings), 2017122364));
			intMacdLongCycle.MaxValue = 250;
			intMacdLongCycle.MinValue = 2;
			intMacdLongCycle.Name = ResourceKeyFactory.ႨႣ(2, '\u0083', typeof(lorriTix.QQResult), 2017122367);
			intMacdLongCycle.ShowUpDown = true;
			intMacdLongCycle.Value = 2;
			intMacdLongCycle.ValueChangedTrigger = eTriggerType.Update;
			intMacdSignal.BackgroundStyle.Class = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807584, null, 4);
			intMacdSignal.BackgroundStyle.CornerType = eCornerType.Square;
			intMacdSignal.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(intMacdSignal, lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996553, 2));
			intMacdSignal.MaxValue = 250;
			intMacdSignal.MinValue = 2;
			intMacdSignal.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996547, 8);
			intMacdSignal.ShowUpDown = true;
			intMacdSignal.Value = 2;
			intMacdSignal.ValueChangedTrigger = eTriggerType.Update;
			tabParameters.AttachedControl = viewControls.ႠႤ;
			tabParameters.GlobalItem = false;
			tabParameters.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906925, 4);
			tabParameters.PredefinedColor = eTabItemColor.Teal;
			resources.ApplyResources(tabParameters, ResourceKeyFactory.ႨႣ(7, 'O', typeof(lorriTix.TFilterElementList), 2017122365));
			btnDefaults.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(btnDefaults, MainRibbonForm.ReadTableString('2', 1958736209, 1));
			btnDefaults.Name = MainRibbonForm.ReadTableString('X', 1958736211, 3);
			btnDefaults.Style = eDotNetBarStyle.StyleManagerControlled;
			btnDefaults.Click += btnDefaults_Click;
			btnCancel.AccessibleRole = AccessibleRole.PushButton;
			btnCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(btnCancel, lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(4, null, 413882343));
			btnCancel.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(2, null, 413882337);
			btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
			viewControls.Ⴍ.AccessibleRole = AccessibleRole.PushButton;
			viewControls.Ⴍ.DialogResult = DialogResult.OK;
			resources.ApplyResources(viewControls.Ⴍ, MainRibbonForm.ReadTableString('L', 1958736215, 2));
			viewControls.Ⴍ.Name = MainRibbonForm.ReadTableString('H', 1958736212, 1);
			viewControls.Ⴍ.Style = eDotNetBarStyle.StyleManagerControlled;
			viewControls.Ⴍ.Click += btnOk_Click;
			panelMain.CanvasColor = SystemColors.Control;
			panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelMain.Controls.Add(tableLayoutMain);
			panelMain.DisabledBackColor = Color.Empty;
			resources.ApplyResources(panelMain, lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996798, 3));
			panelMain.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996789, 8);
			panelMain.Style.Alignment = StringAlignment.Center;
			panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelMain.Style.Border = eBorderType.SingleLine;
			panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelMain.Style.GradientAngle = 90;
			sliderCrosshairAlpha.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(sliderCrosshairAlpha, lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(1, null, 1851837874, 'û'));
			sliderCrosshairAlpha.LabelVisible = false;
			sliderCrosshairAlpha.Maximum = 255;
			sliderCrosshairAlpha.Name = lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(0, null, 1851837875, 'ë');
			sliderCrosshairAlpha.Step = 16;
			sliderCrosshairAlpha.Style = eDotNetBarStyle.StyleManagerControlled;
			sliderCrosshairAlpha.Value = 0;
			AutoScaleMode = AutoScaleMode.None;
			resources.ApplyResources(this, lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(0, null, 413882224));
			Controls.Add(panelMain);
			DoubleBuffered = true;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996331, 2);
			Shown += SpreadViewForm_Shown;
			tableLayoutMain.ResumeLayout(false);
			((ISupportInitialize)superTabControl).EndInit();
			superTabControl.ResumeLayout(false);
			viewControls.ႠႠ.ResumeLayout(false);
			panelColors.ResumeLayout(false);
			viewControls.Ⴅ.ResumeLayout(false);
			viewControls.Ⴅ.PerformLayout();
			viewControls.ႠႤ.ResumeLayout(false);
			panelParameters.ResumeLayout(false);
			viewControls.Ⴗ.ResumeLayout(false);
			viewControls.Ⴗ.PerformLayout();
			((ISupportInitialize)viewControls.ႳႭ).EndInit();
			((ISupportInitialize)viewControls.ႳႣ).EndInit();
			((ISupportInitialize)intSineWavePeriod).EndInit();
			((ISupportInitialize)viewControls.ႳႷ).EndInit();
			((ISupportInitialize)viewControls.ႳႰ).EndInit();
			((ISupportInitialize)intMacdLongCycle).EndInit();
			((ISupportInitialize)intMacdSignal).EndInit();
			panelMain.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Returns SelectedTabIndex; the two trailing numeric arguments are ignored, as they are in
		/// each wrapper below.
		/// </summary>
		internal static int GetSelectedTabIndex<T0>(T0 c, short e, int p) where T0 : SuperTabControl
		{
			return c.SelectedTabIndex;
		}

		/// <summary>
		/// Appends all of the given items to the collection in array order.
		/// </summary>
		internal static void AddItems<T0>(T0 c, BaseItem[] e, char p, int t) where T0 : SubItemsCollection
		{
			c.AddRange(e);
		}

		internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetGridPanel<T0>(T0 c, int e, short p) where T0 : DevComponents.DotNetBar.SuperGrid.GridEventArgs
		{
			return c.GridPanel;
		}

		/// <summary>
		/// Returns null when Header is not a GridHeader, because of the as cast.
		/// </summary>
		internal static DevComponents.DotNetBar.SuperGrid.GridHeader GetGridHeader<T0>(T0 c, char e, short p) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			return c.Header as DevComponents.DotNetBar.SuperGrid.GridHeader;
		}

		internal static ElementStyle GetTitleStyle<T0>(T0 c, short e, int p) where T0 : RibbonBar
		{
			return c.TitleStyle;
		}

		internal static void SetSelectedColorImageRectangle<T0>(T0 c, Rectangle e, int p, int t) where T0 : ColorPickerButton
		{
			c.SelectedColorImageRectangle = e;
		}

		/// <summary>
		/// Returns the sum as a new value and leaves c unchanged; TimeSpan.Add throws
		/// OverflowException when the result is out of range.
		/// </summary>
		internal static TimeSpan AddTimeSpan(ref TimeSpan c, TimeSpan e, int p, int t)
		{
			return c.Add(e);
		}

		internal static int GetControlWidth<T0>(T0 c, short e, int p) where T0 : Control
		{
			return c.Width;
		}

		internal static System.Windows.Forms.DataVisualization.Charting.LegendItemsCollection GetLegendItems<T0>(T0 c, int e, int p) where T0 : System.Windows.Forms.DataVisualization.Charting.CustomizeLegendEventArgs
		{
			return c.LegendItems;
		}

		/// <summary>
		/// Plain holder whose fields stay at 0, false and null until whoever creates it assigns
		/// them; the constructor sets nothing.
		/// </summary>
		internal sealed class ExportOptions
		{
			internal double LowerBound;

			internal double UpperBound;

			internal bool Enabled;

			internal IContainer Components;

			internal SaveFileDialog SaveDialog;

			internal ExportOptions()
			{
			}
		}
	}
}
