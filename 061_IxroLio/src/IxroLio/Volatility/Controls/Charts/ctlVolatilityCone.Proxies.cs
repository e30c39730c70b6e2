// Static proxies the volatility cone's pieces (ctlVolatilityCone*.cs) call and no file of the part holds: each does
// what its name and arguments say; the trailing char/int arguments are obfuscation and are ignored.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using PrinoTec.EasyScript;
using beeTheoreticals;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlVolatilityCone
    {
        internal static int GetBarCount<T0>(T0 bars, int key1, char key2) where T0 : BarSerieInterface => bars.Count;
        internal static TaSdkField ComputeMovingAverage<T0>(T0 field, int periods, char key1, int key2) where T0 : TaSdkField => TechnicalAnalysis.SimpleMovingAverage(field, periods);
    }

    public partial class ctlImpliedCompare
    {
        internal static bool GetBoolValue<T0>(T0 flag, int key1, char key2) where T0 : calneVo.ThreadSafeBool => flag.Value;
        internal static bool IsInfinite(double value, char key1, char key2) => double.IsInfinity(value);
    }

    public static partial class IVCompareDataSerializationSupport
    {
        internal static void SetBorderDashStyle<T0>(T0 item, ChartDashStyle style, char key1, char key2) where T0 : LegendItem => item.BorderDashStyle = style;
        internal static TaSdkField ComputeHistoricalVolatility(TaSdkField prices, int periods, int barHistory, double standardDeviations, char key1, int key2) => TechnicalAnalysis.HistoricalVolatility(prices, periods, barHistory, standardDeviations);
        internal static void GenerateSimulation(Montecarlo.Montecarlo simulator, double start, double variance, int xs, int ys, bool forceRecalc, bool noCheckXSize, int key1, int key2) => simulator.Genera(start, variance, xs, ys, forceRecalc, noCheckXSize);
        internal static object ExtractMatrix(Montecarlo.Montecarlo simulator, int key1, int key2) => simulator.GetMatrice();
    }
}

namespace IxroLio.Volatility.Controls
{
    public partial class ctlVolatility
    {
        internal static void SetLabelText<T0, T1>(T1 point, T0 text, char key1, int key2) where T0 : class where T1 : DataPointCustomProperties => point.Label = (string)(object)text;
        internal static ChartDashStyle GetBorderDashStyle<T0>(T0 series, int key1, int key2) where T0 : DataPointCustomProperties => series.BorderDashStyle;
    }

    public partial class VolatilityViewSettings
    {
        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : class where T1 : class => string.Concat((string)(object)first, (string)(object)second);
        internal static bool IsTextEmpty<T0>(T0 text, char key1, int key2) where T0 : class => string.IsNullOrEmpty((string)(object)text);
        internal static int GetDataLength<T0>(T0 field, char key1, int key2) where T0 : TaSdkField => field.DataLength;
        internal static int ComputeSimulationIndex(Montecarlo.Montecarlo simulator, int ix, int iy, int key1, int key2) => simulator.CalcIndex(ix, iy);
    }
}

namespace IxroLio.Volatility.Controls.Views
{
    public partial class CtlPriceLevelsView
    {
        internal static int ComputeMaxValue(int first, int second, char key1, char key2) => Math.Max(first, second);
    }

    /// <summary>Statics of the simplified skew view (its control pieces are not in the build yet).</summary>
    public partial class CtlSkewnessSimplifiedView
    {
        internal static void StopHistory(Guid identifier, int key1, char key2) => HistoryContextManager.Stop(identifier);
        // The call sites pin the key (key1 ^ key2): 53 sets the axis minimum, 54 its maximum (the begin/end and floor/ceiling
        // pairs of ctlImpliedCompare.ChartEvents, ImpliedVolatilityChart.Overrides and ChartPartControl.Zoom).
        internal static void SetAxisRange<T0>(T0 axis, double value, char key1, int key2) where T0 : Axis
        {
            switch (key1 ^ key2)
            {
                case 53: axis.Minimum = value; break;
                case 54: axis.Maximum = value; break;
            }
        }
    }
}

namespace IxroLio.Volatility.Forms
{
    public partial class FrmTriggerLevels
    {
        internal static SeriesChartType GetChartType<T0>(T0 series, int key1, int key2) where T0 : Series => series.ChartType;
        internal static int GetMarkerSize<T0>(T0 series, char key1, int key2) where T0 : DataPointCustomProperties => series.MarkerSize;
        internal static MouseButtons GetMouseButton<T0>(T0 args, char key1, int key2) where T0 : MouseEventArgs => args.Button;
        internal static void ComputeMaxMin(TaSdkField source, int start, int end, ref double maxValue, ref double minValue, char key1, int key2) => TechnicalAnalysis.MaxMinValue(source, start, end, ref maxValue, ref minValue);
    }
}

namespace IxroLio.Volatility.Resources
{
    internal partial class ctlImpliedVolatilityStandard
    {
        internal static bool AreGuidsDifferent(Guid first, Guid second, int key1, int key2) => first != second;
        internal static DateTime GetEffectiveExpiryDate<T0>(T0 curve, char key1, int key2) where T0 : TheoreticalCurve => curve.EffectiveExpiryDate;
        internal static string GetLegendSeriesName<T0>(T0 item, int key1, int key2) where T0 : LegendItem => item.SeriesName;
        internal static string FormatValue<T0>(ref double value, T0 format, char key1, int key2) where T0 : class => value.ToString((string)(object)format, VolatilityCharts.SnapshotCache.GetCulture(key1, key2));
    }

    internal partial class CtlHistoricalImpliedComparison
    {
        internal static bool AreDatesEqual(DateTime first, DateTime second, char key1, int key2) => first == second;
        internal static void SetLegendItemColor<T0>(T0 item, Color color, int key1, char key2) where T0 : LegendItem => item.Color = color;
        internal static void SetLegendItemMarkerColor<T0>(T0 item, Color color, int key1, char key2) where T0 : LegendItem => item.MarkerColor = color;
    }

    internal partial class CtlRealTimeImpliedVolatility
    {
        internal static void SetMarkerBorderWidth<T0>(T0 item, int width, char key1, int key2) where T0 : LegendItem => item.MarkerBorderWidth = width;
    }
}

namespace VolatilityCharts
{
    internal partial class SnapshotCache
    {
        internal static HitTestResult HitTestChart<T0>(T0 chart, int x, int y, char key1, int key2) where T0 : Chart => chart.HitTest(x, y);
        internal static ChartElementType GetElementType<T0>(T0 result, char key1, int key2) where T0 : HitTestResult => result.ChartElementType;
    }
}

internal static partial class StringTable
{
    /// <summary>The larger of the running maximum and a series' value (the cone's Y2 axis maximum).</summary>
    internal static double ComputeTickPrice(double maximum, double value, int key1, int key2) => Math.Max(maximum, value);
}
