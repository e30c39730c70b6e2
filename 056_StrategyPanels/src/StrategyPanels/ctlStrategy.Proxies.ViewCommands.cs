// Proxy members its pieces call and no file holds, in the classes the calls
// name (IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage, whose resource designer is in no file, is
// declared here as a holder). Each is pinned by its name and the method that calls it (ctlStrategy.ChainCommands's payoff template
// / save as image / print for the hedging view, ctlStrategy.ViewCommands's workflow commands, one per Workflow* method,
// ctlStrategy.ViewProperties's hedging chart properties, ctlStrategy.TabChanging's apply/discard of hedging edits), by the member it reads or
// sets on a built class, or by a twin (the strategy's underlying as SecuritySelectionForm.GetMainUnderlying, the file
// name as 027's SerializationSupport.GetFileNameOnly). Where one proxy serves several calls, the key XOR picks the call,
// as in the other proxies; calls sharing a key share the behaviour. None here is unpinned.
using System;
using System.Drawing;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Chain.Controls;
using IxroLio.Hedging.Views;
using IxroLio.Workflow.Designer;

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class frmEnterWhatIfVolatilityMessage
    {
        // 114: ApplyPayoffTemplate, 115: PayoffSaveAsImage, 116: PrintPayoff (ctlStrategy.ChainCommands, the method of that name).
        internal static void RunHedgingAction(ctlViewHedging view, int key1, char key2)
        {
            switch (key1 ^ key2)
            {
                case 114:
                    view.ApplyPayoffTemplate();
                    break;
                case 115:
                    view.PayoffSaveAsImage();
                    break;
                case 116:
                    view.PrintPayoff();
                    break;
            }
        }

        internal static void ApplyHedgeChanges<T0>(T0 view, int key1, char key2) where T0 : ctlViewHedging
        {
            view.SaveChanges();
        }

        internal static void SaveHedgingChanges(ctlViewHedging view, int key1, char key2)
        {
            view.SaveChanges();
        }

        internal static void SendWorkflowBackward(ctlWorkflowList list, int key1, int key2)
        {
            list.DesignerMoveToBack();
        }

        internal static Underlying GetUnderlying<T0>(T0 strategy, char key1, char key2) where T0 : StrategyContext
        {
            return strategy.MainUnderlying;
        }

        internal static Underlying GetStrategyUnderlying(StrategyContext strategy, char key1, char key2)
        {
            return strategy.MainUnderlying;
        }

        internal static Underlying GetMainUnderlying(StrategyContext strategy, char key1, char key2)
        {
            return strategy.MainUnderlying;
        }

        internal static void SetSymbolName<T0, T1>(T1 symbol, T0 name, char key1, int key2) where T0 : class where T1 : SymbolSelection
        {
            symbol.Name = name as string;
        }

        // 93: the expiry colors, 94: the strike colors (ctlStrategy.WindowCommands copies both from the host's chain).
        internal static void ApplyChainColors<T0>(T0 chain, Color[] colors, int key1, int key2) where T0 : ctlChain
        {
            switch (key1 ^ key2)
            {
                case 93:
                    chain.ExpiryColors = colors;
                    break;
                case 94:
                    chain.StrikeColors = colors;
                    break;
            }
        }
    }
}

namespace IxroLio.Strategy.Forms.Basket
{
    internal sealed partial class frmLoadFromPortfolio
    {
        // 86: cancel the edits (ctlStrategy.ViewCommands's WorkflowCancelChanges, the discard answer in ctlStrategy.TabChanging), 87: edit the
        // selected workflow (WorkflowEdit).
        internal static void EditWorkflow<T0>(T0 list, int key1, char key2) where T0 : ctlWorkflowList
        {
            switch (key1 ^ key2)
            {
                case 86:
                    list.CancelChanges();
                    break;
                case 87:
                    list.EditSelectedWorkflow();
                    break;
            }
        }

        internal static void SelectWorkflowPalette<T0>(T0 list, PaletteItem item, int key1, int key2) where T0 : ctlWorkflowList
        {
            list.SelectPalette(item);
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class ExposureGridControl
    {
        internal static bool SaveWorkflowList<T0>(T0 list, int key1, int key2) where T0 : ctlWorkflowList
        {
            return list.SaveChanges();
        }
    }

    internal sealed partial class PriceFilterDialog
    {
        // 122: delete the selected object, 123: reset the zoom.
        internal static void RunWorkflowCommand<T0>(T0 list, char key1, char key2) where T0 : ctlWorkflowList
        {
            switch (key1 ^ key2)
            {
                case 122:
                    list.DesignerDeleteSelectedObject();
                    break;
                case 123:
                    list.DesignerResetZoom();
                    break;
            }
        }
    }

    internal sealed partial class StrategyPanel
    {
        // 123: send to back, 124: forward test.
        internal static void ApplyWorkflowOrdering<T0>(T0 list, char key1, char key2) where T0 : ctlWorkflowList
        {
            switch (key1 ^ key2)
            {
                case 123:
                    list.DesignerSendToBack();
                    break;
                case 124:
                    list.ForwardTest();
                    break;
            }
        }
    }

    internal sealed partial class StrategyEditorControl
    {
        internal static void CancelHedgeChanges<T0>(T0 view, int key1, int key2) where T0 : ctlViewHedging
        {
            view.CancelChanges();
        }
    }

    internal sealed partial class FuturesOptionsWarningForm
    {
        internal static bool HasChanged<T0>(T0 view, int key1, char key2) where T0 : ctlViewHedging
        {
            return view.Changed;
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class SecurityBasketControl
    {
        // ctlStrategy.EventHandlers's recalculation tick: takes the flag from the expected value to the new one and says whether it did.
        internal static bool TestAndSetFlag<T0>(T0 flag, bool expected, bool value, int key1, char key2) where T0 : calneVo.ThreadSafeBool
        {
            if (flag.Value != expected)
                return false;
            flag.Value = value;
            return true;
        }
    }

    internal sealed partial class StrategySettingsPanel
    {
        internal static bool IsPriceValid(double value, char key1, int key2)
        {
            return calneVo.Extensions.IsValidPrice(value);
        }
    }

    internal sealed partial class StrategySummaryControl
    {
        // As its twin StrategySettingsForm.GetStrategySettings.
        internal static StrategySettings GetSettings<T0>(T0 strategy, int key1, char key2) where T0 : StrategyContext
        {
            return strategy.Settings;
        }
    }

    internal sealed partial class BasketStrategyControl
    {
        internal static void SetExchangeMode<T0>(T0 info, StrategyMonetaryExchangeMode mode, int key1, int key2) where T0 : StrategyMonetaryExchangeInfo
        {
            info.ExchangeMode = mode;
        }
    }
}

namespace IxroLio.Strategy.Forms.Basket
{
    internal sealed partial class frmLoadFromPortfolio
    {
        internal static StrategyMonetaryExchangeInfo GetMonetaryExchangeInfo<T0>(T0 strategy, int key1, char key2) where T0 : StrategyContext
        {
            return strategy.MonetaryExchangeInfo;
        }
    }
}

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsCurrencySimple
    {
        internal static Size GetDetachedSize<T0>(T0 comparison, char key1, char key2) where T0 : ctlComparison
        {
            return comparison.DetachedChainSize;
        }
    }
}

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static System.Windows.Forms.FormWindowState GetDetachedWindowState<T0>(T0 comparison, int key1, int key2) where T0 : ctlComparison
        {
            return comparison.DetachedChainWindowState;
        }
    }
}

namespace IxroLio.Strategy.Resources.Controls
{
    internal partial class ctlStrategySettingsAdditionalPayoff
    {
        // The three texts joined, as the two-text twin frmLoadFromPortfolio.JoinStrings.
        internal static string JoinOrSave<T0, T1, T2>(T2 first, T1 second, T0 third, int key1, char key2) where T0 : class where T1 : class where T2 : class
        {
            return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
        }

        // Runs the method on the control's thread and waits (ctlStrategy.UnderlyingAdding reads the holder's result right after).
        internal static object InvokeDelegate<T0, T1>(T1 control, T0 method, int key1, char key2) where T0 : Delegate where T1 : System.Windows.Forms.Control
        {
            return control.Invoke(method);
        }
    }
}

// The hedging view's chart settings ctlStrategy.ViewProperties forwards (each named after the property whose accessor calls it), the
// flags ctlStrategy.EventHandlers sets, and text helpers whose names say what they do.
namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel
    {
        // As its twin SerializationSupport.GetFileNameOnly in 027.
        internal static string GetFileNameOnly<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return System.IO.Path.GetFileName((string)(object)path);
        }

        internal static PeriodicityPair GetThresholdsTimeFrame<T0>(T0 view, char key1, char key2) where T0 : ctlViewHedging
        {
            return view.ThresholdsTimeFrame;
        }

        internal static bool GetHasCrosshair<T0>(T0 comparison, int key1, int key2) where T0 : ctlComparison
        {
            return comparison.HasCrosshair;
        }

        // ctlStrategy.ChainCommands's ResetPayoffZoomPan, the hedging view's branch.
        internal static void ResetZoom(ctlViewHedging view, int key1, char key2)
        {
            view.ResetPayoffZoomPan();
        }
    }

    internal sealed partial class StrategySettingsPanel2
    {
        internal static void SetThreadSafeValue<T0>(T0 flag, bool value, char key1, int key2) where T0 : calneVo.ThreadSafeBool
        {
            flag.Value = value;
        }

        internal static string FormatString<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, int key1, char key2) where T0 : class where T1 : class where T2 : class
        {
            return string.Format((string)(object)format, arg0, arg1);
        }

        internal static void SetHasCrosshair<T0>(T0 view, bool value, int key1, int key2) where T0 : ctlViewHedging
        {
            view.HasCrosshair = value;
        }
    }

    internal sealed partial class StrategySettingsPanel3
    {
        internal static void SetExpiriesFilter2<T0>(T0 comparison, int numExpiries, int key1, int key2) where T0 : ctlComparison
        {
            comparison.SetExpiriesFilter(numExpiries);
        }

        internal static void SetStrikesFilter2<T0>(T0 comparison, int numStrikes, int key1, char key2) where T0 : ctlComparison
        {
            comparison.SetStrikesFilter(numStrikes);
        }
    }

    internal sealed partial class StrategySummaryControl
    {
        internal static string FormatTemplate<T0, T1, T2, T3>(T2 template, T0 arg0, T1 arg1, T3 arg2, int key1, char key2) where T0 : class where T1 : class where T2 : class where T3 : class
        {
            return string.Format((string)(object)template, arg0, arg1, arg2);
        }
    }

    internal sealed partial class SecurityBasketControl
    {
        internal static Security GetThresholdsOption<T0>(T0 view, int key1, int key2) where T0 : ctlViewHedging
        {
            return view.ThresholdsOption;
        }
    }

    internal sealed partial class StrategyEditorControl
    {
        internal static void AssignThresholds<T0, T1>(T0 view, T1 option, int key1, char key2) where T0 : ctlViewHedging where T1 : Security
        {
            view.ThresholdsOption = option;
        }
    }

    internal sealed partial class FuturesOptionsWarningForm
    {
        internal static void LogError<T0, T1>(T1 logger, T0 ex, char key1, char key2) where T0 : Exception where T1 : zalneBex.Logger
        {
            logger.Error(ex);
        }
    }

    internal sealed partial class PriceFilterDialog
    {
        internal static bool IsUnderlyingDownloading<T0>(T0 underlying, int key1, char key2) where T0 : Underlying
        {
            return underlying.IsDownloadingData;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlStrategyLegs
    {
        internal static int GetThresholdsBarsCount<T0>(T0 view, int key1, char key2) where T0 : ctlViewHedging
        {
            return view.ThresholdsBarsCount;
        }
    }
}

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsCurrencySimple
    {
        internal static void SetThresholdsBarsCount<T0>(T0 view, int value, char key1, int key2) where T0 : ctlViewHedging
        {
            view.ThresholdsBarsCount = value;
        }
    }
}

namespace IxroLio.Strategy.Forms.Securities
{
    public partial class FrmAddOTCVanilla
    {
        internal static PeriodicityPair GetDeltaTimeFrame<T0>(T0 view, int key1, int key2) where T0 : ctlViewHedging
        {
            return view.DeltaTimeFrame;
        }
    }
}

namespace IxroLio.Strategy.Resources.Controls
{
    internal partial class ctlStrategySettingsAdditionalPayoff
    {
        internal static string GetContextName<T0>(T0 strategy, int key1, char key2) where T0 : StrategyContext
        {
            return strategy.Name;
        }
    }
}

// ctlStrategy.WindowCommands copies the host chain's colors to the extended chain, one ctlChain color property per line in the
// order ctlChain declares them (the last line, ColorStrikeSelectedText, is the plain twin); where one proxy serves
// several lines the key XOR picks the property (the sequential keys follow that order, as frmPendingOrdersWarning's
// SetChainColors does).
namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlStrategyLegs
    {
        // 63: ColorExpiryBack, 64: ColorExpirySelectedText.
        internal static void SetChainExpiryColors<T0>(T0 chain, Color color, char key1, char key2) where T0 : ctlChain
        {
            switch (key1 ^ key2)
            {
                case 63:
                    chain.ColorExpiryBack = color;
                    break;
                case 64:
                    chain.ColorExpirySelectedText = color;
                    break;
            }
        }
    }
}

namespace IxroLio.Strategy.Controls.Equity
{
    internal static partial class ctlEquityChart
    {
        // 111: ColorExpiryBack, 112: ColorExpirySelectedText.
        internal static Color GetExpiryColor<T0>(T0 chain, int key1, int key2) where T0 : ctlChain
        {
            switch (key1 ^ key2)
            {
                case 111:
                    return chain.ColorExpiryBack;
                case 112:
                    return chain.ColorExpirySelectedText;
            }
            return Color.Empty;
        }
    }
}

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsCurrencySimple
    {
        // 120: ColorExpiryText, 121: ColorExpirySelectedBack, 122: ColorStrikeText.
        internal static Color GetChainForeColor<T0>(T0 chain, int key1, int key2) where T0 : ctlChain
        {
            switch (key1 ^ key2)
            {
                case 120:
                    return chain.ColorExpiryText;
                case 121:
                    return chain.ColorExpirySelectedBack;
                case 122:
                    return chain.ColorStrikeText;
            }
            return Color.Empty;
        }

        // The extended chain's closing handler detaches what opening it attached (ctlStrategy.FormHandlers, beside the add-option one).
        internal static void ႠႥ(ctlChain chain, ctlChain.OnSetOptionQuantityDelegate handler, char key1, int key2)
        {
            chain.OnSetOptionQuantity -= handler;
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class FuturesOptionsWarningForm
    {
        internal static void SetExpiryTextColor<T0>(T0 chain, Color color, int key1, int key2) where T0 : ctlChain
        {
            chain.ColorExpiryText = color;
        }
    }

    internal sealed partial class BasketStrategyControl
    {
        internal static Color[] GetStrikeColors<T0>(T0 chain, char key1, char key2) where T0 : ctlChain
        {
            return chain.StrikeColors;
        }
    }

    internal sealed partial class StrategySettingsPanel3
    {
        internal static Color GetStrikeSelectedColor<T0>(T0 chain, int key1, int key2) where T0 : ctlChain
        {
            return chain.ColorStrikeSelectedBack;
        }
    }

    internal sealed partial class StrategySettingsPanel
    {
        internal static DateTime GetExpiry(OptionChainTradingClassExpirySelection selection, char key1, int key2)
        {
            return selection.Expiry;
        }
    }

    internal sealed partial class SecurityBasketControl
    {
        internal static void AddFormClosingHandler<T0, T1>(T0 form, T1 handler, int key1, char key2) where T0 : System.Windows.Forms.Form where T1 : Delegate
        {
            form.FormClosing += (System.Windows.Forms.FormClosingEventHandler)(object)handler;
        }
    }
}

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static Color GetStrikeBackColor<T0>(T0 chain, int key1, int key2) where T0 : ctlChain
        {
            return chain.ColorStrikeBack;
        }
    }
}

// The comparison and what-if views' detach and reload switches, and the chain's strike count, named after the ctlComparison
// and ctlChain members they set (ComparisonChainDetach / WhatIfChainDetach call the first).
namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel3
    {
        internal static IxroLio.Chain.Forms.FrmExtendedChain DetachExtendedChain<T0>(T0 comparison, int key1, int key2) where T0 : ctlComparison
        {
            return comparison.DetachChain();
        }
    }

    internal sealed partial class ExposureGridControl
    {
        internal static void SetStrikesFromAtm<T0>(T0 chain, int numStrikes, char key1, int key2) where T0 : ctlChain
        {
            chain.NumStrikesFromATM = numStrikes;
        }
    }
}

namespace IxroLio.Strategy.Resources.Controls
{
    internal partial class ctlStrategySettingsAdditionalPayoff
    {
        internal static void SetAutoSuspend<T0>(T0 comparison, bool value, int key1, char key2) where T0 : ctlComparison
        {
            comparison.AutoSuspendOnNextReload = value;
        }
    }
}

// ctlStrategy.DoubleTouchOptions's double-touch options are marked exotic; ctlStrategy.TabChanging captures the extended chain's window state beside
// its location and size; ctlStrategy.WindowCommands pumps pending messages before building the form (its comment says so).
namespace StrategyPanels
{
    internal sealed partial class StrategyParametersForm
    {
        internal static void SetOptionExotic<T0>(T0 option, bool value, char key1, char key2) where T0 : Option
        {
            option.Exotic = value;
        }

        // The wait cursor ComparisonFinalizeSelectedPaperTrading sets; its finally block sets Cursors.Default back the plain way.
        internal static void SetControlCursor(System.Windows.Forms.Control control, System.Windows.Forms.Cursor cursor, int key1, int key2)
        {
            control.Cursor = cursor;
        }
    }

    internal sealed partial class BasketStrategyControl
    {
        internal static System.Windows.Forms.FormWindowState GetWindowState<T0>(T0 form, int key1, int key2) where T0 : System.Windows.Forms.Form
        {
            return form.WindowState;
        }
    }

    internal sealed partial class StrategySummaryControl
    {
        internal static void PumpMessages(int key1, char key2)
        {
            System.Windows.Forms.Application.DoEvents();
        }
    }
}

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsCurrencySimple
    {
        // The symbol's expiry, tested against MinValue/MaxValue as StrategyContext.SecurityRemoval tests symbol.Expiry.
        internal static DateTime ႭႼ(SymbolSelection selection, int key1, int key2)
        {
            return selection.Expiry;
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class PriceFilterDialog
    {
        // The same guard as IsControlUsable, whose keys it shares (ctlStrategy.WindowCommands returns early on it like the checks above it).
        internal static bool IsControlEnabled<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            return IsControlUsable(control, key1, key2);
        }
    }
}
