// Members of the watchlist grid that its pieces call and no file of the tree holds, written from their callers and the pieces
// beside them.
using System;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Support;
using calneVo;
using lorreRia;
using zalneBex;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {
        // Attached to the grid's BeginEdit in the constructor; no file of the tree holds its body, so it does nothing.
        private void OnBeginEdit(object sender, GridEditEventArgs e)
        {
        }

        private sealed partial class OrderContext {
            // The sell panel's submit (DataManagerUI2.ChartPanel.cs), as ChartPanelState.PlaceOrderRequest submits the buy panel's,
            // with the comparison turned round: a trigger price below the row's price makes it a stop order.
            internal void ProcessOrder(OrderRequest e) {
                OrderParameters.Visible = false;
                Owner.Controls.Remove(OrderParameters);
                Owner.Refresh();
                ChartSelectionForm.RefreshAndShow(Owner, 111, 78);
                if (e.SymbolSelection == null)
                    return;
                if (!frmDataManagerIndicatorParameters2.ConfirmOrder(e, Resources.DataManager.GetOrderPrice(OrderParameters, 91, 100), ref Owner.isLoading, '2', 78))
                    return;
                OrderType orderType = OrderType.LIMIT;
                if (Resources.DataManager.GetOrderPrice(OrderParameters, 376, 327) < Properties.Resources.GetRowPrice(Tag, 409, 'ƥ'))
                    orderType = OrderType.STOP;
                Feed.SetOrderPrice(e, Properties.Resources.GetRowPrice(Tag, 907, 'η'), Resources.DataManager.GetOrderPrice(OrderParameters, 553, 534), orderType);
                SingleRealMarketOrder order;
                string error = string.Empty;
                if (!Feed.PrepareOrder(e, out order, out error)) {
                    Logger.Main.Error(Resources.DataManager.DecodeString(4, 94397745, 0) + error);
                    beeUI.beeDialogs.ShowTaskError(Resources.ctlChart.LoadLabel(), string.Format(Resources.ctlChart.LoadText(), error, ChartSelectionForm.GetSymbolNameOrSector(e.SymbolSelection, 266, 'ń')), true, null);
                    return;
                }
                if (order == null) {
                    Logger.Main.Error(Resources.DataManager.DecodeString(6, 94397717, 14));
                    beeUI.beeDialogs.ShowTaskError(Resources.ctlChart.LoadLabel(), string.Format(Resources.ctlChart.LoadText(), Resources.DataManager.DecodeString(6, 94397717, 0), e.SymbolSelection.Name), true, null);
                    return;
                }
                Tag.Orders.TryAdd(order.ID, e.Quantity);
                if (!Feed.SendPreparedOrder(e, order.ID, out error)) {
                    Logger.Main.Error(frmDataManagerIndicatorParameters2.DecryptString(4, 1661188445, 8) + error);
                    beeUI.beeDialogs.ShowTaskError(Resources.ctlChart.LoadLabel(), string.Format(Resources.ctlChart.LoadText(), error, e.SymbolSelection.Name), true, null);
                }
            }

            // The sell panel's cancel, as ChartPanelState.RefreshChartControl.
            internal void RemoveAndRefresh() {
                OrderParameters.Visible = false;
                Owner.Controls.Remove(OrderParameters);
                Owner.Invalidate();
                Owner.Update();
            }
        }
    }
}

namespace DataFeedUI
{
    // Named only by a using static (DataManagerUI2.ChartGroups.cs) and in no file of the tree; no member of it is used there.
    internal static class DataFeedUIExtensions
    {
    }
}
