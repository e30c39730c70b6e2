// StrategyEditorControl.ReloadChain, the chain step of
// StrategyPanel.ApplyChainLayout, which ctlStrategy.ReloadChainIfEmpty calls on its host: ctlChain.ReloadChainIfEmpty.
// The trailing keys are obfuscation and are ignored.
using IxroLio.Chain.Controls;

namespace StrategyPanels
{
    partial class StrategyEditorControl
    {
        internal static void ReloadChain<T0>(T0 chain, char key1, int key2) where T0 : ctlChain
        {
            chain.ReloadChainIfEmpty();
        }
    }
}
