/*
 * Fills the payoff-analysis grid with one row per value of the payoff range and one cell per
 * column whose Tag holds a numeric value. Each cell shows one label per selected measure, joined
 * by " - ". FillGrid walks the range and asks BuildAnalysisPoint for the point at each row and
 * column pair, then asks BuildRowLabel for each measure's text. While doing so it records the
 * widest header and measure text, which size the row header and columns afterwards. Row filling is
 * bracketed by BeginDataUpdate and EndDataUpdate, and the host's progress bar advances once per
 * row.
 */
using calneVo;
using zalneBex;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
namespace PortfolioCharts {
  internal sealed partial class PayoffAnalysisControl : UserControl {


    #region P/L 

    /// <summary>
    /// Returns without touching the grid when the range, the reference points or the host portfolio
    /// is missing.
    /// </summary>
    private void FillGrid(PayoffRange x, List<AnalysisPointData> lpdsRef, InputParameterType y, InputParameterType z) {
      if (default == x || default == lpdsRef) { return; }
      if (default == chartHost.Portfolio) { return; }
      string strCurrency = string.Empty;
      int iMeasureCount = null == chartHost.MeasureTypes ? 0 : chartHost.MeasureTypes.Count;
      // Height grows by 16 for each measure beyond the first, so three measures give 22 + 32 = 54.
      superGrid.PrimaryGrid.DefaultRowHeight = 22 + 16 * (iMeasureCount - 1);
      chartHost.ProgressBar.Value = 0;
      // The maximum equals NumSteps because the bar is incremented once per range element.
      chartHost.ProgressBar.Maximum = x.NumSteps;
      int iColumnMaxWidth = default;
      // Holds the widest measure text seen in each column, which is applied as the column width
      // after all rows are built.
      Dictionary<GridColumn, int> iRowWidthsDict = new Dictionary<GridColumn, int>();
      //  hide and init
      superGrid.PrimaryGrid.BeginDataUpdate();

      try {
        foreach (double element in x.Range) {
          // The header is the element with two decimals in invariant culture, or the element read
          // as an OLE Automation date when the row parameter is AnalisysDate.
          object value = element.ToString("F2", CultureInfo.InvariantCulture);
          if (y == InputParameterType.AnalisysDate) {
            value = DateTime.FromOADate(element).ToString("yyyy-MM-dd HH:mm:ss");
          }
          Size textSize = TextRenderer.MeasureText(value as string, this.Font);
          iColumnMaxWidth = Math.Max(iColumnMaxWidth, textSize.Width);
          GridRow row = new GridRow();
          row.Tag = element;
          row.RowHeaderText = value as string;
          PortfolioChartControl2.BuildGridRowCells(row, superGrid.PrimaryGrid);
          superGrid.PrimaryGrid.Rows.Add(row);
          foreach (GridCell cell in row.Cells) {
            List<string> values = new List<string>();
            if (null == cell.GridColumn) { continue; }
            if (null == cell.GridColumn.Tag) { continue; }
            // The column is registered before the NaN and null-point checks, so a column that gets
            // no labels stays at 0 and keeps its width later.
            if (!iRowWidthsDict.ContainsKey(cell.GridColumn)) { iRowWidthsDict.Add(cell.GridColumn, 0); }
            // The column Tag carries the column's parameter value, and cells in NaN columns stay
            // empty.
            double dColumnValue = Convert.ToDouble(cell.GridColumn.Tag);
            if (double.IsNaN(dColumnValue)) { continue; }
            AnalysisPointData y1 = BuildAnalysisPoint(lpdsRef, y, z, element, dColumnValue);
            if (null == y1) { continue; }
            if (null != chartHost.MeasureTypes) {
              foreach (AnalysisMeasureType eMeasure in chartHost.MeasureTypes) {
                string strOutput = string.Empty;
                bool bShowSign = true;
                // Probability labels are built without the positive/negative prefix.
                if (eMeasure == AnalysisMeasureType.PayoffProbability) {
                  bShowSign = default;
                }
                values.Add(BuildRowLabel(y1, eMeasure, strCurrency, bShowSign, out strOutput));
                //  widen the column to fit the measure label
                Size gElementHeaderDimension = TextRenderer.MeasureText(strOutput, this.Font);
                iRowWidthsDict[cell.GridColumn] = Math.Max(iRowWidthsDict[cell.GridColumn], gElementHeaderDimension.Width);
              }
            }

            cell.Value = string.Join(" - ", values);

          }

          chartHost.ProgressBar.Value++;
          // DoEvents lets the progress bar repaint while the loop runs on the UI thread.
          Application.DoEvents();

        }

        //  resize grid
        foreach (GridColumn item in superGrid.PrimaryGrid.Columns) {
          if (default == item) { continue; }
          // Only a positive recorded width resizes a column, padded by 16.
          if (!iRowWidthsDict.TryGetValue(item, out int outValue)) { outValue = -1; }

          if (outValue > 0) { item.Width = outValue + 16; }
        }
      } catch (Exception err) {
        // The error is logged and swallowed, and the finally block still sets the header width and
        // ends the data update, so rows added before the failure remain.
        Logger.Iceberg.Error(err);
      } finally {
        //  resume
        superGrid.PrimaryGrid.RowHeaderWidth = iColumnMaxWidth + 16;
        superGrid.PrimaryGrid.EndDataUpdate();
      }
    }

    /// <summary>
    /// 建立一個字串表示
    /// </summary>
    private string BuildRowLabel(AnalysisPointData x, AnalysisMeasureType y, string yCurrency, bool bShowSign, out string suffixValue) {
      // On a null point or a NaN value, suffixValue stays empty, so FillGrid measures empty text
      // for that measure.
      suffixValue = string.Empty;
      if (default == x) { return string.Empty; }

      double dValue = AnalysisPointData.GetAnalysisMeasureValue(x, y);
      if (double.IsNaN(dValue)) { return string.Empty; }

      // suffixValue is the measure name and the currency value without the title or prefix, and
      // FillGrid uses it only to size columns.
      suffixValue = string.Format("{0} {1}", AnalysisPointData.GetAnalysisMeasureString(y), calneVo.Extensions.ToCurrencyString(dValue, yCurrency));

      string leftString = string.Empty;
      string rightString = string.Empty;
      // A prefix is added only when signing is requested and the value is not effectively zero:
      // SelectedName when positive, fallbackText when negative.
      if (bShowSign && Math.Abs(dValue) > double.Epsilon) {
        rightString = string.Empty;
        leftString = dValue > double.Epsilon ? chartHost.SelectedName : fallbackText;
      }

      // The prefix is placed directly before the currency value with no space between them.
      return string.Format("{0} {1} {2}{3}{4}", chartHost.Title, AnalysisPointData.GetAnalysisMeasureString(y), leftString, calneVo.Extensions.ToCurrencyString(dValue, yCurrency), rightString);
    }
    #endregion
  }
}
