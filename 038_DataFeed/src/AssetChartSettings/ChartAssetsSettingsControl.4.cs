using System;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;

using DataFeed;

namespace AssetChartSettings
{
    internal sealed partial class ChartAssetsSettingsControl : DataFeed.IChartSourceAssetsSettingsControl
    {
        /// <summary>
        /// Asks for an amount and splits it evenly across
        /// the asset rows of the grid.
        /// </summary>
        /// <param name="sender">An instance of the calling object.</param>
        /// <param name="e">Any arguments passed to the class.</param>
        private void OnSplitAmountClick(object sender, EventArgs e)
        {
            // An empty grid returns here, which also keeps the later division from dividing by
            // zero.
            if (superGrid.PrimaryGrid.Rows.Count < 1) { return; }
            double amount = lastSplitAmount;
            lastSplitAmount = double.NaN;
            if (double.IsNaN(lastSplitAmount))
            {
                amount = 0;
            }

            using (var splitAmount = new DataFeed.Selections.FrmSplitAmount(amount))
            {
                if (splitAmount.ShowDialog() == DialogResult.OK)
                {
                    amount = splitAmount.Amount;
                    // A NaN amount from the dialog leaves every row unchanged.
                    if (!double.IsNaN(amount))
                    {
                        // Each row gets an equal share, e.g. 100 over 4 rows writes 25 into each
                        // amount cell.
                        amount /=
                            superGrid.PrimaryGrid.Rows.Count;
                        // Amount mode is applied before any values are written.
                        this.ApplyQuantityAmountMode(null, null);
                        // Cell writes are grouped between BeginDataUpdate and EndDataUpdate.
                        superGrid.PrimaryGrid.BeginDataUpdate();

                        foreach (GridRow row in
                            superGrid.PrimaryGrid.Rows)
                        {
                            if (row == null) { continue; }
                            GridElement cell =
                                row.Cells[col_Amount];
                            // Only a GridCell takes a value; any other element in the amount
                            // column is skipped.
                            if (cell is GridCell)
                            {
                                (cell as GridCell).Value = amount;
                            }
                        }
                        superGrid.PrimaryGrid.EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Releases the resources used by this control, including
        /// its components.
        /// </summary>
        /// <param name="disposing"><c>True</c> if disposing; otherwise
        /// <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on an explicit dispose, and the base class is
            // always called.
            if (disposing) 
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
