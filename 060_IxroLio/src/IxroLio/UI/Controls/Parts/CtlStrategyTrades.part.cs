/*
 * Handles trade editing from the strategy trades grid. A double-click unlocks inline editing on
 * the date, strike, price and commission columns. On the Figi column it does the same only for
 * complete trades, and it also stores the trade in Context. OnEditTradeRequested later takes that
 * stored trade and opens an editor form for it. ValidateGridEdit turns an edited cell's value into
 * a double.
 */
using galdaLio.Trades;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Forms.Security_Editors;
using System;
using System.Windows.Forms;


namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyTrades : AbstractPartControl
    {
        private void OnEditTradeRequested(object sender, EventArgs e)
        {
            // Context is read and then cleared before the type check, so a stored trade is used at
            // most once, even when it is not a Trade.
            object pending = Context;
            Context = null;

            if (!(pending is Trade trade))
                return;

            var tradeForm = frmEditDividends.CreateTradeEditor(trade, FormStartPosition.WindowsDefaultLocation) as FrmBaseDOM;
            if (tradeForm == null)
                return;

            // Show is only called on a form that has not been disposed.
            if (!tradeForm.IsDisposed)
                tradeForm.Show();
        }

        private void OnGridCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            GridCell cell = e.GridCell;
            if (cell == null || cell.GridColumn == null || cell.GridRow == null)
                return;

            if (!(cell.GridRow.Tag is Trade trade))
                return;

            if (!(cell.GridColumn.Tag is GenericColumnTag columnTag))
                return;

            switch ((Trade.Properties)columnTag.columnID)
            {
                case Trade.Properties.TradeDate:
                case Trade.Properties.OptionStrike:
                case Trade.Properties.TradePrice:
                case Trade.Properties.Commission:
                    // Edit permission is opened at panel, row and cell level before BeginEdit.
                    e.GridPanel.ReadOnly = false;
                    cell.GridRow.ReadOnly = false;
                    cell.ReadOnly = false;
                    e.GridPanel.AllowEdit = true;
                    cell.GridRow.AllowEdit = true;
                    cell.AllowEdit = true;
                    cell.BeginEdit(true);
                    break;
                case Trade.Properties.Figi:
                    if (!trade.IsComplete())
                    {
                        // Incomplete trades cancel the double-click instead of entering edit mode.
                        e.Cancel = true;
                        break;
                    }

                    // Stores the trade for a later OnEditTradeRequested call.
                    Context = trade;
                    e.GridPanel.ReadOnly = false;
                    cell.GridRow.ReadOnly = false;
                    cell.ReadOnly = false;
                    e.GridPanel.AllowEdit = true;
                    cell.GridRow.AllowEdit = true;
                    cell.AllowEdit = true;
                    cell.BeginEdit(true);
                    break;
            }
        }

        static bool ValidateGridEdit(
          GridEditEventArgs args,
          bool requirePositive,
          ref double value)
        {
            if (args == null || args.EditControl == null)
                return false;

            // If the conversion throws, value is left at 0.0 and the method returns false.
            value = 0.0;
            try
            {
                value = Convert.ToDouble(args.EditControl.EditorValue);
            }
            catch
            {
                return false;
            }

            // Any positive value passes this check, because double.Epsilon is the smallest
            // positive double; 0.0 and -3.5 fail.
            if (requirePositive && value < double.Epsilon)
                return false;

            args.Cancel = false;
            return true;
        }
    }
}
