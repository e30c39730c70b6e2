/*
 * Binds a PortfolioViewGreeksSettings object to the control's pickers and inputs. The constructor
 * builds the controls, keeps the settings object, and copies its values into the controls. Only
 * then does it attach the four transparency handlers. SaveSettings copies the control values back
 * into the same object, and nothing is written until a caller invokes it. After Dispose clears the
 * reference, LoadSettings and SaveSettings do nothing.
 */
using System;
using System.Windows.Forms;

using galdaLio.Portfolio;
using IxroLio.Portfolio.Properties;

namespace PortfolioCharts
{
    internal sealed partial class GreeksSettingsControl : UserControl
    {
        /// <summary>
        /// Shared by LoadSettings and SaveSettings. When it is null, both methods skip all work.
        /// </summary>
        protected PortfolioViewGreeksSettings Settings;

        #region Constructor and Destructor

        public GreeksSettingsControl(PortfolioViewGreeksSettings settings)
        {
            // Must run first, because it creates the pickers and inputs that LoadSettings fills;
            // with the order swapped those fields would still be null.
            InitializeComponent();
            Settings = settings;
            // Values are loaded before the ValueChanged handlers are attached, so the initial
            // Value assignments do not run the handlers.
            LoadSettings();

            integerInputDeltaTransparency.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Tick;
            // Each of the four inputs gets its own handler, which acts only on that input.
            integerInputDeltaTransparency.ValueChanged += OnDeltaTransparencyChanged;

            integerInputThetaTransparency.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Tick;
            integerInputThetaTransparency.ValueChanged += OnThetaTransparencyChanged;
            integerInputVegaTransparency.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Tick;
            integerInputVegaTransparency.ValueChanged += OnVegaTransparencyChanged;

            integerInputRhoTransparency.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Tick;
            integerInputRhoTransparency.ValueChanged += OnRhoTransparencyChanged;
        }

        /// <summary>
        /// components is disposed and cleared only when disposing is true. Settings is cleared on
        /// both paths, so a later SaveSettings call writes nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                } components = null;
            } Settings = null;
            base.Dispose(disposing);
        }

        #endregion

        #region Settings

        /// <summary>
        /// The first eight pickers are filled through HistogramSettingsView.SetSelectedColor, each
        /// with a color from a static getter that takes Settings. The trailing literal arguments
        /// are passed through unchanged.
        /// </summary>
        private void LoadSettings()
        {
            if (Settings != null)
            {
                HistogramSettingsView.SetSelectedColor(colorPickerMarkerPrimary, IxroLio.Portfolio.Properties.Resources.GetPrimaryMarkerColor(Settings, 'Ǘ', 499), '̧', 775);
                HistogramSettingsView.SetSelectedColor(colorPickerMarkerSecondary, IxroLio.Portfolio.Resources.Import.GetSecondaryMarkerColor(Settings, 572, 'Ʌ'), 'ϝ', 1021);
                HistogramSettingsView.SetSelectedColor(colorPickerHedgePositive, CastHelper.GetPositiveHedgeColor(Settings, 'Ȃ', 612), 'Ͱ', 848);
                HistogramSettingsView.SetSelectedColor(colorPickerHedgeNegative, UnderlyingSecurityFactory.GetGreeksColor(Settings, 516, 614), '\u009B', 187);
                HistogramSettingsView.SetSelectedColor(colorPickerGreeks, PortfolioChartControl.GetGreeksColor(Settings, '\u0083', '\u0089'), 'Ŧ', 326);
                HistogramSettingsView.SetSelectedColor(colorPickerPositiveValues, PayloadAttribute.GetPositiveValuesColor(Settings, 697, '˪'), 'Ý', 253);
                HistogramSettingsView.SetSelectedColor(colorPickerNegativeValues, HistogramSettingsView.GetNegativeValuesColor(Settings, 2, 0), 'Ǉ', 487);
                HistogramSettingsView.SetSelectedColor(colorPickerDelta, PortfolioChartControl.GetGreeksColor(Settings, 'ǋ', 'ǀ'), 'ƿ', 415);

                // The last three colors and the four transparencies are read straight from
                // Settings properties.
                colorPickerTheta.SelectedColor = Settings.ThetaColor;
                colorPickerVega.SelectedColor = Settings.VegaColor;
                colorPickerRho.SelectedColor = Settings.RhoColor;
                integerInputDeltaTransparency.Value = Settings.DeltaTransparency;
                integerInputThetaTransparency.Value = Settings.ThetaTransparency;
                integerInputVegaTransparency.Value = Settings.VegaTransparency;
                integerInputRhoTransparency.Value = Settings.RhoTransparency;
            }
        }

        /// <summary>
        /// Writes back in the same order LoadSettings reads. Each of the first eight colors is read
        /// through ctlViewHistoryMesh.GetSelectedColor and handed to a static setter together with
        /// Settings.
        /// </summary>
        public void SaveSettings()
        {
            if (Settings != null)
            {
                // Primary marker and Greeks both go through ChartPartControl.SetGreeksColors, and
                // only the trailing arguments differ. Hedge-positive and positive-values likewise
                // share BloombergRateEntry.SetColorSetting.
                ChartPartControl.SetGreeksColors(Settings, IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetSelectedColor(colorPickerMarkerPrimary, 899, 'ρ'), 'ϐ', 'Ν');
                CashFlowSettingsPanel.SetBackgroundBottomColor(Settings, IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetSelectedColor(colorPickerMarkerSecondary, 1001, 'Ϋ'), 466, 'ǳ');
                BloombergRateEntry.SetColorSetting(Settings, IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetSelectedColor(colorPickerHedgePositive, 453, 'Ƈ'), 605, 533);
                IxroLio.Portfolio.Import.GallalorImportPhysical.SetNegativeHedgeColor(Settings, IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetSelectedColor(colorPickerHedgeNegative, 515, 'Ɂ'), 16, 124);
                ChartPartControl.SetGreeksColors(Settings, IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetSelectedColor(colorPickerGreeks, 423, 'ǥ'), 'ų', 'Ľ');
                BloombergRateEntry.SetColorSetting(Settings, IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetSelectedColor(colorPickerPositiveValues, 1008, 'β'), 40, 97);
                IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.SetNegativeValuesColor(Settings, IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetSelectedColor(colorPickerNegativeValues, 187, 'ù'), 331, 374);
                PortfolioChartPart.SetDeltaColor(Settings, IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetSelectedColor(colorPickerDelta, 776, '͊'), 'Ο', 'ϙ');

                // Direct property writes, mirroring the direct reads in LoadSettings.
                Settings.ThetaColor = colorPickerTheta.SelectedColor;
                Settings.VegaColor = colorPickerVega.SelectedColor;
                Settings.RhoColor = colorPickerRho.SelectedColor;
                // The integer inputs' MinValue and MaxValue limit these values to 0–255.
                Settings.DeltaTransparency = integerInputDeltaTransparency.Value;
                Settings.ThetaTransparency = integerInputThetaTransparency.Value;
                Settings.VegaTransparency = integerInputVegaTransparency.Value;
                Settings.RhoTransparency = integerInputRhoTransparency.Value;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// All four handlers follow this pattern: call ResetInputPosition on the input whose value
        /// changed, ignoring sender and e.
        /// </summary>
        private void OnDeltaTransparencyChanged(object sender, EventArgs e)
        {
            integerInputDeltaTransparency.ResetInputPosition();
        }

        private void OnThetaTransparencyChanged(object sender, EventArgs e)
        {
            integerInputThetaTransparency.ResetInputPosition();
        }

        private void OnVegaTransparencyChanged(object sender, EventArgs e)
        {
            integerInputVegaTransparency.ResetInputPosition();
        }

        private void OnRhoTransparencyChanged(object sender, EventArgs e)
        {
            // Same as the other three handlers, for the Rho input.
            integerInputRhoTransparency.ResetInputPosition();
        }

        #endregion
    }
}
