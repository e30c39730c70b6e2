/*
 * Splits a total entered in a dialog evenly across the rows of the asset grid, and releases the
 * panel's components on disposal. The click handler asks for a total, divides it by the row count,
 * switches the rows to amount mode and then writes the share into each row's amount cell inside
 * one grid data update.
 */
namespace App.Charting
{
    using DataFeed;
    using DataFeed.Selections;
    using DevComponents.DotNetBar.SuperGrid;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal sealed partial class ChartSourceAssetsSettingsPanel : IChartSourceAssetsSettingsControl
    {
        private void SplitAmountClick(object a, EventArgs b)
        {
            double num;
            IEnumerator<GridElement> enumerator;
            GridCell cell;
            GridRow row;
            // An empty grid gets no dialog, which also keeps the later division from being by
            // zero.
            if (assetGrid.PrimaryGrid.Rows.Count < 1)
            {
                return;
            }
            num = amount;
            amount = double.NaN;
            if (double.IsNaN(amount))
            {
                num = 0.0;
            }
            using (FrmSplitAmount form = new FrmSplitAmount(num))
            {
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                num = form.Amount;
                // A cancelled dialog or a total that is not finite leaves the grid untouched.
                if (double.IsNaN(num) || double.IsInfinity(num))
                {
                    return;
                }
                // Each row gets an equal share; a total of 1000 over 4 rows gives 250 per row.
                num /= assetGrid.PrimaryGrid.Rows.Count;
                // Rows switch to amount mode before the shares are written, so each share is
                // stored as an amount.
                this.SetAmountModeOnRows(null, null);
                // The cell writes are bracketed by BeginDataUpdate and EndDataUpdate so the grid
                // handles them as one update.
                assetGrid.PrimaryGrid.BeginDataUpdate();
                using (enumerator = assetGrid.PrimaryGrid.Rows.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        // Elements that are not rows, and rows without an amount cell, are
                        // skipped.
                        row = enumerator.Current as GridRow;
                        if (row is null)
                        {
                            continue;
                        }
                        cell = row.Cells[this.amountColumn];
                        if (cell == null)
                        {
                            continue;
                        }
                        cell.Value = num;
                    }
                }
                assetGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        protected override void Dispose(bool a)
        {
            // Components are disposed only when Dispose is called with true, not on the finalizer
            // path.
            if (a && !(components is null))
            {
                components.Dispose();
            }
            base.Dispose(a);
        }
    }
}
