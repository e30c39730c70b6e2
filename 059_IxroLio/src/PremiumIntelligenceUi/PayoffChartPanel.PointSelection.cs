/*
 * Fills the payoff chart's readout labels for the point under analysis, and picks which analysis
 * point a set of four coordinates refers to. UpdateLabels reads analysisSource.analysisPoint and
 * writes seventeen labels, some on this panel and some on analysisSource, all with one currency
 * symbol taken from the strategy. SnapToNearestPoint first moves its four coordinates onto values
 * found in analysisPoints. It then passes them to SelectMatchingPoint, which narrows
 * analysisPoints by up to four per-point values and returns the first point left. Both selection
 * methods return null when analysisPoints is null or empty.
 */
using galdaLio.Analysis;
using IxroLio.Tools;
using IxroLio.Tools.Properties;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PayoffChartPanel : AbstractPartControl
    {
        private void UpdateLabels()
        {
            // With no point selected, every label is blanked so that no value from an earlier
            // point stays on screen.
            if (analysisSource.analysisPoint == null)
            {
                Resources.SetControlText(GammaLabel, string.Empty, 'Ŀ', 351);
                Resources.SetControlText(analysisSource.StatusLabel2, string.Empty, 'ñ', 145);
                Resources.SetControlText(MinLabel, string.Empty, 'Ɗ', 490);
                Resources.SetControlText(analysisSource.HeaderLabel7, string.Empty, 'ŧ', 263);
                Resources.SetControlText(gammaLabel, string.Empty, 'č', 365);
                Resources.SetControlText(analysisSource.HeaderLabel9, string.Empty, 'Š', 256);
                Resources.SetControlText(analysisSource.StatusLabel3, string.Empty, 'æ', 134);
                Resources.SetControlText(analysisSource.HeaderLabel8, string.Empty, 'Î', 174);
                Resources.SetControlText(MaxLabel, string.Empty, 'Õ', 181);
                Resources.SetControlText(ImpliedVolatilityLabel, string.Empty, 'é', 137);
                Resources.SetControlText(AxisTitleLabel, string.Empty, 'Ĕ', 372);
                Resources.SetControlText(ZLabel, string.Empty, '\u0083', 227);
                Resources.SetControlText(ValueLabel, string.Empty, 'ǌ', 428);
                Resources.SetControlText(analysisSource.StatusLabel1, string.Empty, '`', 0);
                Resources.SetControlText(premiumLabel, string.Empty, 'Ě', 378);
                Resources.SetControlText(commitmentAmountLabel, string.Empty, 'ʲ', 722);
                Resources.SetControlText(analysisSource.FooterLabel5, string.Empty, '\u0092', 242);
                return;
            }

            // The context text is only a fallback: a non-null exchange info from the strategy
            // replaces it with the symbol derived from that info.
            string currencySymbol = string.Empty;

            // All label writes sit inside this check, so when a point exists but strategy is null,
            // the labels keep whatever text they already had.
            if (strategy != null)
            {
                currencySymbol = AnalysisGridPanel.ReadContextText(strategy, 284, 366);
                if (IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.GetMonetaryExchangeInfo(strategy, 286, 'Ć') != null)
                {
                    currencySymbol = ctlMontecarlo.GetCurrencySymbol(IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.GetMonetaryExchangeInfo(strategy, 66, 'Z'), 242, 180);
                }

                // The first six labels go through Resources.SetControlText with helper getters.
                // The remaining eleven are assigned directly from properties of the point.
                Resources.SetControlText(GammaLabel, ctlMontecarlo.FormatCurrency(IxroLio.Tools.Resources.ctlMontecarlo.GetRiskFreePayoff(analysisSource.analysisPoint, 'ˇ', 'ʑ'), currencySymbol, 512, 535), 'Ƒ', 497);
                Resources.SetControlText(analysisSource.StatusLabel2, ctlMontecarlo.FormatCurrency(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue(analysisSource.analysisPoint, ':', 41), currencySymbol, 540, 523), 'ʭ', 717);
                Resources.SetControlText(MinLabel, ctlMontecarlo.FormatCurrency(ctlOptionEvaluatorChart2D.GetPointValue(analysisSource.analysisPoint, 651, 729), currencySymbol, 474, 461), 'Ą', 356);
                Resources.SetControlText(analysisSource.HeaderLabel7, ctlMontecarlo.FormatCurrency(SelectionDialog.GetDelta(analysisSource.analysisPoint, 621, 'ɮ'), currencySymbol, 796, 779), '¡', 193);
                Resources.SetControlText(gammaLabel, ctlMontecarlo.FormatCurrency(IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.GetGammaValue(analysisSource.analysisPoint, 103, 72), currencySymbol, 914, 901), 'ĵ', 341);
                Resources.SetControlText(analysisSource.HeaderLabel9, ctlMontecarlo.FormatCurrency(FrmExportSettings.GetAnalysisRate(analysisSource.analysisPoint, 917, 930), currencySymbol, 144, 135), 'Ļ', 347);
                // Label names do not describe what they show. For example, MaxLabel receives
                // TimeValue and ImpliedVolatilityLabel receives Ultima. The pairs follow the same
                // order as the clearing branch above, so both branches must be edited together.
                analysisSource.StatusLabel3.Text = calneVo.Extensions.ToCurrencyString(analysisSource.analysisPoint.Speed, currencySymbol);
                analysisSource.HeaderLabel8.Text = calneVo.Extensions.ToCurrencyString(analysisSource.analysisPoint.Theta, currencySymbol);
                MaxLabel.Text = calneVo.Extensions.ToCurrencyString(analysisSource.analysisPoint.TimeValue, currencySymbol);
                ImpliedVolatilityLabel.Text = calneVo.Extensions.ToCurrencyString(analysisSource.analysisPoint.Ultima, currencySymbol);
                AxisTitleLabel.Text = calneVo.Extensions.ToCurrencyString(analysisSource.analysisPoint.Vanna, currencySymbol);
                ZLabel.Text = calneVo.Extensions.ToCurrencyString(analysisSource.analysisPoint.Vega, currencySymbol);
                ValueLabel.Text = calneVo.Extensions.ToCurrencyString(analysisSource.analysisPoint.Veta, currencySymbol);
                analysisSource.StatusLabel1.Text = calneVo.Extensions.ToCurrencyString(analysisSource.analysisPoint.Vomma, currencySymbol);
                premiumLabel.Text = calneVo.Extensions.ToCurrencyString(analysisSource.analysisPoint.Zomma, currencySymbol);
                commitmentAmountLabel.Text = calneVo.Extensions.ToCurrencyString(analysisSource.analysisPoint.Commitment, currencySymbol);
                analysisSource.FooterLabel5.Text = calneVo.Extensions.ToCurrencyString(analysisSource.analysisPoint.ValueAtRisk, currencySymbol);
            }
        }

        /// <summary>
        /// Returns the first point that passes every filter built from the non-NaN inputs, or null
        /// when none passes or there are no points.
        /// </summary>
        private AnalysisPointData SelectMatchingPoint(double bias, double offset, double shift, double skew)
        {
            FilterRange range = new FilterRange
            {
                Bias = bias,
                Offset = offset
            };

            if (analysisPoints != null)
            {
                // Shift and Skew are only copied into the range once the list is known to be
                // non-empty. Bias and Offset are set up front.
                if (analysisPoints.Count >= 1)
                {
                    range.Shift = shift;
                    range.Skew = skew;
                    // NaN marks "no criterion". Each of these four stays NaN unless its matching
                    // input is a number.
                    range.Target = double.NaN;
                    range.Reference = double.NaN;
                    range.Baseline = double.NaN;
                    range.Limit = double.NaN;

                    if (!DpdChartControl.IsNaNValue(range.Bias, 81, 1))
                    {
                        // This picks the gamma value with the smallest DistanceFromBias key.
                        // OrderBy is stable, so on a tie the value from the earliest point in the
                        // list wins. The list is non-empty here, so FirstOrDefault always has an
                        // element.
                        range.Target = analysisPoints.Select(new Func<AnalysisPointData, double>(SelectorCache.Instance.GetGammaValue)).OrderBy(new Func<double, double>(range.DistanceFromBias)).FirstOrDefault();
                    }

                    if (!DpdChartControl.IsNaNValue(range.Offset, 631, 551))
                    {
                        range.Reference = analysisPoints.Select(new Func<AnalysisPointData, double>(SelectorCache.Instance.GetVegaValue)).OrderBy(new Func<double, double>(range.DistanceFromOffset)).FirstOrDefault();
                    }

                    if (!DpdChartControl.IsNaNValue(range.Shift, 105, 57))
                    {
                        // Reference and Baseline use the same pattern, with vega values ranked by
                        // DistanceFromOffset and theta values ranked by DistanceFromShift.
                        range.Baseline = analysisPoints.Select(new Func<AnalysisPointData, double>(SelectorCache.Instance.GetThetaValue)).OrderBy(new Func<double, double>(range.DistanceFromShift)).FirstOrDefault();
                    }

                    if (!DpdChartControl.IsNaNValue(range.Skew, 595, 515))
                    {
                        range.Limit = analysisPoints.Select(new Func<AnalysisPointData, double>(SelectorCache.Instance.GetRhoValue)).OrderBy(new Func<double, double>(range.DistanceFromSkew)).FirstOrDefault();
                    }

                    // The Where calls are deferred. The filters only run when FirstOrDefault
                    // enumerates the chain, and they stop at the first point that passes all of
                    // them.
                    IEnumerable<AnalysisPointData> filtered = analysisPoints;

                    if (!DpdChartControl.IsNaNValue(range.Target, 586, 538))
                    {
                        filtered = filtered.Where(new Func<AnalysisPointData, bool>(range.MatchesTarget));
                    }

                    if (!DpdChartControl.IsNaNValue(range.Reference, 536, 584))
                    {
                        filtered = filtered.Where(new Func<AnalysisPointData, bool>(range.MatchesReference));
                    }

                    if (!DpdChartControl.IsNaNValue(range.Baseline, 813, 893))
                    {
                        filtered = filtered.Where(new Func<AnalysisPointData, bool>(range.MatchesBaseline));
                    }

                    if (!double.IsNaN(range.Limit))
                    {
                        filtered = filtered.Where(new Func<AnalysisPointData, bool>(range.MatchesLimit));
                    }

                    // With all four inputs NaN, no filter is added and the first point in
                    // analysisPoints is returned. If the filters exclude every point, the result
                    // is null.
                    return filtered.FirstOrDefault();
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// The four arguments are rewritten in place when the list has points, so the caller sees
        /// the snapped coordinates as well as the chosen point. On a null or empty list they are
        /// left untouched.
        /// </summary>
        private AnalysisPointData SnapToNearestPoint(ref double bias, ref double offset, ref double shift, ref double skew)
        {
            if (analysisPoints != null)
            {
                if (analysisPoints.Count >= 1)
                {
                    // Each coordinate is replaced by what FindNearest returns for a different
                    // per-point value: implied vol, weight, rate and spread.
                    bias = calneVo.Extensions.FindNearest(analysisPoints.Select(new Func<AnalysisPointData, double>(SelectorCache.Instance.GetImpliedVolValue)).ToList(), bias);
                    offset = calneVo.Extensions.FindNearest(analysisPoints.Select(new Func<AnalysisPointData, double>(SelectorCache.Instance.GetWeightValue)).ToList(), offset);
                    shift = calneVo.Extensions.FindNearest(analysisPoints.Select(new Func<AnalysisPointData, double>(SelectorCache.Instance.GetRateValue)).ToList(), shift);
                    skew = calneVo.Extensions.FindNearest(analysisPoints.Select(new Func<AnalysisPointData, double>(SelectorCache.Instance.GetSpreadValue)).ToList(), skew);

                    // The snapped values are passed straight to the matching step. Its selectors
                    // (gamma, vega, theta, rho) differ from the four used for snapping.
                    return SelectMatchingPoint(bias, offset, shift, skew);
                }

                return null;
            }

            return null;
        }
    }
}
