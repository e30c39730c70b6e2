// BasketStrategyControl.ToggleChainSuspend, which ctlStrategy's
// ChainSuspend (key 45) and ChainResume (key 46) call on the gamma scalping view. The view (049's CtlGammaScalpingView)
// holds no chain to suspend or resume, and no file settles more: the plainest body, which does nothing.
namespace StrategyPanels
{
    partial class BasketStrategyControl
    {
        internal static void ToggleChainSuspend<T0>(T0 view, int key1, int key2) where T0 : IxroLio.GammaScalping.Views.CtlGammaScalpingView
        {
        }
    }
}
