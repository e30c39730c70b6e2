using galdaLio.Options;

namespace PortfolioCharts
{
    // The option's moneyness their ITM/ATM/OTM filters
    // read through these wrappers, which no file holds (.6 calls the first without its keys).
    internal sealed partial class PortfolioForm
    {
        internal static OptionMoneyness GetMoneyness(Option option, int key1 = 0, int key2 = 0)
        {
            return option.Moneyness;
        }
    }

    internal sealed partial class PortfolioSettingsPanel
    {
        internal static OptionMoneyness GetMoneyness<T0>(T0 option, int key1, char key2) where T0 : Option
        {
            return option.Moneyness;
        }
    }
}
