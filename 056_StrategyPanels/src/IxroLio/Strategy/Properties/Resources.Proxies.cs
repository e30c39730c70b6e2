// The proxy members of IxroLio.Strategy.Properties.Resources that
// ctlStrategy and its pieces call and no file holds. Each does what its name, arguments and the callers' twins say: the
// message proxy as StrategyPartControl.5 shows the same import messages (beeDialogs.ShowTaskWarning; its one error
// message there is the only one shown modal); the wait cursor as the same method's finally block turns it off
// (Application.UseWaitCursor); the margin baseline as StrategyContext's own formatter reads it; the rest are the
// hosted controls' plain members of the same name.
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.Chain.Controls;
using IxroLio.Hedging.Views;
using IxroLio.Strategy.UI;
using IxroLio.UI.Controls.Parts;

namespace IxroLio.Strategy.Properties
{
    internal partial class Resources
    {
        internal static Form ShowTaskForm<T0, T1, T2>(T0 title, T2 message, bool modal, T1 owner, int key1, char key2) where T0 : class where T1 : class, IWin32Window where T2 : class
        {
            return beeDialogs.ShowTaskWarning(title as string, message as string, modal, owner);
        }

        internal static void SetHighlight(CtlStrategyPropertiesHorizontal panel, bool value, int key1, int key2)
        {
            panel.Highlight = value;
        }

        internal static Security GetContractsLeg<T0>(T0 view, char key1, int key2) where T0 : ctlViewHedging
        {
            return view.ContractsLeg;
        }

        internal static void SetWaitCursor(bool value, char key1, int key2)
        {
            Application.UseWaitCursor = value;
        }

        internal static Color[] GetExpiryColors<T0>(T0 chain, int key1, int key2) where T0 : ctlChain
        {
            return chain.ExpiryColors;
        }

        internal static OptionChainTradingClassExpirySelection GetSelectedExpiry<T0>(T0 chain, int key1, int key2) where T0 : ctlChain
        {
            return chain.SelectedExpiry;
        }

        internal static CtlStrategyMixedLegs GetMixedLegs<T0>(T0 dataPanel, int key1, int key2) where T0 : CtlStrategyDataCompound
        {
            return dataPanel.Legs;
        }

        internal static int GetExpiriesCount<T0>(T0 chain, int key1, int key2) where T0 : OptionChain
        {
            return chain.ExpiriesCount;
        }

        internal static double GetMarginBaseline(StrategyContext strategy, char key1, char key2)
        {
            return strategy.MarginBaseline_AssetCurrency;
        }

        // The obfuscator's set-up that the static constructors run before their decoders are used; its tables are
        // not in the source, so there is nothing to set up.
        internal static void InitializeResources()
        {
        }

        // Key 852 (ComparisonClearSelected) and 17 (WhatIfClearSelected) clear the selected strategy; key 16
        // (ChainCustomExpiriesFilter on the chain tab) switches the view to its custom expiries filter, as the same
        // method's plain line does for the what-if view.
        internal static void ResetComparison<T0>(T0 comparison, char key1, char key2) where T0 : ctlComparison
        {
            switch (key1 ^ key2)
            {
                case 852:
                case 17:
                    comparison.ClearSelectedStrategy();
                    break;
                case 16:
                    comparison.CustomExpiriesFilter();
                    break;
            }
        }
    }
}
