/*
 * Holds shared state and point accessors for the payoff control. A static constructor sets three
 * class-wide colors once, before the type is first used. AnalysisData carries the points, ranges
 * and parameter choice. PayoffCalculationState links an owner control, its strategies keyed by
 * name and that data, and can post a repaint request to the owner's host. DelegateCache supplies
 * instance methods shaped to fit its static delegate fields; most of them pass a point, with a
 * fixed argument pair, to a helper on another control type and return its result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using beeUI;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        static PayoffAnalysisControl()
        {
            // The two colors come from lookup helpers with fixed arguments, while AccentColor is a
            // constant, so only the first two depend on those helpers.
            DefaultColor = PortfolioColorPanel.PickColor('ͬ', '̈');
            HighColor = QuickAlertsPanel.GetColorOrDefault('ǉ', 'Ǉ');
            AccentColor = System.Drawing.Color.Silver;
        }

        private sealed class AnalysisData
        {
            /// <summary>
            /// Points starts out null, unlike PointsBySeries, so readers must not assume it is set
            /// until it is assigned.
            /// </summary>
            public List<AnalysisPointData> Points;
            public PayoffRange ActiveRange;
            public PayoffRange ReferenceRange;
            public InputParameterType ParameterType;
            /// <summary>
            /// A new instance starts with SharesAmount selected until this field is changed.
            /// </summary>
            public InputParameterType SelectedParameter = InputParameterType.SharesAmount;
            /// <summary>
            /// Created empty with the object, so lookups and adds work without a null check.
            /// </summary>
            public Dictionary<string, List<AnalysisPointData>> PointsBySeries = new Dictionary<string, List<AnalysisPointData>>();
        }

        private sealed partial class PayoffCalculationState
        {
            /// <summary>
            /// Repaint dereferences Owner.settings.Host, so Owner must be set before Repaint is
            /// called.
            /// </summary>
            public PayoffAnalysisControl Owner;
            public Dictionary<string, StrategyContext> Strategies;
            public AnalysisData State;
            public Action OnRefresh;

            internal void Repaint()
            {
                // No message is posted when this readiness check returns true; the request goes
                // out only when the check fails.
                if (BackgroundHelpers.IsReady<Control>(Owner, 'ʤ', 'ʛ')) return;
                UIExtensions.PostMessage(Owner.settings.Host, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        [Serializable]
        internal sealed class DelegateCache
        {
            /// <summary>
            /// Created during type initialization, so every caller shares this one instance.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<KeyValuePair<string, StrategyContext>, StrategyContext> StrategySelector;
            public static Action<AnalysisPointData> PointApplier;
            public static Func<AnalysisPointData, double> SelectPriceValue;
            public static Func<AnalysisPointData, double> SelectDeltaValue;
            public static Func<AnalysisPointData, double> SelectGammaValue;
            public static Func<AnalysisPointData, double> SelectVegaValue;
            public static Func<AnalysisPointData, double> SelectThetaValue;
            public static Func<AnalysisPointData, double> SelectRhoValue;
            public static Func<AnalysisPointData, double> SelectSpotValue;
            public static Func<AnalysisPointData, double> SelectStrikeValue;
            public static Func<AnalysisPointData, double> SelectVolatilityValue;
            public static Func<DateTime, DateTime> NormalizeExpiryDate;
            public static Func<AnalysisPointData, double> SelectYieldValue;
            public static Func<AnalysisPointData, double> SelectDurationValue;
            public static Func<AnalysisPointData, double> SelectConvexityValue;
            public static Func<AnalysisPointData, double> SelectWeightValue;
            public static Func<AnalysisPointData, double> SelectNotionalValue;
            public static Func<DateTime, DateTime> NormalizeSettlementDate;

            /// <summary>
            /// Matches the StrategySelector signature and returns the dictionary entry's value,
            /// discarding its key.
            /// </summary>
            internal StrategyContext PickStrategy(KeyValuePair<string, StrategyContext> m)
            {
                return m.Value;
            }

            /// <summary>
            /// Returns nothing; the point is passed, with a fixed argument pair, to a helper on
            /// HedgeSettingsControl.
            /// </summary>
            internal void ApplyPoint(AnalysisPointData m)
            {
                HedgeSettingsControl.ClearAnalysisPoints<AnalysisPointData>(m, 235, 'Õ');
            }

            /// <summary>
            /// MeasureRange, MeasureVolume and MeasureWeight all call the same helper and differ
            /// only in their argument pair, so the value each returns depends on that pair rather
            /// than on its method name.
            /// </summary>
            internal double MeasureRange(AnalysisPointData m)
            {
                return PortfolioChartControl3.GetUnderlyingPrice<AnalysisPointData>(m, 'ɸ', 528);
            }

            /// <summary>
            /// MeasureSpread, MeasureYield and MeasureSettlement share this helper in the same way,
            /// each with its own argument pair.
            /// </summary>
            internal double MeasureSpread(AnalysisPointData m)
            {
                return RenameDialog2.ReadAnalysisDate<AnalysisPointData>(m, 194, 232);
            }

            /// <summary>
            /// MeasureExposure, MeasureDuration and MeasureNotional share GetVolatility, and
            /// MeasureDelta, MeasureRisk and MeasureCoupon share GetRiskFreeRate, each with its own
            /// argument pair.
            /// </summary>
            internal double MeasureExposure(AnalysisPointData m)
            {
                return PortfolioAnalysisControl.GetVolatility<AnalysisPointData>(m, 284, 271);
            }

            internal double MeasureDelta(AnalysisPointData m)
            {
                return PortfolioAnalysisControl.GetRiskFreeRate<AnalysisPointData>(m, 300, 'ō');
            }

            /// <summary>
            /// MeasureCommitment and MeasureAccrual both use GetCommitment, each with its own
            /// argument pair.
            /// </summary>
            internal double MeasureCommitment(AnalysisPointData m)
            {
                return ctlCommitmentPieChart.GetCommitment<AnalysisPointData>(m, 155, 173);
            }

            internal double MeasureVolume(AnalysisPointData m)
            {
                return PortfolioChartControl3.GetUnderlyingPrice<AnalysisPointData>(m, 'Χ', 975);
            }

            internal double MeasureYield(AnalysisPointData m)
            {
                return RenameDialog2.ReadAnalysisDate<AnalysisPointData>(m, 235, 193);
            }

            internal double MeasureDuration(AnalysisPointData m)
            {
                return PortfolioAnalysisControl.GetVolatility<AnalysisPointData>(m, 820, 807);
            }

            internal double MeasureRisk(AnalysisPointData m)
            {
                double result = PortfolioAnalysisControl.GetRiskFreeRate<AnalysisPointData>(m, 806, '͇');

                return result;
            }

            /// <summary>
            /// Returns its input unchanged, which lets it fit a Func&lt;DateTime, DateTime&gt;
            /// field without changing the date.
            /// </summary>
            internal DateTime NormalizeDate(DateTime m)
            {
                return m;
            }

            internal double MeasureWeight(AnalysisPointData m)
            {
                return PortfolioChartControl3.GetUnderlyingPrice<AnalysisPointData>(m, '\u0096', 254);
            }

            internal double MeasureSettlement(AnalysisPointData m)
            {
                return RenameDialog2.ReadAnalysisDate<AnalysisPointData>(m, 762, 720);
            }

            internal double MeasureNotional(AnalysisPointData m)
            {
                return PortfolioAnalysisControl.GetVolatility<AnalysisPointData>(m, 964, 983);
            }

            internal double MeasureCoupon(AnalysisPointData m)
            {
                return PortfolioAnalysisControl.GetRiskFreeRate<AnalysisPointData>(m, 168, 'É');
            }

            internal double MeasureAccrual(AnalysisPointData m)
            {
                return ctlCommitmentPieChart.GetCommitment<AnalysisPointData>(m, 57, 15);
            }

            /// <summary>
            /// Also returns the given date unchanged: result is the input, and nothing alters it
            /// before the return.
            /// </summary>
            internal DateTime AdjustDate(DateTime m)
            {
                DateTime result = m;

                return result;
            }
        }
    }
}
