// PremiumIntelligenceData: no file of the part holds the class. Here are the static proxies the tools call, each doing
// what its name and arguments say (the trailing char/int arguments are obfuscation); LookupString's string table is not
// in the source, so it gives no text.
using zalneBex;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class PremiumIntelligenceData
    {
        internal static string LookupString(int index, int length, int key)
        {
            return string.Empty;
        }

        internal static Logger GetLogger(int key1, int key2)
        {
            return Logger.Iceberg;
        }

        internal static DataFeed.OptionChain GetOptionsChain<T0>(T0 underlying, int key1, char key2) where T0 : galdaLio.Underlyings.Underlying
        {
            return underlying.OptionsChain;
        }
    }
}
