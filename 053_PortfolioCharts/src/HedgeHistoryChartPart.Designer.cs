using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.UI;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Portfolio;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class HedgeHistoryChartPart : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            if (chartControls.Portfolio == null)
            {
                return;
            }
            if (chartControls.Portfolio.HedgeHistoryData == null)
            {
                return;
            }
            if (chartControls.Periodicity == null)
            {
                return;
            }
            Stopwatch stopwatch = new Stopwatch();
            try
            {
                stopwatch.Restart();
                ApplyValueColor(statusLabel, PortfolioViewSettingsPanel.GetDeltaPercent(chartControls.Portfolio, 296, 279));
                ApplyValueColor(chartControls.NoteLabel, ValuePickerForm.ReadPortfolioMetric(chartControls.Portfolio, '±', 213));
                ApplyValueColor(statusLabel2, PortfolioSettingsForm.GetHedgeDelta(chartControls.Portfolio, 'Ϳ', 832));
                ClearSeriesPoints();
                string periodicityText = (string)AlignmentHelper.ႠႰ(typeof(CsvImport.ႠႠႼ), 14L, 5, 785070431);
                if (chartControls.Periodicity != null)
                {
                    periodicityText = chartControls.Periodicity.ToString();
                }
                chart.Titles[2].Text = ExecutionHelper.FormatText<object, string>(PortfolioChartControl2.DecodeString(1773931779, 5, '\r', null), periodicityText, '̫', '̀');
                var history = LoadHedgeHistory() as ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData>;
                if (history == null || history.Count < 2)
                {
                    chart.Titles[1].Text = SecurityBuilder.BuildLookupText(998338204, 0, 11);
                    chart.Titles[1].Visible = true;
                    return;
                }
                chart.Titles[1].Text = BloombergImportApplier.ResolveName(chartControls.Portfolio, 'ʪ', 702);
                chart.Titles[1].Visible = true;
                int num = 0;
                foreach (var keyValuePair in history.OrderBy(entry => entry.Key))
                {
                    if (keyValuePair.Value == null)
                    {
                        continue;
                    }
                    var text = keyValuePair.Key.ToString(chartControls.Symbol);
                    FormatSeriesPoint(chartControls.PriceSeries, num, text, ctlPortfolio.ႷႠ(keyValuePair.Value, 553, 518));
                    FormatSeriesPoint(chartControls.VolumeSeries, num, text, SeriesAccessor.GetNonHedgeUnRealized(keyValuePair.Value, 'Ƒ', 'Ǚ'));
                    FormatSeriesPoint(chartControls.MovingAverageSeries, num, text, PayloadAttribute.GetNonHedgeAtNow(keyValuePair.Value, 787, '\u036B'));
                    FormatSeriesPoint(primarySeries, num, text, ctlPortfolio.ႷႠ(keyValuePair.Value, 573, 525));
                    FormatSeriesPoint(chartControls.BenchmarkSeries, num, text, PortfolioSettingsPanel3.GetHedgeUnrealized(keyValuePair.Value, 187, 182));
                    FormatSeriesPoint(secondarySeries, num, text, ctlSimulationSummary.GetHedgeAtNow(keyValuePair.Value, 'Û', '\u008F'));
                    num++;
                }
                int paddingCount = (int)GridAccessor.RoundValue(1d * num * 20d / (1d * MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME), 767, 667);
                paddingCount = Math.Max(paddingCount, 1);
                for (int i = 0; i < paddingCount; i++)
                {
                    FormatSeriesPoint(chartControls.PriceSeries, num, ctlPortfolio.DecodeString(1494299973, null, 'ý', 1), double.NaN);
                    FormatSeriesPoint(chartControls.VolumeSeries, num, ctlPortfolio.DecodeString(1494299973, null, 'æ', 1), double.NaN);
                    FormatSeriesPoint(chartControls.MovingAverageSeries, num, ctlPortfolio.DecodeString(1494299975, null, '\u0006', 3), double.NaN);
                    FormatSeriesPoint(primarySeries, num, ctlPortfolio.DecodeString(1494299969, null, 'Û', 5), double.NaN);
                    FormatSeriesPoint(chartControls.BenchmarkSeries, num, ctlPortfolio.DecodeString(1494299973, null, '\u0080', 1), double.NaN);
                    FormatSeriesPoint(secondarySeries, num, ctlPortfolio.DecodeString(1494299968, null, '\u008A', 4), double.NaN);
                    num++;
                }
                RefreshChartScale();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFZenvirel.Error(ex);
            }
            finally
            {
                ResumeSeriesUpdates();
                stopwatch.Stop();
                if (!(Math.Abs(DefaultRatio) < double.Epsilon))
                {
                    DefaultRatio = calneVo.Extensions.XAverage(DefaultRatio, (double)stopwatch.ElapsedMilliseconds, 50);
                }
                else
                {
                    DefaultRatio = stopwatch.ElapsedMilliseconds;
                }
            }
        }

        private void SetPeriodicity(PeriodicityPair j)
        {
            if (j == null)
            {
                return;
            }
            chartControls.Periodicity = j;
            m_fullRedrawRequired = true;
            if (j.Periodicity == DataFeed.Periodicity.Daily ||
                j.Periodicity == DataFeed.Periodicity.Weekly ||
                j.Periodicity == DataFeed.Periodicity.Monthly)
            {
                chartControls.Symbol = BloombergRateRow.DecodeString(1526011340, null, 4, typeof(AlertsPartControl.AlertGridPanel.ItemHolder13)) as string;
            }
            else
            {
                chartControls.Symbol = PortfolioChartControl2.DecodeString(1773931893, 2, 'X', null) as string;
            }
            FullRedraw();
        }

        private void ClearSeriesPoints()
        {
            var enumerator = chart.Series.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var obj = enumerator.Current;
                    if (obj != null)
                    {
                        ((Series)obj).Points.SuspendUpdates();
                        ((Series)obj).Points.Clear();
                    }
                }
            }
            finally
            {
                (enumerator as IDisposable)?.Dispose();
            }
        }

        private void ResumeSeriesUpdates()
        {
            var enumerator = chart.Series.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var obj = enumerator.Current;
                    if (obj != null)
                    {
                        ((Series)obj).Points.ResumeUpdates();
                    }
                }
            }
            finally
            {
                (enumerator as IDisposable)?.Dispose();
            }
        }
    }
}
