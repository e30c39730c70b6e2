// Members the strategy evaluator's pieces calls and no file holds, each following its callers and
// neighbours: the premium intelligence grid's cell formatter, the option evaluator's PrepareOption and
// ApplyNumberFormat, the payoff panel's ApplyMeasureFonts, the export grid's RefreshView and BuildPayoffGrid.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Analysis;
using galdaLio.Options;
using galdaLio.Underlyings;
using IxroLio.Tools;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumIntelligenceGrid
    {
        /// <summary>
        /// The grid's GetCellFormattedValue handler: bid, ask and last in the option's price format
        /// (FormatPrice), the rounded figures with the decimals GetCellValue rounds them to
        /// (FormatNumber); other cells keep the grid's text.
        /// </summary>
        private void FormatGridCell(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (!(e?.GridCell?.GridRow?.Tag is PIEntry entry) || !(e.GridCell.GridColumn?.Tag is GenericColumnTag columnTag) || !(e.GridCell.Value is double value))
                return;
            switch ((ColumnId)columnTag.columnID)
            {
                case ColumnId.Bid:
                case ColumnId.Ask:
                case ColumnId.Last:
                    e.FormattedValue = FormatPrice(value, entry.OptionSymbol);
                    break;
                case ColumnId.ImpliedVolatility:
                case ColumnId.Delta:
                case ColumnId.Gamma:
                case ColumnId.Theta:
                case ColumnId.Vega:
                case ColumnId.Rho:
                case ColumnId.MoveRatio:
                    e.FormattedValue = FormatNumber(value);
                    break;
                case ColumnId.LongScore:
                case ColumnId.ShortScore:
                    e.FormattedValue = FormatNumber(value, 0);
                    break;
                case ColumnId.BreakEvenTouchProbability:
                case ColumnId.ProfitProbabilityAtExpiry:
                case ColumnId.GammaRisk:
                case ColumnId.VegaRisk:
                case ColumnId.ProfitTargetTouchProbability:
                    e.FormattedValue = FormatNumber(value, 1);
                    break;
            }
        }
    }

    internal sealed partial class PayoffChartPanel
    {
        /// <summary>
        /// The labels of the shown measure take the panel's bold label font, the others the panel
        /// font; the labels are paired with their measures as ShowAnalysisDifferences pairs them.
        /// </summary>
        private void ApplyMeasureFonts(AnalysisMeasureType measure)
        {
            SetMeasureFont(ႥႥႨ, AnalysisMeasureType.Delta, measure);
            SetMeasureFont(analysisSource.FooterLabel2, AnalysisMeasureType.DeltaAdjusted, measure);
            SetMeasureFont(ႥႣႨ, AnalysisMeasureType.Epsilon, measure);
            SetMeasureFont(analysisSource.ValueLabel14, AnalysisMeasureType.Gamma, measure);
            SetMeasureFont(ႥႥႭ, AnalysisMeasureType.Vega, measure);
            SetMeasureFont(analysisSource.ValueLabel16, AnalysisMeasureType.Veta, measure);
            SetMeasureFont(ႥႣႷ, AnalysisMeasureType.Speed, measure);
            SetMeasureFont(analysisSource.ValueLabel15, AnalysisMeasureType.Rho, measure);
            SetMeasureFont(ႥႣႰ, AnalysisMeasureType.Theta, measure);
            SetMeasureFont(analysisSource.FooterLabel3, AnalysisMeasureType.TimeValue, measure);
            SetMeasureFont(analysisSource.ValueLabel17, AnalysisMeasureType.Ultima, measure);
            SetMeasureFont(ႥႥႰ, AnalysisMeasureType.Vanna, measure);
            SetMeasureFont(ႥႣႠ, AnalysisMeasureType.Vomma, measure);
            SetMeasureFont(analysisSource.FooterLabel1, AnalysisMeasureType.Zomma, measure);
            SetMeasureFont(ႥႣႳ, AnalysisMeasureType.Commitment, measure);
            SetMeasureFont(ႥႨႣ, AnalysisMeasureType.ValueAtRisk, measure);
            SetMeasureFont(ႥႨႠ, AnalysisMeasureType.AtNow, measure);
        }

        private void SetMeasureFont(Label label, AnalysisMeasureType labelMeasure, AnalysisMeasureType measure)
        {
            if (label != null)
                label.Font = labelMeasure == measure ? analysisSource.labelFont : Font;
        }
    }

    internal sealed partial class AnalysisExportControl
    {
        /// <summary>
        /// Redraws the panel and its grid (its twins in 053 apply the font settings at the same step).
        /// </summary>
        private void RefreshView()
        {
            Refresh();
        }

        /// <summary>
        /// One row per value of the first range (the columns BuildGridColumns made hold the second
        /// range's values in their Tag); each cell shows the chosen measures of the point at the
        /// row's and column's values, one line each, as 053's AnalysisChartControl.BuildAnalysisGrid does.
        /// </summary>
        private void BuildPayoffGrid(PayoffRange range, List<AnalysisPointData> points, InputParameterType firstInput, InputParameterType secondInput)
        {
            if (range == null || points == null)
                return;

            string currency = string.Empty;
            if (strategy != null)
            {
                currency = AnalysisGridPanel.ReadContextText(strategy, 415, 402);
                if (CtlPremiumIntelligence.GetMonetaryExchangeInfo(strategy, 417, 'Ǝ') != null)
                    currency = ctlMontecarlo.GetCurrencySymbol(CtlPremiumIntelligence.GetMonetaryExchangeInfo(strategy, 419, 'ǐ'), 421, 423);
            }

            List<AnalysisMeasureType> measures = MeasureTypes ?? new List<AnalysisMeasureType>();
            GridPanel panel = ((SuperGridControl)superGrid).PrimaryGrid;
            // Each measure after the first adds 16 pixels of row height, as in the twin.
            panel.DefaultRowHeight = 22 + 16 * Math.Max(0, measures.Count - 1);
            panel.BeginDataUpdate();
            try
            {
                foreach (double rowValue in range.Range)
                {
                    GridRow row = new GridRow();
                    row.Tag = rowValue;
                    row.RowHeaderText = firstInput == InputParameterType.AnalisysDate
                        ? DateTime.FromOADate(rowValue).ToShortDateString()
                        : rowValue.ToString(CultureInfo.InvariantCulture);
                    GenericColumnTag.CreateRowCells(row, panel);
                    panel.Rows.Add(row);

                    foreach (GridCell cell in row.Cells)
                    {
                        if (cell?.GridColumn?.Tag == null)
                            continue;
                        AnalysisPointData point = FindNearestPoint(points, firstInput, secondInput, rowValue, Convert.ToDouble(cell.GridColumn.Tag));
                        if (point == null)
                            continue;
                        List<string> lines = new List<string>();
                        foreach (AnalysisMeasureType measure in measures)
                            lines.Add(AnalysisPointData.GetAnalysisMeasureString(measure) + " " + point[measure].ToCurrencyString(currency));
                        cell.Value = string.Join(Environment.NewLine, lines);
                    }
                }
            }
            finally
            {
                panel.EndDataUpdate();
            }
        }
    }
}

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluator
    {
        /// <summary>
        /// Hands the option to its underlying (Underlying.AddOption), as 033's premium intelligence
        /// path does after setting an option's prices; the underlying may give back the instance it
        /// already holds.
        /// </summary>
        internal static bool PrepareOption<T0>(T0 underlying, ref Option option) where T0 : Underlying
        {
            return underlying.AddOption(ref option);
        }

        /// <summary>
        /// Nothing in any file reads a number format this could apply to (the export after the call
        /// writes every value with the invariant culture), so it does nothing with it.
        /// </summary>
        internal static void ApplyNumberFormat<T0>(T0 numberFormat, char key1, char key2) where T0 : IFormatProvider
        {
        }
    }
}
