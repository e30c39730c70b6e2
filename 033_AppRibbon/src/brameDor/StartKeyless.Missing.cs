// Call wrappers in the form MainRibbonForm.CointegrationClicks.cs, MainRibbonForm.OpenStrategies.cs and MainRibbonForm.EvaluatorSetup.cs call them: those calls carry no obfuscation keys, so each is
// the keyless form of the wrapper of the same name beside it and does what that wrapper does when its key check passes;
// the key-switched wrappers (several actions by key) get no keyless form, as no call pins their action.
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyVolatilityCone
    {
        // The keyless form of HasUserPermission: the user's permission as UserInfo grants it.
        [SecuritySafeCritical]
        internal static bool HasUserPermission(global::calneVo.UserPermissions permission)
        {
            return global::calneVo.UserInfo.HasPermission(permission);
        }

        // The keyless form of SaveSpreadTemplate.
        [SecuritySafeCritical]
        internal static void SaveSpreadTemplate<T0>(T0 spreadView) where T0 : global::lorriTix.ctlSpreadViewControl
        {
            spreadView.SaveTemplate();
        }

        // The keyless form of LoadPortfolioData (MainRibbonForm.OpenStrategies.cs): the portfolio of the strategy file.
        [SecuritySafeCritical]
        internal static global::galdaLio.Portfolio.PortfolioData LoadPortfolioData<T0>(T0 strategyFileName) where T0 : class
        {
            return global::galdaLio.Portfolio.PortfolioData.GetPortfolioFromStrategyFileName((string)(object)strategyFileName);
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal partial class ctlOptimizationEstimate
    {
        // The keyless form of CompareChartSelections: ChartSelection's own ==.
        [SecuritySafeCritical]
        internal static bool CompareChartSelections<T0, T1>(T0 first, T1 second) where T0 : global::DataFeed.ChartSelection where T1 : global::DataFeed.ChartSelection
        {
            return first == second;
        }
    }
}

namespace App.Ribbon
{
    internal partial class DataFeedGridForm
    {
        // The keyless form of GetCointegrationPair: the result view's pair (null when it is not a CointegrationPair).
        [SecuritySafeCritical]
        internal static global::lorriTix.CointegrationPair GetCointegrationPair<T0>(T0 result) where T0 : global::lorriTix.ctlCointegrationResult
        {
            return result.GetPair();
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyComparison
    {
        // The keyless form of IsStringEmpty.
        [SecuritySafeCritical]
        internal static bool IsStringEmpty<T>(T value) where T : class
        {
            return string.IsNullOrEmpty(value as string);
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyFinderResults
    {
        // The keyless form of RecalculateCointegration: the pair's full recalculation.
        [SecuritySafeCritical]
        internal static bool RecalculateCointegration<T0>(T0 pair) where T0 : global::lorriTix.CointegrationPair
        {
            return pair.FullRecalc();
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyHedgingSettings
    {
        // The keyless form of FormatText.
        [SecuritySafeCritical]
        internal static string FormatText<T0, T1>(T1 format, T0 arg) where T1 : class
        {
            return string.Format(format as string, arg);
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyVolatilitySkew
    {
        // The keyless form of ShowOpenDialog: the file chosen in the open dialog.
        [SecuritySafeCritical]
        internal static string ShowOpenDialog<T0, T1, T2>(T2 arg1, T1 arg2, T0 arg3) where T0 : class where T1 : class where T2 : class
        {
            return global::beeUI.Globals.OpenDialog(arg1 as string, arg2 as string, arg3 as string);
        }
    }
}

namespace App.Ribbon
{
    internal static partial class BinaryStreamExtensions
    {
        // The keyless form of BeginInvokeControl (MainRibbonForm.EvaluatorSetup.cs): the delegate queued on the control's thread.
        [SecuritySafeCritical]
        internal static global::System.IAsyncResult BeginInvokeControl<T0, T1>(T0 control, T1 method) where T0 : global::System.Windows.Forms.Control where T1 : global::System.Delegate
        {
            return control.BeginInvoke(method);
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergPortfolio
    {
        // The keyless form of GetAssetAChartSelection.
        [SecuritySafeCritical]
        internal static global::DataFeed.ChartSelection GetAssetAChartSelection<T0>(T0 pair) where T0 : global::lorriTix.CointegrationPair
        {
            return pair.AssetAChartSelection;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonNew
    {
        // The keyless form of GetAssetBChartSelection.
        [SecuritySafeCritical]
        internal static global::DataFeed.ChartSelection GetAssetBChartSelection<T0>(T0 pair) where T0 : global::lorriTix.CointegrationPair
        {
            return pair.AssetBChartSelection;
        }
    }
}

namespace brameDor
{
    internal static partial class frmCalcoliRapidiCommissioni
    {
        // The keyless form (MainRibbonForm.CointegrationClicks.cs) of the spread view's pair, as its twin RibbonChart_it.GetCointegrationPair
        // (RibbonChart.it.cs) reads it.
        [SecuritySafeCritical]
        internal static global::lorriTix.CointegrationPair GetCointegrationPair<T0>(T0 spreadView) where T0 : global::lorriTix.ctlSpreadViewControl
        {
            return spreadView.Pair;
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class chartBacktest
    {
        // The keyless form (MainRibbonForm.CointegrationClicks.cs) of the spread view's pair, as RibbonChart_it.GetCointegrationPair reads it.
        [SecuritySafeCritical]
        internal static object GetSpreadPair<T0>(T0 spreadView) where T0 : global::lorriTix.ctlSpreadViewControl
        {
            return spreadView.Pair;
        }
    }
}
