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

        public virtual object RequestTag { get; set; }

        // a window without a book control has nothing to pass these to; the book forms override them
        public virtual void SetTargetQuantity(double quantity) { }
        public virtual void ChangeSymbolSelection(SymbolSelection selection, double last, bool autoConnect) { }
        public virtual void SetSelectionList(System.Collections.Generic.List<SymbolSelection> selections) { }

        protected virtual bool FireOnPlaceOrder(OrderRequest request, double limitPrice = 0)
        {
            return OnPlaceOrder != null && OnPlaceOrder(this, request, limitPrice);
        }

        protected virtual void FireOnClearPendingOrders(bool askConfirm)
        {
            OnClearPendingOrders?.Invoke(this, askConfirm);
        }
    }
}
