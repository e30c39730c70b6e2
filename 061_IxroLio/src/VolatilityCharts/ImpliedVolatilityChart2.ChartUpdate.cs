/*
 * Loads a saved snapshot into the chart's third and fourth series and sets the spot label and
 * status text from it. It also captures all four series and the current expiry selection into a
 * TStrikeSkewChartData, and queues such data to be applied later. Refresh requests run
 * UpdateChart, while load requests go to RebuildVolatilityPoints. ApplyChartData sets the expiry
 * selection at once but only adds the series update to viewState.PendingActions. Series are found
 * by position 0 to 3, so the chart must hold at least four series.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.CompilerServices;

using IxroLio.UI;

using IxroLio.Volatility.Classes;
using DataFeed;


namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl
    {
        public void UpdateChart()
        {
            var _settings = IxroLio.Volatility.Controls.VolatilityViewSettings.ShowOpenDialog<string, string, string>(
                IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604672740),
                Global.skewnessFolder,
                IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673244), 'Ź', 382);
            // A null or empty result, or one that is not a string, ends the update and leaves the
            // chart unchanged.
            if (string.IsNullOrEmpty(_settings as string))
                return;

            var _dynSettings = ChartSnapshot.Load(_settings as string);
            if (_dynSettings == null)
                return;

            // Both series must be present, so a snapshot holding only one of them leaves the chart
            // untouched.
            if (_dynSettings.GetPrimarySeries() == null || _dynSettings.GetSecondarySeries() == null)
                return;
            
            var _dynCallRealtimeSeries = (chart as Chart).Series[2] as Series;
            

            var _dynPutRealtimeSeries = (chart as Chart).Series[3] as Series;
            

            if (_dynCallRealtimeSeries == null || _dynPutRealtimeSeries == null)
                return;

            (_dynCallRealtimeSeries as Series).Points.SuspendUpdates();
            (_dynPutRealtimeSeries as Series).Points.SuspendUpdates();

            (_dynCallRealtimeSeries as Series).Points.Clear();
            (_dynPutRealtimeSeries as Series).Points.Clear();

            // Each key and value pair becomes an X/Y point, added in the order the series
            // enumerates.
            foreach (var _strikeValue in _dynSettings.GetPrimarySeries())
                (_dynCallRealtimeSeries as Series).Points.AddXY(_strikeValue.Key, _strikeValue.Value);

            foreach (var _strikeValue in _dynSettings.GetSecondarySeries())
                (_dynPutRealtimeSeries as Series).Points.AddXY(_strikeValue.Key, _strikeValue.Value);

            (_dynCallRealtimeSeries as Series).LegendText =
                IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604672758);

            (_dynPutRealtimeSeries as Series).LegendText =
                IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762091, 5, 11);

            (_dynCallRealtimeSeries as Series).Points.ResumeUpdates();
            (_dynPutRealtimeSeries as Series).Points.ResumeUpdates();

            // The loaded level and timestamp are kept in viewState because OnMenuOpening and
            // BuildChartData read them later.
            viewState.MaxValue = _dynSettings.GetLevel();
            viewState.ExpiryDate = _dynSettings.GetTimestamp();

            // For a NaN or infinite level, the label shows fixed text in the line colour instead
            // of a number.
            if (double.IsNaN(viewState.MaxValue) || double.IsInfinity(viewState.MaxValue))
            {
                viewState.SpotLabel.Text = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762103, 4, 11);
                viewState.SpotLabel.ForeColor = viewState.LineColor;
            }
            else
            {
                viewState.SpotLabel.Text = viewState.MaxValue.ToString(
                    IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762108, 0, 9), SnapshotCache.GetCulture('Ί', 922));
                // Zero counts as down: only a positive level gets upColor.
                viewState.SpotLabel.ForeColor = viewState.MaxValue > 0 ? upColor : downColor;
            }

            statusLabel.Text = viewState.ExpiryDate
                .ToString(IxroLio.Volatility.Properties.Resources.LookupString(1, null, 684263576, typeof(StringTableAnchor)));
        }
        
        private void OnMenuOpening(object sender, CancelEventArgs e)
        {
            // The item is enabled only while MaxValue is finite, which is the same test
            // UpdateChart uses for the label.
            contextMenuItem.Enabled = !double.IsNaN(viewState.MaxValue) 
                && !double.IsInfinity(viewState.MaxValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnLoadRequested(object sender, EventArgs e) => RebuildVolatilityPoints();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnRefreshRequested(object sender, EventArgs e) => UpdateChart();

        /// <summary>
        /// Returns null if any of the four series is null or no expiry selection is set. Otherwise
        /// the trading class and expiry come from the selection, and the mark time and skewness
        /// come from the last values UpdateChart stored.
        /// </summary>
        internal TStrikeSkewChartData BuildChartData()
        {
            Series _dynCallDataSeries = (chart as Chart).Series[0] as Series;
            Series _dynPutDataSeries = (chart as Chart).Series[1] as Series;
            Series _dynCallRealtimeSeries = (chart as Chart).Series[2] as Series;
            Series _dynPutRealtimeSeries = (chart as Chart).Series[3] as Series;

            if (_dynCallRealtimeSeries == null || _dynPutRealtimeSeries == null
                || _dynCallDataSeries == null || _dynPutDataSeries == null)
                return null;

            if (viewState.ExpirySelection == null)
                return null;

            TStrikeSkewChartData _ts = new TStrikeSkewChartData();
            
            _ts.TradingClass = viewState.ExpirySelection.TradingClass;
            _ts.Expiry = viewState.ExpirySelection.Expiry;

            _ts.MarkDateTime = viewState.ExpiryDate;
            _ts.MarkedSkewness = viewState.MaxValue;

            // CopyPoints fills each dictionary of the new object from one series. Series 2 and 3
            // go to CallData and PutData, and series 0 and 1 go to CallRealtimeData and
            // PutRealtimeData.
            Action<Series, SortedDictionary<double, double>> _drStdPointsAdding = SeriesHandlers.Instance.CopyPoints;
            _drStdPointsAdding(_dynCallRealtimeSeries, _ts.CallData);
            _drStdPointsAdding(_dynPutRealtimeSeries, _ts.PutData);
            _drStdPointsAdding(_dynCallDataSeries, _ts.CallRealtimeData);
            _drStdPointsAdding(_dynPutDataSeries, _ts.PutRealtimeData);
            
            return _ts;
        }

        internal void ApplyChartData(TStrikeSkewChartData data)
        {
            var _context = new ApplyContext();
            _context.SkewData = data;
            _context.Owner = this;

            // Null data returns before any view state changes, so the current selection and
            // pending actions stay as they were.
            if (_context.SkewData == null)
                return;

            viewState.ExpirySelection = new OptionChainTradingClassExpirySelection(_context.SkewData.TradingClass, _context.SkewData.Expiry);

            // The action is bound to this context, so UpdateSeries later sees the data passed in
            // this call. Each call adds one more action to the list.
            var _on_apply = new Action(_context.UpdateSeries);
            viewState.PendingActions.Add(_on_apply);
        }
    }
}
