using galdaLio.Options;

namespace PremiumIntelligenceUi
{
    // Proxy wrapper of PremiumEntryList that its callers name and no file holds; the trailing arguments are obfuscation.
    internal sealed partial class PremiumEntryList
    {
        internal static void SetOptionUnderlyingPrice<T0>(T0 option, double price, char key1, char key2) where T0 : Option
        {
            option.UnderlyingPrice = price;
        }
    }
}
