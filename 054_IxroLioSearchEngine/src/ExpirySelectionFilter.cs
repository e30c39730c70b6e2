// Not in the source: the state GetExpirySelections filters a chain's expiries with (days range from today,
// not after the underlying's own expiry).
using System;
using DataFeed;
using galdaLio.Underlyings;

namespace IxroLio.Search.Engine
{
    internal sealed class ExpirySelectionFilter
    {
        internal double MinDays;
        internal double MaxDays;
        internal Underlying Underlying;
        internal DateTime Today;

        internal bool IsWithinDaysRange(OptionChainTradingClassExpirySelection selection)
        {
            double days = (selection.Expiry - Today).TotalDays;
            return days >= MinDays && days <= MaxDays;
        }

        internal bool IsBeforeUnderlyingExpiry(OptionChainTradingClassExpirySelection selection) => selection.Expiry <= Underlying.ExpiryDate;
    }
}
