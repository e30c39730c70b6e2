/*
 * Holds the quoted prices, greeks, bounds, descriptive strings and dates of a single option leg,
 * together with a set of static generic helpers and two nested holders of control references.
 * Numeric fields start as NaN, most dates as MaxValue or MinValue and strings as empty, so a value
 * that was never set differs from a real zero. Each helper makes exactly one call or property
 * access on a grid, chart, stopwatch, stream, string or settings object, and its type parameter
 * constraint fixes which kind of object it accepts. The only shared state is a static counter that
 * each new instance advances while initializing its SessionToken.
 */
using System;

namespace PortfolioCharts
{
    internal sealed partial class OptionLegModel
    {
        /// <summary>
        /// Shared by every instance and passed by reference during SessionToken initialization, so
        /// each construction can advance it.
        /// </summary>
        private static int instanceCounter;

        public DataFeed.OptionSeries Series = DataFeed.OptionSeries.System;
        public System.DateTime ExpiryDate = System.DateTime.MaxValue;
        public System.DateTime LastUpdate = System.DateTime.MaxValue;
        public double Bid = double.NaN;
        public double Ask = double.NaN;
        public double Delta = double.NaN;
        public double Gamma = double.NaN;
        public double Vega = double.NaN;
        public double Theta = double.NaN;
        /// <summary>
        /// Unlike the neighbouring NaN fields this defaults to 1.0, so a value scaled by the
        /// multiplier stays unchanged until a real contract size is set.
        /// </summary>
        public double Multiplier = 1.0d;
        public double Rho = double.NaN;
        public double ImpliedVolatility = double.NaN;
        public double Premium = double.NaN;
        public double Underlying = double.NaN;
        public double IntrinsicValue = double.NaN;
        public double MidPrice = double.NaN;
        public double OpeningPrice = double.NaN;
        public double ClosingPrice = double.NaN;
        public double HighPrice = double.NaN;
        public double LowPrice = double.NaN;
        public double LowerBound = double.NaN;
        public double UpperBound = double.NaN;
        public string Symbol = String.Empty;
        public string Exchange = String.Empty;
        public string Currency = String.Empty;
        public string Description = String.Empty;
        public string Notes = String.Empty;
        public string Category = String.Empty;
        /// <summary>
        /// Initializers run on each construction in declaration order, so this call runs once per
        /// new instance, and its result is appended to an empty string to form the token.
        /// </summary>
        public string SessionToken = String.Empty + IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.IncrementCounter(ref instanceCounter, 78, 100);
        public string Venue = String.Empty;
        public string Strategy = String.Empty;
        public string Tag = String.Empty;
        /// <summary>
        /// Zero rather than a sentinel, while ExpiryDate starts at MaxValue, so the two defaults do
        /// not agree until both are set.
        /// </summary>
        public System.TimeSpan TimeToExpiry = System.TimeSpan.Zero;
        public double Volume = double.NaN;
        public double OpenInterest = double.NaN;
        public double Spread = double.NaN;
        /// <summary>
        /// Start and end default to MinValue, the opposite extreme from ExpiryDate and LastUpdate.
        /// </summary>
        public System.DateTime StartDate = System.DateTime.MinValue;
        public System.DateTime EndDate = System.DateTime.MinValue;

        internal static void PopulateGridRowCells<T0, T1>(T1 row, T0 panel, int key, char check) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel where T1 : DevComponents.DotNetBar.SuperGrid.GridRow => beeUI.GenericColumnTag.CreateRowCells(row, panel);

        /// <summary>
        /// The `as` cast yields null instead of throwing when the entry at that index is not an
        /// NChart.
        /// </summary>
        internal static Nevron.Chart.NChart FindChartAt<T0>(T0 charts, int index, char key, char check) where T0 : Nevron.Chart.NChartCollection => charts[index] as Nevron.Chart.NChart;

        internal static Nevron.Chart.NScaleTickStyle GetOuterMajorTickStyle<T0>(T0 scale, short key, int check) where T0 : Nevron.Chart.NScaleConfigurator => scale.OuterMajorTickStyle;

        internal static Nevron.Chart.NDataSeriesDouble GetXValuesSeries<T0>(T0 series, short key, char check) where T0 : Nevron.Chart.NTriangulatedSurfaceSeries => series.XValues;

        /// <summary>
        /// Restart stops the stopwatch, resets elapsed time to zero and starts it again in one
        /// call.
        /// </summary>
        internal static void RestartTimer<T0>(T0 stopwatch, char key, int check) where T0 : System.Diagnostics.Stopwatch => stopwatch.Restart();

        /// <summary>
        /// On a Windows Forms chart axis, assigning double.NaN returns the maximum to automatic
        /// scaling.
        /// </summary>
        internal static void SetAxisMaximum<T0>(T0 axis, double maximum, int key, short check) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis => axis.Maximum = maximum;

        /// <summary>
        /// Returns only the width, which is negative for a rectangle whose right edge lies left of
        /// its X.
        /// </summary>
        internal static int MeasureRectangleSpan(ref System.Drawing.Rectangle rectangle, short key, short check) => rectangle.Width;

        internal static System.Windows.Forms.DataVisualization.Charting.Axis GetSecondaryXAxis<T0>(T0 area, char key, int check) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea => area.AxisX2;

        /// <summary>
        /// A non-string argument becomes null through the `as` cast and the Substring call then
        /// throws; for "Payoff" with start 1 and length 3 the result is "ayo".
        /// </summary>
        internal static string GetSubstring<T0>(T0 text, int start, int length, char key, short check) where T0 : class => (text as string).Substring(start, length);

        internal static System.Drawing.Color GetForegroundColor<T0>(T0 settings, char key, short check) where T0 : galdaLio.Portfolio.PortfolioViewMarginsHistogramSettings => settings.ForegroundColor;

        internal static void SetMarkerSize<T0>(T0 point, int size, int key, int check) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties => point.MarkerSize = size;

        internal static void ApplyPayoffTemplate<T0, T1>(T1 chart, T0 template, char key, short check) where T0 : galdaLio.Strategies.PayoffChartTemplate where T1 : IxroLio.Payoff.Controls.ctlXHistoryRiskReward => chart.ApplyTemplate(template);

        /// <summary>
        /// The format is cast with `as`, so a non-string format reaches string.Format as null and
        /// throws; "{0}/{1}/{2}" with 1, 2, 3 gives "1/2/3".
        /// </summary>
        internal static string FormatText<T0, T1, T2, T3>(T3 format, T0 arg0, T2 arg1, T1 arg2, int key, short check) where T3 : class => string.Format(format as string, arg0, arg1, arg2);

        /// <summary>
        /// The date is not modified; AddYears returns a new value, and a 29 February moved into a
        /// non-leap year becomes 28 February.
        /// </summary>
        internal static System.DateTime AddYearsToDate(ref System.DateTime date, int years, char key, short check) => date.AddYears(years);

        internal static decimal GetCurrentDecimal<T0>(T0 cell, int key, short check) where T0 : beeUI.PriceGridCell2 => cell.GetCurrentValue();

        /// <summary>
        /// Stream.Write throws when offset plus count runs past the buffer; with a 10-byte buffer,
        /// offset 4 and count 6 write the last six bytes, while count 7 throws.
        /// </summary>
        internal static void WriteBytes<T0>(T0 stream, byte[] buffer, int offset, int count, short key, short check) where T0 : System.IO.Stream => stream.Write(buffer, offset, count);

        internal static string CollapseSpaces<T0>(T0 text, int key, int check) where T0 : class => calneVo.Extensions.RemoveMultipleSpaces(text as string);

        /// <summary>
        /// Spaces are added on the right up to the width: "Vega" padded to 6 becomes "Vega  ", and
        /// a width no greater than the length returns the text as it is.
        /// </summary>
        internal static string PadText<T0>(T0 text, int width, char key, short check) where T0 : class => (text as string).PadRight(width);

        /// <summary>
        /// Groups four colors and an offset with the preview chart, layout panel and tooltip they
        /// style; it holds references only and has no behavior.
        /// </summary>
        internal sealed class ChartStyleControls
        {
            internal System.Drawing.Color BorderColor;
            internal System.Drawing.Color HeaderColor;
            internal System.Drawing.Color BackColor;
            internal System.Drawing.Color TextColor;
            internal System.Drawing.Point Offset;
            internal System.Windows.Forms.DataVisualization.Charting.Chart PreviewChart;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal System.Windows.Forms.ToolTip HelpTip;
        }

        /// <summary>
        /// Holds the controls of a color settings layout: a component container, five labels, nine
        /// color picker buttons and integer inputs for width and height.
        /// </summary>
        internal sealed class ColorSettingsControls
        {
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeTableLayoutPanel MainLayoutPanel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label HeaderLabel;
            internal System.Windows.Forms.Label NoteLabel;
            internal System.Windows.Forms.Label LegendLabel;
            internal System.Windows.Forms.Label CaptionLabel;
            internal DevComponents.DotNetBar.ColorPickerButton PrimaryColorPicker;
            internal DevComponents.DotNetBar.ColorPickerButton SecondaryColorPicker;
            internal DevComponents.DotNetBar.ColorPickerButton AccentColorPicker;
            internal DevComponents.DotNetBar.ColorPickerButton GridColorPicker;
            internal DevComponents.DotNetBar.ColorPickerButton AxisColorPicker;
            internal DevComponents.DotNetBar.ColorPickerButton SeriesColorPicker;
            internal DevComponents.DotNetBar.ColorPickerButton BandColorPicker;
            internal DevComponents.DotNetBar.ColorPickerButton MarkerColorPicker;
            internal DevComponents.DotNetBar.ColorPickerButton LineColorPicker;
            internal DevComponents.Editors.IntegerInput WidthInput;
            internal DevComponents.Editors.IntegerInput HeightInput;
        }
    }
}
