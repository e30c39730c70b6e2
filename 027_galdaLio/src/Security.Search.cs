// Not in the source: two set-up calls the strategy search (054 SearchEngine.Results.cs) makes on the legs it
// prices by hand. No file holds their bodies, and no name, argument or other caller shows what they set up (the tree
// names no "Bhv" security and no per-contract margin information), so here they do nothing.

namespace galdaLio
{
    public partial class Security
    {
        public void SetupBhvSecurity(bool value) { }
    }
}

namespace galdaLio.Underlyings
{
    public partial class UnderlyingFuture
    {
        public void SetupPerContractMarginInfo() { }
    }
}
