/*
 * Converts chart selections and periodicity pairs into TimeFrame values, turns a bar series into a
 * Serie keyed by bar date, and supplies small generic helpers that read or set one property of a
 * WinForms, DotNetBar or StockChartX object. Both ToSerie overloads first derive the time frame
 * through ToTimeFrame, then copy every bar into a date-sorted list, moving colliding dates so that
 * each key is unique. Most helpers act only when the XOR of their two key arguments equals a fixed
 * constant. Otherwise they do nothing or return null, default or true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using DataFeed;
using fenviLin;
using beeChart.Resources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace Charting;

internal static partial class ChartExtensions
{
    public static TimeFrame ToTimeFrame(this ChartSelection c)
    {
        // Minute and hour intervals become TimeFrame values counted in minutes: Hourly with
        // Interval 4 gives (TimeFrame)240, and Minutely with Interval 15 gives (TimeFrame)15.
        // Daily, weekly and monthly ignore Interval.
        switch (c.Periodicity)
        {
            // Any periodicity not listed below, tick included, maps to noTimeFrame.
            default:
                return TimeFrame.noTimeFrame;
            case Periodicity.Minutely:
                return (TimeFrame)c.Interval;
            case Periodicity.Hourly:
                return (TimeFrame)(c.Interval * 60);
            case Periodicity.Daily:
                return TimeFrame.d_1_days;
            case Periodicity.Weekly:
                return TimeFrame.d_7_days;
            case Periodicity.Monthly:
                return TimeFrame.mo_1_Month;
        }
    }

    public static TimeFrame ToTimeFrame(this PeriodicityPair c)
    {
        switch (c.Periodicity)
        {
            // Any periodicity not listed below maps to noTimeFrame.
            default:
                return TimeFrame.noTimeFrame;
            case Periodicity.Minutely:
                // The interval is read through a helper rather than a field. The hourly branch
                // below multiplies it by 60, as the ChartSelection overload does.
                return (TimeFrame)beeChart.ctlStrategySettingsBrokerCosts.GetInterval(c, 679, '\u02E1');
            case Periodicity.Hourly:
                return (TimeFrame)(beeChart.ctlStrategySettingsBrokerCosts.GetInterval(c, 710, '\u0280') * 60);
            case Periodicity.Daily:
                return TimeFrame.d_1_days;
            case Periodicity.Weekly:
                return TimeFrame.d_7_days;
            case Periodicity.Monthly:
                return TimeFrame.mo_1_Month;
        }
    }

    public static Serie ToSerie(this BarSerieInterface c, ChartSelection e)
    {
        // The time frame is computed once from the selection and is only passed on to the Serie.
        // The symbol fills both the first and the third Serie arguments.
        var timeFrame = e.ToTimeFrame();
        var sortedList = new SortedList<System.DateTime, DataFeed.Bar>();
        var num = chartStrategy.GetCount(c, 597, 539);
        for (var i = 0; i < num; i++)
        {
            var bar = BarAccessor.GetItem(c, i, 514, 625);
            var dateTime = BarAccessor.GetDate(bar, 756, 669);
            // Two bars with the same date would make SortedList.Add throw, so a colliding date is
            // moved with a step of 10.0, repeatedly, until no key matches it. The shifted flag
            // records whether the bar itself needs the new date.
            var shifted = false;
            while (sortedList.ContainsKey(dateTime))
            {
                dateTime = frmSelectChart.AddMilliseconds(ref dateTime, 10.0, '\u0349', 826);
                shifted = true;
            }

            // Writing the moved date back keeps the bar's own date equal to its key in the list.
            if (shifted) ChartSettingsForm.SetBarDate(bar, dateTime, 372, 334);
            // The list sorts by date, so the series comes out in time order whatever order the
            // source returns bars in.
            sortedList.Add(dateTime, new DataFeed.Bar(bar));
        }

        return new Serie(e.SymbolSelection.Symbol, e.SymbolSelection.Name, e.SymbolSelection.Symbol, sortedList,
            timeFrame);
    }

    public static Serie ToSerie(this BarSerieInterface c, IChartSource e)
    {
        // Returns null, not an empty Serie, when there is no source or the source yields no
        // periodicity pair. Callers must handle both cases.
        if (e == null) return null;
        var periodicityPair = beeChart.frmSelectChartGroup.GetTimeFrame(e, 703, 704);
        if (periodicityPair == null) return null;
        var interval = periodicityPair.ToTimeFrame();
        var sortedList = new SortedList<System.DateTime, DataFeed.Bar>();
        var num = chartStrategy.GetCount(c, 714, 644);
        for (var i = 0; i < num; i++)
        {
            var bar = BarAccessor.GetItem(c, i, 28, 111);
            var dateTime = BarAccessor.GetDate(bar, 908, 997);
            var shifted = false;
            while (sortedList.ContainsKey(dateTime))
            {
                dateTime = frmSelectChart.AddMilliseconds(ref dateTime, 10.0, '\u020D', 638);
                shifted = true;
            }

            if (shifted) ChartSettingsForm.SetBarDate(bar, dateTime, 810, 784);
            sortedList.Add(dateTime, new DataFeed.Bar(bar));
        }

        // The chart symbol key serves as both the symbol and the third Serie argument, with the
        // chart name (requested with false) between them.
        var keyToId = e.GetChartSymbolKey();
        return new Serie(keyToId, e.GetChartName(false), keyToId, sortedList, interval);
    }

    [SecuritySafeCritical]
    internal static GridFooter GetGridFooter<TPanel>(
        TPanel c,
        int key1,
        short key2) where TPanel : GridPanel
    {
        return (key2 ^ key1) == 60 ? c.Footer : null;
    }

    [SecuritySafeCritical]
    internal static void SetDoubleInputValue<TInput>(
        TInput c,
        double value,
        short key1,
        char key2) where TInput : DoubleInput
    {
        if ((key1 ^ key2) == 118)
        {
            c.Value = value;
        }
    }

    [SecuritySafeCritical]
    internal static NumberFormatInfo GetNumberFormat<TCulture>(
        TCulture c,
        short key1,
        int key2) where TCulture : CultureInfo
    {
        return (key2 ^ key1) == 65 ? c.NumberFormat : null;
    }

    [SecuritySafeCritical]
    internal static void SetElementStyleBorder<TStyle>(
        TStyle c,
        int value,
        short key1,
        short key2) where TStyle : ElementStyle
    {
        // An XOR result of 1 sets the gradient angle and 2 sets the top border width. Any other
        // result leaves the style unchanged.
        var key = key1 ^ key2;
        if (key == 1)
        {
            c.BackColorGradientAngle = value;
        }
        else if (key == 2)
        {
            c.BorderTopWidth = value;
        }
    }

    [SecuritySafeCritical]
    internal static bool ApplyChartSourceSettings<TControl, TSource>(
        TControl c,
        TSource source,
        char key1,
        int key2) where TControl : IChartSourceAssetsSettingsControl where TSource : IChartSource
    {
        // On a key mismatch ApplyTo is skipped and true is returned, so the result alone does not
        // show whether the settings were applied.
        return (key1 ^ key2) == 57 ? c.ApplyTo(source) : true;
    }

    [SecuritySafeCritical]
    internal static bool IsControlDisposing<TControl>(TControl c, char key1, short key2)
        where TControl : Control
    {
        // A key mismatch returns true, the same answer as a control that is disposing.
        return (key2 ^ key1) == 1 ? c.Disposing : true;
    }

    [SecuritySafeCritical]
    internal static void SetTextBoxReadOnly<TTextBox>(
        TTextBox c,
        bool readOnly,
        int key1,
        char key2) where TTextBox : TextBoxBase
    {
        if ((key1 ^ key2) == 119)
        {
            c.ReadOnly = readOnly;
        }
    }

    [SecuritySafeCritical]
    internal static void SetColumnAutoSizeMode<TColumn>(
        TColumn c,
        DataGridViewAutoSizeColumnMode mode,
        short key1,
        char key2) where TColumn : DataGridViewColumn
    {
        if ((key2 ^ key1) == 77)
        {
            c.AutoSizeMode = mode;
        }
    }

    [SecuritySafeCritical]
    internal static void SetScrollableAutoScroll<TScrollable>(
        TScrollable c,
        bool autoScroll,
        char key1,
        int key2) where TScrollable : ScrollableControl
    {
        if ((key1 ^ key2) == 123)
        {
            c.AutoScroll = autoScroll;
        }
    }

    [SecuritySafeCritical]
    internal static STOCKCHARTXLib.ZOrder GetObjectZOrder<TChart, TName>(
        TChart c,
        TName objectName,
        short key1,
        int key2) where TChart : AxStockChartX where TName : class
    {
        if ((key2 ^ key1) == 85)
        {
            // objectName passes through object so that the generic type can be cast. It must be a
            // string at run time, or the cast throws InvalidCastException. A key mismatch yields
            // the enum's default value.
            return c.get_ObjectZOrder((string)(object)objectName);
        }

        return default(STOCKCHARTXLib.ZOrder);
    }

    [SecuritySafeCritical]
    internal static string GetPanelSeriesName2<TChart>(
        TChart c,
        int panel,
        int series,
        short key1,
        char key2) where TChart : AxStockChartX
    {
        // Null is also returned on a key mismatch, so a null result does not prove that the panel
        // series has no name.
        return (key2 ^ key1) == 66 ? c.GetPanelSeriesName(panel, series) : null;
    }

    internal sealed class ControlRefs
    {
        internal Label TitleLabel;
        internal PanelEx PanelContainer;
        internal TextBoxX ValueTextBox;
    }

    /// <summary>The controls of StrategyPanel's layout (its designer creates them).</summary>
    internal sealed class OptionsPanelControls
    {
        internal System.ComponentModel.IContainer components;
        internal beeUI.beeTableLayoutPanel tableLayout;
        internal beeUI.beeTableLayoutPanel buttonLayout;
        internal ButtonX cancelButton;
        internal ButtonX okButton;
        internal ButtonX applyButton;
        internal Label label;
        internal ImageList imageList;
        internal GroupPanel mainGroupPanel;
        internal GroupPanel sideGroupPanel;
        internal GroupPanel footerGroupPanel;
        internal PanelEx panel;
    }

    internal static bool IsStringEmpty<T0>(T0 text, int key1, int key2) where T0 : class
    {
        // Neither key is used. Any non-string argument yields true, because the as cast turns it
        // into null.
        return string.IsNullOrEmpty(text as string);
    }

    /// <summary>
    /// The time frame of a periodicity pair (the same mapping as ToTimeFrame).
    /// </summary>
    public static fenviLin.TimeFrame PeriodicityPairToTimeFrame(DataFeed.PeriodicityPair c)
    {
        return c.ToTimeFrame();
    }
}
