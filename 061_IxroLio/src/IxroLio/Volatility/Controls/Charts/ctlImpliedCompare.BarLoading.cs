/*
 * Loads bar history for a symbol on a background task and hands the resulting series to a
 * callback, and builds comparison points by pairing the owner's bars with a second bar set that
 * share the same date value. LoadBarSeriesAsync configures a HistoryLoader from the control's
 * periodicity and bar count, then runs its LoadHistory on the thread pool.
 * ImpliedDataBuilder.BuildEntries fills Entries, and OnTaskCompleted then publishes them to the
 * owner and posts a window message. ChartControls gathers the chart series, last-value markers,
 * strip lines and labels into one value.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Tools;
using IxroLio.Volatility.Forms;
using IxroLio.Volatility.Resources;
using PrinoTec.EasyScript;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlImpliedCompare : UserControl
    {
        /// <summary>
        /// Reports through OnEnd, so a caller that passes no callback gets no work done at all.
        /// </summary>
        public async Task LoadBarSeriesAsync(SymbolSelection symSelection, Action<BarSerie> OnEnd)
        {
            HistoryLoader loader = new HistoryLoader();

            if (OnEnd == null)
                return;

            // The callback always receives null first, which clears any earlier result; when the
            // symbol, periodicity or data feed is missing, that null is the only call it gets.
            OnEnd.Invoke(null);

            if (symSelection == null)
                return;

            if (this.periodicity == null)
                return;

            loader.loadedSeries = null;
            loader.dataFeed = StringTable.GetDataFeed(symSelection, 252, 189);

            if (loader.dataFeed == null)
                return;

            loader.chartSelection = new DataFeed.ChartSelection()
            {
                SymbolSelection = symSelection,
                BarsCount = this.barCount,
                Interval = CtlRealTimeImpliedVolatility.GetInterval(this.periodicity, 63, '\u001C'),
                Periodicity = ChartPartControl.GetPeriodicity(this.periodicity, 756, 697)
            };

            // LoadHistory runs on the thread pool. The await resumes on the caller's
            // synchronization context, so OnEnd runs on the UI thread when this is called from it.
            await Task.Run(new Action(loader.LoadHistory));

            OnEnd.Invoke(loader.loadedSeries);
        }

        internal sealed partial class ImpliedDataBuilder
        {
            /// <summary>
            /// Fills Entries only when every array matches its source's bar count; on any mismatch
            /// or null it returns without adding anything.
            /// </summary>
            internal void BuildEntries()
            {
                double[] dates = null, open = null, high = null, low = null, close = null;
                double[] volume = null;
                IxroLio.Volatility.Resources.CtlSkewness.LoadBarArrays(this.Owner.barSeries, -1, ref dates, ref open, ref high, ref low, ref close, ref volume, 'κ', 930);

                double[] compareDates = null, compareOpen = null, compareHigh = null, compareLow = null, compareClose = null;
                double[] compareVolume = null;
                IxroLio.Volatility.Resources.CtlSkewness.LoadBarArrays(this.Owner.chartState.BarData, -1, ref compareDates, ref compareOpen, ref compareHigh, ref compareLow, ref compareClose, ref compareVolume, 'Â', 218);

                TaSdkField dateField = new TaSdkField(dates);
                TaSdkField compareDateField = new TaSdkField(compareDates);
                TaSdkField highField = new TaSdkField(high);
                TaSdkField compareHighField = new TaSdkField(compareHigh);
                TaSdkField lowField = new TaSdkField(low);
                TaSdkField compareLowField = new TaSdkField(compareLow);
                TaSdkField closeField = new TaSdkField(close);
                TaSdkField compareCloseField = new TaSdkField(compareClose);

                // The primary arrays must line up one-to-one with barSeries, and the compare
                // arrays with chartState.BarData, because one index is used across dates, closes
                // and computed values.
                if (dateField.Data == null || dateField.DataLength != this.Owner.barSeries.Count)
                    return;

                if (closeField.Data == null || closeField.DataLength != this.Owner.barSeries.Count)
                    return;

                if (compareDateField.Data == null || compareDateField.DataLength != this.Owner.chartState.BarData.Count)
                    return;

                if (compareCloseField == null || compareCloseField.Data == null || compareCloseField.DataLength != this.Owner.chartState.BarData.Count)
                    return;

                TaSdkField primaryValues = ChartPartControl.ComputeIcebergIndex(highField, lowField, closeField, 'ƃ', 471);
                TaSdkField compareValues = ChartPartControl.ComputeIcebergIndex(compareHighField, compareLowField, compareCloseField, 'ʦ', 754);

                // The computed index series must keep the full length so that
                // primaryValues.Data[index] and compareValues.Data[compareIndex] stay aligned with
                // the date arrays.
                if (primaryValues == null || primaryValues.Data == null || primaryValues.DataLength != this.Owner.barSeries.Count)
                    return;

                if (compareValues == null || compareValues.Data == null || compareValues.DataLength != this.Owner.chartState.BarData.Count)
                    return;

                // Pairing uses exact double equality on dates, so a bar is kept only when both
                // sets hold the same date value.
                List<double> compareDateList = new List<double>(compareDateField.Data);

                for (int index = 0; index < dateField.DataLength; index++)
                {
                    double date = dateField.Data[index];
                    // IndexOf is a linear scan that returns the first match, so a duplicate
                    // compare date pairs with its earliest bar. For example, primary dates {d1,
                    // d2, d3} against compare dates {d2, d3} give two points, for d2 and d3.
                    int compareIndex = compareDateList.IndexOf(date);

                    if (compareIndex < 0)
                        continue;

                    ImpliedPoint point = new ImpliedPoint();
                    // The date value is read as DateTime ticks.
                    point.Timestamp = new DateTime((long)date);
                    point.Amount = closeField.Data[index];
                    // Bid holds the compare close, and Ask and Mid hold the primary and compare
                    // index values, not quotes.
                    point.Bid = compareCloseField.Data[compareIndex];
                    point.Ask = primaryValues.Data[index];
                    point.Mid = compareValues.Data[compareIndex];

                    this.Entries.Add(point);
                }
            }

            /// <summary>
            /// Continuation for the build task. It stops if the owner was disposed meanwhile, since
            /// the owner's handle and items would no longer be usable.
            /// </summary>
            internal void OnTaskCompleted(Task task)
            {
                if (this.Owner.IsDisposed)
                    return;

                // Entries are stored before the message is posted, so whatever handles message
                // 1027 can already read them from SafeItems.
                this.Owner.SafeItems.Value = this.Entries;

                UIExtensions.PostMessage(this.Owner.windowHandle, 1027u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Groups every series, strip line, marker and label used by the chart so they can be
        /// passed around as one value; being a struct, copies share the referenced controls but not
        /// the fields themselves.
        /// </summary>
        internal struct ChartControls
        {
            internal Control Host;
            internal Series ImpliedSeries;
            internal Series HistoricalSeries;
            internal Series UpperBandSeries;
            internal Series LowerBandSeries;
            internal Series AverageSeries;
            internal Series SpreadSeries;
            internal Series ReferenceSeries;
            internal StripLine UpperStripLine;
            internal StripLine LowerStripLine;
            internal Color ChartColor;
            internal int DecimalPlaces;
            internal LastValueMarker ImpliedMarker;
            internal LastValueMarker HistoricalMarker;
            internal LastValueMarker UpperMarker;
            internal LastValueMarker LowerMarker;
            internal LastValueMarker AverageMarker;
            internal LastValueMarker SpreadMarker;
            internal LastValueMarker ReferenceMarker;
            internal StockVolatilityReference VolatilityReference;
            internal IContainer components;
            internal Timer refreshTimer;
            internal Label ImpliedLabel;
            internal Label HistoricalLabel;
            internal Label UpperLabel;
            internal Label LowerLabel;
            internal Label SpreadLabel;
            internal Label AverageLabel;
            internal Label ReferenceLabel;
            internal Label TitleLabel;
            internal Label DateLabel;
            internal Label ValueLabel;
            internal Label ChangeLabel;
            internal Label RangeLabel;
            internal Label NoteLabel;
            internal Label FooterLabel;
            internal PanelEx HeaderPanel;
        }
    }
}
