/*
 * Event handlers for the acquisition-parameters form. A selection-index change keeps the strikes
 * nearest the spot price. A grid click toggles the selected cell of a row. Mouse movement switches
 * the cursor over one column, and disposal releases the components held by f.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace beeTheoreticalsUI.Forms
{
    public partial class frmAcquisitionParams : DevComponents.DotNetBar.Metro.MetroForm
    {
        private void cb_SelectedValueChanged(object sender, EventArgs e)
        {
            int i = ႰႭ.SelectedIndex;
            if (i > 0)
            {
                // Index i keeps the i strikes closest to spot. For example, with spot 100, strikes
                // 90, 98, 101 and 105, and i = 3, the distances are 10, 2, 1 and 5, so 101, 98 and
                // 105 are kept.
                object oStrikes = this.f.mfAvailableStrikes.OrderBy(xx_decPercentFromSpot).Take(i).ToList();
                this.f.dgStrikes = oStrikes as List<double>;
            }
            else
            {
                // Index 0 or below keeps no strikes: the selection is reset to -1 while ႰႰ is
                // false, and ႰႰ is set true again afterwards.
                ႰႰ = false;
                ႰႭ.SelectedIndex = -1;
            }

            ႰႰ = true;
            ႳႠႣ();
        }

        private void dg_CellCheckBoxClick(object sender, GridCellClickEventArgs e)
        {
            if (e == null)
                return;

            GridCell gcx = e.GridCell;
            if (gcx == null)
                return;

            GridRow gr = gcx.GridRow;
            if (gr == null)
                return;

            OptionChainTradingClassExpirySelection oChainTradingClass = gr.Tag as OptionChainTradingClassExpirySelection;
            if (oChainTradingClass == null)
            {
                return;
            }

            object oSelected = null;

            // Only clicks on columns other than colSelected toggle that row's colSelected cell; a
            // click on colSelected itself changes nothing here.
            if (e.GridCell.GridColumn != this.f.colSelected)
            {
                oSelected = e.GridCell.GridRow.GetCell(this.f.colSelected.ColumnIndex);
            }
            else
            {
                return;
            }

            bool bSelected = false;

            try
            {
                // A cell value that is not a bool throws, leaving bSelected false, so the toggle
                // then sets it to true.
                bSelected = (bool)((GridCell)oSelected).Value;
            }
            catch { }

            bSelected = !bSelected;

            ((GridCell)oSelected).Value = bSelected;
        }

        private void dg_CellMouseEnter(Object sender, GridCellEventArgs e)
        {
            // The hand cursor shows only over colSelectable cells, including when the event or
            // cell is null.
            this.f.dg.Cursor = (e?.GridCell?.GridColumn == this.f.colSelectable)
              ? Cursors.Hand
              : Cursors.Default;
        }

        private void dg_CellMouseLeave(object sender, GridCellEventArgs e)
        {
            this.f.dg.Cursor = Cursors.Default;
        }

        private double tb_decPercentFromSpot(double dx)
        {
            // This is an absolute distance from spot in price units, not a percentage.
            return Math.Abs(dx - this.f.nSpot);
        }

        private double xx_decPercentFromSpot(double dx)
        {
            return Math.Abs(dx - this.f.nSpot);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the components container held by f, only on an explicit dispose.
                if (f.components != null)
                {
                    f.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
