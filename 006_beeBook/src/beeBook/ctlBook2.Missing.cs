using System;

namespace beeBook
{
    public partial class ctlBook2
    {
        // Subscribed by 008's chart control (the book base CtlBaseBook's event of this name); this book has no
        // order-manager item, so nothing raises it.
        public event EventHandler<EventArgs> OnOpenOrderManager;

        // Called by 008's chart control with its data-feed warning; this book has no warning panel (MultiLegBookControl
        // shows its own), so nothing is shown.
        public void SetWarningVisibility(bool flag)
        {
        }
    }
}
