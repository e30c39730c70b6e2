/*
 * These handlers drive a control that shows a grid of series rows beside a chart. Row helpers find
 * a row by its series name, write text or two-decimal numbers into either the value column or the
 * grid column, and color the cells so that NaN shows coral and the larger of the two numbers shows
 * pale green. The button and key handlers change a row count and repopulate the series, show or
 * hide the chart depending on free width, and export the chart as a PNG. The refresh path clears
 * the chart, grid and buttons, then gives the calculator a new strike step.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using IxroLio.Tools.LongShortPremiumIntelligence;
using IxroLio.Tools.Resources;
using System.Linq;
using beeUI;

namespace IxroLio.Tools
{
    public partial class DpdChartControl : UserControl
    {
        /// <summary>
        /// Writes raw text into one of the row's two cells; a series name with no matching row is
        /// silently ignored.
        /// </summary>
        private void ApplyRowValue(string series, bool isValueColumn, string value)
        {
            GridRow row = this.FindRow(series);
            if (row == null)
                return;
            if (isValueColumn)
            {
                row.Cells[this.valueColumn].Value = value;
            }
            else
            {
                row.Cells[this.gridColumn].Value = value;
            }
        }
        private void ApplyRowNumber(string series, bool isValueColumn, double value)
        {
            GridRow row = this.FindRow(series);
            if (row == null)
                return;
            object cell = null;
            if (isValueColumn)
                cell = row.Cells[this.valueColumn];
            else
                cell = row.Cells[this.gridColumn];
            // Skips the write when the indexer does not yield a GridCell, so styles are only
            // touched on real cells.
            if (!(cell is GridCell))
                return;
            GridCell gridCell = (GridCell)cell;
            // Invariant "n2" formatting turns 1234.5 into "1,234.50" and NaN into "NaN"; the color
            // below is reset to the grid default so an earlier coral does not linger.
            gridCell.Value = value.ToString("n2", CultureInfo.InvariantCulture);
            if (double.IsNaN(value))
            {
                gridCell.CellStyles.Default.TextColor = Color.Coral;
            }
            else
            {
                gridCell.CellStyles.Default.TextColor = this.chartPanel.SuperGrid.DefaultVisualStyles.CellStyles.Default.TextColor;
            }
        }
        /// <summary>
        /// Compares trimmed, lower-cased text, so " Abc " matches a cell holding "abc"; returns the
        /// first match, or null when none matches.
        /// </summary>
        private GridRow FindRow(string series)
        {
            series = series.Trim().ToLower();
            foreach (GridRow row in this.chartPanel.SuperGrid.PrimaryGrid.Rows)
            {
                if (row == null)
                    continue;
                if (row.Cells[this.chartPanel.ValueColumn].Value.ToString().Trim().ToLower() == series)
                    return row;
            }
            return null;
        }
        private void UpdateRowStyle(string series)
        {
            GridRow row = this.FindRow(series);
            if (row == null)
                return;
            // Empty text fails to parse below, so a row missing either value keeps its current
            // colors.
            string valueText = string.Empty;
            string otherText = string.Empty;
            if (row.Cells[this.valueColumn].Value != null)
                valueText = row.Cells[this.valueColumn].Value.ToString();
            if (row.Cells[this.gridColumn].Value != null)
                otherText = row.Cells[this.gridColumn].Value.ToString();
            double valueNumber, otherNumber;
            // NumberStyles.Any with the invariant culture accepts group separators, so "1,234.50"
            // written by ApplyRowNumber parses back to 1234.5.
            if (!double.TryParse(valueText,
                           System.Globalization.NumberStyles.Any,
                           System.Globalization.CultureInfo.InvariantCulture,
                           out valueNumber))
                return;
            if (!double.TryParse(otherText,
                           System.Globalization.NumberStyles.Any,
                           System.Globalization.CultureInfo.InvariantCulture,
                           out otherNumber))
                return;
            // Ties fall to the else branch: with 3.00 in both cells, the grid column is the one
            // shown green.
            if (valueNumber > otherNumber)
            {
                row.Cells[this.valueColumn].CellStyles.Default.TextColor = Color.PaleGreen;
                row.Cells[this.gridColumn].CellStyles.Default.TextColor = this.chartPanel.SuperGrid.DefaultVisualStyles.CellStyles.Default.TextColor;
            }
            else
            {
                row.Cells[this.valueColumn].CellStyles.Default.TextColor = this.chartPanel.SuperGrid.DefaultVisualStyles.CellStyles.Default.TextColor;
                row.Cells[this.gridColumn].CellStyles.Default.TextColor = Color.PaleGreen;
            }
        }
        private void OnIncreaseCount(object sender, EventArgs e)
        {
            // Increments only from values below 5, so repeated clicks stop at 5; the decrease
            // handler stops at 1 in the same way.
            if (!(this.chartPanel.RowIndex < 5))
                return;
            this.chartPanel.RowIndex += 1;
            this.PopulateChartSeries(null);
        }
        private void OnDecreaseCount(object sender, EventArgs e)
        {
            if (!(this.chartPanel.RowIndex >= 2))
                return;
            this.chartPanel.RowIndex -= 1;
            this.PopulateChartSeries(null);
        }
        private void OnUpdateChartVisibility(object sender, EventArgs e)
        {
            Size size = this.Size;
            // The chart is shown only while width remains after the grid and splitter, e.g. 800 -
            // 600 - 5 = 195 keeps it visible.
            if (size.Width - this.chartPanel.SuperGrid.Width - this.chartSplitter.Width > 0)
            {
                this.chartPanel.ResultChart.Visible = true;
            }
            else
            {
                this.chartPanel.ResultChart.Visible = false;
            }
        }
        private void OnSaveImageClick(object sender, EventArgs e)
        {
            DateTime timestamp = DateTime.Now;
            // Suggests a file name built from the export name, the current date as year, month and
            // day digits, and "_Summary.png".
            this.chartPanel.SaveDialog.FileName = this.exportName + "_" + timestamp.ToString("yyyyMMdd") + "_Summary.png";
            this.chartPanel.SaveDialog.Title = this.chartPanel.Title;
            // A cancelled dialog returns without writing any file.
            if (this.chartPanel.SaveDialog.ShowDialog() != DialogResult.OK)
                return;
            this.chartPanel.ResultChart.SaveImage(this.chartPanel.SaveDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
        }
        private void OnEnterKeyPressed(object sender, KeyEventArgs e)
        {
            // Only the Return key triggers a refresh; every other key is ignored.
            if (e.KeyCode != Keys.Return)
                return;
            this.RefreshCharts();
        }
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            this.RefreshCharts();
        }
        private void RefreshCharts()
        {
            if (this.chartPanel.Calculator == null)
                return;
            double strikeStep = this.priceInput.Value;
            // An unchanged strike step, differing by less than double.Epsilon and so effectively
            // equal, leaves the chart and grid as they are.
            if (Math.Abs(strikeStep - this.chartPanel.Calculator.StrikeStep) < double.Epsilon)
                return;
            this.chartPanel.ResultChart.Series[0].Points.Clear();
            this.chartPanel.ResultChart.Series[1].Points.Clear();
            this.chartPanel.ResultChart.Titles[0].Visible = true;
            // Both buttons are disabled here, and nothing in this method re-enables them.
            this.actionButton.Enabled = false;
            this.chartPanel.RunButton.Enabled = false;
            this.chartPanel.InfoLabel.Text = string.Empty;
            this.chartPanel.SuperGrid.PrimaryGrid.Rows.Clear();
            // Invalidate followed by Update repaints the cleared, disabled control before the new
            // strike step is assigned on the last line.
            this.Invalidate();
            this.Update();
            this.chartPanel.Calculator.StrikeStep = strikeStep;
        }
        public DpdWorkspaceData GetWorkspaceData()
        {
            // Captures the current symbol and the input's strike step, not the calculator's, so a
            // value that has not been applied is still saved.
            return new DpdWorkspaceData() { Symbol = this.Symbol, StrikeStep = this.priceInput.Value };
        }
    }
}
