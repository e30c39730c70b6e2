using galdaLio;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    internal sealed partial class BloombergStrategyImporter
    {
        // SecurityImporterBase declares these two and no piece of this importer holds them; its twin
        // BloombergStrategyImporter2 answers null for both, as these do.
        public override Security CreateFuture(ref Underlying underlying, ref OptionPanelState settings)
        {
            return null;
        }

        public override Security CreateNdf(ref Underlying underlying, ref OptionPanelState settings)
        {
            return null;
        }
    }
}
