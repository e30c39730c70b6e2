// Written: the subscribe/unsubscribe members the open interest view (CtlViewOpenInterest.Tabs.cs) calls on this panel and no
// file holds; each adds or removes the handler on the panel's event of its name (the view calls no RemoveSelectionChanged).
using System;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestPanel
    {
        public void AddPriceChanged(EventHandler handler) { PriceChanged += handler; }

        public void RemovePriceChanged(EventHandler handler) { PriceChanged -= handler; }

        public void AddRangeChanged(EventHandler handler) { RangeChanged += handler; }

        public void RemoveRangeChanged(EventHandler handler) { RangeChanged -= handler; }

        public void AddExpiryChanged(EventHandler handler) { ExpiryChanged += handler; }

        public void RemoveExpiryChanged(EventHandler handler) { ExpiryChanged -= handler; }

        public void AddSelectionChanged(EventHandler handler) { SelectionChanged += handler; }
    }
}
