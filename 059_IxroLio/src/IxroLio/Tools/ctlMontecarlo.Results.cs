/*
 * Fills the control's result labels from the current simulator and the two bounds CachedValue and
 * simulationState.StepSize. RefreshResults either writes fixed text into every result label, when
 * there is no simulator or a bound is not positive, or computes two groups of percentages. The
 * first group comes from static helpers and the second from the simulator's own series methods.
 * Each group's upper, lower and range values are moved into a 2 to 98 band, written through
 * SetLabelValue, and shown with highest and lowest prices in a shared number format.
 */
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using PremiumIntelligenceUi;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace IxroLio.Tools
{
    public partial class ctlMontecarlo : UserControl
    {
        /// <summary>
        /// Recomputes every result label at once; the first group goes to the grid, status and
        /// chart note labels, the second to the downside, upside, progress, mean and median labels.
        /// </summary>
        private void RefreshResults()
        {
            // Zero or negative bounds fail this test, but a NaN bound passes it because
            // comparisons with NaN are false. Such a bound is then screened out by the IsNaNValue
            // checks below.
            if (simulator == null || CachedValue < double.Epsilon || simulationState.StepSize < double.Epsilon)
            {
                Properties.Resources.SetControlText(simulationState.GridLabel4, GetCachedString(4, 28, 300328333), 'ϫ', 907);
                Properties.Resources.SetControlText(simulationState.GridLabel5, GetCachedString(4, 0, 300328333), '|', 28);
                Properties.Resources.SetControlText(statusLabel, GetCachedString(2, 11, 300328331), 'Ą', 356);
                Properties.Resources.SetControlText(ChartNoteLabel, GetCachedString(0, 19, 300328329), '̩', 841);
                Properties.Resources.SetControlText(ValueLabel, GetCachedString(3, 12, 300327530), 'ɢ', 514);
                Properties.Resources.SetControlText(NoteLabel, GetCachedString(7, 23, 300327534), ';', 91);
                Properties.Resources.SetControlText(DownsideLabel, GetCachedString(0, 20, 300328329), 'Ȉ', 616);
                Properties.Resources.SetControlText(UpsideLabel, GetCachedString(1, 26, 300328328), 'ǌ', 428);
                Properties.Resources.SetControlText(progressLabel, GetCachedString(2, 4, 300328331), 'z', 26);
                Properties.Resources.SetControlText(simulationState.SecondLabel2, GetCachedString(4, 28, 300328333), '̈', 872);
                Properties.Resources.SetControlText(MeanLabel, GetCachedString(5, 9, 300328332), 'ɜ', 572);
                Properties.Resources.SetControlText(MedianLabel, GetCachedString(0, 23, 300328329), '˂', 674);
                Properties.Resources.SetControlText(simulationState.InputLabel4, GetCachedString(0, 17, 300327529), '̧', 839);
                Properties.Resources.SetControlText(simulationState.InputLabel5, GetCachedString(3, 17, 300327530), 'ʍ', 749);
                // Returning here leaves every label holding its fixed text rather than stale
                // numbers from an earlier run.
                return;
            }

            // Price format shared by all four price labels; with ColumnCount 3 it is combined with
            // "###", so the digits shown depend on the column count.
            string format = GetCachedString(6, 25, 300327535);
            if (simulationState.ColumnCount > 0)
                format = AnalysisGridPanel.CombineFormat(format, SymbolGridControl.DecodeString(151283251, 2, 9), new string('#', simulationState.ColumnCount), 'Ȭ', 'Ȍ');

            // Probabilities start as NaN so any that is not computed reaches SetLabelValue as NaN
            // and gets its fixed text; the prices start at 0 and are filled by reference.
            double upperProbability = double.NaN;
            double lowerProbability = double.NaN;
            double rangeProbability = double.NaN;
            double outsideProbability = double.NaN;
            double lowestPrice = 0.0;
            double highestPrice = 0.0;

            if (!DpdChartControl.IsNaNValue(simulationState.StepSize, 415, 463))
                upperProbability = 100.0 * SerializationSupport.GetProbEndUpper(simulator, simulationState.StepSize, 419, 438);
            if (!DpdChartControl.IsNaNValue(CachedValue, 254, 174))
                lowerProbability = 100.0 * CtlAnalysisChartSettingsAxis.GetProbEndLower(simulator, CachedValue, 429, 'ǩ');
            if (!DpdChartControl.IsNaNValue(simulationState.StepSize, 174, 254) && !DpdChartControl.IsNaNValue(CachedValue, 964, 916))
            {
                rangeProbability = 100.0 * SerializationSupport.CalculateProbability(simulator, CachedValue, simulationState.StepSize, 945, 942);
                // Whatever upper or lower holds above 98 is moved into the range value. Example:
                // upper 99.5 and range 1 give upper 98 and range 2.5. The range is then left
                // alone, because it lies between 2 and 98.
                if (upperProbability > 98.0)
                {
                    double excess = upperProbability - 98.0;
                    upperProbability = 98.0;
                    rangeProbability += excess;
                }
                if (lowerProbability > 98.0)
                {
                    double excess = lowerProbability - 98.0;
                    lowerProbability = 98.0;
                    rangeProbability += excess;
                }
                // A range above 98 is cut to 98 and the surplus is split evenly onto upper and
                // lower. Example: range 99 gives upper and lower 0.5 more each. Below 2 the
                // shortfall is taken from both in the same way, so upper and lower can end outside
                // the band.
                if (rangeProbability > 98.0)
                {
                    double half = (rangeProbability - 98.0) / 2.0;
                    rangeProbability = 98.0;
                    upperProbability += half;
                    lowerProbability += half;
                }
                else if (rangeProbability < 2.0)
                {
                    double half = (2.0 - rangeProbability) / 2.0;
                    rangeProbability = 2.0;
                    upperProbability -= half;
                    lowerProbability -= half;
                }
                // The complement of the adjusted range, so it also lies between 2 and 98.
                outsideProbability = 100.0 - rangeProbability;
            }

            // Lowest and highest are filled here for ValueLabel and NoteLabel only; both are
            // overwritten further down for the second group.
            ProbabilityMapCalculator.GetPriceExtremes(simulator, ref lowestPrice, ref highestPrice, 684, 691);
            SetLabelValue(simulationState.GridLabel4, upperProbability);
            SetLabelValue(simulationState.GridLabel5, lowerProbability);
            SetLabelValue(statusLabel, rangeProbability);
            SetLabelValue(ChartNoteLabel, outsideProbability);
            // The highest price goes to ValueLabel and the lowest to NoteLabel, both formatted
            // with the culture object returned by GetInvariantCulture.
            Properties.Resources.SetControlText(ValueLabel, highestPrice.ToString(format, ctlOptionEvaluatorChart2D.GetInvariantCulture(821, 815)), 'ł', 290);
            Properties.Resources.SetControlText(NoteLabel, lowestPrice.ToString(format, ctlOptionEvaluatorChart2D.GetInvariantCulture(756, 750)), 'ǩ', 393);

            // The second group repeats the same NaN screening and the same 98/2 adjustment, using
            // the path-style probability calls.
            double pathUpperProbability = double.NaN;
            double pathLowerProbability = double.NaN;
            double pathRangeProbability = double.NaN;
            double alwaysBetweenProbability = double.NaN;
            double notAlwaysBetweenProbability = double.NaN;
            double lowerAndHigherProbability = double.NaN;

            if (!DpdChartControl.IsNaNValue(simulationState.StepSize, 933, 1013))
                pathUpperProbability = 100.0 * PremiumEntryList.GetProbabilityUpper(simulator, simulationState.StepSize, 'ĝ', 341);
            if (!DpdChartControl.IsNaNValue(CachedValue, 633, 553))
                pathLowerProbability = 100.0 * PropertyAccessors.GetLowerProbability(simulator, CachedValue, 'ͽ', 884);
            if (!DpdChartControl.IsNaNValue(simulationState.StepSize, 678, 758) && !DpdChartControl.IsNaNValue(CachedValue, 803, 883))
            {
                pathRangeProbability = 100.0 * SerializationSupport.CalculateProbability(simulator, CachedValue, simulationState.StepSize, 193, 225);
                if (pathUpperProbability > 98.0)
                {
                    double excess = pathUpperProbability - 98.0;
                    pathUpperProbability = 98.0;
                    pathRangeProbability += excess;
                }
                if (pathLowerProbability > 98.0)
                {
                    double excess = pathLowerProbability - 98.0;
                    pathLowerProbability = 98.0;
                    pathRangeProbability += excess;
                }
                if (pathRangeProbability > 98.0)
                {
                    double half = (pathRangeProbability - 98.0) / 2.0;
                    pathRangeProbability = 98.0;
                    pathUpperProbability += half;
                    pathLowerProbability += half;
                }
                else if (pathRangeProbability < 2.0)
                {
                    double half = (2.0 - pathRangeProbability) / 2.0;
                    pathRangeProbability = 2.0;
                    pathUpperProbability -= half;
                    pathLowerProbability -= half;
                }

                // Clamped on its own to the 2 to 98 band, independent of the range adjustment
                // above. The "not always between" value is its exact complement.
                alwaysBetweenProbability = 100.0 * simulator.ProbSerieAlwaysBetween(CachedValue, simulationState.StepSize);
                if (alwaysBetweenProbability > 98.0)
                    alwaysBetweenProbability = 98.0;
                if (alwaysBetweenProbability < 2.0)
                    alwaysBetweenProbability = 2.0;
                notAlwaysBetweenProbability = 100.0 - alwaysBetweenProbability;
                // This value is shown as returned, with no clamping.
                lowerAndHigherProbability = 100.0 * simulator.ProbSerieLowerAndHigher(CachedValue, simulationState.StepSize);
            }

            // The simulator's own extremes replace the values from GetPriceExtremes for the input
            // label pair.
            highestPrice = simulator.GetHighest();
            lowestPrice = simulator.GetLowest();
            SetLabelValue(DownsideLabel, pathUpperProbability);
            SetLabelValue(UpsideLabel, pathLowerProbability);
            SetLabelValue(progressLabel, pathRangeProbability);
            SetLabelValue(simulationState.SecondLabel2, alwaysBetweenProbability);
            SetLabelValue(MeanLabel, notAlwaysBetweenProbability);
            SetLabelValue(MedianLabel, lowerAndHigherProbability);
            // Written straight to Text with CultureInfo.InvariantCulture, unlike the
            // SetControlText calls used for the other price labels.
            simulationState.InputLabel4.Text = highestPrice.ToString(format, CultureInfo.InvariantCulture);
            simulationState.InputLabel5.Text = lowestPrice.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Shows one percentage on a label. A null label is ignored; a NaN value gets a fixed text
        /// in place of a number.
        /// </summary>
        private static void SetLabelValue(Label label, double value)
        {
            if (label == null)
                return;
            if (DpdChartControl.IsNaNValue(value, 685, 765))
            {
                Properties.Resources.SetControlText(label, SymbolDefinitionList.DecodeString(2, null, 235148736), 'Ɵ', 511);
                return;
            }
            // A finite value is formatted with a fixed format and the culture from
            // GetInvariantCulture, then a suffix string looked up by LookupString is appended.
            label.Text = value.ToString(SymbolDefinitionList.DecodeString(3, null, 235150391), ctlOptionEvaluatorChart2D.GetInvariantCulture(521, 531))
                + frmVolatilityCalculator.LookupString(typeof(SkewCalculator.StrikeUpdateContext), 1, 518044331);
        }
    }
}
