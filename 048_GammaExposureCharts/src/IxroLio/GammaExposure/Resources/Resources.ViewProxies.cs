// Proxies that the gamma exposure view (CtlViewGammaExposure) calls and no file of the part holds: each member does what
// its name and arguments say (pinned by the view's own plain calls beside them, or by the same code in 086's
// Obbeno.all.cs and 077's OpenInterestDB); the trailing char/int arguments are obfuscation and are ignored, except where
// one proxy serves several calls by its key.
using System;
using System.Drawing;
using System.Threading;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using galdaLio.Strategies;
using IxroLio.UI;
using OpenInterest;

namespace IxroLio.GammaExposure.Resources
{
    internal static partial class CtlViewGammaExposure
    {
        // Key-switched: the view's redraw, fast redraw and auto-size (its fourth tab makes the same three calls plainly).
        internal static void RefreshPart<T0>(T0 part, char key1, int key2) where T0 : AbstractPartControl
        {
            switch ((key1 ^ key2) - 77)
            {
                case 0:
                    part.FullRedraw();
                    break;
                case 1:
                    part.FastRedraw();
                    break;
                case 2:
                    part.ImmediateAutoSize();
                    break;
            }
        }

        internal static int GetSelectedTabIndex<T0>(T0 tabControl, int key1, char key2) where T0 : SuperTabControl { return tabControl.SelectedTabIndex; }

        internal static void SetTabAlignment<T0>(T0 tabControl, eTabStripAlignment alignment, int key1, int key2) where T0 : SuperTabControl { tabControl.TabAlignment = alignment; }

        internal static MetroColorGeneratorParameters GetMetroColorParameters(int key1, int key2) { return StyleManager.MetroColorGeneratorParameters; }

        // Texts of the view's button and error dialog: the string table is not in the source, so they give no text.
        internal static string GetHeaderText() { return string.Empty; }

        internal static string GetLabelText() { return string.Empty; }

        internal static string GetTooltipText() { return string.Empty; }

        internal static string GetCaptionText() { return string.Empty; }
    }

    internal static partial class CtlStrikes
    {
        internal static void SetStrategy<T0, T1>(T0 part, T1 strategy, char key1, int key2) where T0 : AbstractPartControl where T1 : StrategyContext { part.Strategy = strategy; }

        internal static int GetLuminanceValue(Color color, int key1, int key2) { return calneVo.Extensions.Luminance(color); }

        internal static bool IsCancellationRequested<T0>(T0 source, int key1, char key2) where T0 : CancellationTokenSource { return source.IsCancellationRequested; }
    }

    internal static partial class CtlTradingClassExpiry
    {
        internal static SuperTabLinearGradientColorTable GetSuperTabGradientTable<T0>(T0 colorTable, int key1, char key2) where T0 : SuperTabColorTable { return colorTable.Background; }

        internal static void ClearOpenInterest<T0>(T0 database, int key1, int key2) where T0 : OpenInterestDB { database.ClearData(); }
    }

}

namespace IxroLio.GammaExposure.Classes
{
    public partial class GammaExposureData
    {
        internal static SuperTabColorTable GetTabStripColor<T0>(T0 tabControl, int key1, char key2) where T0 : SuperTabControl { return tabControl.TabStripColor; }

        internal static SuperTabControlBoxStateColorTable GetControlBoxDefaultState<T0>(T0 colorTable, int key1, char key2) where T0 : SuperTabColorTable { return colorTable.ControlBoxDefault; }

        // Key-switched: the view's Dispose first only requests cancellation (its guard skips a source already cancelled);
        // its last call and the fetch's completion cancel, dispose and then clear the source.
        internal static void CancelAndDispose<T0>(T0 source, int key1, int key2) where T0 : CancellationTokenSource
        {
            switch ((key1 ^ key2) - 100)
            {
                case 0:
                    source.Cancel();
                    source.Dispose();
                    break;
                case 1:
                    source.Cancel();
                    break;
            }
        }
    }
}

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureCalculator
    {
        internal static bool TryYield(int key1, int key2) { return Thread.Yield(); }
    }

    internal sealed partial class GammaExposureChartControl2
    {
        // Clears the underlying the chart last drew, as the expiries chart's ClearStatus does, so the next refresh draws anew.
        public void ClearSelection()
        {
            viewModel.ticker = string.Empty;
        }
    }
}
