// The event delegate types Underlying raises (dataDownloadCompleteHandler, chainDownloadCompleteHandler);
// no file of the tree held them.
using DataFeed;

namespace galdaLio.Underlyings
{
    public partial class Underlying
    {
        public delegate void OnDataDownloadCompleteDelegate(Underlying sender);

        public delegate void OnChainDownloadCompleteDelegate(Underlying sender, OptionChain optionChain);
    }
}
