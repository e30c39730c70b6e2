/*
 * Shows and edits the Greeks chart colours of a PayoffChartTemplate through five colour picker
 * buttons. DisplaySettings copies the template's delta, theta, vega, rho and negative-number
 * colours into the pickers, and ApplySettings writes the pickers' colours back.
 */
using System.Windows.Forms;
using galdaLio;
using galdaLio.Strategies;

namespace PayoffSettingsUI
{
    internal sealed partial class PortfolioDataColorsControl : UserControl, IPayoffSettingsView
    {
        /// <summary>
        /// Runs once before the first instance is created, so it has run before any
        /// InitializeComponent call.
        /// </summary>
        static PortfolioDataColorsControl()
        {
            ComparisonPayoffSettingsControl.AttachResourceResolver();
        }

        public PortfolioDataColorsControl()
        {
            InitializeComponent();
        }

        public void DisplaySettings(StrategyContext context, PayoffChartTemplate template, galdaLio.Portfolio.PortfolioViewHistoryDataSettings settings)
        {
            // A null context or template leaves the pickers showing their previous colours.
            if (context == null || template == null)
                return;

            deltaColorPicker.SelectedColor = template.GreeksDeltaColor;
            thetaColorPicker.SelectedColor = template.GreeksThetaColor;
            vegaColorPicker.SelectedColor = template.GreeksVegaColor;
            rhoColorPicker.SelectedColor = template.GreeksRhoColor;
            negativeNumbersColorPicker.SelectedColor = template.GreeksNegativeNumbersColor;
        }

        public bool ApplySettings(StrategyContext context, PayoffChartTemplate template, galdaLio.Portfolio.PortfolioViewHistoryDataSettings settings)
        {
            if (context == null || template == null)
            {
                zalneBex.Logger.Iceberg.Error(SettingsPanel.ReadCachedString(508078976, 26, 7));
                // False means nothing was written to the template.
                return false;
            }

            template.GreeksDeltaColor = deltaColorPicker.SelectedColor;
            template.GreeksThetaColor = thetaColorPicker.SelectedColor;
            template.GreeksVegaColor = vegaColorPicker.SelectedColor;
            template.GreeksRhoColor = rhoColorPicker.SelectedColor;
            template.GreeksNegativeNumbersColor = negativeNumbersColorPicker.SelectedColor;
            // Gamma has no picker here, so each apply resets it to the value a newly constructed
            // PayoffChartTemplate holds.
            template.GreeksGammaColor = new PayoffChartTemplate().GreeksGammaColor;
            return true;
        }
    }
}
