// Call wrappers the start's code calls and no file holds: MainRibbonForm.WorkspaceLoading.cs's workspace restore (the old
// WorkspaceData format), doing what their names say as the same steps read in its twin MainRibbonForm.70.2.cs
// (StartsWith, Replace, StrategiesManagement.SetStrategyName, the portfolio's Name); the trailing char/int arguments
// are obfuscation and are ignored.
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonOverSpreadWatchlist
    {
        // The strategy's name, the dock title of its panel.
        [SecuritySafeCritical]
        internal static string GetContextName<T0>(T0 strategy, char key, int salt) where T0 : global::galdaLio.Strategies.StrategyContext
        {
            return strategy.Name;
        }
    }

    internal partial class RibbonIcebergStrategyVolatilityIndex
    {
        // Links the strategy back to its file (StrategiesManagement.SetStrategyName, as in 70.2.cs).
        [SecuritySafeCritical]
        internal static void ApplyStrategyName<T0, T1>(T0 strategy, T1 fileName, char key, int salt) where T0 : global::galdaLio.Strategies.StrategyContext where T1 : class
        {
            global::galdaLio.Strategies.StrategiesManagement.SetStrategyName(strategy, fileName as string);
        }
    }

    internal partial class RibbonTools
    {
        // String.StartsWith, as in 70.2.cs.
        [SecuritySafeCritical]
        internal static bool StartsWithText<T0, T1>(T0 text, T1 prefix, int key, int salt) where T0 : class where T1 : class
        {
            return (text as string).StartsWith(prefix as string);
        }
    }

    internal partial class RibbonIcebergStrategyHedgingSettings
    {
        // String.Replace, as in 70.2.cs.
        [SecuritySafeCritical]
        internal static string ReplaceText<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, int key, int salt) where T0 : class where T1 : class where T2 : class
        {
            return (text as string).Replace(oldValue as string, newValue as string);
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal static partial class Common
    {
        // The warning's title and text MainRibbonForm.WorkspaceLoading.cs shows when a feed the workspace needs is not connected:
        // resource texts, whose table is not in the source, so no text.
        internal static string GetWarningText()
        {
            return string.Empty;
        }

        internal static string GetErrorText()
        {
            return string.Empty;
        }
    }
}

namespace App.Ribbon
{
    internal partial class ChartSizeHelper
    {
        // The portfolio's name, the dock title of its panel.
        [SecuritySafeCritical]
        internal static string GetPortfolioTitle<T0>(T0 portfolio, int key, char salt) where T0 : global::galdaLio.Portfolio.PortfolioData
        {
            return portfolio.Name;
        }
    }
}
