/*
 * Static proxy methods that each perform one member access or call on a chart, layout, editor,
 * underlying or strategy object, and then return its result or assign the passed value. Every
 * method takes two trailing key arguments. The legend, legend item and element style setters
 * compare the XOR of those keys with a constant to choose which property receives the value, while
 * the remaining methods return or assign without consulting them. The nested ControlGroup struct
 * bundles the controls of one settings group.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using beeUI;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.GammaExposure.Views;

#nullable disable
namespace IxroLio.Payoff.Forms
{
  public partial class ctlPortfolioHistoryDataColors : UserControl, Support.IPayoffSettingsView
  {
    [SecuritySafeCritical]
    internal static double[] CalculateCurvePayoff<T0>(
      T0 context,
      double minPrice,
      double maxPrice,
      int steps,
      DateTime date,
      bool includeClosed,
      bool useVolatility,
      TradeSelection selection,
      bool atExpiration,
      bool includeCommissions,
      short key1,
      short key2)
      where T0 : StrategyContext
    {
      // Passes all nine payoff arguments through unchanged and in the same order, so the returned
      // array is whatever GetCurvePayoff produces for that price range, step count and date.
      return context.GetCurvePayoff(minPrice, maxPrice, steps, date, includeClosed, useVolatility, selection, atExpiration, includeCommissions);
    }

    [SecuritySafeCritical]
    internal static double GetTotalDays(ref TimeSpan span, char key1, short key2)
    {
      // The span arrives by ref so the TimeSpan struct is not copied. TotalDays is fractional, so
      // a 36-hour span yields 1.5.
      return span.TotalDays;
    }

    [SecuritySafeCritical]
    internal static PayoffChartTemplate.InfoBarData GetInfoBarData<T0>(
      T0 template,
      char key1,
      char key2)
      where T0 : PayoffChartTemplate
    {
      return template.InfoBarDataSelection;
    }

    [SecuritySafeCritical]
    internal static double[] GetScalpingLevels<T0>(T0 series, char key1, int key2) where T0 : GammaScalpingSeries
    {
      return series.Levels;
    }

    [SecuritySafeCritical]
    internal static void ApplyLegendItemColors<T0>(
      T0 item,
      Color color,
      char key1,
      char key2)
      where T0 : LegendItem
    {
      // The XOR must equal 74 to set BackSecondaryColor, for example key1 'J' (74) with key2 '\0'
      // gives 74 - 73 = 1. Any other combination sets BackImageTransparentColor, so exactly one
      // property is written per call.
      if ((key1 ^ key2) - 73 == 1)
        item.BackSecondaryColor = color;
      else
        item.BackImageTransparentColor = color;
    }

    [SecuritySafeCritical]
    internal static void ApplyLegendColors<T0>(
      T0 legend,
      Color color,
      int key1,
      char key2)
      where T0 : Legend
    {
      // The XOR must equal 28 to set BackSecondaryColor, for example key1 28 with key2 '\0' gives
      // 28 - 27 = 1. Any other combination sets ForeColor instead.
      if ((key2 ^ key1) - 27 == 1)
        legend.BackSecondaryColor = color;
      else
        legend.ForeColor = color;
    }

    [SecuritySafeCritical]
    internal static string FormatCurrencyWithoutSymbol<T0>(double value, T0 format, short key1, int key2) where T0 : class
    {
      // The cast through object accepts a string or null, but any other reference type throws
      // InvalidCastException before formatting starts.
      return calneVo.Extensions.ToCurrencyStringWithoutSymbol(value, (string) (object) format);
    }

    [SecuritySafeCritical]
    internal static double GetBondsDeltaRatio<T0>(T0 underlying, int key1, char key2) where T0 : Underlying
    {
      return underlying.BondsDeltaRatioCalculated;
    }

    [SecuritySafeCritical]
    internal static string GetLocalizedString<T0, T1, T2>(
      T2 resources,
      T0 name,
      T1 culture,
      char key1,
      char key2)
      where T0 : class
      where T1 : CultureInfo
      where T2 : ResourceManager
    {
      // As with the currency proxy, name must be a string or null, or the cast throws
      // InvalidCastException before the resource lookup.
      return resources.GetString((string) (object) name, culture);
    }

    [SecuritySafeCritical]
    internal static CtlViewGammaExposure.SelectedViewEnum GetSelectedView<T0>(
      T0 view,
      int key1,
      char key2)
      where T0 : CtlViewGammaExposure
    {
      return view.SelectedView;
    }

    [SecuritySafeCritical]
    internal static void SetControlDock<T0>(T0 control, DockStyle dock, short key1, short key2) where T0 : Control
    {
      control.Dock = dock;
    }

    [SecuritySafeCritical]
    internal static Control GetParentControl<T0>(T0 control, char key1, int key2) where T0 : Control
    {
      IComponent parent = control.Parent;
      // Parent is null for a control with no container, and the as cast then yields null rather
      // than throwing, so callers must check the result.
      return parent as Control;
    }

    [SecuritySafeCritical]
    internal static void SetButtonShortcut<T0>(
      T0 button,
      eShortcut shortcut,
      char key1,
      short key2)
      where T0 : InputButtonSettings
    {
      button.Shortcut = shortcut;
    }

    [SecuritySafeCritical]
    internal static void ApplyElementStyleColors<T0>(
      T0 style,
      eColorSchemePart part,
      char key1,
      int key2)
      where T0 : ElementStyle
    {
      // Subtracting 28 maps XOR results 28, 29 and 30 to the three cases, for example key1 '\0'
      // with key2 30 gives 2 and sets BorderColorSchemePart. Any other value matches no case and
      // leaves the style unchanged.
      switch ((key1 ^ key2) - 28)
      {
        case 0:
          style.BackColor2SchemePart = part;
          break;
        case 1:
          style.BackColorSchemePart = part;
          break;
        case 2:
          style.BorderColorSchemePart = part;
          break;
      }
    }

    [SecuritySafeCritical]
    internal static void SetColumnCount<T0>(
      T0 panel,
      int columnCount,
      int key1,
      char key2)
      where T0 : TableLayoutPanel
    {
      panel.ColumnCount = columnCount;
    }

    [SecuritySafeCritical]
    internal static int AddRowStyle<T0, T1>(T0 rowStyles, T1 rowStyle, char key1, short key2)
      where T0 : TableLayoutRowStyleCollection
      where T1 : RowStyle
    {
      // Returns the index at which the collection stored the style, so the first style added to an
      // empty collection returns 0.
      return rowStyles.Add(rowStyle);
    }

    /// <summary>
    /// LayoutKind.Auto lets the runtime order these fields freely. Because this is a value type,
    /// copying a ControlGroup copies the references, so every copy points at the same controls.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ControlGroup
    {
      internal beeTableLayoutPanel TableLayout;
      internal Label TitleLabel;
      internal CheckBoxX EnableCheckBox;
      internal IntegerInput FirstIntegerInput;
      internal IntegerInput SecondIntegerInput;
      internal CheckBoxX ShowCheckBox;
      internal CheckBoxX ApplyCheckBox;
      internal CheckBoxX ResetCheckBox;
      internal ComboBoxEx SourceComboBox;
      internal beeDoubleInput ValueInput;
    }
  }
}
