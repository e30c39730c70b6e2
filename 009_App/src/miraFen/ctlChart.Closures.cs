// Not in the source: the state classes of ctlChart's order lambdas that no piece holds. Their fields are
// the ones the pieces set; the request methods make the data feed call those fields are the results of
// (IDataFeed.ModifyOrder / CancelOrder), and the panel context follows MarketOrderContext (ctlChart.NestedContexts.cs).
// The completion callbacks' bodies are not in the source: they do nothing.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Charting;
using DataFeed;
using StockChartDX;

namespace miraFen
{
    public partial class ctlChart
    {
        // The price-order panel's context (ShowChartOrderPanel), the counterpart of MarketOrderContext.
        internal sealed class ChartLogSource
        {
            public ctlChart Chart;
            public IDataFeed DataFeed;
            public ChartOrderParameters OrderParameters;

            internal void SubmitOrder(OrderRequest request)
            {
                OrderParameters.Visible = false;
                Chart.Controls.Remove(OrderParameters);
                LineOnCloseSettingsForm.UpdateChart<StockChartControl>(Chart.StockChartX1, 'Ɵ', 412);
                Task.Run(() =>
                {
                    Chart.PlaceMarketOrder(request, true, 0d);
                    KagiStyleForm.InvokeDelegate<Control, Delegate>(Chart, new MethodInvoker(OrderParameters.Dispose), 356, 302);
                });
            }

            internal void RemoveChartAndRefresh()
            {
                OrderParameters.Visible = false;
                Chart.Controls.Remove(OrderParameters);
                LineOnCloseSettingsForm.UpdateChart<StockChartControl>(Chart.StockChartX1, 'Ϣ', 993);
                Task.Run(() => KagiStyleForm.InvokeDelegate<Control, Delegate>(Chart, new MethodInvoker(OrderParameters.Dispose), 730, 656));
            }
        }

        // _onOrderPriceChanged: moves an order line's order to the dragged price.
        internal class ModifyOrderHandler
        {
            public ctlChart Chart;
            public OrderChartHost Order;
            public IDataFeed DataFeed;
            public OrderRequest Request;
            public bool Modified;
            public Guid OrderId;
            public string ErrorMessage;

            internal void ModifyOrderRequest()
            {
                Modified = DataFeed.ModifyOrder(Order.GetOrderId(), Request, out OrderId, out ErrorMessage);
            }

            internal void OnModifyCompleted(Task task)
            {
            }
        }

        // HandleOrderQuantityChange: sends an order line's order again with the quantity typed (the same state and
        // request as the drag's).
        internal sealed class ModifyOrderRetryHandler : ModifyOrderHandler
        {
        }

        // HandleOrderCancelled: cancels an order line's order.
        internal sealed class CancelContext
        {
            public ctlChart Chart;
            public OrderChartHost Order;
            public IDataFeed DataFeed;
            public bool Cancelled;
            public string ErrorMessage;

            internal void CancelOrderRequest()
            {
                Cancelled = DataFeed.CancelOrder(Order.GetOrderId(), out ErrorMessage);
            }

            internal void OnCancelCompleted(Task task)
            {
            }
        }

        // RunOnBackground: cancels the chart symbol's pending orders as ClearOrders does, then calls OnComplete.
        internal sealed class CancelAllOrdersHandler
        {
            public ctlChart Chart;
            public Action OnComplete;
            public IDataFeed DataFeed;

            internal void CancelAllOrders()
            {
                if (DataFeed != null)
                {
                    List<Guid> pendingOrderIds = DataManager.GetPendingOrders(Chart.EffectiveOrdersSymbol);
                    if (pendingOrderIds != null)
                    {
                        foreach (Guid orderId in pendingOrderIds)
                        {
                            string messageError;
                            DataFeed.CancelOrder(orderId, out messageError);
                        }
                    }
                }
                OnComplete?.Invoke();
            }
        }
    }
}
