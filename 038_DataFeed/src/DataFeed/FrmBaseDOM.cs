using System;

namespace DataFeed
{
    /// <summary>
    /// The base form of a feed's depth-of-market window (IDataFeed.CreateDOM returns it; the book
    /// forms of other parts derive from it). Written from its callers.
    /// </summary>
    public class FrmBaseDOM : DevComponents.DotNetBar.Metro.MetroForm
    {
        // set by the owner of the window (a trade or security) to place and cancel its orders
        public Func<object, OrderRequest, double, bool> OnPlaceOrder;
        public Action<object, bool> OnClearPendingOrders;
        public Action<object> OnOpenOrderManager;
        public Action<object> OnSettingsChanged;

        // the thread that made the window (the GUI thread): selection changes from other threads are re-posted to it
        protected int m_guiThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;

        public virtual object RequestTag { get; set; }

        // what the window shows: its book control, that book's feed and symbol (the book forms override them; 036 reads them)
        public virtual IDataFeed DataFeed => null;
        public virtual SymbolSelection Symbol => null;
        public virtual MultiLegSymbol MultiLegSymbol => null;
        public virtual CtlBaseBook Book => null;

        public new virtual System.Drawing.Color BorderColor
        {
            get { return base.BorderColor; }
            set { base.BorderColor = value; }
        }

        // a window without a book control has nothing to pass these to; the book forms override them
        public virtual void SetTargetQuantity(double quantity) { }
        public virtual void SetOrderQuantity(double quantity) { }
        public virtual void SetMicroChartSymbol(SymbolSelection microChartSymbol) { }
        public virtual void ChangeSymbolSelection(SymbolSelection selection, double last, bool autoConnect) { }
        public virtual void ChangeSymbolSelection(MultiLegSymbol selection, double last, bool autoConnect) { }
        public virtual void SetSelectionList(System.Collections.Generic.List<SymbolSelection> selections) { }

        protected virtual bool FireOnPlaceOrder(OrderRequest request, double limitPrice = 0)
        {
            return OnPlaceOrder != null && OnPlaceOrder(this, request, limitPrice);
        }

        protected virtual void FireOnClearPendingOrders(bool askConfirm)
        {
            OnClearPendingOrders?.Invoke(this, askConfirm);
        }

        protected virtual void FireOnOpenOrderManager(object sender)
        {
            OnOpenOrderManager?.Invoke(sender);
        }

        protected virtual void FireOnSettingsChanged()
        {
            OnSettingsChanged?.Invoke(this);
        }
    }
}
