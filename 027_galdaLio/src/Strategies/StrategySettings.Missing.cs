// WhatIf, which PortfolioAnalysisControl.8 sets on a temporary
// analysis context's settings; it is the what-if flag WHATIF holds.
namespace galdaLio.Strategies
{
    public partial class StrategySettings
    {
        public bool WhatIf { get => WHATIF; set => WHATIF = value; }
    }
}
