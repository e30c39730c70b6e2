/*
 * Fills the chart panel's readout labels for one analysis point. ShowAnalysisValues writes each
 * measure of a point as currency text. ShowAnalysisDifferences uses SetDifferenceText to write how
 * far each measure of a point is from analysisSource.analysisPoint. ShowInputValue shows the
 * current input value, plus its offset from a reference picked by the EvaluatorInput parameter
 * type. Both currency methods work out the currency text from strategy the same way. When a point
 * or the reference point is missing, the affected labels are cleared.
 */
using calneVo;
using galdaLio.Analysis;
using IxroLio.UI;
using System;
using System.Collections;
using System.Windows.Forms;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PayoffChartPanel : AbstractPartControl
    {
        /// <summary>
        /// With a point, 17 labels get formatted values; with null, the same 17 labels are blanked
        /// so stale numbers from an earlier point do not remain. Any measure added here must be
        /// added to both branches.
        /// </summary>
        private void ShowAnalysisValues(AnalysisPointData point)
        {
            object currency;
            if (point != null)
            {
                // Without a strategy, the currency text stays empty.
                currency = string.Empty;
                if (strategy != null)
                {
                    // The strategy's context text is only a fallback: when exchange info exists,
                    // the symbol derived from it replaces this text.
                    currency = AnalysisGridPanel.ReadContextText(strategy, 54, 68);
                    if (IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.GetMonetaryExchangeInfo(strategy, 47, '7') != null)
                        currency = IxroLio.Tools.ctlMontecarlo.GetCurrencySymbol(IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.GetMonetaryExchangeInfo(strategy, 819, '\u032B'), 75, 13);
                }

                // The first four values come from helper calls rather than properties, but all 17
                // use the same currency text.
                ႭႣ.Text = IxroLio.Tools.Resources.ctlMontecarlo.GetRiskFreePayoff(point, '\u0007', 'Q').ToCurrencyString((string)currency);
                analysisSource.StatusLabel4.Text = IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue(point, 'Ǫ', 505).ToCurrencyString((string)currency);
                ႳႣ.Text = IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue(point, 688, 738).ToCurrencyString((string)currency);
                ႭႠ.Text = SelectionDialog.GetDelta(point, 452, 'Ǉ').ToCurrencyString((string)currency);
                ႭႨ.Text = point.Gamma.ToCurrencyString((string)currency);
                ႭႳ.Text = point.Rho.ToCurrencyString((string)currency);
                ႭႭ.Text = point.Vega.ToCurrencyString((string)currency);
                ႳႥ.Text = point.Veta.ToCurrencyString((string)currency);
                analysisSource.StatusLabel5.Text = point.Speed.ToCurrencyString((string)currency);
                ႭႷ.Text = point.Theta.ToCurrencyString((string)currency);
                analysisSource.StatusLabel7.Text = point.TimeValue.ToCurrencyString((string)currency);
                ႳႨ.Text = point.Ultima.ToCurrencyString((string)currency);
                ႭႰ.Text = point.Vanna.ToCurrencyString((string)currency);
                ႭႼ.Text = point.Vomma.ToCurrencyString((string)currency);
                analysisSource.FooterLabel6.Text = point.Commitment.ToCurrencyString((string)currency);
                analysisSource.StatusLabel6.Text = point.Zomma.ToCurrencyString((string)currency);
                ႥႨႥ.Text = point.ValueAtRisk.ToCurrencyString((string)currency);
            }
            else
            {
                ႭႣ.Text = string.Empty;
                analysisSource.StatusLabel4.Text = string.Empty;
                ႳႣ.Text = string.Empty;
                ႭႠ.Text = string.Empty;
                ႭႨ.Text = string.Empty;
                ႭႳ.Text = string.Empty;
                ႭႭ.Text = string.Empty;
                ႳႥ.Text = string.Empty;
                analysisSource.StatusLabel5.Text = string.Empty;
                ႭႷ.Text = string.Empty;
                analysisSource.StatusLabel7.Text = string.Empty;
                ႳႨ.Text = string.Empty;
                ႭႰ.Text = string.Empty;
                ႭႼ.Text = string.Empty;
                analysisSource.FooterLabel6.Text = string.Empty;
                analysisSource.StatusLabel6.Text = string.Empty;
                ႥႨႥ.Text = string.Empty;
            }
        }

        /// <summary>
        /// Differences need both the reference point in analysisSource and the given point. If
        /// either is missing, the 17 difference labels are blanked instead.
        /// </summary>
        private void ShowAnalysisDifferences(AnalysisPointData point)
        {
            // Held as IEnumerable and turned back into a string at each call below, so every label
            // gets the same currency text.
            IEnumerable currency;
            if (analysisSource.analysisPoint != null && point != null)
            {
                currency = string.Empty;
                if (strategy != null)
                {
                    currency = AnalysisGridPanel.ReadContextText(strategy, 796, 878);
                    if (IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.GetMonetaryExchangeInfo(strategy, 470, 'ǎ') != null)
                        currency = IxroLio.Tools.ctlMontecarlo.GetCurrencySymbol(IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.GetMonetaryExchangeInfo(strategy, 582, 'ɞ'), 724, 658);
                }

                // Each call pairs one label with one measure; SetDifferenceText computes current
                // minus reference for that measure.
                SetDifferenceText(ႥႥႨ, point, AnalysisMeasureType.Delta, currency as string);
                SetDifferenceText(analysisSource.FooterLabel2, point, AnalysisMeasureType.DeltaAdjusted, currency as string);
                SetDifferenceText(ႥႣႨ, point, AnalysisMeasureType.Epsilon, currency as string);
                SetDifferenceText(analysisSource.ValueLabel14, point, AnalysisMeasureType.Gamma, currency as string);
                SetDifferenceText(ႥႥႭ, point, AnalysisMeasureType.Vega, (string)currency);
                SetDifferenceText(analysisSource.ValueLabel16, point, AnalysisMeasureType.Veta, currency as string);
                SetDifferenceText(ႥႣႷ, point, AnalysisMeasureType.Speed, (string)currency);
                SetDifferenceText(analysisSource.ValueLabel15, point, AnalysisMeasureType.Rho, currency as string);
                SetDifferenceText(ႥႣႰ, point, AnalysisMeasureType.Theta, (string)currency);
                SetDifferenceText(analysisSource.FooterLabel3, point, AnalysisMeasureType.TimeValue, (string)currency);
                SetDifferenceText(analysisSource.ValueLabel17, point, AnalysisMeasureType.Ultima, (string)currency);
                SetDifferenceText(ႥႥႰ, point, AnalysisMeasureType.Vanna, currency as string);
                SetDifferenceText(ႥႣႠ, point, AnalysisMeasureType.Vomma, currency as string);
                SetDifferenceText(analysisSource.FooterLabel1, point, AnalysisMeasureType.Zomma, currency as string);
                SetDifferenceText(ႥႣႳ, point, AnalysisMeasureType.Commitment, (string)currency);
                SetDifferenceText(ႥႨႣ, point, AnalysisMeasureType.ValueAtRisk, (string)currency);
                SetDifferenceText(ႥႨႠ, point, AnalysisMeasureType.AtNow, (string)currency);
            }
            else
            {
                ႥႥႨ.Text = string.Empty;
                analysisSource.FooterLabel2.Text = string.Empty;
                ႥႣႨ.Text = string.Empty;
                analysisSource.ValueLabel14.Text = string.Empty;
                ႥႥႭ.Text = string.Empty;
                analysisSource.ValueLabel16.Text = string.Empty;
                ႥႣႷ.Text = string.Empty;
                analysisSource.ValueLabel15.Text = string.Empty;
                ႥႣႰ.Text = string.Empty;
                analysisSource.FooterLabel3.Text = string.Empty;
                analysisSource.ValueLabel17.Text = string.Empty;
                ႥႥႰ.Text = string.Empty;
                ႥႣႠ.Text = string.Empty;
                analysisSource.FooterLabel1.Text = string.Empty;
                ႥႣႳ.Text = string.Empty;
                ႥႨႣ.Text = string.Empty;
                ႥႨႠ.Text = string.Empty;
            }
        }

        /// <summary>
        /// A null label is skipped. The point and reference are checked again, so this stays
        /// correct when called on its own.
        /// </summary>
        private void SetDifferenceText(Label label, AnalysisPointData point, AnalysisMeasureType measure, string currency)
        {
            double difference;
            if (label != null)
            {
                if (point == null || analysisSource.analysisPoint == null)
                {
                    label.Text = string.Empty;
                }
                else
                {
                    // The order makes the sign meaningful: a positive result means the given point
                    // exceeds the reference. For example, a current 0.62 against a reference 0.50
                    // gives 0.12.
                    difference = ReadPointValue(point, measure, 'ȷ', 545) - ReadPointValue(analysisSource.analysisPoint, measure, 'Ƹ', 430);
                    label.Text = difference.ToCurrencyString(currency);
                }
            }
        }

        /// <summary>
        /// Unlike SetDifferenceText, this takes raw numbers and a decimals count instead of a
        /// measure and currency, so it suits inputs such as prices, dates and rates.
        /// </summary>
        private static void SetNumericDifference(Label label, double value, double reference, int decimals)
        {
            double difference;
            if (label != null)
            {
                difference = value - reference;
                // The format string is built from a fixed part joined with the decimals count. So
                // decimals 3 on value 105.25 and reference 100 formats the difference 5.25 with 3
                // as the precision part.
                label.Text = difference.ToString(IxroLio.Tools.SerializationSupport.JoinStrings(IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438896263, null, 8, null), decimals.ToString(), 558, 570), IxroLio.Tools.ctlOptionEvaluatorChart2D.GetInvariantCulture(403, 393));
            }
        }

        /// <summary>
        /// A NaN input blanks both the value label and the offset label and returns before any
        /// reference is read.
        /// </summary>
        private void ShowInputValue(double value)
        {
            DateTime date;
            if (IxroLio.Tools.DpdChartControl.IsNaNValue(value, 48, 96))
            {
                ႰႥ.Text = string.Empty;
                ႥႥႣ.Text = string.Empty;
                return;
            }

            // Without an evaluator input or a reference point, only the offset label is cleared;
            // the value label keeps its previous text.
            if (EvaluatorInput != null)
            {
                if (analysisSource.analysisPoint != null)
                {
                    // Parameter types not listed here leave both labels unchanged, since the
                    // switch has no default branch.
                    switch (IxroLio.Tools.Resources.ctlStrategyEvaluator.GetInputParameterType(EvaluatorInput, 377, 'Ŝ'))
                    {
                        case InputParameterType.UnderlyingPrice:
                            // The reference is 0, so the offset label shows the price itself, for
                            // example 101.2345 at 3 decimals.
                            SetNumericDifference(ႥႥႣ, value, 0d, 3);
                            ႰႥ.Text = IxroLio.Tools.ctlOptionEvaluatorChart2D.RoundValue(value, 3, 196, 171).ToString(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(AnalysisExportControl), 5, 518044536), IxroLio.Tools.ctlOptionEvaluatorChart2D.GetInvariantCulture(455, 477));

                            break;
                        case InputParameterType.AnalisysDate:
                            // The offset uses 0 decimals, so a value of 45001 against a reference
                            // of 44998 is shown as 3.
                            SetNumericDifference(ႥႥႣ, value, IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue(analysisSource.analysisPoint, 509, 434), 0);
                            // The double input is turned into a DateTime and passed through
                            // another helper before being formatted for the value label.
                            date = IxroLio.Tools.PropertyAccessors.ConvertFromOADate(value, 'Ĵ', 328);
                            date = IxroLio.Tools.ctlOptionEvaluator.GetDateValue(ref date, 680, 'ʥ');
                            ႰႥ.Text = IxroLio.Tools.Forms.frmAnalysisChartSettings.FormatDate(ref date, IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.ctlOptionEvaluatorChart3D.SurfaceComputeState), 1, 518045361), 335, 374);

                            break;
                        case InputParameterType.Volatility:
                            // Volatility is measured against a value read from the reference
                            // point, shown with 3 decimals.
                            SetNumericDifference(ႥႥႣ, value, IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue(analysisSource.analysisPoint, 'ı', 291), 3);
                            ႰႥ.Text = IxroLio.Tools.ctlOptionEvaluatorChart2D.RoundValue(value, 3, 177, 222).ToString(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(SymbolGridControl.ExpirySelectionCache), 2, 518045532), IxroLio.Tools.ctlOptionEvaluatorChart2D.GetInvariantCulture(305, 299));

                            break;
                        case InputParameterType.RiskFreeRate:
                            // The offset is taken against the reference point's own RiskFreeRate,
                            // with 2 decimals.
                            SetNumericDifference(ႥႥႣ, value, analysisSource.analysisPoint.RiskFreeRate, 2);
                            // Math.Round uses midpoint-to-even by default, so 0.125 is shown as
                            // 0.12.
                            ႰႥ.Text = Math.Round(value, 2).ToString(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.DpdCalculator.OnErrorDelegate), 3, 518045533), System.Globalization.CultureInfo.InvariantCulture);

                            break;
                    }
                }
                else
                {
                    // With no reference point, there is nothing to subtract from, so only the
                    // offset is cleared.
                    ႥႥႣ.Text = string.Empty;
                }
            }
            else
            {
                ႥႥႣ.Text = string.Empty;
            }
        }
    }
}
