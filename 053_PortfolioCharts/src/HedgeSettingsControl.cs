/*
 * Edits a portfolio's value-at-risk confidence level and holding period through a combo box and a
 * numeric box. The constructor fills the combo with four confidence levels and sets defaults,
 * SetPortfolio copies the portfolio's values into the controls, and SaveRiskParameters reads them
 * back into the stored portfolio. Both switches map combo index to enum value in the same order,
 * so the item list and both switches must change together.
 */
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class HedgeSettingsControl : UserControl
    {
        /// <summary>
        /// Set only by LoadPortfolio; while it is null, SaveRiskParameters writes nothing.
        /// </summary>
        private PortfolioData portfolio;

        public HedgeSettingsControl()
        {
            InitializeComponent();

            cboRiskFreeInstrument.Items.Clear();
            cboRiskFreeInstrument.Items.Add(new ComboItem("", VARConfidenceLevel.CONFIDENCE_90));
            cboRiskFreeInstrument.Items.Add(new ComboItem("", VARConfidenceLevel.CONFIDENCE_95));
            cboRiskFreeInstrument.Items.Add(new ComboItem("", VARConfidenceLevel.CONFIDENCE_99));
            cboRiskFreeInstrument.Items.Add(new ComboItem("", VARConfidenceLevel.CONFIDENCE_9999));
            // Index 2 selects CONFIDENCE_99, the same level SaveRiskParameters falls back to.
            cboRiskFreeInstrument.SelectedIndex = 2;

            numHedgingPeriods.Value = 7;

            // A canvas colour with luminance above 127 gives navy text; otherwise the text is pale
            // yellow.
            lblHedgingPeriods.ForeColor = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127
                ? Color.Navy
                : Color.FromArgb(255, 255, 192);
        }

        public void SetPortfolio(PortfolioData value)
        {
            // Expects a non-null portfolio, since LoadPortfolio reads its properties at once.
            LoadPortfolio(value);
        }

        private void LoadPortfolio(PortfolioData data)
        {
            portfolio = data;

            switch (portfolio.ValueAtRiskConfidenceLevel)
            {
                case VARConfidenceLevel.CONFIDENCE_90:
                    cboRiskFreeInstrument.SelectedIndex = 0;
                    break;
                case VARConfidenceLevel.CONFIDENCE_95:
                    cboRiskFreeInstrument.SelectedIndex = 1;
                    break;
                case VARConfidenceLevel.CONFIDENCE_99:
                    cboRiskFreeInstrument.SelectedIndex = 2;
                    break;
                case VARConfidenceLevel.CONFIDENCE_9999:
                    cboRiskFreeInstrument.SelectedIndex = 3;
                    break;
                default:
                    // An unlisted level clears the selection, so saving afterwards stores
                    // CONFIDENCE_99.
                    cboRiskFreeInstrument.SelectedIndex = -1;
                    break;
            }

            // NumericUpDown throws if Value lies outside its Minimum and Maximum, so the stored
            // holding period must fit that range.
            numHedgingPeriods.Value = portfolio.ValueAtRiskHoldingPeriod;
        }

        public void SaveRiskParameters()
        {
            // Kept when the selection is -1 or any index past 3.
            VARConfidenceLevel level = VARConfidenceLevel.CONFIDENCE_99;

            switch (cboRiskFreeInstrument.SelectedIndex)
            {
                case 0:
                    level = VARConfidenceLevel.CONFIDENCE_90;
                    break;
                case 1:
                    level = VARConfidenceLevel.CONFIDENCE_95;
                    break;
                case 2:
                    level = VARConfidenceLevel.CONFIDENCE_99;
                    break;
                case 3:
                    level = VARConfidenceLevel.CONFIDENCE_9999;
                    break;
            }

            if (portfolio != null)
            {
                portfolio.SetValueAtRiskParameters(level, numHedgingPeriods.Value);
            }
        }
    }
}
