/*
 * Static generic helpers for the payoff chart panel, each forwarding to a single member of a grid,
 * chart, date editor, market-data or cancellation object and returning that member's result. The
 * generic constraints let each helper take the named type or any subtype. The helpers hold no
 * state and need no particular call order.
 */
namespace PremiumIntelligenceUi
{
    using System;
    using System.Drawing;
    using System.Security;
    using System.Threading;

    using galdaLio.Underlyings;

    using EasyScript = PrinoTec.EasyScript;


    internal sealed partial class PayoffChartPanel : IxroLio.UI.AbstractPartControl
    {
        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles GetDefaultVisualStyles<T0>(T0 panel, int tag, char check) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return panel.DefaultVisualStyles;
        }

        [SecuritySafeCritical]
        internal static void DisposeSource<T0>(T0 source, int tag, short check) where T0 : CancellationTokenSource
        {
            // After disposal, reading the source's Token or cancelling through it throws
            // ObjectDisposedException, so callers should dispose only once they are done with it.
            source.Dispose();
        }

        [SecuritySafeCritical]
        internal static void AbortUnderlyingDownload<T0>(T0 underlying, short tag, short check) where T0 : Underlying
        {
            underlying.AbortDownloadThread();
        }

        [SecuritySafeCritical]
        internal static double ReadFieldValue<T0>(T0 field, int index, short tag, short check) where T0 : EasyScript.TaSdkField
        {
            // The index goes straight to the field's indexer, so any range handling is the
            // indexer's.
            return field[index];
        }

        [SecuritySafeCritical]
        internal static void SetLabelColor<T0>(T0 labelStyle, Color color, int tag, int check) where T0 : System.Windows.Forms.DataVisualization.Charting.LabelStyle
        {
            labelStyle.ForeColor = color;
        }

        [SecuritySafeCritical]
        internal static int AddPoint<T0>(T0 points, double xValue, double yValue, short tag, char check) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCollection
        {
            // AddXY returns the index of the new point in the collection; on an empty collection
            // the first call returns 0.
            return points.AddXY(xValue, yValue);
        }

        [SecuritySafeCritical]
        internal static double FindNearestStrike(double value, double reference, bool option, int tag, short check)
        {
            return elbeRen.Strikes.GetNearestStrike(value, reference, option);
        }

        [SecuritySafeCritical]
        internal static DateTime ReadDateValue<T0>(T0 input, char tag, short check) where T0 : DevComponents.Editors.DateTimeAdv.DateTimeInput
        {
            return input.Value;
        }

        [SecuritySafeCritical]
        internal static string JoinParts<T0, T1, T2, T3>(T0 first, T2 second, T1 third, T3 fourth, char tag, int check) where T0 : class where T1 : class where T2 : class where T3 : class
        {
            // Each argument is cast through object to string, so a non-string argument throws
            // InvalidCastException. A null passes the cast, and string.Concat treats it as empty.
            // The joining order follows the parameter order, so "a", "b", "c", "d" gives "abcd".
            return string.Concat((string)(object)first, (string)(object)second, (string)(object)third, (string)(object)fourth);
        }

        [SecuritySafeCritical]
        internal static double RoundSelectedPrice<T0>(T0 selection, double price, int tag, short check) where T0 : DataFeed.SymbolSelection
        {
            return selection.RoundTick(price);
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetCalendarStyle<T0>(T0 calendar, short tag, char check) where T0 : DevComponents.Editors.DateTimeAdv.CalendarBase
        {
            return calendar.BackgroundStyle;
        }

        [SecuritySafeCritical]
        internal static double ReadPointValue<T0>(T0 point, galdaLio.Analysis.AnalysisMeasureType measure, char tag, short check) where T0 : galdaLio.Analysis.AnalysisPointData
        {
            return point[measure];
        }

        [SecuritySafeCritical]
        internal static Nevron.Chart.NScaleConfigurator GetScaleConfigurator<T0>(T0 axis, int tag, int check) where T0 : Nevron.Chart.NAxisBase
        {
            // The `as` cast yields null when the axis uses another configurator type. Passing that
            // null on to GetInnerTickStyle would throw.
            return axis.ScaleConfigurator as Nevron.Chart.NScaleConfigurator;
        }

        [SecuritySafeCritical]
        internal static Nevron.Chart.NScaleTickStyle GetInnerTickStyle<T0>(T0 configurator, char tag, char check) where T0 : Nevron.Chart.NScaleConfigurator
        {
            return configurator.InnerMajorTickStyle;
        }

        [SecuritySafeCritical]
        internal static void ConfigurePalette<T0>(T0 series, bool enabled, short tag, short check) where T0 : Nevron.Chart.NSurfaceSeriesBase
        {
            // Both flags take the same value, so the palette is either automatic and synced with
            // the axis scale, or neither.
            series.SyncPaletteWithAxisScale = enabled;
            series.AutomaticPalette = enabled;
        }

        [SecuritySafeCritical]
        internal static void AttachMouseHandlers<T0, T1>(T0 control, T1 handler, short tag, char check) where T0 : System.Windows.Forms.Control
        {
            // A handler that is not a MouseEventHandler throws InvalidCastException here.
            System.Windows.Forms.MouseEventHandler mouseHandler = (System.Windows.Forms.MouseEventHandler)(object)handler;
            // The same delegate serves both move and down events. Each call adds new
            // subscriptions, so calling this twice on one control runs the handler twice per
            // event.
            control.MouseMove += mouseHandler;
            control.MouseDown += mouseHandler;
        }
    }
}
