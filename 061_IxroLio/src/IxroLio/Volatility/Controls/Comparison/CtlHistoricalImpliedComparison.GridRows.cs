/*
 * Builds and maintains a grid comparing historical and implied volatility for each underlying.
 * BuildColumns creates the columns from the ComparisonColumn enum, and each row's Tag holds a
 * ComparisonRunner. RefreshRows resets each runner and writes the output of GetRowValues into its
 * cells by position, so the order of the values must match the order of the columns. Cell
 * formatting blanks numbers that are not finite, and volatility numbers that are zero. The Delete
 * and Cancel keys remove the selected underlying.
 */
using Montecarlo;
using System;
using System.Collections.Generic;
using System.Linq;
using IxroLio.UI;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using galdaLio;
using beeUI;
using calneVo;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Volatility.Forms;
using SymbolManager.Connector;
using beeHistoricalData;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Comparison
{
    public partial class CtlHistoricalImpliedComparison : UserControl
    {
        private void BuildColumns()
        {
            List<GenericColumnTag> tcol = new List<GenericColumnTag>();
            // Columns appear in the order GetEnumValues yields. Rows are filled by index, so a new
            // enum value needs a matching entry in GetRowValues.
            foreach (ComparisonColumn ct in calneVo.Extensions.GetEnumValues<ComparisonColumn>())
            {
                GenericColumnTag t = null;
                t = new GenericColumnTag
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = ct,
                    HeaderText = ct.EnumToString(),
                    ReadOnly = true,
                    AutoSize = true,
                    NumericFormat = "0.##0%"
                };
                // Underlying stays left-aligned and frozen, so it remains visible when the grid
                // scrolls sideways.
                if (ct == ComparisonColumn.Underlying)
                {
                    t.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                    t.Frozen = true;
                }
                tcol.Add(t);
            }

            foreach (GenericColumnTag col in tcol)
            {
                GridColumn gcol = col.GetColum() as GridColumn;
                // A tag that yields no GridColumn is skipped, which shifts every later column
                // against the row values.
                if (gcol == null) continue;
                superGrid.PrimaryGrid.Columns.Add(gcol);
            }
        }

        private object[] GetRowValues(ComparisonRunner d)
        {
            // A null runner gives a null array, which RefreshRows treats as zero values and so
            // leaves the row's cells unchanged.
            if (d == null) return null;
            List<object> objects = new List<object>();
            // The order is symbol key, status, primary value and rounded secondary value, then one
            // volatility per period, then one relative value per period. With five periods this
            // makes 4 + 5 + 5 = 14 entries.
            objects.Add(d.GetSymbolKey());
            objects.Add(d.GetRunStatus());
            objects.Add(d.GetPrimaryValue());
            objects.Add(Math.Round(d.GetSecondaryValue(), 3));
            foreach (ComparisonVolatilityPeriods period in calneVo.Extensions.GetEnumValues<ComparisonVolatilityPeriods>())
            {
                double p = d.GetVolatility(period);
                // Rounds to three decimals, so 0.23456 is stored as 0.235.
                p = Math.Round(p, 3);
                objects.Add(p);
            }
            foreach (ComparisonVolatilityPeriods period in calneVo.Extensions.GetEnumValues<ComparisonVolatilityPeriods>())
            {
                double p = d.GetRelativeValue(period);
                p = Math.Round(p, 3);
                objects.Add(p);
            }
            return objects.ToArray();
        }

        private void RefreshRows()
        {
            // Bracketing the loop in BeginDataUpdate and EndDataUpdate batches the cell changes
            // into one update.
            superGrid.PrimaryGrid.BeginDataUpdate();
            foreach (GridElement element in superGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null) continue;
                ComparisonRunner runner = row.Tag as ComparisonRunner;
                if (runner == null) continue;
                runner.ResetValues();
                object[] rowData = GetRowValues(runner);
                int valuesLength = rowData != null ? rowData.Length : 0;
                int cellsCount = row.Cells.Count;
                // Writing only up to the shorter length avoids an index error. With 14 values and
                // 12 cells, the last two values are dropped. With fewer values than cells, the
                // extra cells keep their old contents.
                int count = Math.Min(valuesLength, cellsCount);
                int i = 0;
                while (i < count)
                {
                    row.Cells[i].Value = rowData[i];
                    i++;
                }
                row.InvalidateRender();
            }
            superGrid.PrimaryGrid.EndDataUpdate();
        }

        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e == null) return;
            // Only Delete or Cancel trigger removal. Every other key is ignored.
            if (e.KeyCode != Keys.Delete && e.KeyCode != Keys.Cancel) return;
            RemoveSelectedUnderlying();
        }

        private void OnCellFormatting(object sender, DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs e)
        {
            if (e == null) return;
            if (e.GridCell?.Value == null) return;
            var columnTag = e.GridCell?.GridColumn?.Tag as GenericColumnTag;
            if (columnTag == null) return;
            ComparisonColumn id = (ComparisonColumn)columnTag.columnID;
            switch (id)
            {
                // For Last, a value that is NaN or infinite shows blank. Any other value keeps the
                // default formatting, because FormattedValue is left unset.
                case ComparisonColumn.Last:
                    var last = Convert.ToDouble(e.GridCell.Value);
                    if (Double.IsNaN(last) || Double.IsInfinity(last))
                    {
                        e.FormattedValue = string.Empty;
                    }
                    return;
                case ComparisonColumn.HistoricalVolatility:
                case ComparisonColumn.ImpliedVol15Days:
                case ComparisonColumn.ImpliedVol30Days:
                case ComparisonColumn.ImpliedVol90Days:
                case ComparisonColumn.ImpliedVol180Days:
                case ComparisonColumn.ImpliedVol360Days:
                case ComparisonColumn.VolRatio15Days:
                case ComparisonColumn.VolRatio30Days:
                case ComparisonColumn.VolRatio90Days:
                case ComparisonColumn.VolRatio180Days:
                case ComparisonColumn.VolRatio360Days:
                    var dx = Convert.ToDouble(e.GridCell.Value);
                    // A zero volatility or ratio shows blank rather than 0.000. N3 with the
                    // invariant culture turns 1234.5 into "1,234.500".
                    if (Double.IsNaN(dx) || Double.IsInfinity(dx) || Math.Abs(dx) < Double.Epsilon)
                    {
                        e.FormattedValue = string.Empty;
                        return;
                    }
                    e.FormattedValue = dx.ToString("N3", System.Globalization.CultureInfo.InvariantCulture);
                    return;
                case ComparisonColumn.Status:
                    // The cast throws if the cell does not hold a boxed RunStatus. The empty catch
                    // then leaves the default formatting in place.
                    try
                    {
                        var runStatus = (RunStatus)e.GridCell.Value;
                        e.FormattedValue = runStatus.EnumToString();
                    }
                    catch
                    {
                    }
                    break;
                default:
                    return;
            }
        }
    }
}
