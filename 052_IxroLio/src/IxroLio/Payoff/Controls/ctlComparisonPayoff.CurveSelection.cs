/*
 * Picks which Greek curve from a strategy's payoff chart data should be plotted, and requests
 * redraws. SelectCurve returns null when the strategy has no payoff template, when the data is
 * null, or when a display flag read from the template is off. Otherwise it maps the selected Greek
 * to the matching curve array. FullRedraw draws nothing itself; it only sets redrawSignal.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.UI;
using Support;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        /// <summary>
        /// Restituisce l'array di valori della curva greca selezionata nel
        /// template payoff della strategia.
        /// </summary>
        /// <param name="e">Dati del template payoff.</param>
        /// <returns>Array dei valori della curva greca richiesta.</returns>
        private double[] SelectCurve(PayoffChartData e)
        {
            if (PayoffTemplateControl.GetPayoffTemplate<StrategyContext>(strategy, 609, 598) == null)
                return null;

            if (e == null)
                return null;

            // The template is fetched again here with different arguments, so each check reads its
            // own lookup rather than a shared result.
            if (!PayoffColorSettingsPanel.GetDisplayFlag<PayoffChartTemplate>(
                    PayoffTemplateControl.GetPayoffTemplate<StrategyContext>(strategy, 223, 232), '\u032A', '\u037C'))
                return null;

            switch (ColorSettingsPanel.GetSelectedGreek<PayoffChartTemplate>(
                        PayoffTemplateControl.GetPayoffTemplate<StrategyContext>(strategy, 785, 806), 503, '\u0190'))
            {
                case StrategyContext.Properties.Delta:
                    return e.DeltaCurve;
                case StrategyContext.Properties.Gamma:
                    return e.GammaCurve;
                case StrategyContext.Properties.Theta:
                    return e.ThetaCurve;
                case StrategyContext.Properties.Vega:
                    return e.VegaCurve;
                case StrategyContext.Properties.Rho:
                    return e.RhoCurve;
                // Any other Greek value yields null, the same result as a disabled display.
                default:
                    return null;
            }
        }

        public override void FullRedraw()
        {
            // A call made while redrawSignal is still null does nothing.
            if (this.redrawSignal != null)
                this.redrawSignal.Set();
        }
    }
}
