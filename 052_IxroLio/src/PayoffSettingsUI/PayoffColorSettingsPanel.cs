/*
 * Lets the user view and edit the colours of a payoff chart template through fourteen colour
 * pickers laid out in a table. DisplaySettings copies each template colour into its picker, and
 * ApplySettings copies the pickers back into the same template properties. The picker for the zero
 * series is shown only when the user holds the matching permission. Display should run before
 * Apply, so that any picker the user did not touch writes back the colour it was loaded with.
 */
using System.Windows.Forms;

using IxroLio.UI;
using IxroLio.UI.Controls;

namespace PayoffSettingsUI
{
    internal sealed partial class PayoffColorSettingsPanel : UserControl, IPayoffSettingsView
    {
        public PayoffColorSettingsPanel()
        {
            this.InitializeComponent();

            // When the permission is missing, both the picker and its label are hidden.
            this.colorAtZero.Visible = IxroLio.Payoff.ctlComparisonPayoff.HasPermission(calneVo.UserPermissions.PayoffAtZero);
            this.lblAtZero.Visible = this.colorAtZero.Visible;

            // Row 5 of the table holds the zero-series label and picker. Hidden controls alone
            // would still leave an empty row there, so the row height is set to 0. If the designer
            // moves those controls, this index must change with them.
            if (!this.colorAtZero.Visible)
                this.tlpDataColors.RowStyles[5].Height = 0;
        }

        public void DisplaySettings(galdaLio.Strategies.StrategyContext context, galdaLio.Strategies.PayoffChartTemplate payoffTemplate, galdaLio.Portfolio.PortfolioViewHistoryDataSettings appSettings)
        {
            // With no context or template, the pickers keep whatever colours they already show.
            if (context == null || payoffTemplate == null) return;

            this.colorAtUnderlyingPrice.SelectedColor = payoffTemplate.AtNowSeriesColor;
            this.colorAtZero.SelectedColor = payoffTemplate.ZeroSeriesColor;
            this.colorAtRangeProfit.SelectedColor = payoffTemplate.IntermediateSeriesColor;
            this.colorAtExpiry.SelectedColor = payoffTemplate.ExpirySeriesColor;

            this.colorAtDelta.SelectedColor = payoffTemplate.DeltaColor;
            this.colorAtCash.SelectedColor = payoffTemplate.CashColor;
            this.colorAtDividends.SelectedColor = payoffTemplate.UnderlyingDividendsColor;

            this.colorAtGreeks.SelectedColor = payoffTemplate.GreekColor;
            this.colorAtBep.SelectedColor = payoffTemplate.BepColor;

            this.colorStdDev.SelectedColor = payoffTemplate.StddevColor;
            this.colorProbabilityMap.SelectedColor = payoffTemplate.ProbabilityMapColor;

            this.colorMonteCarlo.SelectedColor = payoffTemplate.MontecarloColor;

            this.colorExcursion.SelectedColor = payoffTemplate.UnderlyingExcursionColor;

            this.colorOptionsExcursions.SelectedColor = payoffTemplate.TheoreticalExcursionLineColor;
        }

        /// <summary>
        /// Returns false, after logging a warning, when the context or template is null, and true
        /// once every colour has been written.
        /// </summary>
        public bool ApplySettings(galdaLio.Strategies.StrategyContext context, galdaLio.Strategies.PayoffChartTemplate payoffTemplate, galdaLio.Portfolio.PortfolioViewHistoryDataSettings appSettings)
        {
            if (context == null || payoffTemplate == null)
            {
                zalneBex.Logger.Default.Warn("Payoff colour settings not applied: missing strategy context or template");
                return false;
            }

            payoffTemplate.AtNowSeriesColor = this.colorAtUnderlyingPrice.SelectedColor;
            // This is written even when the picker is hidden; it then writes back the colour
            // DisplaySettings loaded into it.
            payoffTemplate.ZeroSeriesColor = this.colorAtZero.SelectedColor;
            payoffTemplate.IntermediateSeriesColor = this.colorAtRangeProfit.SelectedColor;
            payoffTemplate.ExpirySeriesColor = this.colorAtExpiry.SelectedColor;

            payoffTemplate.DeltaColor = this.colorAtDelta.SelectedColor;
            payoffTemplate.CashColor = this.colorAtCash.SelectedColor;
            payoffTemplate.UnderlyingDividendsColor = this.colorAtDividends.SelectedColor;
            // PointsColor has no picker of its own and always copies the underlying-price colour
            // set just above, so this line must stay after that assignment.
            payoffTemplate.PointsColor = payoffTemplate.AtNowSeriesColor;

            payoffTemplate.GreekColor = this.colorAtGreeks.SelectedColor;
            payoffTemplate.BepColor = this.colorAtBep.SelectedColor;

            payoffTemplate.StddevColor = this.colorStdDev.SelectedColor;
            payoffTemplate.ProbabilityMapColor = this.colorProbabilityMap.SelectedColor;

            payoffTemplate.MontecarloColor = this.colorMonteCarlo.SelectedColor;
            payoffTemplate.UnderlyingExcursionColor = this.colorExcursion.SelectedColor;

            payoffTemplate.TheoreticalExcursionLineColor = this.colorOptionsExcursions.SelectedColor;

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
