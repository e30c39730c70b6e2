/*
 * Formats a charted input value into two labels of the analysis source: a readout of the value and
 * a difference from the current analysis point, chosen by the kind of the second evaluator input.
 * It also opens one of two help targets depending on whether the current language is English. Both
 * methods read shared state held by analysisSource.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using galdaLio.Analysis;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using IxroLio.Tools.Resources;
using IxroLio.UI;

namespace PremiumIntelligenceUi
{
	internal sealed partial class PayoffChartPanel: AbstractPartControl
	{
        /// <summary>
        /// Reads SecondEvaluatorInput, analysisSource.analysisPoint and the two labels; input kinds
        /// outside the four handled cases leave both labels unchanged.
        /// </summary>
        private void RenderValues(double value)
        {
            // NaN is the one case that blanks both labels.
            if (double.IsNaN(value))
            {
                this.analysisSource.StatusLabel9.Text = String.Empty;
                this.analysisSource.ValueLabel13.Text = String.Empty;
                return;
            }

            // Without an input or an analysis point there is no baseline, so only the difference
            // label is cleared and StatusLabel9 keeps its previous text.
            if (this.SecondEvaluatorInput == null || this.analysisSource.analysisPoint == null)
            {
                this.analysisSource.ValueLabel13.Text = String.Empty;
                return;
            }

            switch (ctlStrategyEvaluator.GetInputParameterType(this.SecondEvaluatorInput, 336, 'ŵ'))
            {
                case InputParameterType.UnderlyingPrice:
                    // The baseline is zero here, so the difference shows the price itself, at
                    // three decimals.
                    SetNumericDifference(this.analysisSource.ValueLabel13, value, 0d, 3);
                    this.analysisSource.StatusLabel9.Text = Math.Round(value, 3).ToString(frmVolatilityCalculator.LookupString(typeof(SelectorCache), 1, 518044540), CultureInfo.InvariantCulture);
                    break;
                case InputParameterType.AnalisysDate:
                    // The value is an OLE Automation date, for example 1.5 is noon on 30 December
                    // 1899, so the difference is compared as whole days.
                    SetNumericDifference(this.analysisSource.ValueLabel13, value, ctlOptionEvaluatorChart2D.GetPointValue(this.analysisSource.analysisPoint, 853, 794), 0);
                    DateTime date = DateTime.FromOADate(value);
                    date = ctlOptionEvaluator.ႥႠ(ref date, 909, '\u0380');
                    this.analysisSource.StatusLabel9.Text = date.ToString(frmVolatilityCalculator.LookupString(typeof(AnalysisExportControl), 7, 518045367));
                    break;
                case InputParameterType.Volatility:
                    SetNumericDifference(this.analysisSource.ValueLabel13, value, IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue(this.analysisSource.analysisPoint, 'ɂ', 592), 3);
                    this.analysisSource.StatusLabel9.Text = Math.Round(value, 3).ToString(frmVolatilityCalculator.LookupString(typeof(frmAnalysisChartSettings.Ⴗ), 2, 518045532), CultureInfo.InvariantCulture);
                    break;
                case InputParameterType.RiskFreeRate:
                    // At two decimals a rate such as 0.0456 is shown as 0.05.
                    SetNumericDifference(this.analysisSource.ValueLabel13, value, this.analysisSource.analysisPoint.RiskFreeRate, 2);
                    this.analysisSource.StatusLabel9.Text = Math.Round(value, 2).ToString(frmVolatilityCalculator.LookupString(typeof(PropertyAccessors), 1, 518045535), CultureInfo.InvariantCulture);
                    break;
            }
        }

        private void OpenHelpLink(Object sender, EventArgs e)
        {
            // Any language other than English takes this branch.
            if (ProbabilityMapCalculator.GetCurrentLanguage(723, 712) != calneVo.LanguageSettings.Language.English)
            {
                Process.Start(SymbolGridControl.DecodeString(151283862, 8, 12));
            }
            else
            {
                Process.Start(SymbolGridControl.DecodeString(151283933, 2, 7));
            }
        }
    }
}
