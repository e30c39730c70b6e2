// The option's series, which the GridPartControl/PortfolioGridControl2 pieces call and no file holds
//; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal abstract partial class SecurityImporterBase
    {
        internal static DataFeed.OptionSeries GetOptionSeries<T0>(T0 option, int key1, int key2) where T0 : galdaLio.Options.Option => option.Series;
    }
}
