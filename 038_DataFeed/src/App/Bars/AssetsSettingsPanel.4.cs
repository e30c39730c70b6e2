/*
 * Splits an amount entered in a dialog evenly across the selected grid rows, starting the dialog
 * from a pending amount held on the base class.
 */
#region Usings
using System;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DataFeed.Selections;
using DevComponents.DotNetBar.SuperGrid;
#endregion

namespace App.Bars
{
    internal sealed partial class AssetsSettingsPanel:IChartSourceAssetsSettingsControl
    {
        #region Private Event Handlers

        private void RefreshSelectedAssets(object sender, EventArgs e)
        {
            if (superGrid.PrimaryGrid.GetSelectedRows().Count<1)
                return;
            // The pending amount is used once and reset to NaN, so later calls start the dialog
            // from zero.
            var @base=base.pendingSplitAmount;
            base.pendingSplitAmount=double.NaN;
            if (double.IsNaN(@base)||double.IsInfinity(@base))
                @base=0d;
            using (var form=new FrmSplitAmount(@base))
            {
                if (form.ShowDialog()==DialogResult.OK)
                {
                    var amount=form.Amount;
                    if (!double.IsNaN(amount)&&!double.IsInfinity(amount))
                    {
                        // Each selected row gets an equal share: 90 across 3 rows writes 30 each.
                        // Rows without the amount cell still count toward the divisor.
                        amount/=superGrid.PrimaryGrid.GetSelectedRows().Count;
                        HandleGridRowsRefresh(null, null);
                        // Groups the cell writes into one grid update, which EndDataUpdate closes.
                        superGrid.PrimaryGrid.BeginDataUpdate();
                        foreach (var item in superGrid.PrimaryGrid.GetSelectedRows().Cast<GridRow>())
                        {
                            var cell=item?.Cells[amountColumnKey];
                            if (cell!=null)
                                cell.Value=amount;
                        }
                        superGrid.PrimaryGrid.EndDataUpdate();
                    }
                }
            }
        }

        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Managed members are released only on explicit disposal, not on the finalizer
                // path.
                buttonLayout?.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
