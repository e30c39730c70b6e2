/*
 * Holds the Monte Carlo control's nested helpers. SimulationContext reduces the simulator's flat
 * sample array into one SimulationPoint per step (extremes, mean and deviation), using
 * DeviationCalculator for the squared terms. ProgressLogger times one progress report to the
 * simulator, passing it the owner's progress callback and cancel source, then writes a debug log
 * line with the elapsed ticks and the reported figures. Callbacks wraps chart DataPoint checks and
 * reads for delegate use.
 */
namespace IxroLio.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Security;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    using zalneBex;
    using DevComponents.DotNetBar;
    using IxroLio.Tools.LongShortPremiumIntelligence;
    using PremiumIntelligenceUi;

    public partial class ctlMontecarlo : UserControl
    {
        [SecuritySafeCritical]
        internal static void SetBorderRight<T0>(T0 style, eStyleBorderType borderType, int seed, short salt) where T0 : ElementStyle
        {
            style.BorderRight = borderType;
        }

        /// <summary>
        /// Per-step summary that ComputeStatistics writes into SimulationContext.Results.
        /// </summary>
        internal struct SimulationPoint
        {
            public double Minimum;
            public double Maximum;
            public double Average;
            public double Deviation;
        }

        [Serializable]
        private sealed class Callbacks
        {
            /// <summary>
            /// Shared instance whose instance methods can back the static delegate fields below.
            /// </summary>
            public static readonly Callbacks Instance = new Callbacks();
            public static Func<DataPoint, bool> ValidityFilter;
            public static Func<DataPoint, double> MinSelector;
            public static Func<DataPoint, bool> MarkValidFilter;
            public static Func<DataPoint, double> MaxSelector;

            internal bool IsValidPoint(DataPoint point)
            {
                return !SerializationSupport.IsDataPointEmpty<DataPoint>(point, 997, '\u03e6');
            }

            /// <summary>
            /// Enumerable.Min throws if the point yields no values, so callers should first filter
            /// with IsValidPoint.
            /// </summary>
            internal double MinValue(DataPoint point)
            {
                return Enumerable.Min(ctlVolatilityCalculator.GetDataPointValues<DataPoint>(point, '¼', 'ã'));
            }

            internal bool MarkValid(DataPoint point)
            {
                return !SerializationSupport.IsDataPointEmpty<DataPoint>(point, 931, '\u03a0');
            }

            internal double MaxValue(DataPoint point)
            {
                return Enumerable.Max(ctlVolatilityCalculator.GetDataPointValues<DataPoint>(point, 'ø', '§'));
            }
        }

        private sealed class ProgressLogger
        {
            public double Minimum;
            public double Maximum;
            public int Index;
            public int Total;
            public double Mean;
            public ctlMontecarlo Owner;

            /// <summary>
            /// The stopwatch wraps only the simulator call, so the logged tick count excludes the
            /// formatting and logging work that follows.
            /// </summary>
            internal void LogProgress()
            {
                Stopwatch stopwatch = new Stopwatch();
                AddOptionToStrategyEventArgs.RestartTimer<Stopwatch>(stopwatch, '\u0269', '\u0253');
                Owner.simulator.GeneraProgress(Minimum, Maximum, Index, Total, Owner.simulationState.ProgressCallback, Owner.simulationState.CancelSource, Mean);
                Properties.Resources.StopTimer<Stopwatch>(stopwatch, '\u0367', '\u031c');

                Logger logger = PremiumIntelligenceData.GetLogger(608, 615);
                string format = SymbolGridControl.DecodeString(151283647, 8, 0);
                long elapsed = Resources.ctlMarketStrategy.GetElapsedTicks<Stopwatch>(stopwatch, '\u01e9', 505);

                // The six arguments fill the decoded format in order: elapsed ticks, minimum,
                // maximum, index, total and mean. The doubles are formatted with the invariant
                // culture so the log reads the same under any locale.
                object[] args = new object[6];
                args[0] = elapsed.ToString();
                args[1] = Minimum.ToString(ctlMontecarlo.GetCachedString(7, 2, 300327684), ctlOptionEvaluatorChart2D.GetInvariantCulture(441, 419));
                args[2] = Maximum.ToString(ctlMontecarlo.GetCachedString(6, 9, 300327685), ctlOptionEvaluatorChart2D.GetInvariantCulture(344, 322));
                args[3] = Index.ToString();
                args[4] = Total.ToString();
                args[5] = Mean.ToString(ctlMontecarlo.GetCachedString(4, 1, 300327687), CultureInfo.InvariantCulture);
                logger.DebugFormat(format, args);
            }
        }

        internal sealed class SimulationContext
        {
            public ctlMontecarlo Parent;
            public int SampleCount;
            public double[] Values;
            public ctlMontecarlo.SimulationPoint[] Results;

            /// <summary>
            /// Requires SampleCount above zero, because Enumerable.Average throws on an empty
            /// array, and Results longer than step.
            /// </summary>
            internal void ComputeStatistics(int step)
            {
                DeviationCalculator calculator = new DeviationCalculator();
                // Starting at the infinities lets the first sample replace both bounds.
                double minimum = double.PositiveInfinity;
                double maximum = double.NegativeInfinity;
                double[] samples = new double[SampleCount];

                for (int i = 0; i < SampleCount; i++)
                {
                    // Values is flat, so the simulator maps each (step, sample) pair to its slot.
                    int valueIndex = SymbolDefinitionList.GetCalcIndex<Montecarlo.Montecarlo>(Parent.simulator, step, i, '\u02d4', '\u0281');
                    double value = Values[valueIndex];
                    samples[i] = value;
                    minimum = ctlOptionEvaluator.ႥႷ(minimum, value, 'τ', 'ϭ');
                    maximum = ctlOptionEvaluator.ႥႷ(maximum, value, '\u0085', '¯');
                }

                calculator.Mean = Enumerable.Average(samples);
                // Divides by SampleCount, the population form, not SampleCount minus one. For
                // example, samples 2 and 4 give mean 3, squared deviations 1 and 1, sum 2, and 2 /
                // 2 = 1 is passed to ComputeSqrtCeiling. Mean must be set first, because Sum runs
                // the Select immediately.
                double deviation = DpdChartControl.ComputeSqrtCeiling(Enumerable.Sum(Enumerable.Select<double, double>(samples, new Func<double, double>(calculator.SquaredDeviation))) / SampleCount, 'Ι', 'Ϥ');

                SimulationPoint point = default(SimulationPoint);
                point.Minimum = minimum;
                point.Maximum = maximum;
                point.Average = calculator.Mean;
                point.Deviation = deviation;
                Results[step] = point;
            }
        }

        /// <summary>
        /// Its SquaredDeviation method serves as the Select delegate, so Mean acts as state
        /// captured by the selector.
        /// </summary>
        internal sealed class DeviationCalculator
        {
            public double Mean;

            internal double SquaredDeviation(double value)
            {
                return (value - Mean) * (value - Mean);
            }
        }
    }
}
