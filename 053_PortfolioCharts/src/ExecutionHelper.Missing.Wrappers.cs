using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The obfuscated helper class the portfolio's charts and exports call as ExecutionHelper; no file holds it.
    // Written from its callers: each does what its name says; the trailing int/char arguments are obfuscation and are
    // ignored.
    internal static partial class ExecutionHelper
    {
        internal static void ApplyColor(Series series, Color color, int key1, int key2) => series.Color = color;

        internal static string Concat<T0, T1>(T0 first, T1 second, int key1, int key2) => string.Concat(first, second);

        internal static string Format<T0, T1>(T0 format, T1 arg, int key1, int key2) => string.Format(format as string, arg);

        internal static string FormatText<T0, T1>(T0 format, T1 arg, int key1, int key2) => string.Format(format as string, arg);

        internal static string JoinText(string first, string second, int key1, int key2) => string.Concat(first, second);

        internal static bool IsBefore(DateTime first, DateTime second, int key1, int key2) => first < second;

        internal static bool IsInvalidValue(double value, int key1, int key2) => double.IsNaN(value) || double.IsInfinity(value);

        internal static bool IsNaN(double value, int key1, int key2) => double.IsNaN(value);

        internal static bool IsValidNumber(double value) => !double.IsNaN(value) && !double.IsInfinity(value);

        internal static bool IsZero(double value, int key1, int key2) => value == 0d;

        internal static void SetBackGradientStyle<T0>(T0 chart, GradientStyle style, int key1, int key2) where T0 : Chart => chart.BackGradientStyle = style;

        internal static void SetBorderColor<T0>(T0 target, Color color, int key1, int key2) where T0 : DataPointCustomProperties => target.BorderColor = color;

        internal static void SetMarkerBorderColor<T0>(T0 target, Color color, int key1, int key2) where T0 : DataPointCustomProperties => target.MarkerBorderColor = color;

        internal static void SetSeriesColor<T0>(T0 target, Color color, int key1, int key2) where T0 : DataPointCustomProperties => target.Color = color;

        internal static void SetName<T0, T1>(T0 element, T1 name, int key1, int key2) where T0 : ChartNamedElement => element.Name = name as string;

        internal static void SetCanvasColor(Control canvas, Color color, int key1, int key2) => canvas.BackColor = color;
    }
}
