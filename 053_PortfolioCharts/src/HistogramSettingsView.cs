/*
 * Loads a portfolio's histogram display settings (seven colors, three transparency values and an
 * exclude-zero-strategies flag) into editors and copies the edited values back onto the settings
 * object. Constructing the control or assigning Data runs format, which fills the editors.
 * SaveSettingsToPortfolio writes the editor values back. Both methods stop silently when the
 * portfolio or any lookup in their chain is null. Each transparency editor raises ValueChanged on
 * lost focus, and its handler passes that editor to GreeksSettingsControl.ResetInputPosition2.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using galdaLio.Portfolio;

using DevComponents.Editors;

using IxroLio.Portfolio.Import;

namespace PortfolioCharts
{
    internal sealed partial class HistogramSettingsView : UserControl
    {

        /// <summary>
        /// While this is null, both format and SaveSettingsToPortfolio return at once, so the
        /// editors keep whatever values they already hold.
        /// </summary>
        protected PortfolioData portfolioData;

        public HistogramSettingsView(PortfolioData portfolio)
        {

            // This must run before format, because format assigns to the designer-created editors.
            InitializeComponent();

            portfolioData = portfolio;
            format();

            // The handlers are attached after the first format call, so the constructor's initial
            // load does not reach them; later loads through Data happen with the handlers
            // attached.
            nud_TheoreticalTransparency.ValueChangedTrigger = eTriggerType.OnLostFocus;
            nud_TheoreticalTransparency.ValueChanged += nud_TheoreticalTransparency_ValueChanged;
            nud_StrategyAdjustedTransparency.ValueChangedTrigger = eTriggerType.OnLostFocus;
            nud_StrategyAdjustedTransparency.ValueChanged += nud_StrategyAdjustedTransparency_ValueChanged;
            nud_PortfolioAdjustedTransparency.ValueChangedTrigger = eTriggerType.OnLostFocus;
            nud_PortfolioAdjustedTransparency.ValueChanged += nud_PortfolioAdjustedTransparency_ValueChanged;

        }

        /// <summary>
        /// These attributes keep the portfolio out of the property grid and out of
        /// designer-generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Data
        {
            get => portfolioData;
            // Assigning a portfolio reloads the editors from it, while assigning null leaves the
            // editors showing the previous values.
            set
            {
                portfolioData = value;
                format();
            }
        }

        /// <summary>
        /// The charts view settings lookup is first checked for null, then fetched again with other
        /// arguments and passed to GetMarginsHistogramSettings, and any null result ends the load
        /// before any editor changes.
        /// </summary>
        void format()
        {

            if (portfolioData == null)
            {
                return;
            }
            if (PortfolioSettingsForm.GetChartsViewSettings(portfolioData, 966, 959) == null)
            {
                return;
            }

            var format = GallalorImport.GetMarginsHistogramSettings<PortfolioViewSettings>(PortfolioSettingsForm.GetChartsViewSettings(portfolioData, 356, 285), 221, 156);
            if (format == null)
            {
                return;
            }

            clp_BackgroundTop.SelectedColor = format.BackgroundTopColor;
            // The bottom background color and the theoretical color are read through
            // GetSettingsColor, while the other colors come straight from properties.
            clp_BackgroundBottom.SelectedColor = UnderlyingSecurityFactory.GetSettingsColor(format, 67, 7);

            clp_Foreground.SelectedColor = format.ForegroundColor;
            clp_Grid.SelectedColor = format.GridColor;

            clp_Theoretical.SelectedColor = UnderlyingSecurityFactory.GetSettingsColor(format, 104, 45);
            clp_StrategyAdjusted.SelectedColor = format.StrategyAdjustedColor;
            clp_PortfolioAdjusted.SelectedColor = format.PortfolioAdjustedColor;

            nud_TheoreticalTransparency.Value = format.TheoreticalTransparency;
            nud_StrategyAdjustedTransparency.Value = format.StrategyAdjustedTransparency;
            nud_PortfolioAdjustedTransparency.Value = format.PortfolioAdjustedTransparency;

            cbx_ExcludeZeroStrategies.Checked = format.ExcludeZeroStrategies;
        }

        /// <summary>
        /// This follows the same null-guarded lookup chain as format and assigns every editor's
        /// value onto the returned object. It must be called explicitly, because neither editing
        /// nor assigning Data stores anything.
        /// </summary>
        public void SaveSettingsToPortfolio()
        {
            if (portfolioData == null)
            {
                return;
            }
            if (PortfolioSettingsForm.GetChartsViewSettings(portfolioData, 250, 131) == null)
            {
                return;
            }

            var format = GallalorImport.GetMarginsHistogramSettings<PortfolioViewSettings>(PortfolioSettingsForm.GetChartsViewSettings(portfolioData, 852, 813), 5, 68);
            if (format == null)
            {
                return;
            }

            format.BackgroundTopColor = clp_BackgroundTop.SelectedColor;
            format.BackgroundBottomColor = clp_BackgroundBottom.SelectedColor;

            format.ForegroundColor = clp_Foreground.SelectedColor;
            format.GridColor = clp_Grid.SelectedColor;

            format.TheoreticalColor = clp_Theoretical.SelectedColor;
            format.StrategyAdjustedColor = clp_StrategyAdjusted.SelectedColor;
            format.PortfolioAdjustedColor = clp_PortfolioAdjusted.SelectedColor;

            format.TheoreticalTransparency = nud_TheoreticalTransparency.Value;
            format.StrategyAdjustedTransparency = nud_StrategyAdjustedTransparency.Value;
            format.PortfolioAdjustedTransparency = nud_PortfolioAdjustedTransparency.Value;

            format.ExcludeZeroStrategies = cbx_ExcludeZeroStrategies.Checked;
        }

        /// <summary>
        /// Each handler passes only its own editor and a fixed pair of arguments, and it ignores
        /// sender and e.
        /// </summary>
        private void nud_TheoreticalTransparency_ValueChanged(object sender, EventArgs e)
        {
            GreeksSettingsControl.ResetInputPosition2(nud_TheoreticalTransparency, 320, 285);
        }

        private void nud_StrategyAdjustedTransparency_ValueChanged(object sender, EventArgs e)
        {
            GreeksSettingsControl.ResetInputPosition2(nud_StrategyAdjustedTransparency, 9, 84);
        }

        private void nud_PortfolioAdjustedTransparency_ValueChanged(object sender, EventArgs e)
        {
            GreeksSettingsControl.ResetInputPosition2(nud_PortfolioAdjustedTransparency, 502, 427);
        }
    }
}
