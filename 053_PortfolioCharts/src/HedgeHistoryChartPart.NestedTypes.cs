/*
 * Holds helper types and static wrappers for the hedge history chart part: a shared cache object
 * with a key-selection method and a chart-point filter, a holder for the part's form controls, and
 * generic wrappers that read or set one property on settings, sliders, list controls or
 * securities. Most wrappers forward a single property access or call. ApplyHistoryColors instead
 * chooses which color property to set from two selector arguments.
 */
#nullable disable
namespace PortfolioCharts;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using galdaLio.Portfolio;
using beeUI;
using DevComponents.DotNetBar.Controls;
using IxroLio.UI;

internal sealed partial class HedgeHistoryChartPart : AbstractPartControl
{
    [Serializable]
    internal sealed class LinqCache
    {
        public static readonly LinqCache Instance;

        public static Func<KeyValuePair<DateTime, PortfolioHedgeHistoryData>, DateTime> KeySelector;

        public static Func<DataPoint, bool> PointFilter;

        /// <summary>
        /// Calls EnsureResourceResolver before Instance is assigned, so the resolver is in place
        /// before the first LinqCache object is created.
        /// </summary>
        [SecuritySafeCritical]
        static LinqCache()
        {
            BloombergCurrencyForm.EnsureResourceResolver();
            Instance = new LinqCache();
        }


        public LinqCache()
        {
        }


        /// <summary>
        /// Returns only the date key of a history entry, so the entry's hedge data plays no part in
        /// ordering or grouping by this selector.
        /// </summary>
        internal DateTime SelectKey(KeyValuePair<DateTime, PortfolioHedgeHistoryData> entry)
        {
            return entry.Key;
        }

        /// <summary>
        /// Takes the first Y value of the point and passes it through ComputeAbsoluteValue. The
        /// point is kept only if the result is strictly above double.Epsilon, so zero and values at
        /// or below that threshold are filtered out.
        /// </summary>
        internal bool HasNonZeroValue(DataPoint point)
        {
            return PortfolioSettingsForm.ComputeAbsoluteValue(PortfolioDashboard.GetYValues(point, 500, 504)[0], 677, 680) > double.Epsilon;
        }
    }

    internal sealed class FormControls
    {
        internal IContainer Components;

        internal CheckBoxX EnableCheckBox;

        internal Label TitleLabel;

        internal Label ValueLabel;

        internal Label HintLabel;

        internal FormControls()
        {
        }
    }


    [SecuritySafeCritical]
    internal static Color GetBackgroundTopColor<T0>(T0 settings, int check1, int check2) where T0 : PortfolioViewGreeksSettings
    {
        return settings.BackgroundTopColor;
    }

    [SecuritySafeCritical]
    internal static int GetSliderMaximum<T0>(T0 slider, short check1, int check2) where T0 : Slider
    {
        return slider.Maximum;
    }

    [SecuritySafeCritical]
    internal static void SetFormattingEnabled<T0>(T0 control, bool enabled, int check1, char check2) where T0 : ListControl
    {
        control.FormattingEnabled = enabled;
    }

    [SecuritySafeCritical]
    internal static void SetSliderMinimum<T0>(T0 slider, int minimum, int check1, int check2) where T0 : Slider
    {
        slider.Minimum = minimum;
    }

    /// <summary>
    /// Compares with the Type inequality operator after widening both arguments to Type, so two
    /// references to the same runtime type count as equal.
    /// </summary>
    [SecuritySafeCritical]
    internal static bool AreTypesDifferent<T0, T1>(T1 first, T0 second, char check1, short check2) where T0 : Type where T1 : Type
    {
        Type firstType = first;
        Type secondType = second;
        return firstType != secondType;
    }

    [SecuritySafeCritical]
    internal static void ResetPriceGridHighlight<T0>(T0 cell, char check1, int check2) where T0 : PriceGridCell2
    {
        cell.TestResetHighlight();
    }

    [SecuritySafeCritical]
    internal static Logger GetLogger(char check1, char check2)
    {
        return Logger.Debugger;
    }

    /// <summary>
    /// Path.Combine throws on a null array or null element, and a rooted later part discards the
    /// parts before it.
    /// </summary>
    [SecuritySafeCritical]
    internal static string CombinePath(string[] parts, short check1, char check2)
    {
        return Path.Combine(parts);
    }

    [SecuritySafeCritical]
    internal static void SetAnalysisPriceMultiplier<T0>(T0 security, double multiplier, char check1, char check2) where T0 : Security
    {
        security.AnalysisPriceMultiplier = multiplier;
    }

    /// <summary>
    /// The case comes from (selector1 ^ selector2) - 101. For example, selector1 = 0 and selector2
    /// = 'e' (101) give 0 and set BackgroundTopColor, while selector1 = 1 and 'e' give 1 and set
    /// DisabledColor. Any result other than 0, 1 or 2 changes nothing.
    /// </summary>
    [SecuritySafeCritical]
    internal static void ApplyHistoryColors<T0>(T0 settings, Color color, int selector1, char selector2) where T0 : PortfolioViewHistoryDataSettings
    {
        switch ((selector1 ^ selector2) - 101)
        {
            case 0:
                settings.BackgroundTopColor = color;
                break;
            case 1:
                settings.DisabledColor = color;
                break;
            case 2:
                settings.Realized = color;
                break;
        }
    }
}
