/*
 * Divides a user-confirmed total evenly across the grid's rows and writes the share into each
 * row's amount cell; disposal also releases the owned components.
 */
using System;
using System.Windows.Forms;
using DataFeed;
using DataFeed.Selections;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Charting
{
  internal sealed partial class ChartSourceAssetsSettingsPanel : IChartSourceAssetsSettingsControl
  {
    private void ApplySplitAmount(object a, EventArgs b)
    {
      // Returning on an empty grid skips the dialog and the later division by a zero row count.
      if (this.gridHost.grid.PrimaryGrid.Rows.Count < 1)
        return;
      double amount = this.CellValue;
      this.CellValue = double.NaN;
      // A non-finite stored value seeds the dialog with zero.
      if (double.IsNaN(amount) || double.IsInfinity(amount))
        amount = 0.0;
      using (FrmSplitAmount form = new FrmSplitAmount(amount))
      {
        if (form.ShowDialog() != DialogResult.OK)
          return;
        amount = form.Amount;
        if (double.IsNaN(amount) || double.IsInfinity(amount))
          return;
        // For example, 100 over 4 rows gives 25 per row.
        amount /= this.gridHost.grid.PrimaryGrid.Rows.Count;
        this.ResetGridRows(null, null);
        // Cell writes are batched between BeginDataUpdate and EndDataUpdate.
        this.gridHost.grid.PrimaryGrid.BeginDataUpdate();
        foreach (GridElement element in this.gridHost.grid.PrimaryGrid.Rows)
        {
          if (element is GridRow row && row.Cells[this.amountColumn] is GridCell cell)
            cell.Value = amount;
        }
        this.gridHost.grid.PrimaryGrid.EndDataUpdate();
      }
    }

    protected override void Dispose(bool a)
    {
      // Components are released only on explicit disposal.
      if (a)
        this.components?.Dispose();
      base.Dispose(a);
    }
  }
}
