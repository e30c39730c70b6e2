/*
 * Edits the chart colours and transparency values for each Greek, and moves them between on-screen
 * widgets and a PortfolioViewGreeksSettings object. The constructor first builds the widget set
 * and lays it out. It then copies the settings into the widgets through LoadValues, and only after
 * that attaches the input change handlers. A caller later invokes SaveValuesToSettings to write
 * the widget values back into the same settings object. The widgets are split between private
 * fields and a shared ColorPickerSet holder, which must exist before layout runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using galdaLio.Portfolio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;

namespace PortfolioCharts;

/// <summary>
/// A UserControl that holds a bordered panel with a table of labels, colour pickers and four
/// transparency inputs.
/// </summary>
internal sealed class GreeksSettingsControl : UserControl
{
	/// <summary>
	/// The settings object is edited in place. Dispose sets it to null, after which LoadValues and
	/// SaveValuesToSettings return without doing anything.
	/// </summary>
	protected PortfolioViewGreeksSettings GreeksSettings;

	private beeTableLayoutPanel tableLayout;

	private Label backgroundTopLabel;

	private Label gridLabel;

	private Label thetaLabel;

	private Label rhoLabel;

	private PanelEx mainPanel;

	private ColorPickerButton backgroundTopColorPicker;

	private ColorPickerButton gridLineColorPicker;

	private ColorPickerButton vegaColorPicker;

	/// <summary>
	/// This and the other three IntegerInputs are limited to 0..255 by InitializeComponent and
	/// start at 255 until LoadValues overwrites them.
	/// </summary>
	private IntegerInput deltaTransparencyInput;

	private IntegerInput thetaTransparencyInput;

	private IntegerInput rhoTransparencyInput;

	/// <summary>
	/// Holds the remaining labels, most of the colour pickers and the vega transparency input
	/// (precisionInput). InitializeComponent fills its fields, and LoadValues and
	/// SaveValuesToSettings read them.
	/// </summary>
	private PortfolioView.ColorPickerSet controls;

	public GreeksSettingsControl(PortfolioViewGreeksSettings settings)
	{
		// This must come before InitializeComponent, which assigns into the fields of this holder
		// and would throw a NullReferenceException if it were null.
		controls = new PortfolioView.ColorPickerSet();
		InitializeComponent();
		GreeksSettings = settings;
		// This runs after InitializeComponent because the pickers and inputs it writes to must
		// already exist.
		LoadValues();
		ctlGreeksHistogram.ႨႼ<NumericInputBase>(deltaTransparencyInput, eTriggerType.Immediate, 994, 1023);
		DateHelper.ႷႳ<EventHandler, NumericInputBase>(deltaTransparencyInput, delegate
		{
			BindingHelper.ႤႭ<VisualControlBase>(deltaTransparencyInput, 399, 435);
		}, 839, 806);
		ctlGreeksHistogram.ႨႼ<NumericInputBase>(thetaTransparencyInput, eTriggerType.Immediate, 453, 472);
		DateHelper.ႷႳ<EventHandler, NumericInputBase>(thetaTransparencyInput, delegate
		{
			BindingHelper.ႤႭ<VisualControlBase>(thetaTransparencyInput, 3, 63);
		}, 388, 485);
		ctlGreeksHistogram.ႨႼ<NumericInputBase>(controls.precisionInput, eTriggerType.Immediate, 933, 952);
		controls.precisionInput.ValueChanged += delegate
		{
			BindingHelper.ႤႭ<VisualControlBase>(controls.precisionInput, 943, 915);
		};
		// The trigger and handler are attached only after LoadValues, so writing the stored rho
		// value does not run the handler.
		rhoTransparencyInput.ValueChangedTrigger = eTriggerType.Immediate;
		rhoTransparencyInput.ValueChanged += delegate
		{
			BindingHelper.ႤႭ<VisualControlBase>(rhoTransparencyInput, 883, 847);
		};
	}

	/// <summary>
	/// The static constructor runs once, before the first instance is created or any static member
	/// is used.
	/// </summary>
	[SecuritySafeCritical]
	static GreeksSettingsControl()
	{
		BloombergCurrencyForm.EnsureResourceResolver();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// The null check plus the reset lets Dispose be called more than once without
			// disposing the container twice.
			if (controls.components != null)
			{
				controls.components.Dispose();
				controls.components = null;
			}
			GreeksSettings = null;
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Copies the stored values into the widgets, field by field. The pairings are not all obvious
	/// from the names: ThetaColor goes to textColorPicker, RhoColor to borderColorPicker, and
	/// VegaTransparency to precisionInput. SaveValuesToSettings must keep exactly the same
	/// pairings, or values will move between Greeks on each save.
	/// </summary>
	private void LoadValues()
	{
		if (GreeksSettings == null)
		{
			return;
		}
		RenameDialog.SetSelectedColor<ColorPickerButton>(backgroundTopColorPicker, HedgeHistoryChartPart.GetBackgroundTopColor<PortfolioViewGreeksSettings>(GreeksSettings, 44, 118), 229, '±');
		RenameDialog.SetSelectedColor<ColorPickerButton>(controls.upColorPicker, BloombergCurrencyForm.GetBackgroundBottomColor<PortfolioViewGreeksSettings>(GreeksSettings, 'Ï', 164), 239, '»');
		RenameDialog.SetSelectedColor<ColorPickerButton>(controls.downColorPicker, IxroLio.Portfolio.Properties.Resources.ႤႭ<PortfolioViewGreeksSettings>(GreeksSettings, 602, 525), 972, 'Θ');
		RenameDialog.SetSelectedColor<ColorPickerButton>(gridLineColorPicker, PortfolioSettingsPanel2.GetGridColor<PortfolioViewGreeksSettings>(GreeksSettings, 103, 117), 491, 'ƿ');
		RenameDialog.SetSelectedColor<ColorPickerButton>(controls.zeroColorPicker, ControlTextResources.ႤႷ<PortfolioViewGreeksSettings>(GreeksSettings, 'ȷ', 612), 188, 'è');
		RenameDialog.SetSelectedColor<ColorPickerButton>(controls.gridColorPicker, ctlStrategiesQuickAlerts.ႥႭ<PortfolioViewGreeksSettings>(GreeksSettings, 702, 718), 254, 'ª');
		RenameDialog.SetSelectedColor<ColorPickerButton>(controls.lineColorPicker, ControlTextResources.ႤႷ<PortfolioViewGreeksSettings>(GreeksSettings, 'Ö', 130), 996, 'ΰ');
		RenameDialog.SetSelectedColor<ColorPickerButton>(controls.fillColorPicker, PortfolioChartControl3.GetDeltaColor<PortfolioViewGreeksSettings>(GreeksSettings, '&', 'J'), 588, 'Ș');
		controls.textColorPicker.SelectedColor = GreeksSettings.ThetaColor;
		vegaColorPicker.SelectedColor = GreeksSettings.VegaColor;
		controls.borderColorPicker.SelectedColor = GreeksSettings.RhoColor;
		deltaTransparencyInput.Value = GreeksSettings.DeltaTransparency;
		thetaTransparencyInput.Value = GreeksSettings.ThetaTransparency;
		controls.precisionInput.Value = GreeksSettings.VegaTransparency;
		rhoTransparencyInput.Value = GreeksSettings.RhoTransparency;
	}

	public void SaveValuesToSettings()
	{
		if (GreeksSettings == null)
		{
			return;
		}
		SecurityBuilder.SetBackgroundColor<PortfolioViewGreeksSettings>(GreeksSettings, ChartStripLineStyles.ႣႥ<ColorPickerButton>(backgroundTopColorPicker, 193, 'Ê'), 558, 556);
		PortfolioSettingsForm.SetGreeksColors<PortfolioViewGreeksSettings>(GreeksSettings, ChartStripLineStyles.ႣႥ<ColorPickerButton>(controls.upColorPicker, 589, 'Ɇ'), 205, 'ê');
		ChartStripLineStyles.ႳႰ<PortfolioViewGreeksSettings>(GreeksSettings, ChartStripLineStyles.ႣႥ<ColorPickerButton>(controls.downColorPicker, 966, 'ύ'), 319, 'ő');
		PortfolioSettingsForm.SetGreeksColors<PortfolioViewGreeksSettings>(GreeksSettings, ChartStripLineStyles.ႣႥ<ColorPickerButton>(gridLineColorPicker, 386, 'Ɖ'), 989, 'ϵ');
		ctlViewHistoryMesh.ႳႣ<PortfolioViewGreeksSettings>(GreeksSettings, ChartStripLineStyles.ႣႥ<ColorPickerButton>(controls.zeroColorPicker, 558, 'ȥ'), 229, '¢');
		ctlPortfolio.ႰႨ<PortfolioViewGreeksSettings>(GreeksSettings, ChartStripLineStyles.ႣႥ<ColorPickerButton>(controls.gridColorPicker, 782, '\u0305'), '®', 231);
		ChartStripLineStyles.ႳႰ<PortfolioViewGreeksSettings>(GreeksSettings, ChartStripLineStyles.ႣႥ<ColorPickerButton>(controls.lineColorPicker, 593, 'ɚ'), 620, 'ȃ');
		ctlPortfolio.ႰႨ<PortfolioViewGreeksSettings>(GreeksSettings, ChartStripLineStyles.ႣႥ<ColorPickerButton>(controls.fillColorPicker, 473, 'ǒ'), 'Ϲ', 947);
		GreeksSettings.ThetaColor = controls.textColorPicker.SelectedColor;
		GreeksSettings.VegaColor = vegaColorPicker.SelectedColor;
		GreeksSettings.RhoColor = controls.borderColorPicker.SelectedColor;
		GreeksSettings.DeltaTransparency = deltaTransparencyInput.Value;
		GreeksSettings.ThetaTransparency = thetaTransparencyInput.Value;
		GreeksSettings.VegaTransparency = controls.precisionInput.Value;
		GreeksSettings.RhoTransparency = rhoTransparencyInput.Value;
	}

	/// <summary>
	/// Creates every widget before setting any property, then configures each one. The table goes
	/// inside mainPanel, and mainPanel inside this control. The four IntegerInputs are bracketed by
	/// BeginInit/EndInit, and EndInit runs before mainPanel and the control resume layout. The vega
	/// and border pickers show the picker setup directly: PushButton accessible role, image taken
	/// from resources, a 2,2,12,12 swatch rectangle and style-manager styling.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(GreeksSettingsControl));
		tableLayout = new beeTableLayoutPanel();
		controls.headerLabel = new Label();
		controls.dataLabel = new Label();
		backgroundTopLabel = new Label();
		controls.rowLabel = new Label();
		controls.columnLabel = new Label();
		gridLabel = new Label();
		controls.marginLabel = new Label();
		thetaLabel = new Label();
		controls.balanceLabel = new Label();
		rhoLabel = new Label();
		controls.hintLabel = new Label();
		controls.unitLabel = new Label();
		controls.rateLabel = new Label();
		backgroundTopColorPicker = new ColorPickerButton();
		controls.upColorPicker = new ColorPickerButton();
		controls.downColorPicker = new ColorPickerButton();
		gridLineColorPicker = new ColorPickerButton();
		controls.zeroColorPicker = new ColorPickerButton();
		controls.gridColorPicker = new ColorPickerButton();
		controls.lineColorPicker = new ColorPickerButton();
		controls.fillColorPicker = new ColorPickerButton();
		controls.textColorPicker = new ColorPickerButton();
		vegaColorPicker = new ColorPickerButton();
		controls.borderColorPicker = new ColorPickerButton();
		deltaTransparencyInput = new IntegerInput();
		thetaTransparencyInput = new IntegerInput();
		controls.precisionInput = new IntegerInput();
		rhoTransparencyInput = new IntegerInput();
		mainPanel = new PanelEx();
		ctlPortfolio.ႨႤ<Control>(tableLayout, 'Ć', 300);
		((ISupportInitialize)deltaTransparencyInput).BeginInit();
		((ISupportInitialize)thetaTransparencyInput).BeginInit();
		((ISupportInitialize)controls.precisionInput).BeginInit();
		((ISupportInitialize)rhoTransparencyInput).BeginInit();
		ctlPortfolio.ႨႤ<Control>(mainPanel, '˝', 759);
		PayoffChartSettingsControl.SuspendControlLayout<Control>(this, '\u030B', 780);
		// tableLayout
		SuspendedStrategy.ApplyBackColor<Control>(tableLayout, PortfolioCorrelationPanel.MakeColor(326, 325), 378, 291);
		resources.ApplyResources(tableLayout, PortfolioView2.DecodeString(3, 0, 1, 499292591));
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 162, '§'), controls.headerLabel, 2, 1, 'ų', 316);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 250, 'ÿ'), controls.dataLabel, 3, 1, '%', 106);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 945, 'δ'), backgroundTopLabel, 1, 2, 'Ʀ', 489);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 812, '\u0329'), controls.rowLabel, 1, 3, 'ǅ', 394);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 259, 'Ć'), controls.columnLabel, 1, 4, '\u038B', 964);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 85, 'P'), gridLabel, 1, 5, '\u030D', 834);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 545, 'Ȥ'), controls.marginLabel, 1, 9, '\u032B', 868);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 355, 'Ŧ'), thetaLabel, 1, 10, '\u034D', 770);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 426, 'Ư'), controls.balanceLabel, 1, 11, '\u001D', 82);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 102, 'c'), rhoLabel, 1, 12, 'ȷ', 632);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 125, 'x'), controls.hintLabel, 1, 6, 'ϧ', 936);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 993, 'Ϥ'), controls.unitLabel, 1, 7, 'â', 173);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 532, 'ȑ'), controls.rateLabel, 1, 8, 'ȇ', 584);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 694, 'ʳ'), backgroundTopColorPicker, 2, 2, 'Ű', 319);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 230, 'ã'), controls.upColorPicker, 2, 3, 'Ƙ', 471);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 406, 'Ɠ'), controls.downColorPicker, 2, 4, 'ǰ', 447);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 59, '>'), gridLineColorPicker, 2, 5, 'ʄ', 715);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 424, 'ƭ'), controls.zeroColorPicker, 2, 6, 'ϛ', 916);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 323, 'ņ'), controls.gridColorPicker, 2, 7, '\u033B', 884);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 121, '|'), controls.lineColorPicker, 2, 8, 'Ǫ', 421);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 128, '\u0085'), controls.fillColorPicker, 2, 9, '\u0096', 217);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 939, 'ή'), controls.textColorPicker, 2, 10, '˚', 661);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 530, 'ȗ'), vegaColorPicker, 2, 11, '\u0365', 810);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 945, 'δ'), controls.borderColorPicker, 2, 12, 'ȭ', 610);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 661, 'ʐ'), deltaTransparencyInput, 3, 9, 'ɋ', 516);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 306, 'ķ'), thetaTransparencyInput, 3, 10, '˶', 697);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 223, 'Ú'), controls.precisionInput, 3, 11, '\u034E', 769);
		ctlGreeksHistogram.Ⴗ<TableLayoutControlCollection, Control>(PortfolioTabView.GetControls<TableLayoutPanel>(tableLayout, 457, 'ǌ'), rhoTransparencyInput, 3, 12, 'µ', 250);
		ControlTextResources.ႨႣ<Control, string>(tableLayout, PortfolioView2.DecodeString(6, 11, 1, 499292586), 'ę', 347);
		// headerLabel
		resources.ApplyResources(controls.headerLabel, PortfolioView2.DecodeString(6, 13, 6, 499293659));
		ControlTextResources.ႨႣ<Control, string>(controls.headerLabel, PortfolioView2.DecodeString(0, 15, 13, 499293661), 'Ȕ', 598);
		// dataLabel
		resources.ApplyResources(controls.dataLabel, AlignmentHelper.ႠႰ(typeof(PortfolioChartControl4), 4L, 5, 785070515));
		ControlTextResources.ႨႣ<Control, string>(controls.dataLabel, AlignmentHelper.ႠႰ(typeof(AnalysisChartControl.ExportContext), 1L, 3, 785070517), 'Ͱ', 818);
		// backgroundTopLabel
		resources.ApplyResources(backgroundTopLabel, HistogramSettingsControl.DecryptString(6, 5, 388007600));
		ControlTextResources.ႨႣ<Control, string>(backgroundTopLabel, HistogramSettingsControl.DecryptString(9, 1, 388007604), 'æ', 164);
		// rowLabel
		resources.ApplyResources(controls.rowLabel, ControlTextResources.Ⴐ(typeof(PortfolioExposureChart.ChartViewMode), 2, 7, 1164519272));
		ControlTextResources.ႨႣ<Control, string>(controls.rowLabel, ControlTextResources.Ⴐ(typeof(AlignmentHelper), 14, 0, 1164519279), 'ɬ', 558);
		// columnLabel
		resources.ApplyResources(controls.columnLabel, SecurityBuilder.BuildLookupText(998338167, 3, 12));
		ControlTextResources.ႨႣ<Control, string>(controls.columnLabel, SecurityBuilder.BuildLookupText(998338165, 1, 1), '\u0345', 775);
		// gridLabel
		resources.ApplyResources(gridLabel, BloombergRateRow.DecodeString(1526010985, null, 5, typeof(ႥႨႨ)));
		ControlTextResources.ႨႣ<Control, string>(gridLabel, BloombergRateRow.DecodeString(1526010987, null, 7, typeof(IxroLio.Portfolio.Forms.FrmPortfolioSettings)), 'Ǿ', 444);
		// marginLabel
		resources.ApplyResources(controls.marginLabel, PortfolioChartControl2.DecodeString(1773931702, 8, '7', null));
		ControlTextResources.ႨႣ<Control, string>(controls.marginLabel, PortfolioChartControl2.DecodeString(1773931702, 8, '?', null), 'Ǽ', 446);
		// thetaLabel
		resources.ApplyResources(thetaLabel, HistogramSettingsControl.DecryptString(1, 6, 388006970));
		ControlTextResources.ႨႣ<Control, string>(thetaLabel, HistogramSettingsControl.DecryptString(5, 8, 388006964), 'Κ', 984);
		// balanceLabel
		resources.ApplyResources(controls.balanceLabel, AlignmentHelper.ႠႰ(typeof(IxroLio.Portfolio.Import.CsvImport), 11L, 2, 785070358));
		ControlTextResources.ႨႣ<Control, string>(controls.balanceLabel, AlignmentHelper.ႠႰ(typeof(ctlCommitmentPieChart), 6L, 6, 785070354), 'ƺ', 504);
		// rhoLabel
		resources.ApplyResources(rhoLabel, ControlTextResources.Ⴅ(512694399, 2L, 1, 8));
		ControlTextResources.ႨႣ<Control, string>(rhoLabel, ControlTextResources.Ⴅ(512694389, 6L, 27, 2), 'ο', 1021);
		// hintLabel
		resources.ApplyResources(controls.hintLabel, PortfolioChartControl2.DecodeString(1773932003, 1, 'y', null));
		ControlTextResources.ႨႣ<Control, string>(controls.hintLabel, PortfolioChartControl2.DecodeString(1773932007, 5, '°', null), '˙', 667);
		// unitLabel
		resources.ApplyResources(controls.unitLabel, PortfolioChartControl2.DecodeString(1773931991, 8, 'Ê', null));
		ControlTextResources.ႨႣ<Control, string>(controls.unitLabel, PortfolioChartControl2.DecodeString(1773931996, 3, '\u009C', null), '˕', 663);
		// rateLabel
		resources.ApplyResources(controls.rateLabel, ControlTextResources.Ⴐ(typeof(PortfolioChartControl2.DateFilterClosure), 4, 8, 1164518422));
		ControlTextResources.ႨႣ<Control, string>(controls.rateLabel, ControlTextResources.Ⴐ(typeof(SeriesAccessor), 15, 5, 1164518427), '˫', 681);
		// backgroundTopColorPicker
		PortfolioSettingsPanel2.SetAccessibleRole<Control>(backgroundTopColorPicker, AccessibleRole.PushButton, 651, 737);
		resources.ApplyResources(backgroundTopColorPicker, BloombergRateRow.DecodeString(1526011901, null, 4, typeof(ChartDashboardControl.PredicateCache)));
		PayoffSettingsPanel.ႭႥ<ButtonX, Image>(backgroundTopColorPicker, (Image)PortfolioSettingsForm.GetResourceObject<ResourceManager, string>(resources, HistogramSettingsControl.DecryptString(6, 1, 388006545), 756, '˜'), 224, 233);
		ControlTextResources.ႨႣ<Control, string>(backgroundTopColorPicker, BloombergRateRow.DecodeString(1526011900, null, 5, typeof(DateHelper)), 'Ż', 313);
		ctlViewHistoryMesh.ႳႷ<ColorPickerButton>(backgroundTopColorPicker, new Rectangle(2, 2, 12, 12), 257, 'Ų');
		PortfolioTabView.SetPopupStyle<PopupItemControl>(backgroundTopColorPicker, eDotNetBarStyle.StyleManagerControlled, '®', 184);
		// upColorPicker
		PortfolioSettingsPanel2.SetAccessibleRole<Control>(controls.upColorPicker, AccessibleRole.PushButton, 595, 569);
		resources.ApplyResources(controls.upColorPicker, BloombergRateRow.DecodeString(1526011318, null, 5, typeof(ColorSettingsControl)));
		PayoffSettingsPanel.ႭႥ<ButtonX, Image>(controls.upColorPicker, (Image)PortfolioSettingsForm.GetResourceObject<ResourceManager, string>(resources, AlignmentHelper.ႠႰ(typeof(PortfolioChartControl3.FirstStrategyAccumulator), 4L, 3, 785071185), 310, 'Ğ'), 784, 793);
		ControlTextResources.ႨႣ<Control, string>(controls.upColorPicker, BloombergRateRow.DecodeString(1526011312, null, 3, typeof(SeriesPartControl.ChartState)), 'Ȱ', 626);
		ctlViewHistoryMesh.ႳႷ<ColorPickerButton>(controls.upColorPicker, new Rectangle(2, 2, 12, 12), 659, 'ˠ');
		PortfolioTabView.SetPopupStyle<PopupItemControl>(controls.upColorPicker, eDotNetBarStyle.StyleManagerControlled, '5', 35);
		// downColorPicker
		PortfolioSettingsPanel2.SetAccessibleRole<Control>(controls.downColorPicker, AccessibleRole.PushButton, 21, 127);
		resources.ApplyResources(controls.downColorPicker, PortfolioChartControl2.DecodeString(1773932021, 0, 'Ú', null));
		PayoffSettingsPanel.ႭႥ<ButtonX, Image>(controls.downColorPicker, (Image)PortfolioSettingsForm.GetResourceObject<ResourceManager, string>(resources, SecurityBuilder.BuildLookupText(998336161, 8, 1), 852, 'ͼ'), 35, 42);
		ControlTextResources.ႨႣ<Control, string>(controls.downColorPicker, PortfolioChartControl2.DecodeString(1773932023, 2, '\u0092', null), '\u001E', 92);
		ctlViewHistoryMesh.ႳႷ<ColorPickerButton>(controls.downColorPicker, new Rectangle(2, 2, 12, 12), 166, 'Õ');
		PortfolioTabView.SetPopupStyle<PopupItemControl>(controls.downColorPicker, eDotNetBarStyle.StyleManagerControlled, 'Æ', 208);
		// gridLineColorPicker
		PortfolioSettingsPanel2.SetAccessibleRole<Control>(gridLineColorPicker, AccessibleRole.PushButton, 47, 69);
		resources.ApplyResources(gridLineColorPicker, BloombergRateRow.DecodeString(1526011892, null, 8, typeof(ctlGreeksHistogram)));
		PayoffSettingsPanel.ႭႥ<ButtonX, Image>(gridLineColorPicker, (Image)PortfolioSettingsForm.GetResourceObject<ResourceManager, string>(resources, SecurityBuilder.BuildLookupText(998336162, 4, 10), 713, 'ˡ'), 541, 532);
		ControlTextResources.ႨႣ<Control, string>(gridLineColorPicker, BloombergRateRow.DecodeString(1526011901, null, 1, typeof(BloombergCurrencyForm2)), 'ŋ', 265);
		ctlViewHistoryMesh.ႳႷ<ColorPickerButton>(gridLineColorPicker, new Rectangle(2, 2, 12, 12), 550, 'ɕ');
		PortfolioTabView.SetPopupStyle<PopupItemControl>(gridLineColorPicker, eDotNetBarStyle.StyleManagerControlled, 'ý', 235);
		// zeroColorPicker
		PortfolioSettingsPanel2.SetAccessibleRole<Control>(controls.zeroColorPicker, AccessibleRole.PushButton, 101, 15);
		resources.ApplyResources(controls.zeroColorPicker, PortfolioView2.DecodeString(8, 11, 5, 499294200));
		PayoffSettingsPanel.ႭႥ<ButtonX, Image>(controls.zeroColorPicker, (Image)PortfolioSettingsForm.GetResourceObject<ResourceManager, string>(resources, SecurityBuilder.BuildLookupText(998336183, 4, 5), 835, '\u036B'), 721, 728);
		ControlTextResources.ႨႣ<Control, string>(controls.zeroColorPicker, PortfolioView2.DecodeString(8, 1, 10, 499294200), 'ʜ', 734);
		ctlViewHistoryMesh.ႳႷ<ColorPickerButton>(controls.zeroColorPicker, new Rectangle(2, 2, 12, 12), 835, '\u0330');
		PortfolioTabView.SetPopupStyle<PopupItemControl>(controls.zeroColorPicker, eDotNetBarStyle.StyleManagerControlled, 'ǂ', 468);
		// gridColorPicker
		PortfolioSettingsPanel2.SetAccessibleRole<Control>(controls.gridColorPicker, AccessibleRole.PushButton, 748, 646);
		resources.ApplyResources(controls.gridColorPicker, ResourceLookup.ႥႠ('è', 1, typeof(IxroLio.Portfolio.Import.GallalorImport), 1188599056));
		PayoffSettingsPanel.ႭႥ<ButtonX, Image>(controls.gridColorPicker, (Image)PortfolioSettingsForm.GetResourceObject<ResourceManager, string>(resources, PortfolioChartControl2.DecodeString(1773931024, 0, '¥', null), 412, 'ƴ'), 461, 452);
		ControlTextResources.ႨႣ<Control, string>(controls.gridColorPicker, ResourceLookup.ႥႠ('b', 5, typeof(IxroLio.Portfolio.Import.GallalorImport.GallalorRecord), 1188599060), 'ȑ', 595);
		ctlViewHistoryMesh.ႳႷ<ColorPickerButton>(controls.gridColorPicker, new Rectangle(2, 2, 12, 12), 270, 'Ž');
		PortfolioTabView.SetPopupStyle<PopupItemControl>(controls.gridColorPicker, eDotNetBarStyle.StyleManagerControlled, 'Ε', 899);
		// lineColorPicker
		PortfolioSettingsPanel2.SetAccessibleRole<Control>(controls.lineColorPicker, AccessibleRole.PushButton, 173, 199);
		resources.ApplyResources(controls.lineColorPicker, ControlTextResources.Ⴅ(512694676, 1L, 21, 6));
		PayoffSettingsPanel.ႭႥ<ButtonX, Image>(controls.lineColorPicker, (Image)PortfolioSettingsForm.GetResourceObject<ResourceManager, string>(resources, BloombergRateRow.DecodeString(1526009872, null, 3, typeof(AlertsPartControl.AlertGridPanel.ItemHolder13)), 239, 'Ç'), 78, 71);
		ControlTextResources.ႨႣ<Control, string>(controls.lineColorPicker, ControlTextResources.Ⴅ(512694682, 5L, 24, 8), '\u0327', 869);
		ctlViewHistoryMesh.ႳႷ<ColorPickerButton>(controls.lineColorPicker, new Rectangle(2, 2, 12, 12), 878, '\u031D');
		PortfolioTabView.SetPopupStyle<PopupItemControl>(controls.lineColorPicker, eDotNetBarStyle.StyleManagerControlled, 'ͽ', 875);
		// fillColorPicker
		PortfolioSettingsPanel2.SetAccessibleRole<Control>(controls.fillColorPicker, AccessibleRole.PushButton, 142, 228);
		resources.ApplyResources(controls.fillColorPicker, SecurityBuilder.BuildLookupText(998338459, 8, 12));
		PayoffSettingsPanel.ႭႥ<ButtonX, Image>(controls.fillColorPicker, (Image)PortfolioSettingsForm.GetResourceObject<ResourceManager, string>(resources, ctlPortfolio.DecodeString(1494299502, null, '\u0005', 8), 751, 'ˇ'), 570, 563);
		ControlTextResources.ႨႣ<Control, string>(controls.fillColorPicker, SecurityBuilder.BuildLookupText(998338451, 0, 12), 'ϯ', 941);
		ctlViewHistoryMesh.ႳႷ<ColorPickerButton>(controls.fillColorPicker, new Rectangle(2, 2, 12, 12), 482, 'Ƒ');
		PortfolioTabView.SetPopupStyle<PopupItemControl>(controls.fillColorPicker, eDotNetBarStyle.StyleManagerControlled, 'ʛ', 653);
		// textColorPicker
		PortfolioSettingsPanel2.SetAccessibleRole<Control>(controls.textColorPicker, AccessibleRole.PushButton, 461, 423);
		resources.ApplyResources(controls.textColorPicker, ControlTextResources.Ⴐ(typeof(ResourceLookup.ႠႤႥ), 15, 0, 1164518786));
		PayoffSettingsPanel.ႭႥ<ButtonX, Image>(controls.textColorPicker, (Image)PortfolioSettingsForm.GetResourceObject<ResourceManager, string>(resources, HistogramSettingsControl.DecryptString(10, 1, 388006628), 746, '˂'), 48, 57);
		ControlTextResources.ႨႣ<Control, string>(controls.textColorPicker, ControlTextResources.Ⴐ(typeof(GridAccessor), 15, 3, 1164518785), 'ʙ', 731);
		ctlViewHistoryMesh.ႳႷ<ColorPickerButton>(controls.textColorPicker, new Rectangle(2, 2, 12, 12), 944, 'σ');
		PortfolioTabView.SetPopupStyle<PopupItemControl>(controls.textColorPicker, eDotNetBarStyle.StyleManagerControlled, 'Ȫ', 572);
		// vegaColorPicker
		PortfolioSettingsPanel2.SetAccessibleRole<Control>(vegaColorPicker, AccessibleRole.PushButton, 812, 838);
		resources.ApplyResources(vegaColorPicker, ResourceLookup.ႥႠ('ì', 0, typeof(IxroLio.Portfolio.Import.GallalorImport.GallalorRecord), 1188599695));
		vegaColorPicker.Image = (Image)resources.GetObject(HistogramSettingsControl.DecryptString(9, 6, 388006636));
		vegaColorPicker.Name = ResourceLookup.ႥႠ('\u00AD', 1, typeof(ႥႨႭ), 1188599694);
		vegaColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
		vegaColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
		// borderColorPicker
		controls.borderColorPicker.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(controls.borderColorPicker, HistogramSettingsControl.DecryptString(10, 3, 388007046));
		controls.borderColorPicker.Image = (Image)resources.GetObject(HistogramSettingsControl.DecryptString(12, 1, 388006654));
		controls.borderColorPicker.Name = HistogramSettingsControl.DecryptString(6, 3, 388007046);
		controls.borderColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
		controls.borderColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
		// deltaTransparencyInput
		deltaTransparencyInput.BackgroundStyle.Class = ctlPortfolio.DecodeString(1494299693, null, 'Ð', 8);
		deltaTransparencyInput.BackgroundStyle.CornerType = eCornerType.Square;
		deltaTransparencyInput.ButtonFreeText.Shortcut = eShortcut.F2;
		resources.ApplyResources(deltaTransparencyInput, SecurityBuilder.BuildLookupText(998337928, 6, 15));
		deltaTransparencyInput.MaxValue = 255;
		deltaTransparencyInput.MinValue = 0;
		deltaTransparencyInput.Name = SecurityBuilder.BuildLookupText(998337933, 3, 8);
		deltaTransparencyInput.ShowUpDown = true;
		deltaTransparencyInput.Value = 255;
		// thetaTransparencyInput
		thetaTransparencyInput.BackgroundStyle.Class = ctlPortfolio.DecodeString(1494299681, null, '\u0090', 4);
		thetaTransparencyInput.BackgroundStyle.CornerType = eCornerType.Square;
		thetaTransparencyInput.ButtonFreeText.Shortcut = eShortcut.F2;
		resources.ApplyResources(thetaTransparencyInput, ResourceLookup.ႥႠ('\u0015', 8, typeof(AlertsPartControl.AlertGridPanel.ExtensionAlertState), 1188598861));
		thetaTransparencyInput.MaxValue = 255;
		thetaTransparencyInput.MinValue = 0;
		thetaTransparencyInput.Name = ResourceLookup.ႥႠ('æ', 3, typeof(ResourceLookup.ႠႤႤ), 1188598854);
		thetaTransparencyInput.ShowUpDown = true;
		thetaTransparencyInput.Value = 255;
		// precisionInput
		controls.precisionInput.BackgroundStyle.Class = ctlPortfolio.DecodeString(1494299685, null, '\u0081', 0);
		controls.precisionInput.BackgroundStyle.CornerType = eCornerType.Square;
		controls.precisionInput.ButtonFreeText.Shortcut = eShortcut.F2;
		resources.ApplyResources(controls.precisionInput, ctlPortfolio.DecodeString(1494300027, null, '\n', 8));
		controls.precisionInput.MaxValue = 255;
		controls.precisionInput.MinValue = 0;
		controls.precisionInput.Name = ctlPortfolio.DecodeString(1494300020, null, 'Ë', 7);
		controls.precisionInput.ShowUpDown = true;
		controls.precisionInput.Value = 255;
		// rhoTransparencyInput
		rhoTransparencyInput.BackgroundStyle.Class = ctlPortfolio.DecodeString(1494299685, null, '¿', 0);
		rhoTransparencyInput.BackgroundStyle.CornerType = eCornerType.Square;
		rhoTransparencyInput.ButtonFreeText.Shortcut = eShortcut.F2;
		resources.ApplyResources(rhoTransparencyInput, HistogramSettingsControl.DecryptString(12, 1, 388007041));
		rhoTransparencyInput.MaxValue = 255;
		rhoTransparencyInput.MinValue = 0;
		rhoTransparencyInput.Name = HistogramSettingsControl.DecryptString(3, 3, 388007043);
		rhoTransparencyInput.ShowUpDown = true;
		rhoTransparencyInput.Value = 255;
		// mainPanel
		mainPanel.CanvasColor = Color.Empty;
		mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
		mainPanel.Controls.Add(tableLayout);
		mainPanel.DisabledBackColor = Color.Empty;
		resources.ApplyResources(mainPanel, ControlTextResources.Ⴐ(typeof(ႥႷႼ), 6, 0, 1164518847));
		mainPanel.Name = ControlTextResources.Ⴐ(typeof(PortfolioHistogramControl.KeySelectors), 5, 2, 1164518845);
		mainPanel.Style.Alignment = StringAlignment.Center;
		mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
		mainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
		mainPanel.Style.Border = eBorderType.SingleLine;
		mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
		mainPanel.Style.GradientAngle = 90;
		// GreeksSettingsControl
		resources.ApplyResources(this, ControlTextResources.Ⴐ(typeof(AlertsPartControl.LambdaCache), 1, 3, 1164518490));
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(mainPanel);
		base.Name = PortfolioView2.DecodeString(1, 7, 10, 499291538);
		tableLayout.ResumeLayout(false);
		tableLayout.PerformLayout();
		((ISupportInitialize)deltaTransparencyInput).EndInit();
		((ISupportInitialize)thetaTransparencyInput).EndInit();
		((ISupportInitialize)controls.precisionInput).EndInit();
		((ISupportInitialize)rhoTransparencyInput).EndInit();
		mainPanel.ResumeLayout(false);
		base.ResumeLayout(false);
	}

	/// <summary>
	/// A plain container with no logic of its own: three chart series, a series-to-series map, a
	/// thread-safe list of names, an accent colour, a component container, a tooltip, a range
	/// slider and a host panel.
	/// </summary>
	internal sealed class ChartControls
	{
		internal System.Windows.Forms.DataVisualization.Charting.Series PrimarySeries;

		internal System.Windows.Forms.DataVisualization.Charting.Series SecondarySeries;

		internal System.Windows.Forms.DataVisualization.Charting.Series ReferenceSeries;

		internal Dictionary<System.Windows.Forms.DataVisualization.Charting.Series, System.Windows.Forms.DataVisualization.Charting.Series> SeriesMap;

		internal calneVo.ThreadSafeObject<List<string>> SafeNames;

		internal Color AccentColor;

		internal IContainer Components;

		internal ToolTip HintTip;

		internal Nevron.UI.WinForm.Controls.NHRangeSlider RangeSlider;

		internal PanelEx HostPanel;
	}

	/// <summary>
	/// A plain container with no logic of its own: a list of SuspendedStrategy entries, context
	/// menus with their items and separators, a colour dialog, a layout panel, header, body and
	/// footer panels, a preview picture box and a title label.
	/// </summary>
	internal sealed class MenuControls
	{
		internal List<SuspendedStrategy> Entries;

		internal IContainer Components;

		internal ToolStripMenuItem CopyMenuItem;

		internal ToolStripSeparator CopySeparator;

		internal ToolStripMenuItem PasteMenuItem;

		internal ColorDialog ColorPicker;

		internal ContextMenuStrip ContextMenu;

		internal ToolStripMenuItem DeleteMenuItem;

		internal ToolStripSeparator DeleteSeparator;

		internal ToolStripMenuItem ResetMenuItem;

		internal ToolStripMenuItem ExportMenuItem;

		internal ToolStripMenuItem ImportMenuItem;

		internal ToolStripMenuItem SaveMenuItem;

		internal ToolStripMenuItem LoadMenuItem;

		internal ToolStripMenuItem ClearMenuItem;

		internal ToolStripMenuItem ShowMenuItem;

		internal ToolStripMenuItem HideMenuItem;

		internal beeTableLayoutPanel LayoutPanel;

		internal Panel HeaderPanel;

		internal Panel FooterPanel;

		internal PictureBox Preview;

		internal Label TitleLabel;

		internal Panel BodyPanel;

		internal ToolStripMenuItem RenameMenuItem;

		internal ToolStripMenuItem DuplicateMenuItem;

		internal ToolStripSeparator DuplicateSeparator;

		internal ContextMenuStrip SecondaryMenu;

		internal ToolStripMenuItem MoveUpMenuItem;

		internal ToolStripMenuItem MoveDownMenuItem;

		internal ToolStripMenuItem SortMenuItem;

		internal ToolStripMenuItem FilterMenuItem;
	}
}
