/*
 * Lets the user edit the colors and 0–255 transparency values of a PortfolioViewExposureSettings
 * object. The constructor stores the settings in the designerControls holder and copies their
 * values into the pickers and inputs through LoadSettings. It then attaches a ValueChanged handler
 * to each of the four integer inputs. Edits stay in the controls until a caller runs SaveSettings,
 * which writes them back to the same settings object.
 */
using System;
using galdaLio.Portfolio;
using DevComponents.Editors;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
	/// <summary>
	/// Edit the settings for the exposure of the portfolio view
	/// </summary>
	internal sealed partial class ExposureSettingsControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelOutcomeCall;
		private System.Windows.Forms.Label labelOutcomePut;
		private DevComponents.DotNetBar.PanelEx groupPanel;
		private DevComponents.DotNetBar.ColorPickerButton colorBackgroundBottom;
		private DevComponents.DotNetBar.ColorPickerButton colorIncome;
		private DevComponents.DotNetBar.ColorPickerButton colorOutcomeCall;
		private DevComponents.DotNetBar.ColorPickerButton colorRisk;
		/// <summary>
		/// InitializeComponent limits each of the four integer inputs, including ThresholdInput and
		/// CountInput in designerControls, to 0 through 255 and starts them at 255.
		/// </summary>
		private DevComponents.Editors.IntegerInput inputIncomeTransparency;
		private System.Windows.Forms.Label labelBackgroundTop;
		private System.Windows.Forms.Label labelTransparency;
		private DevComponents.Editors.IntegerInput inputRiskTransparency;
		private beeUI.beeTableLayoutPanel panelExposure;

		public ExposureSettingsControl(PortfolioViewExposureSettings settings)
		{
			// Must exist before InitializeComponent, which assigns many controls into this
			// holder's members and would otherwise hit a null reference.
			designerControls = new ColorSettingsControl.DesignerControls();
			InitializeComponent();
			designerControls.ExposureSettings = settings;
			// Handlers are attached only after loading, so setting the loaded values here does not
			// run them.
			LoadSettings();
			inputIncomeTransparency.ValueChangedTrigger = eTriggerType.Immediate;
			inputIncomeTransparency.ValueChanged += new EventHandler(inputIncomeTransparency_ValueChanged);
			designerControls.ThresholdInput.ValueChangedTrigger = eTriggerType.Immediate;
			designerControls.ThresholdInput.ValueChanged += new EventHandler(ThresholdInput_ValueChanged);
			designerControls.CountInput.ValueChangedTrigger = eTriggerType.Immediate;
			designerControls.CountInput.ValueChanged += new EventHandler(CountInput_ValueChanged);
			inputRiskTransparency.ValueChangedTrigger = eTriggerType.Immediate;
			inputRiskTransparency.ValueChanged += new EventHandler(inputRiskTransparency_ValueChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Nulling Components after disposing it stops a second Dispose call from disposing
				// it again.
				if (designerControls.Components != null)
				{
					designerControls.Components.Dispose();
					designerControls.Components = null;
				}

				// Once this reference is cleared, later LoadSettings or SaveSettings calls return
				// at once.
				designerControls.ExposureSettings = null;
			}
			base.Dispose(disposing);
		}

		private void LoadSettings()
		{
			PortfolioViewExposureSettings settings = designerControls.ExposureSettings;
			// With no settings, the inputs keep their designer value of 255.
			if (settings == null)
				return;

			designerControls.DirectColorPicker.SelectedColor = ctlCashFlowByExpiryHistogram.GetExposureColor(settings, 947, 'ή');
			colorBackgroundBottom.SelectedColor = ctlCashFlowByExpiryHistogram.GetExposureColor(settings, 465, 'Ǐ');
			designerControls.MaxDirectColorPicker.SelectedColor = PortfolioChartControl3.GetForegroundColor(settings, 663, 'ˬ');
			designerControls.ColorPanel.SelectedColor = ctlCashFlowByExpiryHistogram.GetExposureColor(settings, 671, 'ʀ');
			designerControls.BaseColorPicker.SelectedColor = ctlStrategiesQuickAlerts.GetExposureColor(settings, 74, 47);
			colorIncome.SelectedColor = ColorReader.GetExposureColor(settings, 721, 691);
			colorOutcomeCall.SelectedColor = PortfolioHistoryForm.GetOutcomeColor(settings, 539, 528);
			designerControls.NonCorrelatedColorPicker.SelectedColor = PortfolioHistoryForm.GetOutcomeColor(settings, 636, 624);
			colorRisk.SelectedColor = settings.RiskColor;
			inputIncomeTransparency.Value = settings.IncomeTransparency;
			designerControls.ThresholdInput.Value = settings.OutcomeCallTransparency;
			designerControls.CountInput.Value = settings.OutcomePutTransparency;
			inputRiskTransparency.Value = settings.RiskTransparency;
		}

		/// <summary>
		/// Writes the pickers and inputs back in the same order LoadSettings reads them.
		/// </summary>
		public void SaveSettings()
		{
			PortfolioViewExposureSettings settings = designerControls.ExposureSettings;
			if (settings == null)
				return;

			PortfolioView.SetExposureColors(settings, designerControls.DirectColorPicker.SelectedColor, 119, 63);
			GridAccessor.SetBackgroundBottomColor(settings, colorBackgroundBottom.SelectedColor, 282, 362);
			PortfolioChartControl2.SetForegroundColor(settings, designerControls.MaxDirectColorPicker.SelectedColor, 'ʋ', 733);
			JsonSerializerAdapter.SetExposureGridColor(settings, designerControls.ColorPanel.SelectedColor, 'R', 57);
			ColorSettingsControl.SetDisabledColor(settings, designerControls.BaseColorPicker.SelectedColor, 739, 717);
			PortfolioView.SetExposureColors(settings, colorIncome.SelectedColor, 651, 706);
			StringHelpers.SetExposureColor(settings, colorOutcomeCall.SelectedColor, 'ȯ', 615);
			// Written straight to OutcomeColorPut, although LoadSettings fills this picker through
			// PortfolioHistoryForm.GetOutcomeColor.
			settings.OutcomeColorPut = designerControls.NonCorrelatedColorPicker.SelectedColor;
			settings.RiskColor = colorRisk.SelectedColor;
			// The inputs' 0 to 255 range bounds the transparency values stored here.
			settings.IncomeTransparency = inputIncomeTransparency.Value;
			settings.OutcomeCallTransparency = designerControls.ThresholdInput.Value;
			settings.OutcomePutTransparency = designerControls.CountInput.Value;
			settings.RiskTransparency = inputRiskTransparency.Value;
		}

		/// <summary>
		/// Passes its own input to AxisFinderTwo.RefreshInput, and the other three handlers do the
		/// same with their inputs.
		/// </summary>
		private void inputIncomeTransparency_ValueChanged(object sender, EventArgs e)
		{
			AxisFinderTwo.RefreshInput(inputIncomeTransparency, 34, 30);
		}

		private void ThresholdInput_ValueChanged(object sender, EventArgs e)
		{
			AxisFinderTwo.RefreshInput(designerControls.ThresholdInput, 453, 505);
		}

		private void CountInput_ValueChanged(object sender, EventArgs e)
		{
			AxisFinderTwo.RefreshInput(designerControls.CountInput, 529, 557);
		}

		private void inputRiskTransparency_ValueChanged(object sender, EventArgs e)
		{
			AxisFinderTwo.RefreshInput(inputRiskTransparency, 129, 189);
		}

		/// <summary>
		/// Holds the controls InitializeComponent creates, the Components container and the
		/// settings being edited.
		/// </summary>
		private ColorSettingsControl.DesignerControls designerControls;
	}
}
