/*
 * Fills a payoff-analysis grid with one row per value of the payoff range. Each cell shows the
 * measures of the analysis point nearest to that row's value and to the number held in its
 * column's Tag. PopulateGrid drives the fill, and FormatMeasureValue turns one measure into cell
 * text plus a tooltip string. The measured width of that tooltip string sets the column widths.
 * The shared fields settings, measureTypes and inputKey shape the output.
 */
using calneVo;
using zalneBex;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    sealed partial class PayoffAnalysisControl : UserControl
    {
        #region Methods

        #region Grid
        /// <summary>
        ///     Fills the grid with one row per value of the payoff range and the measures of each column.
        /// </summary>
        private void PopulateGrid(PayoffRange payoffRange, List<AnalysisPointData> points, InputParameterType xType, InputParameterType yType)
        {
            if (payoffRange == null || points == null)
                return;

            // With no option input set, the grid is left untouched.
            if (settings.OptionInput == null)
                return;

            string format = ctlGreeksHistogram.GetText(8, 205945304, 12);
            int measureCount = measureTypes != null ? measureTypes.Count : 0;
            // Each extra measure adds a 16-pixel text line, so three measures give 22 + 16 * 2 =
            // 54.
            superGrid.PrimaryGrid.DefaultRowHeight = 22 + 16 * (measureCount - 1);

            progressBar.Value = 0;
            progressBar.Maximum = payoffRange.NumSteps;

            var margin = 0;
            var columnWidths = new Dictionary<GridColumn, int>();

            // Paired with EndDataUpdate in the finally block, so the grid leaves update mode even
            // when filling throws.
            superGrid.PrimaryGrid.BeginDataUpdate();

            try
            {
                GridPanel panel = superGrid.PrimaryGrid;

                foreach (double value in payoffRange.Range)
                {
                    double spot = value;
                    string valueForStrategies = spot.ToString(frmHedgeSettings.GetText(634196869, 8, 14, 1), Thread.CurrentThread.CurrentCulture);

                    switch (xType)
                    {
                        case InputParameterType.Timeline:
                            // Timeline values are OLE Automation dates, so the header shows a
                            // formatted date instead of the raw number.
                            valueForStrategies = DateTime.FromOADate(spot).ToString(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 2, 375084180, null));
                            break;
                        default:
                            break;
                    }

                    Size size = TextRenderer.MeasureText(valueForStrategies, Font);

                    // Tracks the widest row-header text, which sets RowHeaderWidth once all rows
                    // are added.
                    margin = Math.Max(margin, size.Width);

                    var newRow = new GridRow { Tag = spot, RowHeaderText = valueForStrategies };

                    // One empty cell per column. The cells are read back after the row joins the
                    // panel, where cell.GridColumn gives each cell's column.
                    foreach (GridColumn column in panel.Columns)
                        newRow.Cells.Add(new GridCell());

                    panel.Rows.Add(newRow);

                    foreach (GridCell cell in newRow.Cells)
                    {
                        var resultStrings = new List<string>();

                        GridColumn column = cell.GridColumn;
                        // Columns without a Tag carry no analysis value and stay blank.
                        if (column == null || column.Tag == null)
                            continue;

                        if (!columnWidths.ContainsKey(column))
                            columnWidths.Add(column, 0);

                        double columnValue = Convert.ToDouble(column.Tag);
                        // A NaN column value leaves the cell blank.
                        if (double.IsNaN(columnValue))
                            continue;

                        AnalysisPointData analysisPointData = FindNearestPoint(points, xType, yType, spot, columnValue);
                        if (analysisPointData == null)
                            continue;

                        if (measureTypes != null)
                        {
                            foreach (AnalysisMeasureType measure in measureTypes)
                            {
                                string toolTip;
                                // The PoP measure is shown without a sign-dependent label or
                                // suffix.
                                bool withLabel = measure != AnalysisMeasureType.PoP;

                                resultStrings.Add(FormatMeasureValue(analysisPointData, measure, format, withLabel, out toolTip));

                                Size toolTipSize = TextRenderer.MeasureText(toolTip, Font);
                                // The column grows to fit its widest tooltip across all rows and
                                // measures.
                                columnWidths[column] = Math.Max(columnWidths[column], toolTipSize.Width);
                            }
                        }

                        cell.Value = string.Join(ctlCommitmentPieChart.DecodeString(1864660523, 6, null), resultStrings);
                    }

                    progressBar.Value++;
                    // Lets the progress bar repaint while the loop runs on the UI thread.
                    Application.DoEvents();
                }

                foreach (GridColumn item in superGrid.PrimaryGrid.Columns)
                {
                    if (!columnWidths.TryGetValue(item, out int newWidth))
                        newWidth = -1;

                    // Columns that never measured a tooltip keep their current width.
                    if (newWidth <= 0)
                        continue;

                    // Adds 16 pixels of padding to the measured width.
                    item.Width = newWidth + 16;
                }
            }
            catch (Exception Ex)
            {
                // Errors are logged and not rethrown, so rows added before the failure stay in the
                // grid.
                Logger.Iceberg.Error(Ex);
            }
            finally
            {
                superGrid.PrimaryGrid.RowHeaderWidth = margin + 16;

                superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        private string FormatMeasureValue(AnalysisPointData data, AnalysisMeasureType type, string format, bool withLabel, out string tooltipText)
        {
            // With no data or a NaN result, both the tooltip and the return value are empty.
            tooltipText = string.Empty;
            if (data == null)
                return string.Empty;

            double analysisResult = IxroLio.Portfolio.Import.CsvImport.GetAnalysisValue(data, type);
            if (double.IsNaN(analysisResult))
                return string.Empty;

            tooltipText = string.Format(LabelStyleSetter.GetText(424911870, 9L, 5), type.ToExtendedString(), analysisResult.ToString(format));

            string label = string.Empty;
            string suffix = string.Empty;
            // Label and suffix appear only for nonzero results. For example, 250 picks inputKey,
            // -40 picks settings.Label, and 0 gets neither.
            if (withLabel && Math.Abs(analysisResult) > double.Epsilon)
            {
                suffix = ctlGreeksHistogram.GetText(8, 205945284, 4);
                label = analysisResult > double.Epsilon ? inputKey : settings.Label;
            }

            // Combines the header, measure name, label, currency-formatted value and suffix into
            // one cell line.
            return string.Format(ctlGreeksHistogram.GetText(5, 205945283, 7), settings.Header, AnalysisPointData.GetAnalysisMeasureString(type), label, analysisResult.ToCurrencyString(format), suffix);
        }
        #endregion

        #endregion
    }
}
