// Out with them: the proxy members their full-chain setups
// (StrategyPanel3.2, StrategyPanel.Construction) call and no file holds. Each sets the ctlChain member the plain twin
// StrategyPartControl.2 sets at the same step, in the same order and with the same values (book off, editable, real time
// on, control mode, 4 expiries, 9 strikes from the money, no selected expiry, no what-if, legend hidden, default layout),
// and hooks the add-option handler as the twin does next. frmLoadFromPortfolio's SetChainFlag is called twice with
// another key: XOR 87 at the first step (book), 88 at the third (real time). The trailing keys are obfuscation otherwise.
using DataFeed;
using IxroLio.Chain.Controls;

namespace IxroLio.Strategy.Resources.Forms
{
    internal sealed partial class frmLoadFromPortfolio
    {
        internal static void SetChainFlag<T0>(T0 chain, bool value, char key1, int key2) where T0 : ctlChain
        {
            switch (key1 ^ key2)
            {
                case 87:
                    chain.BookAvailable = value;
                    break;
                case 88:
                    chain.CanHaveRealTime = value;
                    break;
            }
        }

        internal static void SetChainMode<T0>(T0 chain, ctlChain.ChainControlMode mode, char key1, int key2) where T0 : ctlChain
        {
            chain.ControlMode = mode;
        }
    }

    internal sealed partial class frmPendingOrdersWarning
    {
        internal static void SetChainToggle<T0>(T0 chain, bool value, char key1, char key2) where T0 : ctlChain
        {
            chain.WhatIf = value;
        }
    }
}

namespace IxroLio.Strategy.Forms.Basket
{
    internal sealed partial class frmLoadFromPortfolio
    {
        internal static void SetExpiryCount<T0>(T0 chain, int numExpiries, int key1, int key2) where T0 : ctlChain
        {
            chain.NumExpiries = numExpiries;
        }

        internal static void SetStrikeCount<T0>(T0 chain, int numStrikes, char key1, int key2) where T0 : ctlChain
        {
            chain.NumStrikesFromATM = numStrikes;
        }
    }
}

namespace StrategyHelpers
{
    internal static partial class SecurityHelper
    {
        internal static void SetChainOption<T0>(T0 chain, bool value, int key1, int key2) where T0 : ctlChain
        {
            chain.CanEdit = value;
        }
    }

    internal static partial class SecuritiesPanel
    {
        internal static void SetChainExpirySelection<T0, T1>(T1 chain, T0 expiry, int key1, char key2) where T0 : OptionChainTradingClassExpirySelection where T1 : ctlChain
        {
            chain.SelectedExpiry = expiry;
        }
    }

    internal sealed partial class StrategySettingsPanel
    {
        internal static void SetLegendVisible<T0>(T0 chain, bool value, char key1, int key2) where T0 : ctlChain
        {
            chain.LegendVisible = value;
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel
    {
        internal static void SetLegendVisible<T0>(T0 chain, bool value, int key1, int key2) where T0 : ctlChain
        {
            chain.LegendVisible = value;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlTrades_it
    {
        internal static void SetDefaultChainLayout<T0>(T0 chain, ctlChain.ChainInitialLayout layout, char key1, char key2) where T0 : ctlChain
        {
            chain.DefaultLayout = layout;
        }
    }

    internal static partial class ctlStrategyLegs
    {
        internal static void SetChainDefaultLayout<T0>(T0 chain, ctlChain.ChainInitialLayout layout, char key1, int key2) where T0 : ctlChain
        {
            chain.DefaultLayout = layout;
        }
    }
}

namespace IxroLio.Strategy.Properties
{
    internal partial class Resources
    {
        internal static void AddAddOptionHandler<T0>(T0 chain, ctlChain.OnAddOptionDelegate handler, int key1, int key2) where T0 : ctlChain
        {
            chain.OnAddOption += handler;
        }
    }
}
