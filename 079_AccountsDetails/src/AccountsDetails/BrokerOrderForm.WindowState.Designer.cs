namespace AccountsDetails
{
    internal sealed partial class BrokerOrderForm : DataFeed.SymbolSelectionWindow
    {
        internal sealed class WindowState
        {
            internal XRemoting.Flow.MessageQueue Queue;
            internal XRemoting.Flow.Subscription ActiveSubscription;
            internal System.Collections.Concurrent.ConcurrentDictionary<string, System.Tuple<DataFeed.SymbolSelection, DataFeed.OpenPosition>> SelectionsByKey;
            internal System.Collections.Concurrent.ConcurrentDictionary<string, DataFeed.SingleRealMarketOrder> MarketOrdersByKey;
            internal calneVo.ThreadSafeBool IsRunning;
            internal calneVo.ThreadSafeBool IsLoaded;
            internal calneVo.ThreadSafeBool IsBusy;
            internal calneVo.ThreadSafeBool MessagesEnabled;
            internal System.Collections.Concurrent.ConcurrentDictionary<string, int> QuantitiesByKey;
            internal System.Collections.Concurrent.ConcurrentDictionary<string, double> PricesByKey;
            internal DataFeed.SymbolSelectionCache SymbolCache;
            internal System.Collections.Concurrent.ConcurrentQueue<XRemoting.Data.Message> Messages;
            internal calneVo.ThreadSafeBool IsRefreshing;
            internal bool IsDirty;
            internal DataFeed.UpdateMarketDepthHandler MarketDepthCallback;
            internal DataFeed.OrderStatusNotificationHandler OrderStatusCallback;
            internal System.EventHandler ClosedHandler;

            internal WindowState()
            {
            }
        }

        internal sealed class WindowControls
        {
            internal System.ComponentModel.IContainer Components = null;
            internal beeUI.beeTableLayoutPanel TopLayout;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label StatusLabel;
            internal beeUI.beeTableLayoutPanel BottomLayout;
            internal DevComponents.Editors.ComboItem CategoryItem;
            internal DevComponents.DotNetBar.Controls.TextBoxX SearchBox;
            internal DevComponents.Editors.DateTimeAdv.DateTimeInput ExpiryPicker;

            internal WindowControls()
            {
            }
        }
    }
}
