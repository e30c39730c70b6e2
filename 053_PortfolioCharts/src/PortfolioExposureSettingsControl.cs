/*
 * Lets the user edit a PortfolioViewExposureSettings object with color pickers and numeric inputs.
 * The constructor creates a ColorSettings helper, builds the designer controls, keeps the settings
 * reference, copies stored values into the controls and then attaches the value-changed handlers.
 * Nothing reaches the settings object until SaveSettingsFromControls is called, and it writes into
 * the same instance the caller passed in. Loading and saving both return early when settings is
 * null, which is also the state after disposal.
 */
using galdaLio.Portfolio;
using System;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioExposureSettingsControl : UserControl
    {
        /// <summary>
        /// The caller's settings instance is edited in place rather than copied. Dispose clears it,
        /// so later load or save calls do nothing.
        /// </summary>
        private PortfolioViewExposureSettings settings;
        /// <summary>
        /// Supplies the up, down, flat, border and text pickers and the width input. It is created
        /// before InitializeComponent and before any of its controls are read.
        /// </summary>
        private ItemPickerForm.ColorSettings colorSettings;

        public PortfolioExposureSettingsControl(PortfolioViewExposureSettings exposureSettings)
        {
            colorSettings = new ItemPickerForm.ColorSettings();
            InitializeComponent();
            settings = exposureSettings;
            LoadSettings();
            // The handlers are attached only after LoadSettings, so putting the stored values into
            // the inputs does not run them. The TextChange trigger lets them run on text edits.
            colorSettings.widthInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.TextChange;
            colorSettings.widthInput.ValueChanged += widthInput_ValueChanged;
            numOutTrans.ValueChangedTrigger = DevComponents.Editors.eTriggerType.TextChange;
            numOutTrans.ValueChanged += numOutTrans_ValueChanged;
            numOutCallTrans.ValueChangedTrigger = DevComponents.Editors.eTriggerType.TextChange;
            numOutCallTrans.ValueChanged += numOutCallTrans_ValueChanged;
            numRiskTrans.ValueChangedTrigger = DevComponents.Editors.eTriggerType.TextChange;
            numRiskTrans.ValueChanged += numRiskTrans_ValueChanged;
        }

        /// <summary>
        /// Disposes the designer components once and drops the settings reference. Setting
        /// components to null stops a second Dispose call from disposing them again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                settings = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Seven colors are read through static helpers on other classes, each with its own fixed
        /// pair of arguments. OutcomeColorPut, RiskColor and the four transparency values are read
        /// straight from the properties.
        /// </summary>
        private void LoadSettings()
        {
            if (settings == null)
                return;

            colorSettings.upColorButton.SelectedColor = PortfolioSettingsPanel.GetForegroundColor(settings, '\\', 127);
            cbInColor.SelectedColor = PortfolioSettingsPanel.GetBackgroundBottomColor(settings, 355, 360);
            colorSettings.downColorButton.SelectedColor = PortfolioSettingsPanel.GetForegroundColor(settings, '\u0012', 48);
            colorSettings.flatColorButton.SelectedColor = PortfolioSettingsControl2.GetGridColor(settings, 'Ϗ', 927);
            cbOutPutColor.SelectedColor = PortfolioPanel.GetExposureColor(settings, 569, 537);
            cbOutColor.SelectedColor = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetIncomeColor(settings, 187, 249);
            colorSettings.borderColorButton.SelectedColor = PortfolioPanel.GetExposureColor(settings, 958, 927);

            colorSettings.textColorButton.SelectedColor = settings.OutcomeColorPut;
            cbRiskColor.SelectedColor = settings.RiskColor;

            // The width input on colorSettings holds IncomeTransparency. Saving writes it back to
            // the same property, so the two methods stay paired.
            colorSettings.widthInput.Value = settings.IncomeTransparency;
            numOutTrans.Value = settings.OutcomeCallTransparency;
            numOutCallTrans.Value = settings.OutcomePutTransparency;
            numRiskTrans.Value = settings.RiskTransparency;
        }

        /// <summary>
        /// Mirrors LoadSettings, writing each control back through a matching helper or property.
        /// Edits made in the controls are not applied until this method runs.
        /// </summary>
        public void SaveSettingsFromControls()
        {
            if (settings == null)
                return;

            PortfolioChartControl.SetExposureColors(settings, colorSettings.upColorButton.SelectedColor, '΅', 'Ή');
            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.SetIncomeColor(settings, cbInColor.SelectedColor, 'ψ', 898);
            ChartPointRangeForm.ApplyExposureColors(settings, colorSettings.downColorButton.SelectedColor, 505, 417);
            ChartPointRangeForm.ApplyExposureColors(settings, colorSettings.flatColorButton.SelectedColor, 35, 122);
            CorrelationPartControl.SetDisabledColor(settings, cbOutPutColor.SelectedColor, '«', 226);
            ChartPointRangeForm.ApplyExposureColors(settings, cbOutColor.SelectedColor, 789, 847);
            PortfolioChartControl.SetExposureColors(settings, colorSettings.borderColorButton.SelectedColor, 'ʪ', 'ʧ');

            settings.OutcomeColorPut = colorSettings.textColorButton.SelectedColor;
            settings.RiskColor = cbRiskColor.SelectedColor;

            settings.IncomeTransparency = colorSettings.widthInput.Value;
            settings.OutcomeCallTransparency = numOutTrans.Value;
            settings.OutcomePutTransparency = numOutCallTrans.Value;
            settings.RiskTransparency = numRiskTrans.Value;
        }

        /// <summary>
        /// Each of the four handlers passes its own input and a fixed number pair, different for
        /// each input, to GreeksSettingsControl.ResetInputPosition2.
        /// </summary>
        private void widthInput_ValueChanged(object sender, EventArgs e)
        {
            GreeksSettingsControl.ResetInputPosition2(colorSettings.widthInput, 343, 266);
        }

        private void numOutTrans_ValueChanged(object sender, EventArgs e)
        {
            GreeksSettingsControl.ResetInputPosition2(numOutTrans, 670, 707);
        }

        private void numOutCallTrans_ValueChanged(object sender, EventArgs e)
        {
            GreeksSettingsControl.ResetInputPosition2(numOutCallTrans, 519, 602);
        }

        private void numRiskTrans_ValueChanged(object sender, EventArgs e)
        {
            GreeksSettingsControl.ResetInputPosition2(numRiskTrans, 251, 166);
        }
    }
}
