// CtlStrategySettingsAdditionalPayoff.ReadTheoreticalFlags, the
// setting StrategySettingsPanel3 loads into its two exclusive check boxes (the first as read, the second inverted), as the
// plain twin StrategyPanel2.RefreshFromContext loads the same pair: the first box is !VerifyTickTimeout, the timeout box
// VerifyTickTimeout. ResetChainFilters: the chain actions StrategyPanel calls on its chain, key-switched (keys XOR 7, 8, 9):
// 7 from its Dispose, where the twin StrategyPartControl.2 disposes the chain at the same step; 8 from
// ApplyAdditionalPayoff, which ctlStrategy.ChainCustomExpiriesFilter calls for this tab where it opens the custom expiries
// filter of its other views (ctlChain.CustomFilterExpiries); 9 from ReapplyAdditionalPayoff, which
// ctlStrategy.ChainCustomStrikesFilter calls likewise (ctlChain.CustomFilterStrikes). The trailing keys are obfuscation and
// are ignored where no switch reads them.
using galdaLio.Strategies;
using IxroLio.Chain.Controls;

namespace IxroLio.Strategy.Resources.Controls
{
    partial class ctlStrategySettingsAdditionalPayoff
    {
        internal static bool ReadTheoreticalFlags<T0>(T0 settings, int key1, char key2) where T0 : StrategySettings
        {
            return !settings.VerifyTickTimeout;
        }

        internal static void ResetChainFilters<T0>(T0 chain, int key1, int key2) where T0 : ctlChain
        {
            switch (key1 ^ key2)
            {
                case 7:
                    chain.Dispose();
                    break;
                case 8:
                    chain.CustomFilterExpiries();
                    break;
                case 9:
                    chain.CustomFilterStrikes();
                    break;
            }
        }
    }
}
