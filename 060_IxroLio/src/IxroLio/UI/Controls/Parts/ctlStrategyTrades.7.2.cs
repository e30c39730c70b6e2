/*
 * Manages editing of trade cells in a strategy grid and opening a trade window. Double-clicking a
 * cell whose row holds a Trade and whose column holds a GenericColumnTag unlocks that cell for
 * editing, but only for certain trade properties. For the relative extrinsic phase column this
 * happens only for complete trades, and the trade is also stored in CurrentTrade. OpenTradeWindow
 * later takes that stored trade and shows a form for it. ValidateEditValue turns an edited value
 * into a double.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using DataFeed;
using beeUI;
using galdaLio.Trades;

namespace IxroLio.UI.Controls.Parts
{
	public partial class ctlStrategyTrades : AbstractPartControl
	{
        private void OpenTradeWindow(object sender, EventArgs e)
		{
			Trade trade = CurrentTrade;
			// The trade is cleared before the null check, so each stored trade opens at most one
			// window, even if form creation fails.
			CurrentTrade = null;
			if (trade == null)
			{
				return;
			}

			FrmBaseDOM frmBaseDOM = GlobalEvents.CreateTradeForm(trade, FormStartPosition.CenterScreen) as FrmBaseDOM;
			// A null, non-DOM or already disposed form is not shown.
			if (frmBaseDOM != null && !frmBaseDOM.IsDisposed)
			{
				frmBaseDOM.Show();
			}
		}

        private void OnGridCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
		{
			GridCell cell = e.GridCell;
			if (cell == null || cell.GridColumn == null || cell.GridRow == null)
			{
				return;
			}

			Trade trade = cell.GridRow.Tag as Trade;
			if (trade == null)
			{
				return;
			}

			GenericColumnTag tag = cell.GridColumn.Tag as GenericColumnTag;
			if (tag == null)
			{
				return;
			}

			// Columns not listed here are left as they are.
			switch ((Trade.Properties)tag.columnID)
			{
			case Trade.Properties.Price:
			case Trade.Properties.Quantity:
			case Trade.Properties.ExpirationTime:
			case Trade.Properties.SecuritiesAccount:
			case Trade.Properties.BrokerRate:
			case Trade.Properties.ParentID:
			case Trade.Properties.Parent:
			case Trade.Properties.Group:
			case Trade.Properties.DateTime:
			case Trade.Properties.ImpliedVolatility:
			case Trade.Properties.ParentSide:
			case Trade.Properties.ParentQuantity:
			case Trade.Properties.Info:
			case Trade.Properties.SingleContractBuyingPower:
			case Trade.Properties.DivsExecution:
			case Trade.Properties.ExecutionSpot:
			case Trade.Properties.IRRate:
			case Trade.Properties.InterestRates:
			case Trade.Properties.TotalBrokerFee:
			case Trade.Properties.ForwardPrice:
				e.GridPanel.ReadOnly = false;
				cell.GridRow.ReadOnly = false;
				cell.ReadOnly = false;
				e.GridPanel.AllowEdit = true;
				cell.GridRow.AllowEdit = true;
				cell.AllowEdit = true;
				cell.BeginEdit(true);
				break;
			case Trade.Properties.RelativeExtrinsicPhase:
				if (!trade.IsComplete())
				{
					// An incomplete trade cancels the double-click and leaves CurrentTrade
					// unchanged.
					e.Cancel = true;
					break;
				}

				CurrentTrade = trade;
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

        private static bool ValidateEditValue(GridEditEventArgs args, bool requirePositive, ref double value)
		{
            if (args == null || args.EditControl == null)
			{
				return false;
			}

			// From here on, a failed conversion returns false with value left at 0.0.
			value = 0.0;
			try
			{
				value = Convert.ToDouble(args.EditControl.EditorValue);
			}
			catch
			{
				return false;
			}

			// Rejects zero and negatives: 0.0 and -3 fail, while 0.5 passes.
			if (requirePositive && value < double.Epsilon)
			{
				return false;
			}

			args.Cancel = false;
			return true;
		}
	}
}
