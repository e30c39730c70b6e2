/*
 * Fills chartSeries with values derived from a bar series and keeps the range of viewState.Ⴜ in
 * step with the point count. BindBarSerie titles the chart from the strategy's security, clears
 * viewState.Ⴐ and stores the series in viewState.Ⴅ, which INT_Redraw reads. INT_Redraw loads the
 * bar arrays and builds high, low and close fields. From these it derives an iceberg field and
 * then a volatility field, and rebuilds the series point by point, returning early whenever an
 * input is missing or a length disagrees. ApplyBarSerie stores an incoming series in viewState.Ⴄ
 * and posts a window message instead of drawing directly, and contextId is shared by
 * ResetSelection, ApplyBarSerie and OnTickReceived.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Forms;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using PrinoTec.EasyScript;
using galdaLio;
using Resources = IxroLio.Volatility.Resources;

namespace ImpliedVolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChartPanel : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            // RefreshSecurityRows runs before every guard, so it happens even on redraws that plot
            // nothing.
            RefreshSecurityRows();

            // Until BindBarSerie has stored a series, title 1 gets a resource text instead of the
            // security name, and the existing points are left as they are.
            if (null == viewState.Ⴅ)
            {
                ChartStyleHelpers.SetTitleText(viewState.Ⴀ.Titles[1], Resources.CtlRealTimeImpliedVolatility.Ⴗ(2, 1387049744, null, '\u000E'), 'ŏ', 358);
                return;
            }

            // A series whose Ⴓ result is under 30 is not drawn; ApplyBarSerie applies the same
            // call with a lower bound of 3.
            if (Resources.ctlImpliedRealTime.Ⴓ<BarSerieInterface>(viewState.Ⴅ, 344, 359) < 30)
            {
                return;
            }

            // BindBarSerie resets this flag to false; while it is true the redraw is skipped.
            if (viewState.Ⴐ)
            {
                return;
            }

            double[] times = null;
            double[] opens = null;
            double[] highs = null;
            double[] lows = null;
            double[] closes = null;
            double[] volumes = null;
            ChartHelpers.LoadBarArrays<BarSerieInterface>(viewState.Ⴅ, -1, ref times, ref opens, ref highs, ref lows, ref closes, ref volumes, 162, 135);

            var timeField = new TaSdkField(times);
            var highField = new TaSdkField(highs);
            var lowField = new TaSdkField(lows);
            var closeField = new TaSdkField(closes);

            if (null == timeField.Data)
            {
                return;
            }

            // The loop below reads timeField.Data and volatilityField.Data at the same index,
            // bounded by the Ⴀ value of timeField, so this check and the two below end the redraw
            // when the series or a derived field reports a different value, rather than letting
            // the loop index past an array.
            if (Resources.ctlStockVolatility2.Ⴀ<TaSdkField>(timeField, 819, 'ͥ') != Resources.ctlImpliedRealTime.Ⴓ<BarSerieInterface>(viewState.Ⴅ, 884, 843))
            {
                return;
            }

            var icebergField = ChartStyleHelpers.GetIcebergField(highField, lowField, closeField, 'ì', 177) as TaSdkField;
            if (null == icebergField || null == icebergField.Data)
            {
                return;
            }

            if (Resources.ctlStockVolatility2.Ⴀ<TaSdkField>(icebergField, 310, 'Š') != Resources.ctlStockVolatility2.Ⴀ<TaSdkField>(timeField, 925, 'ϋ'))
            {
                return;
            }

            var volatilityField = FrmTriggerLevels.ႭႥ<TaSdkField>(icebergField, 30, 6, 77) as TaSdkField;
            if (null == volatilityField || null == volatilityField.Data)
            {
                return;
            }

            if (Resources.ctlStockVolatility2.Ⴀ<TaSdkField>(volatilityField, 892, '̪') != Resources.ctlStockVolatility2.Ⴀ<TaSdkField>(timeField, 308, 'Ţ'))
            {
                return;
            }

            DateTime lastDate = DateTime.MinValue;

            bool hasValue = false;

            // Updates stay suspended until ResumeUpdates, so clearing and re-adding every point
            // gives one repaint; the series is rebuilt from nothing on each redraw, and no return
            // lies between here and the resume.
            chartSeries.Points.SuspendUpdates();

            chartSeries.Points.Clear();

            for (var index = 0; index < Resources.ctlStockVolatility2.Ⴀ<TaSdkField>(timeField, 1011, 'Υ'); index++)
            {
                // The time values are treated as DateTime ticks, since the DateTime(long)
                // constructor takes ticks.
                var date = new DateTime((long)timeField.Data[index]);

                var value = volatilityField.Data[index];
                var pointIndex = Resources.CtlHistoricalImpliedComparison.ႠႰ<object, DataPointCollection>(
                    chartSeries.Points,
                    (object)date,
                    new object[] { value },
                    'μ',
                    990
                );

                // hasValue is never reset, so once one value is not below double.Epsilon under ႷႣ,
                // every later point only updates lastDate; ႣႰ is applied only to the leading
                // points before it, e.g. values 0, 0, 0.21, 0 give ႣႰ to indexes 0 and 1, while
                // index 3 is skipped.
                if (!(IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ႷႣ(value, 839, 772) < double.Epsilon))
                {
                    hasValue = true;
                }

                if (hasValue)
                {
                    lastDate = date;
                    continue;
                }

                var point = chartSeries.Points[pointIndex];

                if (null != point)
                {
                    ctlVolatilityCone.ႣႰ<DataPoint>(point, true, 736, 711);
                }
            }

            // When the Ⴍ check holds, ten NaN points are appended after lastDate, each at the date
            // Ⴜ returns from the previous one, and ႣႰ is applied to each of them.
            if (IVCompareDataSerializationSupport.Ⴍ(lastDate, DateTime.MinValue, 311, 363))
            {
                for (var padding = 0; padding < 10; padding++)
                {
                    lastDate = Resources.ctlImpliedRealTime.Ⴜ(ref lastDate, 1d, 782, 774);
                    var paddingIndex = Resources.CtlHistoricalImpliedComparison.ႠႰ<object, DataPointCollection>(
                        chartSeries.Points,
                        (object)lastDate,
                        new object[] { double.NaN },
                        'Ɇ',
                        548
                    );

                    var paddingPoint = chartSeries.Points[paddingIndex];

                    if (null != paddingPoint)
                    {
                        ctlVolatilityCone.ႣႰ<DataPoint>(paddingPoint, true, 804, 771);
                    }
                }
            }

            chartSeries.Points.ResumeUpdates();

            // atEnd is measured before Maximum is overwritten, so it tells whether the range ended
            // at the old point count.
            bool atEnd = Math.Abs(SkewnessSettingsForm.GetSliderRange<NRangeSlider>(viewState.Ⴜ, 1018, 994).End - viewState.Ⴜ.Maximum) < double.Epsilon;

            viewState.Ⴜ.Minimum = 0;
            viewState.Ⴜ.Maximum = chartSeries.Points.Count;

            // On the first redraw after loading, the range shows the last 128 points: 300 points
            // give 172 to 300, while 50 points give 0 to 50 because begin is clamped.
            if (isLoaded)
            {
                isLoaded = false;

                var begin = chartSeries.Points.Count - 128;

                if (begin < 0)
                {
                    begin = 0;
                }

                viewState.Ⴜ.Range = new NRange1DD(begin, viewState.Ⴜ.Maximum);
                return;
            }

            // If the range had been moved away from the end it is left untouched; otherwise its
            // begin is kept and its end stretched to the new count, so the newest points stay in
            // view.
            if (!atEnd)
                return;

            var rangeBegin = viewState.Ⴜ.Range.Begin;
            viewState.Ⴜ.Range = new NRange1DD(rangeBegin, viewState.Ⴜ.Maximum);
        }

        private void ResetSelection()
        {
            if (FrmTriggerLevels.Ⴈ(contextId, Guid.Empty, 1015, 1021))
            {
                Resources.CtlRealTimeImpliedVolatility.ႳႳ(contextId, 880, '͋');
            }

            // contextId is cleared whether or not the call above ran.
            contextId = Guid.Empty;
        }

        private void ApplyBarSerie(Guid serieId, BarSerie serie)
        {
            if (Resources.ctlImpliedVolatilityStandard.Ⴀ<Control>(this, 'Ȝ', 569))
            {
                return;
            }

            if (BinarySerializationExtensions.ReadControlState<Control>(this, 758, 704))
            {
                return;
            }

            if (FrmTriggerLevels.Ⴈ(serieId, contextId, 834, 840))
            {
                return;
            }

            if (ChartStyleHelpers.AreGuidsEqual(serieId, Guid.Empty, 446, 412))
            {
                return;
            }

            if (null == chartSeries)
            {
                return;
            }

            // A series whose Ⴓ result is below 3 is ignored and viewState.Ⴄ keeps its previous
            // value.
            if (Resources.ctlImpliedRealTime.Ⴓ<BarSerieInterface>(serie, 875, 852) < 3)
            {
                return;
            }

            viewState.Ⴄ.Value = serie;

            // PostMessage queues message 1025 to this control's window handle and returns at once;
            // its handler runs later on the thread that owns the window.
            beeUI.UIExtensions.PostMessage(HWND, 1025, IntPtr.Zero, IntPtr.Zero);
        }

        private void OnTickReceived(Guid serieId, Tick tick, int count)
        {
            if (Resources.ctlImpliedVolatilityStandard.Ⴀ<Control>(this, 'ĉ', 300))
            {
                return;
            }

            if (BinarySerializationExtensions.ReadControlState<Control>(this, 417, 407))
            {
                return;
            }

            if (FrmTriggerLevels.Ⴈ(serieId, contextId, 508, 502))
                return;
        }

        private void BindBarSerie(BarSerie serie)
        {
            try
            {
                if (Resources.ctlImpliedVolatilityStandard.Ⴀ<Control>(this, '\u0081', 164))
                {
                    return;
                }

                if (BinarySerializationExtensions.ReadControlState<Control>(this, 575, 521))
                {
                    return;
                }

                // Clearing Ⴐ lets INT_Redraw pass its guard on the next redraw.
                viewState.Ⴐ = false;

                ChartStyleHelpers.SetTitleText(
                    viewState.Ⴀ.Titles[1],
                    SkewnessSettingsForm.GetSecurityName<Security>(Resources.ctlStockVolatility2.ႤႷ<StrategyContext>(strategy, 488, 'Ƒ'), 813, 883),
                    '͵',
                    860
                );
                viewState.Ⴀ.Titles[2].Visible = true;

                // A null serie keeps the previous viewState.Ⴅ, although both titles have already
                // been updated.
                if (null == serie)
                {
                    return;
                }

                viewState.Ⴅ = serie as BarSerie;
            }
            catch (Exception exception)
            {
                // Any exception raised while binding is logged here and not passed on to the
                // caller.
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }
    }
}
