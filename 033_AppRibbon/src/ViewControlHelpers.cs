/*
 * Thin generic wrappers that each forward to one member of a WinForms control, a charting, ribbon
 * or watchlist component, or a shared manager, returning the result or setting the property
 * directly. The static constructor installs a resource-resolve hook once before any helper runs.
 * Only SetRibbonLocalizationTexts branches on its extra integer arguments; it uses them to pick
 * which ribbon text to set.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

internal sealed class ViewControlHelpers
{
    /// <summary>
    /// The runtime runs this once, before the first helper call, so the resource hook is in place
    /// before any forwarded member can need resources.
    /// </summary>
    [SecuritySafeCritical]
    static ViewControlHelpers()
    {
        brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
    }

    [SecuritySafeCritical]
    internal static object InvokeOnControl<TControl, TDelegate>(TControl control, TDelegate method, int key, char check)
        where TControl : System.Windows.Forms.Control
        where TDelegate : Delegate
    {
        // Control.Invoke runs the delegate synchronously on the thread that owns the control's
        // handle and returns its return value, which is null for a void delegate.
        return control.Invoke(method);
    }

    [SecuritySafeCritical]
    internal static void SetControlVisible<TControl>(TControl control, bool visible, short key, char check)
        where TControl : System.Windows.Forms.Control
    {
        control.Visible = visible;
    }

    [SecuritySafeCritical]
    internal static void SubscribeRoomDisconnected<THandler>(THandler handler, short key, int check)
        where THandler : class
    {
        // The handler is cast through object to the event's delegate type, so passing any other
        // type throws InvalidCastException here instead of subscribing.
        TradingRoom.TradingRoom.OnRoomDisconnected += (TradingRoom.TradingRoom.OnRoomDisconnectedEvent)(object)handler;
    }

    [SecuritySafeCritical]
    internal static bool IsAfter(DateTime first, DateTime second, short key, short check)
    {
        // The comparison is strict, so equal values give false.
        return first > second;
    }

    [SecuritySafeCritical]
    internal static beeUserFunctionManager.UserFunctionManager GetUserFunctionManager(short key, char check)
    {
        return beeUserFunctionManager.UserFunctionManager.Instance;
    }

    [SecuritySafeCritical]
    internal static void SetAlertsEnabled(bool enabled, char key, char check)
    {
        veltaNix.AlertBase.SystemEnabled = enabled;
    }

    [SecuritySafeCritical]
    internal static bool CanSeekStream<TStream>(TStream stream, int key, short check)
        where TStream : System.IO.Stream
    {
        return stream.CanSeek;
    }

    [SecuritySafeCritical]
    internal static int GetWhatIfStrategyIndex<TStrategy>(TStrategy strategy, short key, int check)
        where TStrategy : IxroLio.Strategy.Controls.ctlStrategy
    {
        return strategy.WhatIfStrategyIndex;
    }

    [SecuritySafeCritical]
    internal static void SetComboWidth<TCombo>(TCombo combo, int width, short key, char check)
        where TCombo : DevComponents.DotNetBar.ComboBoxItem
    {
        combo.ComboWidth = width;
    }

    [SecuritySafeCritical]
    internal static void ApplyWhatIfSettings<TSettings, TStrategy>(TStrategy strategy, TSettings settings, char key, char check)
        where TSettings : IxroLio.Chain.Controls.WhatIfSettings
        where TStrategy : IxroLio.Strategy.Controls.ctlStrategy
    {
        strategy.StrategyWhatIfSettings = settings;
    }

    [SecuritySafeCritical]
    internal static IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison LoadHistoricalImpliedComparison(bool fromFile, char key, short check)
    {
        System.Windows.Forms.UserControl result = IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.LoadFromFile(fromFile);
        // The `as` cast yields null when LoadFromFile returns null or a UserControl of a different
        // type, so callers must check for null.
        return (object)result as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison;
    }

    [SecuritySafeCritical]
    internal static bool AreGuidsEqual(Guid first, Guid second, int key, char check)
    {
        // Guids compare by value, so two separately created copies of the same Guid are equal.
        return first == second;
    }

    [SecuritySafeCritical]
    internal static void ApplyChartTemplate<TTemplate, TChart>(TChart chart, TTemplate template, bool apply, char key, char check)
        where TTemplate : class
        where TChart : miraFen.ctlChart
    {
        // The template must be a string or null; any other reference type throws
        // InvalidCastException at the cast.
        chart.SetChartTemplate((string)(object)template, apply);
    }

    [SecuritySafeCritical]
    internal static Nevron.UI.WinForm.Controls.NCalculator GetCalculator<TDropDown>(TDropDown dropDown, char key, short check)
        where TDropDown : Nevron.UI.WinForm.Controls.NCalculatorDropDown
    {
        // Yields null when the drop-down's calculator is not an NCalculator.
        return dropDown.Calculator as Nevron.UI.WinForm.Controls.NCalculator;
    }

    [SecuritySafeCritical]
    internal static void SetRibbonLocalizationTexts<TLocalization, TText>(TLocalization localization, TText text, int key, int selector)
        where TLocalization : DevComponents.DotNetBar.RibbonLocalization
        where TText : class
    {
        // The XOR of key and selector, minus 108, selects the text. For example, key 100 and
        // selector 8 give 100 ^ 8 = 108, so case 0 sets MaximizeRibbonText. Any result other than
        // 0, 1 or 2 sets nothing.
        switch ((key ^ selector) - 108)
        {
            case 0:
                localization.MaximizeRibbonText = (string)(object)text;
                break;
            case 1:
                localization.QatDialogAddButton = (string)(object)text;
                break;
            case 2:
                localization.QatDialogCategoriesLabel = (string)(object)text;
                break;
        }
    }

    [SecuritySafeCritical]
    internal static void RemoveSymbols<TWatchlist>(TWatchlist watchlist, char key, char check)
        where TWatchlist : dalmeRel.ctlWatchlist
    {
        watchlist.RemoveSelectedSymbols();
    }

    /// <summary>
    /// The struct is a fixed 32-byte block with explicit layout. Its static constructor installs
    /// the same resource hook the first time its static members are touched.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 32)]
    internal struct ExplicitBuffer
    {
        [SecuritySafeCritical]
        static ExplicitBuffer()
        {
            brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
        }
    }
}
