// The text of the open interest per strike chart's (OpenInterestChartPanel, left out) expiry list entry that stands for
// all expiries: the resource table is not in the source, so it gives no text.
namespace IxroLio.OpenInterest.Resources
{
    internal sealed partial class CtlStrikes
    {
        internal static string DefaultExpiryText() { return string.Empty; }
    }
}
