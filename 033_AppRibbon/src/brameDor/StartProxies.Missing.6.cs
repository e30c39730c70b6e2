// Call wrappers that the start's code calls and no file held: each does what its name and arguments say, pinned
// as said beside it; the trailing arguments are obfuscation and are ignored. Those that nothing pins (not their name,
// their arguments' types, how the result is used, nor a twin) are grouped per class under a comment saying so and return
// the empty value of their type.
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyGeneral
    {
        // A ribbon button's check state (AlertItemHolder.UpdateMonitorState, moved from MainRibbonForm.101.cs; its
        // twins MainRibbonForm.AnalysisPanel.2.cs and 76.3.cs call RibbonIcebergStrategyVolatilityIndex.SetChecked and
        // RibbonOrderManager.Ⴜ at the same place).
        [SecuritySafeCritical]
        internal static void SetButtonState<T0>(T0 item, bool value, int key, int salt) where T0 : global::DevComponents.DotNetBar.ButtonItem
        {
            item.Checked = value;
        }
    }

    internal sealed partial class RibbonIcebergStrategyVolatilitySkew
    {
        // Not pinned by any caller: the monitor's flag its details button shows (AlertItemHolder.UpdateMonitorState; the twins read it
        // through wrappers in no file either, GetCompareMode and ႷႠ), no member of ctlCointegrationResult by that name.
        [SecuritySafeCritical]
        internal static bool GetResultFlag<T0>(T0 result, int key, int salt) where T0 : global::lorriTix.ctlCointegrationResult
        {
            return false;
        }
    }

    internal sealed partial class RibbonPremiumIntelligence
    {
        // Not pinned by any caller: the search engine's error text (MainRibbonForm.PortfolioScopes.cs); SearchEngine holds no error text
        // (055's note on its twin CheckBoxHelper.GetErrorMessage), so there is none to read.
        [SecuritySafeCritical]
        internal static string GetSearchErrorMessage<T0>(T0 engine, int key, char salt) where T0 : global::IxroLio.Search.Engine.SearchEngine
        {
            return string.Empty;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal sealed partial class frmDataLogin
    {
        // Not pinned by any caller: the monitor's flag its scan button shows and its alerts button depends on
        // (AlertItemHolder.UpdateMonitorState); the twins read a flag of the other sense there (MainRibbonForm.76.3.cs
        // HasRealMarketData: alerts forced off when set; UpdateMonitorState: alerts shown only when set), so neither pins it.
        [SecuritySafeCritical]
        internal static bool GetMonitorFlag<T0>(T0 monitor, int key, char salt) where T0 : global::lorriTix.ctlCointegrationMonitor
        {
            return false;
        }
    }
}
