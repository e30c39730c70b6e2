// The proxy members its full-chain setup (PositionImportControl.2)
// calls and no file holds. Each sets the ctlChain member the plain twin StrategyPartControl.2 sets at the same step, in the
// same order and with the same values (book off, editable, real time on, control mode, 4 expiries, 9 strikes from the
// money, no selected expiry, no what-if, legend hidden, default layout), as 047's FrmExtendedChain sets a chain; the
// twin StrategyPanel.Construction calls its proxies in that order too. FrmAddOTCVanilla's ႠႼ is called twice with another key:
// XOR 118 at the first step (book), 119 at the legend step. The trailing keys are obfuscation otherwise. Also two of
// the basket handlers the same set-up attaches and Dispose detaches: empty, as the twin's OnControlClosed and
// OnControlLoad attached to the same events (OnVisibleRequired, OnResizeRequired).
using DataFeed;
using IxroLio.Chain.Controls;

namespace IxroLio.Strategy.Forms.Securities
{
    public partial class FrmAddOTCVanilla
    {
        internal static void ႠႼ<T0>(T0 chain, bool value, int key1, int key2) where T0 : ctlChain
        {
            switch (key1 ^ key2)
            {
                case 118:
                    chain.BookAvailable = value;
                    break;
                case 119:
                    chain.LegendVisible = value;
                    break;
            }
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlTrades_it
    {
        internal static void Ⴃ<T0>(T0 chain, bool value, char key1, char key2) where T0 : ctlChain
        {
            chain.CanEdit = value;
        }
    }
}

namespace StrategyPanels
{
    internal static partial class ActionDispatcher
    {
        internal static void ႰႰ<T0>(T0 chain, bool value, char key1, int key2) where T0 : ctlChain
        {
            chain.CanHaveRealTime = value;
        }

        internal static void ႰႠ<T0>(T0 chain, ctlChain.ChainControlMode mode, char key1, int key2) where T0 : ctlChain
        {
            chain.ControlMode = mode;
        }

        internal static void ႰႨ<T0>(T0 chain, int numStrikes, int key1, int key2) where T0 : ctlChain
        {
            chain.NumStrikesFromATM = numStrikes;
        }
    }

    internal sealed partial class PositionImportControl
    {
        private void ႤႳႣ(object sender, System.EventArgs e)
        {
        }

        private void ႤႳႤ(object sender, System.EventArgs e)
        {
        }
    }

    // a proxy holder no file holds
    internal static partial class LookupKeys
    {
        internal static void ႥႥ<T0>(T0 chain, int numExpiries, int key1, char key2) where T0 : ctlChain
        {
            chain.NumExpiries = numExpiries;
        }
    }
}

namespace IxroLio.Strategy.Controls.Views
{
    public partial class ctlPayoff
    {
        internal static void Ⴜ<T0, T1>(T1 chain, T0 expiry, int key1, int key2) where T0 : OptionChainTradingClassExpirySelection where T1 : ctlChain
        {
            chain.SelectedExpiry = expiry;
        }
    }

    public partial class ctlTrades
    {
        internal static void Ⴍ<T0>(T0 chain, bool value, int key1, int key2) where T0 : ctlChain
        {
            chain.WhatIf = value;
        }
    }
}

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsPriceFilters
    {
        internal static void ႣႳ<T0>(T0 chain, ctlChain.ChainInitialLayout layout, int key1, char key2) where T0 : ctlChain
        {
            chain.DefaultLayout = layout;
        }
    }
}
