using System;
using System.Windows.Forms;
using beeUI;

namespace App.Ribbon
{
    // Members the start's code calls whose bodies stand only in other builds' pieces, moved here where they map
    // one-to-one onto the start's names (OnWindowRefresh: MainRibbonForm.32.cs; the ActiveBar field declared as in the field
    // blocks of MainRibbonForm.53.3.cs and 118.cs, its PlaceButton as in 71.3.cs, which keep theirs).
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal MainRibbonForm.ChartButtonType ActiveBar;

        internal sealed partial class ChartButtonType
        {
            public DevComponents.DotNetBar.ButtonItem PlaceButton;
        }

        /// <summary>
        /// Same guard and deferred dispatch as OnDataRefreshTick (MainRibbonForm.32.cs), but this
        /// one queues ApplyWhatIfSettings.
        /// </summary>
        private void OnWindowRefresh(object p, EventArgs e)
        {
            if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(this, '%', 12))
            {
                return;
            }
            if (TradingSettingsPanel.IsControlReady<Control>(this, 549, 575))
            {
                return;
            }
            this.BeginInvoke(new MethodInvoker(this.ApplyWhatIfSettings));
        }
    }

    // The messages-level read IcebergSettingsPanel.Options.cs makes, moved from WelcomeControl.3.cs (left out; the start
    // writes the level with RibbonOverSpreadScanner.SaveMessagesLevel, StartProxies.Missing.11.cs).
    internal sealed partial class WelcomeControl : UserControl
    {
        /// <summary>
        /// Returns the future chain mode, the processor count or a fixed count.
        /// </summary>
        internal static int ComputeWorkerCount(int keyA, int keyB)
        {
            // The selector is keyB XOR keyA minus 66: an XOR of 66 returns the future chain mode
            // setting, 67 the processor count, and every other pair falls back to 14.
            switch ((keyB ^ keyA) - 66)
            {
                case 0:
                    return beeSettings.IB.FutureChainMode;
                case 1:
                    return Environment.ProcessorCount;
                default:
                    return 14;
            }
        }
    }
}
