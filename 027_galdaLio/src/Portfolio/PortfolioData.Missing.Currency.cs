// The PortfolioData member 053's ctlCommitmentHistogram.Logic calls for its
// title's currency: the existing CurrencySymbol.
namespace galdaLio.Portfolio
{
    public partial class PortfolioData
    {
        public string Currency => CurrencySymbol;
    }
}
