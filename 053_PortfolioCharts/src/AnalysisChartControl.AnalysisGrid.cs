/*
 * Fills a data grid with one row per value of a payoff range and, per column, one text line for
 * each selected measure type, then sizes the columns and row headers to fit the text.
 * BuildAnalysisGrid walks the range, looks up an analysis point for each row value and column
 * strategy tag, and asks FormatMeasureText for each measure's line. Both methods read the shared
 * gridContext, and FormatMeasureText also uses analysisTitle. BeginDataUpdate and EndDataUpdate
 * bracket all grid changes, and a progress bar advances once per row.
 */
namespace PortfolioCharts
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using galdaLio;
    using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
    using PayoffRange = galdaLio.Analysis.PayoffRange;
    using InputParameterType = galdaLio.Analysis.InputParameterType;
    using AnalysisMeasureType = galdaLio.Analysis.AnalysisMeasureType;
    using DevComponents.DotNetBar.SuperGrid;
    using calneVo;
    using zalneBex;
    using IxroLio.Portfolio.Import;
    using IxroLio.Portfolio.Simulation.Views;
    using IxroLio.Portfolio.Resources.Controls;

    internal sealed partial class AnalysisChartControl : UserControl
    {
        #region Methods 
        #region private 
        /// <summary>
        /// Returns without touching the grid if the range, the point list or the grid host is null.
        /// </summary>
        private void BuildAnalysisGrid(PayoffRange t, List<AnalysisPointData> analysisPoints2, InputParameterType input1, InputParameterType input2)
        {
            if (t == null)
                return;

            if (analysisPoints2 == null)
                return;

            if (this.gridContext.Host == null)
                return;

            string inputName = ResourceLookup.GetString('\u000E', 8, typeof(PortfolioExposureChart.BorderColorHolder), 1188598839);

            int strategiesCount = this.measureTypes != null ? this.measureTypes.Count : 0;

            // Gives each measure after the first 16 more pixels, so 3 measure types make rows 22 +
            // 16 * 2 = 54 high, and none makes them 6.
            this.gridContext.Grid.PrimaryGrid.DefaultRowHeight = 22 + (16 * (strategiesCount - 1));

            this.gridContext.Progress.Value = 0;
            // One progress step is added per row, so NumSteps is taken as the number of range
            // values.
            this.gridContext.Progress.Maximum = t.NumSteps;

            int row_header_width = 0;

            Dictionary<GridColumn, int> column_headers_width = new Dictionary<GridColumn, int>();

            this.gridContext.Grid.PrimaryGrid.BeginDataUpdate();

            try
            {
                // One row per scenario value
                foreach (double currentParameter in t.Range)
                {
                    // The formatted value serves as the row header and as the text measured for
                    // the header width.
                    string separatorParameter = currentParameter.ToString(PortfolioChartControl2.DecodeString(1773931824, 6, 'Í', null), ctlStrategiesGrid.GetFormatProvider(923, '΅'));

                    // For a date input the range holds OLE Automation date numbers, so the header
                    // shows them as dates instead.
                    if (input1 == InputParameterType.AnalisysDate)
                    {
                        DateTime parameterDate = DateTime.FromOADate(currentParameter);
                        separatorParameter = parameterDate.ToString(BloombergRateRow.DecodeString(1526011336, null, 0, typeof(GallalorImport.ImportRow)));
                    }

                    Size textSize = TextRenderer.MeasureText(separatorParameter, this.Font);
                    // Keeps the widest header text seen, which the finally block applies with 16
                    // pixels of padding.
                    row_header_width = Math.Max(row_header_width, textSize.Width);

                    GridRow gridRow = new GridRow();
                    gridRow.Tag = currentParameter;
                    gridRow.RowHeaderText = separatorParameter;

                    ctlPortfolio.CreateRowCells(gridRow, this.gridContext.Grid.PrimaryGrid, 416, 428);

                    this.gridContext.Grid.PrimaryGrid.Rows.Add(gridRow);

                    foreach (GridCell dataCell in gridRow.Cells)
                    {
                        List<string> gridStrings = new List<string>();

                        if (dataCell == null)
                        {
                            continue;
                        }

                        GridColumn cellColumn = dataCell.GridColumn;

                        if (cellColumn == null)
                        {
                            continue;
                        }

                        if (cellColumn.Tag == null)
                        {
                            continue;
                        }

                        // The width entry is added before the NaN check, so a NaN-tagged column
                        // keeps width 0 and is left unchanged at the end.
                        if (!column_headers_width.ContainsKey(cellColumn))
                        {
                            column_headers_width.Add(cellColumn, 0);
                        }

                        // A tag that cannot convert to a double throws, which ends the whole build
                        // in the catch below.
                        double strategy = Convert.ToDouble(cellColumn.Tag);

                        if (double.IsNaN(strategy))
                        {
                            continue;
                        }

                        // A null point leaves the cell without a value.
                        AnalysisPointData pointData = BuildAnalysisPoint(analysisPoints2, input1, input2, currentParameter, strategy);

                        if (pointData == null)
                        {
                            continue;
                        }

                        if (this.measureTypes != null)
                        {
                            foreach (AnalysisMeasureType currentMeasureTypes in this.measureTypes)
                            {
                                string display_value = string.Empty;

                                bool is_additive_part = true;

                                // PDEV is not treated as additive, so its line gets no sign prefix
                                // and no trailing part.
                                if (currentMeasureTypes == AnalysisMeasureType.PDEV)
                                {
                                    is_additive_part = false;
                                }

                                gridStrings.Add(this.FormatMeasureText(
                                    pointData, currentMeasureTypes, inputName,
                                        is_additive_part, out display_value));

                                // Column width is measured on the out display text, not on the
                                // full line put in the cell; an empty display value measures as 0.
                                textSize = TextRenderer.MeasureText(display_value, this.Font);

                                int previousMax = column_headers_width[cellColumn];

                                column_headers_width[cellColumn] = Math.Max(previousMax, textSize.Width);
                            }
                        }

                        // Each measure's line is joined with a separator, which is why rows grow
                        // with the measure count.
                        dataCell.Value =
                            string.Join(AlignmentHelper.GetString(typeof(ctlSimulationSummary), 4L, 7, 785071098), gridStrings);
                    }

                    this.gridContext.Progress.Value++;
                    // Lets queued window messages run so the progress bar can repaint during a
                    // long build.
                    Application.DoEvents();
                }

                foreach (GridColumn column in this.gridContext.Grid.PrimaryGrid.Columns)
                {
                    if (column == null)
                    {
                        continue;
                    }

                    if (!column_headers_width.TryGetValue(column, out int period))
                    {
                        continue;
                    }

                    if (period > 0)
                    {
                        // Adds 16 pixels of padding, so a widest text of 120 gives a column 136
                        // wide.
                        column.Width = period + 16;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so a partly filled grid can remain.
                Logger.Iceberg.Error(e);
            }
            finally
            {
                // Running in finally keeps the header width set and the data update closed even
                // after an exception.
                this.gridContext.Grid.PrimaryGrid.RowHeaderWidth = row_header_width + 16;
                this.gridContext.Grid.PrimaryGrid.EndDataUpdate();
            }
        }

        #endregion
        /// <summary>
        /// Returns the full cell line and passes back a shorter label and value text through
        /// displayValue, which the caller measures for width. Both are empty when the point is null
        /// or the measure value is NaN.
        /// </summary>
        private string FormatMeasureText(AnalysisPointData analysisPointData, AnalysisMeasureType analysisMeasureItem, string inputName, bool isAdditivePart, out string displayValue)
        {
            double analysisMeasureValue = default;
            string unit = default;
            string pdefprefix = default;

            displayValue = string.Empty;

            if (analysisPointData == null)
            {
                return string.Empty;
            }

            analysisMeasureValue = analysisPointData[analysisMeasureItem];

            if (double.IsNaN(analysisMeasureValue))
            {
                return string.Empty;
            }

            displayValue = string.Format(SecurityBuilder.BuildLookupText(998338550, 0, 2),
                                         OptionsDialog.DescribeMeasure(analysisMeasureItem, 583, 'Ȓ'),
                                         analysisMeasureValue.ToCurrencyString(inputName));

            unit = string.Empty;
            pdefprefix = string.Empty;

            // Only a value whose magnitude exceeds double.Epsilon gets a sign prefix: 250 takes
            // PositivePrefix, -3 takes NegativePrefix, and 0 gets none.
            if (isAdditivePart && Math.Abs(analysisMeasureValue) > double.Epsilon)
            {
                pdefprefix = ResourceLookup.GetString('T', 3, typeof(PortfolioSettingsPanel), 1188598816);

                if (analysisMeasureValue > double.Epsilon)
                    unit = this.gridContext.PositivePrefix;
                else
                    unit = this.gridContext.NegativePrefix;
            }

            // The format arguments are, in order, the title, the measure name, the sign prefix,
            // the currency text and the trailing part.
            return string.Format(ctlGreeksHistogram.GetString(typeof(PortfolioChartControl.SortKeys), 11, 1, 1164518849),
                                 this.analysisTitle, AnalysisPointData.GetAnalysisMeasureString(analysisMeasureItem), unit, analysisMeasureValue.ToCurrencyString(inputName), pdefprefix);
        }
        #endregion
    }
}
