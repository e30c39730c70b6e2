/*
 * Static helpers that format numbers and read or set single members of forms, controls, grid and
 * chart elements, trades and market statistics. Each generic helper takes two check arguments and
 * acts only when their XOR minus a per-method constant is 0, or in some helpers 1, which selects a
 * second member. Any other pair makes the helper return null, zero or a fixed number, or do
 * nothing. The methods share no state, so they can be called in any order.
 */
using System;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using beeAnalyzer;
using fenviLin.TradingObjects;

namespace ChartSettings
{
  [StandardModule]
  internal sealed class ReportHelpers
  {
    public static string FormatValueText(double value, string format, DoubleToStringNaNSymbol nanSymbol)
    {
      IComparable<string> comparable;
      // When this call returns true, the text of nanSymbol's ToString is used instead of
      // formatting the value.
      if (beeAnalyzer.FORM_SignalChart_SettingsForm.ႠႭ(value, 'ǭ', 477))
        comparable = nanSymbol.ToString();
      else
        comparable = beeAnalyzer.BackTestReport_Settings.ႥႣ<string>(ref value, format, 'ˆ', '˖');
      // The result is cast with as, so a result that is not a string becomes null.
      return (object) comparable as string;
    }

    public static double ScaleValue(double value, int digits) => beeAnalyzer.BackTestReport_AGGREGATE_GANTT.ႣႠ(value, digits, 852, 783);

    [SecuritySafeCritical]
    internal static string GetFormText<T0>(T0 form, int check1, int check2) where T0 : Form
    {
      // Example: check1 112 and check2 0 give 112 - 112 = 0, so the form's Text is returned; any
      // other XOR returns null.
      if ((check1 ^ check2) - 112 != 0)
        return null;
      return form.Text;
    }

    [SecuritySafeCritical]
    internal static Control FindActiveControl<T0>(T0 container, short check1, int check2) where T0 : ContainerControl
    {
      // This stays null unless check1 XOR check2 equals 82, so mismatched checks return null
      // rather than the active control.
      IDropTarget dropTarget = null;
      if ((check1 ^ check2) - 82 == 0)
        dropTarget = container.ActiveControl;
      return (object) dropTarget as Control;
    }

    [SecuritySafeCritical]
    internal static string CombinePaths<T0, T1, T2, T3>(T3 first, T1 second, T0 third, T2 fourth, short check1, short check2) where T0 : class where T1 : class where T2 : class where T3 : class
    {
      if ((check1 ^ check2) - 37 != 0)
        return null;
      // Each argument is hard-cast to string, so a non-string argument throws
      // InvalidCastException.
      return System.IO.Path.Combine((string) (object) first, (string) (object) second, (string) (object) third, (string) (object) fourth);
    }

    [SecuritySafeCritical]
    internal static void SetHeaderLinePattern<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, short check1, short check2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle
    {
      if ((check1 ^ check2) - 83 == 0)
        style.HeaderHLinePattern = pattern;
    }

    [SecuritySafeCritical]
    internal static void SetElementTag<T0, T1>(T1 element, T0 tag, char check1, char check2) where T1 : DevComponents.DotNetBar.SuperGrid.GridElement
    {
      if ((check1 ^ check2) - 49 == 0)
        element.Tag = (object) tag;
    }

    [SecuritySafeCritical]
    internal static double ReadMarketStatistic<T0>(T0 statistics, int check1, int check2) where T0 : Monthly_PeriodAnalysis_MarketToMarket
    {
      // An XOR of 93 reads ProfictFactor and 94 reads NumTrades; for example 90 ^ 4 = 94 selects
      // NumTrades. Other values return a fixed number, not a statistic.
      switch ((check1 ^ check2) - 93)
      {
        case 0:
          return statistics.ProfictFactor;
        case 1:
          return statistics.NumTrades;
        default:
          return 3.98705131594932;
      }
    }

    [SecuritySafeCritical]
    internal static Assembly GetAssembly<T0>(T0 type, char check1, short check2) where T0 : Type
    {
      if ((check1 ^ check2) - 6 != 0)
        return null;
      return type.Assembly;
    }

    [SecuritySafeCritical]
    internal static int GetMouseCoordinate<T0>(T0 args, char check1, int check2) where T0 : MouseEventArgs
    {
      // An XOR of 35 gives X and 36 gives Y; anything else gives 0, which cannot be told apart
      // from a real zero coordinate.
      switch ((check2 ^ check1) - 35)
      {
        case 0:
          return args.X;
        case 1:
          return args.Y;
        default:
          return 0;
      }
    }

    [SecuritySafeCritical]
    internal static double GetTradeAmount<T0>(T0 trade, int check1, short check2) where T0 : Trade
    {
      // An XOR of 57 gives Profit and 58 gives TotalCommission; other values return a fixed
      // number.
      switch ((check2 ^ check1) - 57)
      {
        case 0:
          return trade.Profit;
        case 1:
          return trade.TotalCommission;
        default:
          return 0.13670298462138977;
      }
    }

    [SecuritySafeCritical]
    internal static void SetQatText<T0, T1>(T0 localization, T1 text, char check1, short check2) where T0 : DevComponents.DotNetBar.RibbonLocalization where T1 : class
    {
      // An XOR of 58 sets the dialog caption and 59 the below-ribbon text; other values leave the
      // localization unchanged.
      switch ((check1 ^ check2) - 58)
      {
        case 0:
          localization.QatDialogCaption = (string) (object) text;
          break;
        case 1:
          localization.QatPlaceBelowRibbonText = (string) (object) text;
          break;
      }
    }

    [SecuritySafeCritical]
    internal static void SetLegendAlignment<T0>(T0 cell, System.Drawing.ContentAlignment alignment, char check1, char check2) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendCell
    {
      if ((check1 ^ check2) - 53 == 0)
        cell.Alignment = alignment;
    }
  }
}
