/*
 * Holds a set of chart display options as public fields and offers static helpers that each
 * forward a single call: setting a property on an editor, gauge, chart-parameter or strategy
 * object, reading a property, showing a form modally, comparing two Guids or resolving a
 * periodicity. The helpers never touch the instance fields and share no state, so they can be
 * called in any order. Only ApplyPositionBackgrounds lets its extra arguments choose what it does.
 */
#nullable disable

using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Instrumentation;
using StockChartDX;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using unvell.D2DLib;

namespace ChartDialogs
{
  internal sealed class ChartSettings
  {
    /// <summary>
    /// Plain mutable fields with no validation, so for example Decimals accepts any int, including
    /// negative values.
    /// </summary>
    public ChartFont Font;
    public bool ShowLegend;
    public bool ShowTitle;
    public bool ShowAxisLabels;
    public bool ShowGrid;
    public Color ForeColor;
    public Color BackColor;
    public Color GridColor;
    public Color BorderColor;
    public bool ShowVolume;
    public bool ShowPriceLabels;
    public bool AutoScale;
    public Color AxisColor;
    public lorreRia.ChartPriceElement PriceElement;
    public int Decimals;
    public YAxisScaleType ScaleType;
    public bool EnableZoom;
    public bool EnablePan;
    public bool UseLogScale;
    public bool ShowTooltips;
    public bool ShowCrosshair;
    public bool ShowMarkers;
    public bool ChartDefaults;

    [System.Security.SecuritySafeCritical]
    internal static void ApplyMaxValue<T0>(T0 target, int value, int keyA, short keyB) where T0 : IntegerInput
    {
      target.MaxValue = value;
    }

    [System.Security.SecuritySafeCritical]
    internal static DevComponents.DotNetBar.SuperTabControlBox GetControlBox<T0>(T0 target, short keyA, char keyB) where T0 : DevComponents.DotNetBar.SuperTabControl
    {
      return target.ControlBox;
    }

    [System.Security.SecuritySafeCritical]
    internal static void ApplyPointsBoxSize<T0>(T0 target, double value, char keyA, int keyB) where T0 : KagiParameters
    {
      target.PointsBoxSize = value;
    }

    [System.Security.SecuritySafeCritical]
    internal static void ApplyUpColor<T0>(T0 target, D2DColor value, int keyA, int keyB) where T0 : CandlesVolumeParameters
    {
      target.UpColor = value;
    }

    [System.Security.SecuritySafeCritical]
    internal static bool IsDifferentGuid(Guid first, Guid second, char keyA, short keyB)
    {
      // Uses Guid value equality, so two separately created Guids with the same 128-bit value
      // count as not different and give false.
      return first != second;
    }

    [System.Security.SecuritySafeCritical]
    internal static void ApplyShadowColor<T0>(T0 target, D2DColor value, short keyA, char keyB) where T0 : EquiVolumeShadowParameters
    {
      target.ShadowColor = value;
    }

    [System.Security.SecuritySafeCritical]
    internal static DialogResult ShowDialogResult<T0>(T0 form, int keyA, short keyB) where T0 : System.Windows.Forms.Form
    {
      // Blocks until the form closes and returns how it was closed; WinForms throws if the form is
      // already visible.
      return form.ShowDialog();
    }

    [System.Security.SecuritySafeCritical]
    internal static double ReadStartValue<T0, T1>(T1 chart, T0 objectName, int keyA, int keyB) where T0 : class where T1 : StockChartControl
    {
      // The double cast through object only succeeds when objectName is actually a string (or
      // null); any other reference type throws InvalidCastException before the chart is asked.
      return chart.GetObjectStartValue((string) (object) objectName);
    }

    [System.Security.SecuritySafeCritical]
    internal static void AttachKeyUpHandler<T0, T1>(T1 control, T0 handler, short keyA, int keyB) where T1 : Control
    {
      // Same cast pattern: handler must already be a KeyEventHandler, otherwise the cast throws
      // and no handler is attached.
      control.KeyUp += (KeyEventHandler) (object) handler;
    }

    [System.Security.SecuritySafeCritical]
    internal static int ResolvePeriodicity(DataFeed.Periodicity periodicity, int interval, char keyA, short keyB)
    {
      return DataFeed.ChartSelection.GetPeriodicity(periodicity, interval);
    }

    [System.Security.SecuritySafeCritical]
    internal static void ApplyNeedleStyle<T0>(T0 pointer, NeedlePointerStyle value, int keyA, char keyB) where T0 : GaugePointer
    {
      pointer.NeedleStyle = value;
    }

    [System.Security.SecuritySafeCritical]
    internal static void ApplyInnerBevel<T0>(T0 frame, float value, short keyA, short keyB) where T0 : GaugeFrame
    {
      frame.InnerBevel = value;
    }

    [System.Security.SecuritySafeCritical]
    internal static ListView.ColumnHeaderCollection GetColumnHeaders<T0>(T0 listView, char keyA, char keyB) where T0 : ListView
    {
      return listView.Columns;
    }

    [System.Security.SecuritySafeCritical]
    internal static void ApplyMaxPyramidingEntries<T0>(T0 settings, int value, char keyA, int keyB) where T0 : calneVo.StrategySettings
    {
      settings.MaxPyramidingEntries = value;
    }

    [System.Security.SecuritySafeCritical]
    internal static void ApplyPositionBackgrounds<T0>(T0 settings, D2DColor value, char keyA, int keyB) where T0 : OpenPositionSettings
    {
      // The XOR of the two keys minus 83 picks the property. For example, keyA 'A' (65) with keyB
      // 18 gives 65^18 = 83, so case 0 applies; keyB 21 gives 84, so case 1 applies. Any other
      // result leaves settings unchanged.
      switch ((keyB ^ keyA) - 83)
      {
        case 0:
          settings.ShortPositionBackground = value;
          break;
        case 1:
          settings.ProfitLossBackground = value;
          break;
      }
    }

    /// <summary>
    /// Auto layout lets the runtime reorder these three reference fields, so this struct must not
    /// be passed to native code that expects a fixed layout.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ControlSet
    {
      internal beeUI.beeTableLayoutPanel LayoutPanel;
      internal beeUI.beeSuperGrid Grid;
      internal CheckBoxX CheckBox;
    }
  }
}
