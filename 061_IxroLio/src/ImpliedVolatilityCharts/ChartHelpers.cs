/*
 * Wraps single member accesses on chart, grid, editor, slider, timer, task and data-feed objects
 * behind generic static helpers, so callers reach each property or method through a method call
 * instead of touching the member directly. Each helper constrains its type parameter to the one
 * type whose member it uses, then reads, assigns or invokes exactly that member and returns its
 * result. The extension method IsRunActive sorts a run status into active or inactive. The class
 * holds no fields, so the helpers share no state and may be called in any order.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace ImpliedVolatilityCharts
{
    /// <summary>
    /// Stateless: every helper is one expression over its arguments, and its effect is whatever the
    /// wrapped member does.
    /// </summary>
    internal static class ChartHelpers
    {
        /// <summary>
        /// Determines whether the given <see cref="IxroLio.Volatility.Controls.Comparison.RunStatus"/> is one of the active run states.
        /// </summary>
        /// <param name="status">The current run status.</param>
        /// <returns><c>true</c> if the run is running, paused or stopping; <c>false</c> otherwise.</returns>
        public static bool IsRunActive(this IxroLio.Volatility.Controls.Comparison.RunStatus status)
            => status == IxroLio.Volatility.Controls.Comparison.RunStatus.Running
            || status == IxroLio.Volatility.Controls.Comparison.RunStatus.Paused
            || status == IxroLio.Volatility.Controls.Comparison.RunStatus.Stopping;
        /// <summary>
        /// Sets the point's main Color; BorderColor and other colors stay as they are.
        /// </summary>
        internal static void ApplyPointColors<T>(T point, Color color, short token1, short token2) where T : DataPointCustomProperties => point.Color = color;
        internal static System.Windows.Forms.MouseButtons GetMouseButton<T>(T args, short token1, short token2) where T : System.Windows.Forms.MouseEventArgs => args.Button;
        /// <summary>
        /// Reads BorderColor, not the fill Color that ApplyPointColors writes, so the two helpers
        /// do not round-trip.
        /// </summary>
        internal static System.Drawing.Color GetPointColor<T>(T point, int token1, char token2) where T : DataPointCustomProperties => point.BorderColor;
        /// <summary>
        /// Maps a pixel coordinate, such as a mouse X or Y, onto the axis's data scale through the
        /// chart's own PixelPositionToValue.
        /// </summary>
        internal static double ConvertPixelToAxisValue<T>(T axis, double pixelPosition, short token1, int token2) where T : Axis => axis.PixelPositionToValue(pixelPosition);
        internal static void ApplyAxisOptions<T>(T axis, bool labelAutoFit, int token1, int token2) where T : Axis => axis.IsLabelAutoFit = labelAutoFit;
        internal static void SetChartSize<T>(T chart, System.Drawing.Size size, int token1, int token2) where T : Chart => chart.Size = size;
        /// <summary>
        /// The six arrays are passed by ref, so GetArrays can put new arrays in the caller's
        /// variables rather than only fill the existing ones.
        /// </summary>
        internal static void LoadBarArrays<T>(T series, int count, ref double[] array1, ref double[] array2, ref double[] array3, ref double[] array4, ref double[] array5, ref double[] array6, int token1, int token2) where T : DataFeed.BarSerieInterface => series.GetArrays(count, ref array1, ref array2, ref array3, ref array4, ref array5, ref array6);
        /// <summary>
        /// Returns the slider's Maximum, the upper bound of its range.
        /// </summary>
        internal static double GetSliderValue<T>(T slider, int token1, int token2) where T : Nevron.UI.WinForm.Controls.NRangeSlider => slider.Maximum;
        internal static double GetAxisMinimum<T>(T axis, short token1, short token2) where T : Axis => axis.Minimum;
        internal static void SetStripLineColor<T>(T stripLine, System.Drawing.Color color, int token1, short token2) where T : StripLine => stripLine.BackColor = color;
        internal static void SetSeriesXValueType<T>(T series, ChartValueType valueType, short token1, int token2) where T : System.Windows.Forms.DataVisualization.Charting.Series => series.XValueType = valueType;
        internal static void SetLabelTextAlign<T>(T label, System.Drawing.ContentAlignment alignment, char token1, short token2) where T : System.Windows.Forms.Label => label.TextAlign = alignment;
        internal static void SetSliderLargeChange<T>(T slider, double largeChange, short token1, short token2) where T : Nevron.UI.WinForm.Controls.NRangeSlider => slider.LargeChange = largeChange;
        /// <summary>
        /// The format goes through an as-cast, so a non-string format argument becomes null, and
        /// TimeSpan.ToString(null) falls back to the constant "c" format: 1h30m gives "01:30:00",
        /// while the format "hh\:mm" gives "01:30".
        /// </summary>
        internal static string FormatValue<T>(ref System.TimeSpan value, T format, char token1, short token2) where T : class => value.ToString(format as string);
        internal static void SetMarkerEnabled<T>(T marker, bool enabled, short token1, char token2) where T : beeUI.HorizontalValueMarker => marker.Enabled = enabled;
        internal static AxisType GetSeriesYAxisType<T>(T series, short token1, int token2) where T : System.Windows.Forms.DataVisualization.Charting.Series => series.YAxisType;
        /// <summary>
        /// Blocks the calling thread until the task ends; a faulted task's exception comes back
        /// wrapped in an AggregateException.
        /// </summary>
        internal static void WaitForTask<T>(T task, int token1, char token2) where T : System.Threading.Tasks.Task => task.Wait();
        /// <summary>
        /// System.Timers.Timer rejects an interval of zero or less, or above Int32.MaxValue, with
        /// an ArgumentException.
        /// </summary>
        internal static void SetTimerInterval<T>(T timer, double interval, int token1, char token2) where T : System.Timers.Timer => timer.Interval = interval;
        internal static void SetGridFilterLevel<T>(T panel, DevComponents.DotNetBar.SuperGrid.FilterLevel filterLevel, char token1, char token2) where T : DevComponents.DotNetBar.SuperGrid.GridPanel
            => panel.FilterLevel = filterLevel;
        /// <summary>
        /// A non-string argument reaches SelectDataFeed as null because of the as-cast.
        /// </summary>
        internal static DataFeed.IDataFeed SelectDataFeed<T>(T feedName, int token1, char token2) where T : class => DataFeed.DataManager.SelectDataFeed(feedName as string);
        /// <summary>
        /// As in SelectDataFeed, a non-string file name becomes null before LoadFromFile is called.
        /// </summary>
        internal static DataFeed.ChartSelectionList LoadChartSelection<T>(T fileName, short token1, short token2) where T : class => DataFeed.ChartSelectionList.LoadFromFile(fileName as string);
        internal static void SetAllowMultiLine<T>(T style, DevComponents.DotNetBar.SuperGrid.Style.Tbool allowMultiLine, int token1, short token2) where T : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle => style.AllowMultiLine = allowMultiLine;
        /// <summary>
        /// The as-cast returns null when the GridPanelStyle object is not a GridPanelVisualStyle,
        /// so callers must check the result.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle GetGridPanelStyle<T>(T styles, int token1, int token2) where T : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles => styles.GridPanelStyle as DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle;
        internal static void SetInputValue<T>(T input, double value, short token1, int token2) where T : DevComponents.Editors.DoubleInput => input.Value = value;
        internal static double GetInputValue<T>(T input, int token1, int token2) where T : DevComponents.Editors.DoubleInput => input.Value;
        /// <summary>
        /// Like GetGridPanelStyle, this yields null when StyleMouseOver is not an ElementStyle.
        /// </summary>
        internal static DevComponents.DotNetBar.ElementStyle GetStyleMouseOver<T>(T panel, int token1, short token2) where T : DevComponents.DotNetBar.PanelControl => panel.StyleMouseOver as DevComponents.DotNetBar.ElementStyle;
        /// <summary>
        /// Returns the calculator's Expiry2 property as it stands.
        /// </summary>
        internal static string GetExpiry<T>(T calculator, int token1, int token2) where T : IxroLio.Tools.TriggerLevelsCalculator => calculator.Expiry2;
    }
}
