// The handlers this version of frmAcquisitionParams hooks are in no file. Each is written after the same handler of
// the form's other versions (left out: frmAcquisitionParams.2.cs and .3.cs, over other fields): .2's OnTradingClassChanged,
// OnOkClick and OnCancelClick, .3's dg_CellCheckBoxClick, dg_CellMouseEnter and dg_CellMouseLeave.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace beeTheoreticalsUI.Forms
{
    public partial class frmAcquisitionParams
    {
        // Shows only the expiries of the chosen trading class; the entry with no value shows them all.
        private void miAcquisitionParamsWhere_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboItem item = cmbAcquisitionParamsWhere.SelectedItem as ComboItem;
            if (item == null)
                return;
            foreach (GridElement element in gridExpiries.PrimaryGrid.Rows)
            {
                GridRow row = (GridRow)element;
                OptionChainTradingClassExpirySelection selection = row.Tag as OptionChainTradingClassExpirySelection;
                if (item.Value == null)
                    row.Visible = true;
                else if (selection != null)
                    row.Visible = selection.TradingClass == item.Value.ToString();
            }
        }

        // A click on an expiry's cell ticks or clears its selection cell (the first column).
        private void gridExpiries_CellClick(object sender, GridCellClickEventArgs e)
        {
            GridRow row = e?.GridCell?.GridRow;
            if (row == null || !(row.Tag is OptionChainTradingClassExpirySelection))
                return;
            if (e.GridCell.GridColumn == gridExpiries.PrimaryGrid.Columns[0])
                return;
            GridCell selected = row.GetCell(0);
            bool isSelected = false;
            try
            {
                isSelected = (bool)selected.Value;
            }
            catch { }
            selected.Value = !isSelected;
        }

        private void gridExpiries_CellMouseEnter(object sender, GridCellEventArgs e)
        {
            gridExpiries.Cursor = e?.GridCell?.GridColumn == gridExpiries.PrimaryGrid.Columns[1] ? Cursors.Hand : Cursors.Default;
        }

        private void gridExpiries_CellMouseLeave(object sender, GridCellEventArgs e)
        {
            gridExpiries.Cursor = Cursors.Default;
        }

        // The form's other version opens 060's frmCustomFilterStrikes here; 032 cannot reference 060 (060 is above it),
        // so it does nothing.
        private void btnAcquisitionParamsCustomStrikes_Click(object sender, EventArgs e)
        {
        }

        // WM_SHOWME: brings the window back and to the front.
        private void ShowMe()
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        // The checked expiries grouped by trading class (rows without a class under the empty name) and the chosen strike
        // count; the other version also refuses fewer than three expiries under a condition that cannot be pinned.
        private void btnAcquisitionParamsOK_Click(object sender, EventArgs e)
        {
            m_SelectedExpiries.Clear();
            foreach (GridElement element in gridExpiries.PrimaryGrid.Rows)
            {
                GridRow row = (GridRow)element;
                bool isChecked = false;
                try
                {
                    isChecked = (bool)row.Cells[0].Value;
                }
                catch { }
                OptionChainTradingClassExpirySelection selection = row.Tag as OptionChainTradingClassExpirySelection;
                if (!isChecked || selection == null)
                    continue;
                string tradingClass = string.IsNullOrEmpty(selection.TradingClass) ? string.Empty : selection.TradingClass;
                m_SelectedExpiries.GetOrAdd(tradingClass, _ => new HashSet<DateTime>()).Add(selection.Expiry);
            }
            m_NumStrikes = ComboItem.GetComboValue(cmbAcquisitionParamsNumStrikes, 17);
            DialogResult = DialogResult.OK;
            OnSubmit?.Invoke(this, EventArgs.Empty);
            Close();
        }

        private void btnAcquisitionParamsCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
