/*
 * Exports the premium analysis of the current strategy as a comma-separated table built from the
 * two input parameters and the point data held by premiumControl. ExportAnalysis first applies the
 * strategy's currency number format when there is one, asks for a target file, then turns each
 * input's minimum, maximum and step into a PayoffRange. The second range becomes the header
 * columns, and each value of the first range yields one row per measure in MeasureTypes, with
 * cells filled by FindNearestPoint. The whole text is built in memory and written once at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using galdaLio.Analysis;
using galdaLio.Strategies;
using IxroLio.Tools;
using IxroLio.UI;
using AppResources = IxroLio.Tools.Properties.Resources;
using PiControl = IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence;
using PiSerialization = IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport;
using PiSymbols = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList;

namespace PremiumIntelligenceUi
{
    internal sealed partial class AnalysisExportControl : AbstractPartControl
    {
        /// <summary>
        /// Returns without writing anything when there is no strategy, when either input or the
        /// point data is missing, or when the save dialog yields an empty path. The number format
        /// step runs before the input check, so it still applies when no export follows.
        /// </summary>
        public void ExportAnalysis()
        {
            if (strategy == null)
                return;

            // The exchange info and its currency culture are both checked for null before the
            // culture is fetched a third time and used. A strategy without them keeps the
            // evaluator's current number format.
            if (PiControl.GetMonetaryExchangeInfo<StrategyContext>(strategy, 520, 'Ȑ') != null
                && AppResources.GetCurrencyCulture<StrategyMonetaryExchangeInfo>(PiControl.GetMonetaryExchangeInfo<StrategyContext>(strategy, 923, '\u0383'), 'Ɗ', 405) != null)
            {
                ctlOptionEvaluator.ApplyNumberFormat<NumberFormatInfo>(
                    SkewCalculator.GetNumberFormat<CultureInfo>(
                        AppResources.GetCurrencyCulture<StrategyMonetaryExchangeInfo>(PiControl.GetMonetaryExchangeInfo<StrategyContext>(strategy, 543, 'ȇ'), 'F', 89),
                        541, 'ɞ'),
                    's', 'i');
            }

            if (premiumControl.FirstInput == null || premiumControl.SecondInput == null || premiumControl.PointData == null)
                return;

            // Seleziona il file
            string exportFile = FrmExportSettings.ShowSaveDialog<string, string, string>(
                PiSymbols.DecodeString(8, null, 235150771),
                Global.exportFolder,
                IxroLio.Tools.SerializationSupport.JoinStrings<string, string>(DpdChartControl.GetStrategyName<StrategyContext>(strategy, 693, '˳'), PiSymbols.DecodeString(4, null, 235150761), 927, 907),
                '˃', 658);
            if (ProbabilityMapCalculator.IsEmptyValue<string>(exportFile, 'ˑ', 666))
                return;

            // The step count starts from the span divided by the step. For example, min 0, max 10
            // and step 0.5 give 20, which is passed to ComputeSqrtCeiling and then truncated to
            // int.
            int unoDividend = (int)DpdChartControl.ComputeSqrtCeiling(
                (PiSerialization.GetMaximumValue<OptionEvaluatorInput>(premiumControl.FirstInput, 249, 'å')
                 - PiSymbols.GetMinimum<OptionEvaluatorInput>(premiumControl.FirstInput, 275, 'ł'))
                / IxroLio.Tools.Resources.ctlMarketStrategy.GetEvaluatorStep<OptionEvaluatorInput>(premiumControl.FirstInput, 204, 208),
                'h', '\u0016');
            int dueDividend = (int)DpdChartControl.ComputeSqrtCeiling(
                (PiSerialization.GetMaximumValue<OptionEvaluatorInput>(premiumControl.SecondInput, 619, 'ɷ')
                 - PiSymbols.GetMinimum<OptionEvaluatorInput>(premiumControl.SecondInput, 217, '\u0088'))
                / IxroLio.Tools.Resources.ctlMarketStrategy.GetEvaluatorStep<OptionEvaluatorInput>(premiumControl.SecondInput, 45, 49),
                '.', 'P');

            // Each range receives the input's minimum and then its maximum through SetPayoffRange,
            // plus the step count from above. Its Range enumeration then drives the loops below,
            // with range1vert for rows and range2vert for columns.
            PayoffRange range1vert = new PayoffRange();
            PiSerialization.SetPayoffRange<PayoffRange>(range1vert, PiSymbols.GetMinimum<OptionEvaluatorInput>(premiumControl.FirstInput, 94, '\u000F'), 'Ω', 948);
            PiSerialization.SetPayoffRange<PayoffRange>(range1vert, PiSerialization.GetMaximumValue<OptionEvaluatorInput>(premiumControl.FirstInput, 648, 'ʔ'), 'Š', 380);
            ctlVolatilityCalculator.SetNumSteps<PayoffRange>(range1vert, unoDividend, 342, 302);

            PayoffRange range2vert = new PayoffRange();
            PiSerialization.SetPayoffRange<PayoffRange>(range2vert, PiSymbols.GetMinimum<OptionEvaluatorInput>(premiumControl.SecondInput, 952, 'ϩ'), 'ˑ', 716);
            PiSerialization.SetPayoffRange<PayoffRange>(range2vert, PiSerialization.GetMaximumValue<OptionEvaluatorInput>(premiumControl.SecondInput, 140, '\u0090'), '˷', 747);
            ctlVolatilityCalculator.SetNumSteps<PayoffRange>(range2vert, dueDividend, 538, 610);

            StringBuilder sb = new StringBuilder();
            string title = String.Empty;
            // The first header cell names the first input's parameter. The three known types each
            // have their own label, and any other value falls to the default.
            switch (premiumControl.FirstInput.InputParameter)
            {
                case InputParameterType.AnalisysDate:
                    title = ctlMontecarlo.GetCachedString(8, 26, 300328347);
                    break;
                case InputParameterType.Volatility:
                    title = ctlMontecarlo.GetCachedString(8, 24, 300329798);
                    break;
                case InputParameterType.RiskFreeRate:
                    title = PiSymbols.DecodeString(5, null, 235150743);
                    break;
                default:
                    title = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(DpdChartControl), 5, 518044607);
                    break;
            }
            string valueFormat = String.Empty;
            string title1 = String.Empty;
            // For the second input, valueFormat is the pattern each column value is put into, and
            // it is chosen together with the second header cell.
            switch (premiumControl.SecondInput.InputParameter)
            {
                case InputParameterType.AnalisysDate:
                    valueFormat = ProbabilityMapCalculator.DecodeString(438896038, null, 2, null);
                    title1 = ctlMontecarlo.GetCachedString(1, 21, 300328338);
                    break;
                case InputParameterType.Volatility:
                    valueFormat = ctlMontecarlo.GetCachedString(6, 25, 300329760);
                    title1 = SymbolGridControl.DecodeString(151284187, 4, 10);
                    break;
                case InputParameterType.RiskFreeRate:
                    valueFormat = ctlMontecarlo.GetCachedString(7, 25, 300329761);
                    title1 = PiSymbols.DecodeString(7, null, 235150729);
                    break;
                default:
                    valueFormat = ProbabilityMapCalculator.DecodeString(438896033, null, 5, null);
                    title1 = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(PropertyAccessors.ExplicitBlock72), 4, 518044606);
                    break;
            }
            // The header row is title, title1, then one cell per value of the second range. Data
            // rows line up under it as first value, measure name, then one cell per column.
            sb.Append(title).Append(',').Append(title1);

            foreach (double xDue in range2vert.Range)
            {
                // Each column value is first formatted with the invariant culture and a looked-up
                // format string, then placed into valueFormat.
                string xDueAsString = AppResources.FormatString<string, object>(
                    valueFormat,
                    xDue.ToString(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ExportFormatResources), 6, 518043650), ctlOptionEvaluatorChart2D.GetInvariantCulture(370, 360)),
                    994, 'υ');
                if (premiumControl.SecondInput.InputParameter == InputParameterType.AnalisysDate)
                {
                    // For the analysis date, the double holds DateTime ticks, so it is cast to
                    // long. The formatted date replaces the numeric text built just above.
                    DateTime asDate = new DateTime((long)xDue);
                    xDueAsString = IxroLio.Tools.Forms.frmAnalysisChartSettings.FormatDate<string>(ref asDate, IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ctlMarketStrategy.ChartUpdateContext), 4, 518045364), 221, 228);
                }
                sb.Append(',').Append(xDueAsString);
            }
            sb.AppendLine();

            foreach (double xUno in range1vert.Range)
            {
                // The cache is created per first-input value and keyed by the second-input value.
                // FindNearestPoint is therefore searched once per grid cell, and the result is
                // reused by every measure row of that value.
                Dictionary<double, AnalysisPointData> pointCache = new Dictionary<double, AnalysisPointData>();
                // With no measure types, every iteration skips, leaving only the header row in the
                // file.
                if (MeasureTypes == null)
                    continue;
                foreach (AnalysisMeasureType am in MeasureTypes)
                {
                    string measureName = ctlMontecarlo.GetMeasureLabel(am, 321, 369);
                    // Row values and cell values are written with the invariant culture, so the
                    // decimal separator is always a period and cannot clash with the comma
                    // delimiter.
                    string xUnoAsString = xUno.ToString(CultureInfo.InvariantCulture);
                    if (premiumControl.FirstInput.InputParameter == InputParameterType.AnalisysDate)
                    {
                        DateTime asDate = new DateTime((long)xUno);
                        // ToString with no format provider uses the current culture for the date
                        // text of the row label.
                        xUnoAsString = asDate.ToString(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(PayoffChartPanel.PanelState), 5, 518045365));
                    }
                    sb.Append(xUnoAsString).Append(',').Append(measureName);
                    foreach (double xDue in range2vert.Range)
                    {
                        AnalysisPointData point;
                        // A null point is never added to the cache, so the null test only matters
                        // for a fresh lookup. When no nearest point is found, the cell is skipped
                        // and the lookup is repeated for the next measure.
                        if (!pointCache.TryGetValue(xDue, out point) || point == null)
                        {
                            point = FindNearestPoint(premiumControl.PointData, premiumControl.FirstInput.InputParameter, premiumControl.SecondInput.InputParameter, xUno, xDue);
                            if (point == null)
                                continue;
                            pointCache.Add(xDue, point);
                        }
                        // point[am] selects the value of the current measure from the shared point
                        // of this cell.
                        sb.Append(',').Append(point[am].ToString(CultureInfo.InvariantCulture));
                    }
                    sb.AppendLine();
                }
            }
            // WriteAllText replaces any existing file at the chosen path and writes UTF-8 without
            // a byte order mark.
            File.WriteAllText(exportFile, sb.ToString());
        }
    }
}
