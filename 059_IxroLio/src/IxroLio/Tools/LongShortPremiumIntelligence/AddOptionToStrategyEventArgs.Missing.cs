// The data AddOptionToStrategyEventArgs carries (in no file): the members PremiumIntelligenceGrid.StrategySaving.cs sets when a row asks
// for its option in a strategy (StrategyFileName ... Last) and 033's frmMain.cs.ofuscated.cs HandleAddOptionToStrategy reads;
// typed by the values set there.
using DataFeed;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class AddOptionToStrategyEventArgs
    {
        public string StrategyFileName { get; set; }

        public string UnderlyingSymbolIdentifier { get; set; }

        public OptionChainElement ChainElement { get; set; }

        public double Quantity { get; set; }

        public double Bid { get; set; }

        public double Ask { get; set; }

        public double Last { get; set; }
    }
}
