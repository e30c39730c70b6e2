// Key-switched call wrappers the start's code calls and no file held: one wrapper, several actions chosen by the int
// key; no caller pins a key (no twin line shows the plain call), so each does nothing, grouped per class.

namespace App.Ribbon
{
    internal partial class DataFeedGridForm
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void SubscribeNotification<T0>(T0 target, int key, int salt) where T0 : class
        {
        }

    }
}

namespace App.Ribbon
{
    internal partial class LanguageSettingsPanel
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void AddChangedHandler<T0>(T0 target, int key, int salt) where T0 : class
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddReloadHandler<T0>(T0 target, int key, int salt) where T0 : class
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void RunWatchlistActions<T0>(T0 target, int key, int salt)
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void RunChartRibbonCommand<T0>(T0 target, int key, int salt)
        {
        }

    }
}

namespace App.Ribbon
{
    internal partial class MainForm2
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void RunPortfolioAction<T0>(T0 target, int key, int salt)
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void ResetPortfolioLayout<T0>(T0 target, int key, int salt)
        {
        }

    }
}

namespace App.Ribbon
{
    internal partial class OrderConfirmationControl
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void RunRibbonChartAction<T0>(T0 target, int key, int salt)
        {
        }

    }
}

namespace App.Ribbon
{
    internal partial class ScanStatusControl
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void RunStrategyAction<T0>(T0 target, int key, int salt) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
        }

    }
}

namespace App.Ribbon
{
    internal partial class SplashForm
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void RunScannerActions<T0>(T0 target, int key, int salt)
        {
        }

    }
}

namespace App.Ribbon
{
    internal partial class TradingSettingsPanel
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void InvokeStrategyAction<T0>(T0 target, int key, int salt) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
        }

    }
}

namespace brameDor
{
    internal partial class SplashScreen
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void InvokeStrategyAction<T0>(T0 target, int key, int salt) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void OpenStrategyPanel<T0>(T0 target, int key, int salt) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
        }

    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmAbout
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void RunStrategyControlActions<T0>(T0 target, int key, int salt) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void ResetOptionChartView<T0>(T0 target, int key, int salt)
        {
        }

    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmMain
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void AddFilterHandler<T0>(T0 target, int key, int salt) where T0 : class
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void ProcessResultsList<T0>(T0 target, int key, int salt)
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void ProcessPremiumIntelligence<T0>(T0 target, int key, int salt)
        {
        }

    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmMainImages
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void InvokeRibbonCommand<T0>(T0 target, int key, int salt) where T0 : beeChart.ctlChart2
        {
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergOptionsEvaluator2D
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void RunChartActions<T0>(T0 target, int key, int salt) where T0 : beeChart.ctlChart2
        {
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategy3DAnalysis
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void AddRefreshHandler<T0>(T0 target, int key, int salt) where T0 : class
        {
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyCharts
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void RunStrategyAction<T0>(T0 target, int key, int salt) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyComparison
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void ApplyStrategyCommand<T0>(T0 target, int key, int salt) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyTrades
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void ResetPortfolioLayout<T0>(T0 target, int key, int salt)
        {
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyVolatilityIndex
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void ExecuteChartCommand<T0>(T0 target, int key, int salt) where T0 : beeChart.ctlChart2
        {
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyVolatilityRealTimeImplied
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void LoadWatchlistLists<T0>(T0 target, int key, int salt)
        {
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonPremiumIntelligence
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void AddStatusHandler<T0>(T0 target, int key, int salt) where T0 : class
        {
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonTPOImages
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void AddWatchlistHandler<T0>(T0 target, int key, int salt) where T0 : class
        {
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonTools
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void RunWatchlistAction<T0>(T0 target, int key, int salt)
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void RunScanner<T0>(T0 target, int key, int salt)
        {
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonWatchlist
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void AddIndicatorHandler<T0>(T0 target, int key, int salt) where T0 : class
        {
        }

    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal partial class chartStrategy
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void ApplyStrategyAction<T0>(T0 target, int key, int salt) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyChartCommand<T0>(T0 target, int key, int salt) where T0 : beeChart.ctlChart2
        {
        }

    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal partial class frmStrategySettings
    {
        // Key-switched proxies (the int key picks the action): no caller pins any key (no twin line shows the plain
        // call), so every key does nothing.
        [System.Security.SecuritySafeCritical]
        internal static void ApplyRibbonCommand<T0>(T0 target, int key, int salt) where T0 : beeChart.ctlChart2
        {
        }

    }
}
