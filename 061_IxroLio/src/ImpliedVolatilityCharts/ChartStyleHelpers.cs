/*
 * Thin static helpers that each read or assign one property, or make one call, on a chart,
 * WinForms, DotNetBar, threading or market-data object and return the result, plus two containers
 * that group the objects of a volatility chart view. Most helpers touch a single member of their
 * first argument. Three of them pick which member to touch from the XOR of two small arguments and
 * do nothing, or return null, when that XOR matches none of their cases.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Comparison;
using PrinoTec.EasyScript;

namespace ImpliedVolatilityCharts
{

  /// <summary>
  /// Generic constraints let each helper accept any subclass of the target type while reaching only
  /// members declared on that base type.
  /// </summary>
  internal static class ChartStyleHelpers
  {
    /// <summary>
    /// Extension method that maps a comparison period to its length in days.
    /// </summary>
    public static int GetPeriodDays(
      this ComparisonVolatilityPeriods d)
    {
      switch (d)
      {
        case ComparisonVolatilityPeriods.Days_15:
          return 15;
        case ComparisonVolatilityPeriods.Days_30:
          return 30;
        case ComparisonVolatilityPeriods.Days_90:
          return 90;
        case ComparisonVolatilityPeriods.Days_180:
          return 180;
        case ComparisonVolatilityPeriods.Days_360:
          return 360;
        // Any other enum value, including one cast from an undefined integer, yields 0, so callers
        // must not divide by or loop over the result without checking.
        default:
          return 0;
      }
    }

    /// <summary>
    /// SecuritySafeCritical lets security-transparent callers invoke these members under the .NET
    /// Framework code access security model; it does not change what each body does.
    /// </summary>
    [SecuritySafeCritical]
    internal static int ComputeMonteCarloIndex<T0>(T0 d, int m, int @as, short br, char bw) where T0 : Montecarlo.Montecarlo
    {
      return d.CalcIndex(m, @as);
    }

    [SecuritySafeCritical]
    internal static void SetTitleText<T0, T1>(T0 d, T1 m, char @as, int br) where T0 : Title where T1 : class
    {
      // The round trip through object means m must be a string or null at run time, otherwise the
      // cast throws InvalidCastException.
      d.Text = (string) (object) m;
    }

    [SecuritySafeCritical]
    internal static int GetMouseX<T0>(T0 d, int m, char @as) where T0 : MouseEventArgs
    {
      return d.X;
    }

    [SecuritySafeCritical]
    internal static bool SendWindowMessage(
      HandleRef d,
      uint m,
      IntPtr @as,
      IntPtr br,
      char bw,
      short by)
    {
      // Returns whatever UIExtensions.PostMessage reports for the handle, message id and the two
      // pointer-sized arguments; bw and by are not forwarded.
      return UIExtensions.PostMessage(d, m, @as, br);
    }

    [SecuritySafeCritical]
    internal static bool IsSeriesEnabled<T0>(T0 d, char m, short @as) where T0 : Series
    {
      return d.Enabled;
    }

    [SecuritySafeCritical]
    internal static void AddPaintHandler<T0, T1>(
      T0 d,
      T1 m,
      char @as,
      short br)
      where T0 : Control
      where T1 : class
    {
      // m must be a PaintEventHandler or null; each call adds another subscription, so calling
      // twice with the same delegate makes it run twice per paint.
      d.Paint += (PaintEventHandler) (object) m;
    }

    [SecuritySafeCritical]
    internal static TaSdkField GetIcebergField<T0, T1, T2>(
      T2 d,
      T1 m,
      T0 @as,
      char br,
      int bw)
      where T0 : TaSdkField
      where T1 : TaSdkField
      where T2 : TaSdkField
    {
      // The as cast turns a non-TaSdkField result into null instead of throwing.
      return TechnicalAnalysis.IcebergVolatilityIndex(d, m, @as) as TaSdkField;
    }

    [SecuritySafeCritical]
    internal static bool AreGuidsEqual(Guid d, Guid m, short @as, int br) => d == m;

    [SecuritySafeCritical]
    internal static ElementPosition GetChartAreaPosition<T0>(T0 d, short m, int @as) where T0 : ChartArea
    {
      // The XOR of m and @as selects the rectangle. For example, m = 100 and @as = 10 give 110,
      // which returns Position, and a XOR of 111 returns InnerPlotPosition.
      switch ((m ^ @as) - 110)
      {
        case 0:
          return d.Position;
        case 1:
          return d.InnerPlotPosition;
        default:
          // Callers must handle null for any other combination.
          return (ElementPosition) null;
      }
    }

    [SecuritySafeCritical]
    internal static void SetXValueIndexed<T0>(T0 d, bool m, int @as, int br) where T0 : Series
    {
      // When true, the chart plots points by their index and ignores their X values.
      d.IsXValueIndexed = m;
    }

    [SecuritySafeCritical]
    internal static double GetStripIntervalOffset<T0>(
      T0 d,
      int m,
      int @as)
      where T0 : StripLine
    {
      return d.IntervalOffset;
    }

    [SecuritySafeCritical]
    internal static void SetLabelFormat<T0, T1>(
      T1 d,
      T0 m,
      char @as,
      short br)
      where T0 : class
      where T1 : LastValueMarker
    {
      d.LabelFormat = (string) (object) m;
    }

    [SecuritySafeCritical]
    internal static bool GetVisibleInLegend<T0>(
      T0 d,
      short m,
      int @as)
      where T0 : DataPointCustomProperties
    {
      return d.IsVisibleInLegend;
    }

    [SecuritySafeCritical]
    internal static bool ResetWaitHandle<T0>(
      T0 d,
      int m,
      int @as)
      where T0 : EventWaitHandle
    {
      // Puts the handle into the nonsignaled state, so later waits block until it is set again.
      return d.Reset();
    }

    [SecuritySafeCritical]
    internal static void SetColumnWidth<T0>(
      T0 d,
      float m,
      int @as,
      char br)
      where T0 : ColumnStyle
    {
      d.Width = m;
    }

    [SecuritySafeCritical]
    internal static void SetSplitterColorScheme<T0>(
      T0 d,
      eColorSchemePart m,
      char @as,
      char br)
      where T0 : ExpandableSplitter
    {
      // A XOR of 124 between br and @as sets the grip colour part and 125 sets the hot expand fill
      // part. Any other value leaves the splitter unchanged.
      switch ((br ^ @as) - 124)
      {
        case 0:
          d.GripDarkColorSchemePart = m;
          break;
        case 1:
          d.HotExpandFillColorSchemePart = m;
          break;
      }
    }

    [SecuritySafeCritical]
    internal static double ToDoubleValue<T0>(T0 d, short m, int @as) => (double) calneVo.Extensions.ConvertToDouble((object) d);

    [SecuritySafeCritical]
    internal static string GetSymbolName<T0>(
      T0 d,
      int m,
      int @as)
      where T0 : SymbolSelection
    {
      // Gives null instead of throwing if Name does not hold a string.
      return (object) d.Name as string;
    }

    [SecuritySafeCritical]
    internal static void SetSecurityAsk<T0>(
      T0 d,
      double m,
      short @as,
      int br)
      where T0 : Security
    {
      d.Ask = m;
    }

    [SecuritySafeCritical]
    internal static int ReadVolatile(ref int d, int m, short @as) => Volatile.Read(ref d);

    [SecuritySafeCritical]
    internal static void SetButtonImage<T0, T1>(
      T1 d,
      T0 m,
      int @as,
      short br)
      where T0 : Image
      where T1 : ButtonX
    {
      d.Image = m;
    }

    [SecuritySafeCritical]
    internal static string GetExceptionMessage<T0>(
      T0 d,
      short m,
      short @as)
      where T0 : Exception
    {
      return d.Message;
    }

    [SecuritySafeCritical]
    internal static void ApplyBorderLine<T0>(
      T0 d,
      LinePattern m,
      char @as,
      char br)
      where T0 : BorderPattern
    {
      // A XOR of 52 between br and @as sets the right border and 53 sets the top; any other value
      // changes nothing.
      switch ((br ^ @as) - 52)
      {
        case 0:
          d.Right = m;
          break;
        case 1:
          d.Top = m;
          break;
      }
    }

    [SecuritySafeCritical]
    internal static void SetBorderThickness<T0, T1>(
      T1 d,
      T0 m,
      int @as,
      char br)
      where T0 : DevComponents.DotNetBar.SuperGrid.Style.Thickness
      where T1 : VisualStyle
    {
      d.BorderThickness = m;
    }

    [SecuritySafeCritical]
    internal static void SetTreeLineColor<T0>(T0 d, Color m, short @as, int br) where T0 : BaseTreeButtonVisualStyle
    {
      d.LineColor = m;
    }

    [SecuritySafeCritical]
    internal static void SetTabPredefinedColor<T0>(T0 d, eTabItemColor m, char @as, short br) where T0 : SuperTabItem
    {
      d.PredefinedColor = m;
    }

    [SecuritySafeCritical]
    internal static void SetTimerInterval<T0>(T0 d, int m, int @as, char br) where T0 : System.Windows.Forms.Timer
    {
      // A WinForms Timer rejects zero or negative intervals, so m must be at least 1 millisecond.
      d.Interval = m;
    }

    [SecuritySafeCritical]
    internal static int GetListSelectedIndex<T0>(T0 d, int m, char @as) where T0 : ListControl
    {
      // Returns -1 when no item is selected.
      return d.SelectedIndex;
    }

    [SecuritySafeCritical]
    internal static void SetStripWidth<T0>(
      T0 d,
      double m,
      char @as,
      short br)
      where T0 : StripLine
    {
      // With a width of 0 the strip line is drawn as a line rather than a band.
      d.StripWidth = m;
    }

    /// <summary>
    /// Reference type, so every holder shares one set of tab, panel and event references.
    /// </summary>
    internal sealed class TabState
    {
        internal ManualResetEvent CompletionEvent;
        internal ImpliedVolatilityChartPanel State;
        internal VolatilityChartPanel2 Settings;
        internal IContainer Components;
        internal SuperTabItem FirstTab;
        internal SuperTabItem SecondTab;
        internal SuperTabItem ThirdTab;
        internal SuperTabControlPanel FirstPanel;
        internal SuperTabControlPanel SecondPanel;
        internal SuperTabItem FourthTab;
    }

    /// <summary>
    /// LayoutKind.Auto lets the runtime order the fields as it chooses, so the struct must not be
    /// passed to unmanaged code that expects a fixed layout.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ChartControls
    {
        internal Series PrimarySeries;
        internal Series SecondarySeries;
        internal Series TertiarySeries;
        internal Series ForecastSeries;
        internal Series UpperBandSeries;
        internal Series LowerBandSeries;
        internal Series MidSeries;
        internal Series VolumeSeries;
        internal Series SignalSeries;
        internal StripLine UpperStripLine;
        internal StripLine LowerStripLine;
        internal StripLine CenterStripLine;
        /// <summary>
        /// As value fields of a struct, RefreshCount, IsRunning and IsLoaded are copied when the
        /// struct is assigned or passed by value, so changes to a copy do not reach the original.
        /// </summary>
        internal int RefreshCount;
        internal bool IsRunning;
        internal ManualResetEvent StopEvent;
        internal ThreadSafeBool IsBusy;
        internal bool IsLoaded;
        internal LastValueMarker HighMarker;
        internal LastValueMarker LowMarker;
        internal LastValueMarker OpenMarker;
        internal LastValueMarker CloseMarker;
        internal LastValueMarker LastMarker;
        internal StockVolatilityReference StockReference;
        /// <summary>
        /// Reference fields such as this slider point to the same object in every copy of the
        /// struct.
        /// </summary>
        internal Nevron.UI.WinForm.Controls.NHRangeSlider RangeSlider;
        internal Chart PriceChart;
        internal System.Windows.Forms.Timer RefreshTimer;
        internal Label TitleLabel;
        internal Label SubtitleLabel;
        internal Label ValueLabel;
        internal Label ChangeLabel;
        internal Label HighLabel;
        internal Label LowLabel;
        internal Label OpenLabel;
        internal Label CloseLabel;
        internal Label VolumeLabel;
        internal Label DateLabel;
        internal Label TimeLabel;
        internal Label StatusLabel;
    }
  }
}
