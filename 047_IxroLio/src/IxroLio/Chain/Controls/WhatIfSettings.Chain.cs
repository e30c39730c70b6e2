// Proxies the simple chain (ChainGridPanel, OptionChainRow) calls, pinned by their names and call sites;
// the grid flags ChainGridPanel sets without a name that pins them do nothing.
using System.Drawing;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Chain.Controls
{
    public partial class WhatIfSettings
    {
        internal static Color ReadBaseColor(ref MetroColorGeneratorParameters parameters, int key, char salt)
        {
            return parameters.BaseColor;
        }

        internal static void ApplyPanelSetting<T0>(T0 panel, bool value, char key, int salt) where T0 : GridPanel
        {
        }

        internal static void ApplyContainerSetting<T0>(T0 container, bool value, int key, int salt) where T0 : GridContainer
        {
        }

        // Called first in ChainGridPanel's static constructor; what it readies is not in the source.
        internal static void EnsureInitialized()
        {
        }

        // The list's disabled trades: ChainGridPanel.TradeActions adds a trade from the chain only to an option that is not manually
        // added and holds neither trades nor these, the test 027's RemoveUnusedOptions makes of an unused option
        // (ManuallyAdded, NumberOfTrades, NumberOfDisabledTrades).
        internal static int CountPlannedTrades<T0>(T0 trades, int key, char salt) where T0 : galdaLio.Trades.TradeList
        {
            return trades.NumberOfDisabledTrades;
        }

        internal static double ReadImpliedVolatility<T0>(T0 calc, int key, char salt) where T0 : elbeRen.OptionCalc
        {
            return calc.Volatility;
        }
    }
}
