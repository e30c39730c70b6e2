namespace beeOptimizer
{
    using System.Drawing;
    using System.Globalization;
    using Nevron.Chart.WinForm;
    using Nevron.Chart.Windows;

    // Plain helpers of Tools that the ResultAnalyzer pieces call and no file holds, written from their callers.
    public partial class Tools
    {
        /// <summary>The colour between <paramref name="first"/> and <paramref name="second"/>: <paramref name="amount"/> of 255 parts of the second.</summary>
        public static Color Get_MixedColor(Color first, Color second, double amount)
        {
            double w = System.Math.Max(0d, System.Math.Min(255d, amount)) / 255d;
            return Color.FromArgb((int)System.Math.Round(first.R + (second.R - first.R) * w),
                                  (int)System.Math.Round(first.G + (second.G - first.G) * w),
                                  (int)System.Math.Round(first.B + (second.B - first.B) * w));
        }

        /// <summary>Puts on the chart the drag tool of the settings' current drag mode (none for DragMode.None).</summary>
        public static void ApplyDragMode(NChartControl chart, User_3D_Settings settings)
        {
            ApplyDragMode(settings.Actual_CurrentDragMode, chart);
        }

        public static void ApplyDragMode(DragMode mode, NChartControl chart)
        {
            chart.Controller.Tools.RemoveAll(t => t is NDragTool);
            switch (mode)
            {
                case DragMode.Rotate:
                    chart.Controller.Tools.Add(new NTrackballTool());
                    break;
                case DragMode.Zoom:
                    chart.Controller.Tools.Add(new NZoomTool());
                    break;
                case DragMode.Pan:
                    chart.Controller.Tools.Add(new NOffsetTool());
                    break;
            }
        }

        // The translation table this lookup reads is not in the source: it returns no text.
        public static string GetStringTraduzioni(string key) => string.Empty;

        public static class textBoxTools
        {
            /// <summary>True when <paramref name="text"/> reads as a number in the user's culture; the number goes to <paramref name="value"/>.</summary>
            public static bool IsNumber(string text, ref double value)
            {
                return double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out value);
            }
        }

        // These bodies are not pinned by any caller (no twin, argument or use of the result says what they do):
        // each is the least its callers need.
        public static void chart3d_interactive(NChartControl chart, bool interactive) { }

        public static void SetChartLightTheme() { }

        public static void SetChartDarkTheme() { }

        public static void ApplyVisualSettingModeForDataLabels(Nevron.Chart.NTriangulatedSurfaceSeries series) { }

        public static void ApplyVisualSettingModeForLegend(Nevron.Chart.NTriangulatedSurfaceSeries series, bool drawFlat) { }

        public static Color ReturnColorForMarkers(int index) => default(Color);
    }
}
