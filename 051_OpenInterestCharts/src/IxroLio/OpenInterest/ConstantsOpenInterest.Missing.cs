// Not in the source: the open interest constants class is in no file; only the member
// OpenInterestPanel reads is here. Its text is not in the source, so it gives no text.
namespace IxroLio.OpenInterest
{
    internal static class ConstantsOpenInterest
    {
        internal const string OI_STRIKE = "";
    }
}
