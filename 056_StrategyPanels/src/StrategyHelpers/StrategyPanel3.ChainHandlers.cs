// Out with them: the proxies that attach and detach the
// chain's add-option and option-quantity handlers (StrategyPanel3.2, PositionImportControl.2) and no file holds, in the
// classes the calls name. The delegate type pins the event (ctlChain has one event of each: OnAddOption,
// OnSetOptionQuantity); a call in the set-up attaches and a call in Dispose detaches (StrategyPanel3.2: "Each handler
// subscribed here has a matching removal in Dispose"). Where one proxy serves both, the key XOR picks which. The
// trailing keys are obfuscation otherwise.
using IxroLio.Chain.Controls;

namespace StrategyHelpers
{
    internal sealed partial class WhatIfVolatilityDialog
    {
        internal static void RemoveAddOptionHandler(ctlChain chain, ctlChain.OnAddOptionDelegate handler, int key1, int key2)
        {
            chain.OnAddOption -= handler;
        }
    }
}

namespace IxroLio.Strategy.Forms.Securities
{
    public partial class FrmAddOTCVanilla
    {
        internal static void ႨႭ<T0, T1>(T1 chain, T0 handler, int key1, int key2) where T0 : class where T1 : ctlChain
        {
            switch (key1 ^ key2)
            {
                case 58:
                    chain.OnAddOption += handler as ctlChain.OnAddOptionDelegate;
                    break;
                case 59:
                    chain.OnAddOption -= handler as ctlChain.OnAddOptionDelegate;
                    break;
            }
        }

        internal static void HookQuantityHandler<T0, T1>(T0 chain, T1 handler, int key1, int key2) where T0 : ctlChain where T1 : class
        {
            switch (key1 ^ key2)
            {
                case 59:
                    chain.OnSetOptionQuantity += handler as ctlChain.OnSetOptionQuantityDelegate;
                    break;
                case 60:
                    chain.OnSetOptionQuantity -= handler as ctlChain.OnSetOptionQuantityDelegate;
                    break;
            }
        }
    }
}

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static void ႨႭ<T0, T1>(T0 chain, T1 handler, int key1, int key2) where T0 : ctlChain where T1 : class
        {
            chain.OnSetOptionQuantity += handler as ctlChain.OnSetOptionQuantityDelegate;
        }
    }
}
