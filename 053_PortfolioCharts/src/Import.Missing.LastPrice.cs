// The underlying's last price (the twins read underlying.Last), which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the
// trailing key arguments are obfuscation and are not read.
namespace IxroLio.Portfolio.Resources
{
    internal sealed partial class Import
    {
        internal static double GetLast<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.Last;
    }
}
