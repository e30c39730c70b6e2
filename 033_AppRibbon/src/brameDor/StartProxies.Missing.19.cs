// Call wrappers the start's code calls and no file held: each does what its name and arguments say, pinned by the
// member it touches (named beside it); the trailing int arguments are obfuscation and are ignored.
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    internal sealed partial class RibbonIcebergStrategyVegaInOut
    {
        // The ribbon's two-argument-less calls of IsAdminUser (MainRibbonForm.OpenStrategies.cs, StrategyTab.cs): the same user flag.
        internal static bool IsAdminUser()
        {
            return global::calneVo.UserInfo.Admin;
        }
    }

    internal static partial class RibbonIcebergStrategyHedgingSettings
    {
        // The hedge handlers pass the range-bars percent for every watchlist row (ctlWatchlist.SetAllRangeBarsPercent).
        [SecuritySafeCritical]
        internal static void SetRangeBarsPercent<T0>(T0 watchlist, double value, int key, int salt) where T0 : global::dalmeRel.ctlWatchlist
        {
            watchlist.SetAllRangeBarsPercent(value);
        }
    }
}

namespace brameDor
{
    public partial class MainWindowWorkspace
    {
        // The chain's strikes filter: 5, 9, 17, 25, 33, 49, 65 strikes or 100000 for all (ctlStrategy.ChainSetStrikesFilter).
        [SecuritySafeCritical]
        internal static void SetChainStrikesFilter<T0>(T0 strategy, int numStrikes, int key, int salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy
        {
            strategy.ChainSetStrikesFilter(numStrikes);
        }
    }
}

namespace App.Ribbon
{
    internal sealed partial class IcebergSettingsPanel
    {
        // Not pinned by any caller: one key, an int code the callers read differently (0-3 in MainRibbonForm.64.3.cs/65.3.cs,
        // 5-100000 in 90.3.cs) and no plain twin; does nothing (the least its callers need).
        [SecuritySafeCritical]
        internal static void ApplyStrategySelection<T0>(T0 strategy, int code, int key, int salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy
        {
        }
    }
}

namespace brameDor.Properties
{
    internal static partial class Resources
    {
        // The image list's colour depth (ImageList.ColorDepth; ImageList is sealed, so the type argument is cast).
        [SecuritySafeCritical]
        internal static void SetColorDepth<T0>(T0 imageList, System.Windows.Forms.ColorDepth depth, int key, int salt)
        {
            ((System.Windows.Forms.ImageList)(object)imageList).ColorDepth = depth;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal sealed partial class RibbonHelp
    {
        // The image list's transparent colour (ImageList.TransparentColor; ImageList is sealed, so the type argument is cast).
        [SecuritySafeCritical]
        internal static void SetTransparentColor<T0>(T0 imageList, System.Drawing.Color color, int key, int salt)
        {
            ((System.Windows.Forms.ImageList)(object)imageList).TransparentColor = color;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal sealed partial class frmMain
    {
        // Whether the strategy shows its crosshair (ctlStrategy.HasCrosshair).
        [SecuritySafeCritical]
        internal static bool GetStrategyHasCrosshair<T0>(T0 strategy, int key, int salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy
        {
            return strategy.HasCrosshair;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergOptionsEvaluator2D
    {
        // The strategy's what-if settings (ctlStrategy.StrategyWhatIfSettings); the callers cast the result.
        [SecuritySafeCritical]
        internal static object GetStrategyWhatIfSettings<T0>(T0 strategy, int key, int salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy
        {
            return strategy.StrategyWhatIfSettings;
        }
    }
}

namespace brameDor.Forms.Subviews
{
    public partial class CtlSettingsSpeech
    {
        // The comparison view's selected strategy (ctlStrategy.ComparisonStrategyIndex).
        [SecuritySafeCritical]
        internal static void SetComparisonStrategyIndex<T0>(T0 strategy, int index, int key, int salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy
        {
            strategy.ComparisonStrategyIndex = index;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal sealed partial class FrmSettings
    {
        // Runs the action after the delay, on a background thread (as its twin lorriTix.CointegrationPair's RunDelayed,
        // the same shape: a delay in milliseconds and an Action).
        [SecuritySafeCritical]
        internal static void RunDelayed<T0>(int delay, T0 action, int key, int salt) where T0 : System.Delegate
        {
            new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(delay);
                action.DynamicInvoke();
            }) { IsBackground = true }.Start();
        }

        // The same call under its obfuscated name (OrderConfirmationControl.cs: a 50 ms delay and an Action).
        [SecuritySafeCritical]
        internal static void Ⴐ<T0>(int delay, T0 action, int key, int salt) where T0 : System.Delegate
        {
            RunDelayed(delay, action, key, salt);
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal sealed partial class frmOptimizeParameter
    {
        // The same delayed call (OrderConfirmationOptions.cs: a 50 ms delay and an Action), as FrmSettings.RunDelayed.
        [SecuritySafeCritical]
        internal static void ႠႠ<T0>(int delay, T0 action, int key, int salt) where T0 : System.Delegate
        {
            global::brameDor.Resources.Forms.FrmSettings.RunDelayed(delay, action, key, salt);
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal sealed partial class RibbonIcebergStrategyComparison
    {
        // Docks the control (its arguments: a control and a DockStyle).
        [SecuritySafeCritical]
        internal static void Ⴄ<T0>(T0 control, System.Windows.Forms.DockStyle dock, int key, int salt) where T0 : System.Windows.Forms.Control
        {
            control.Dock = dock;
        }
    }

    internal static partial class RibbonIcebergStrategySimpleGridAnalysis
    {
        // Places the control (its arguments: a control and a Point).
        [SecuritySafeCritical]
        internal static void Ⴅ<T0>(T0 control, System.Drawing.Point location, int key, int salt) where T0 : System.Windows.Forms.Control
        {
            control.Location = location;
        }
    }
}
