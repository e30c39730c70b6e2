/*
 * Handles incoming trade ticks and depth snapshots for the indicator and records them in per-bar
 * concurrent dictionaries. ProcessTick copies a pending tick's rounded price and volume into the
 * symbol's last tick and redraws the chart when its active indicator is enabled. UpdateVolumeLevel
 * resolves the current or previous bar and hands the price, volume and side to ApplyLevelChange,
 * which merges them into that bar's price-level map. ApplyIndicatorSeries stores each depth
 * level's size by price in a bar's value cache, and StartProcessing starts RefreshSeries on the
 * thread pool once bars and a selection exist.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using calneVo;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;

namespace Charting
{
    internal sealed partial class AverageTrueRangeIndicator : ChartIndicator2
    {
        /// <summary>
        /// The state argument is not read; every input comes from _volumeTickLock and the secondary
        /// selection.
        /// </summary>
        private void ProcessTick(object state)
        {
            // Reads the pending tick through _volumeTickLock while storing null in its place; a
            // null result means there is nothing to process this pass.
            var tick = _volumeTickLock.Set(null);
            if (tick == null)
                return;
            // The null-conditional makes a missing GetSecondaryColor() result count as a null
            // selection, so the later unconditional calls are only reached after this comparison
            // with null reports false.
            if (LineOnCloseRenderer.AreSymbolsEqual<SymbolSelection, SymbolSelection>(
                    GetSecondaryColor()?.SymbolSelection, null, 67, '\f'))
                return;

            var lastTick = CursorController.GetTick<SymbolSelection>(GetSecondaryColor().SymbolSelection, 'ɟ', 603);
            if (lastTick == null)
            {
                LogMessage(OnChangeTooltipArgs.DecodeString(8, null, 234846008, null));
                return;
            }

            // Despite its name, this is false only when no infinity or invalid-value check fires
            // and both bid and ask are within double.Epsilon of zero; in that case the tick is
            // logged and dropped.
            var hasPrices =
                OnExceptionEventArgs.IsInfiniteValue(
                    VolumeOverlayExtensions.ReadBidPrice<Tick>(lastTick, 935, 'Ϝ'), 567, 'ɼ') ||
                VolumeOverlayParameters.IsInvalidValue(
                    VolumeOverlayExtensions.ReadBidPrice<Tick>(lastTick, 706, 'ʹ'), 478, 385) ||
                OnExceptionEventArgs.IsInfiniteValue(
                    PriceStyleEnumExtensions.GetTickAskPrice<Tick>(lastTick, 320, 'Ĳ'), 49, 'z') ||
                VolumeOverlayParameters.IsInvalidValue(
                    PriceStyleEnumExtensions.GetTickAskPrice<Tick>(lastTick, 496, 'Ƃ'), 472, 391) ||
                !(MathHelpers.Abs(
                    VolumeOverlayExtensions.ReadBidPrice<Tick>(lastTick, 644, '˿'), 342, 332) < double.Epsilon) ||
                !(MathHelpers.Abs(
                    PriceStyleEnumExtensions.GetTickAskPrice<Tick>(lastTick, 769, 'ͳ'), 579, 601) < double.Epsilon);
            if (!hasPrices)
            {
                LogMessage(DisplayItemState.LookupString(1, null, 371910401));
                return;
            }

            // The trade price is rounded to the symbol's tick size before being stored, so the
            // chart only sees prices on the symbol's grid.
            lastTick.Price = GetSecondaryColor().SymbolSelection.RoundTick(tick.Price);
            lastTick.TradeVolume = tick.TradeVolume;
            // A null Chart or ActiveIndicator compares as not true, so the data is still updated
            // but no redraw is requested.
            var isActive = Chart?.ActiveIndicator?.GetEnabled() == true;
            if (!isActive)
                return;
            Chart.Update();
        }

        /// <summary>
        /// previousBar selects the bar before the current one.
        /// </summary>
        private void UpdateVolumeLevel(double price, double volume, TimeAndSalesDirection direction,
            bool previousBar)
        {
            _settings.Direction = direction;
            // GetZOrder() is treated as a bar count: a result of 5 gives bar index 4, or 3 when
            // previousBar is set.
            var barIndex = GetZOrder();
            if (barIndex < 1)
            {
                LogMessage(PriceStyleParameters.LookupString(251988273, 'ù', 6L, 1));
                return;
            }

            barIndex--;
            if (previousBar)
            {
                barIndex--;
                // With GetZOrder() returning 1 and previousBar set, the index becomes -1, so the
                // update is logged and dropped.
                if (barIndex < 0)
                {
                    LogMessage(OpenPositionSettingsExtensions.DecodeString(8, 7L, 1323761926));
                    return;
                }
            }

            // AddOrUpdate inserts a fresh empty map for a new bar, otherwise passes the stored map
            // to EnsureDictionary; the delegate is cached on DelegateCache so it is built only
            // once.
            var levels = GetLevelsByPrice().AddOrUpdate(barIndex, new ConcurrentDictionary<double, DisplayItemState>(),
                DelegateCache.DictionaryTransform ?? (DelegateCache.DictionaryTransform =
                    new Func<int, ConcurrentDictionary<double, DisplayItemState>,
                        ConcurrentDictionary<double, DisplayItemState>>(DelegateCache.Instance.EnsureDictionary)));
            if (levels == null)
            {
                LogMessage(RealTimeVolumeParameters.LookupString('W', 1536572673, 2));
                return;
            }

            // The level change is applied before the message is built, so logging never delays the
            // data update.
            ApplyLevelChange(levels, price, volume, direction);
            var message = string.Format(OnChangeTimeframeArgs.GetCachedString(2, null, null, 2146730817),
                price.ToString(CandlesFootprintImbalanceAborptionParameters.LookupString(2, null, 1181158808),
                    DrawingTool.GetCulture(462, 437)),
                volume.ToString(CandlesFootprintImbalanceAborptionParameters.LookupString(1, null, 1181158811),
                    DrawingTool.GetCulture(857, 802)),
                direction.ToString());
            LogMessage(message);
        }

        /// <summary>
        /// Builds a new DisplayItemState for the trade side and lets AddOrUpdate insert it for a
        /// new price or merge it into the existing one through the side's delegate.
        /// </summary>
        private static void ApplyLevelChange(ConcurrentDictionary<double, DisplayItemState> levels,
            double price, double volume, TimeAndSalesDirection direction)
        {
            var holder = new LevelHolder();
            holder.Delta = volume;
            if (levels == null)
                return;

            holder.State = new DisplayItemState();
            var advance = new DashAdvanceState();
            advance.Segment = holder;
            switch (direction)
            {
                case TimeAndSalesDirection.UNDEFINED:
                    // An undefined side splits the volume across both bounds: Count takes the
                    // rounded half and Amount the remainder, so if 7 * 0.5 rounds to 4, LowerBound
                    // becomes 4 and UpperBound 3.
                    advance.Count = (int)OhlcSeriesPainter.RoundValue(advance.Segment.Delta * 0.5, 'ŷ', 288);
                    advance.Amount = advance.Segment.Delta - advance.Count;
                    advance.Segment.State.LowerBound = advance.Count;
                    advance.Segment.State.UpperBound = advance.Amount;
                    advance.Segment.State.SpanLength = 1;
                    advance.Segment.State.StartIndex = 1;
                    levels.AddOrUpdate(price, advance.Segment.State,
                        new Func<double, DisplayItemState, DisplayItemState>(advance.Advance));
                    break;
                // A buy puts the whole volume on UpperBound and sets StartIndex.
                case TimeAndSalesDirection.BUY:
                    advance.Segment.State.UpperBound = advance.Segment.Delta;
                    advance.Segment.State.StartIndex = 1;
                    levels.AddOrUpdate(price, advance.Segment.State,
                        new Func<double, DisplayItemState, DisplayItemState>(advance.Segment.ApplyDelta));
                    break;
                // A sell puts the whole volume on LowerBound and sets SpanLength.
                case TimeAndSalesDirection.SELL:
                    advance.Segment.State.LowerBound = advance.Segment.Delta;
                    advance.Segment.State.SpanLength = 1;
                    levels.AddOrUpdate(price, advance.Segment.State,
                        new Func<double, DisplayItemState, DisplayItemState>(advance.Segment.ApplyVolumeDelta));
                    // Any other direction value stores nothing.
                    break;
            }
        }

        /// <summary>
        /// A negative barIndex, the default, means the last bar.
        /// </summary>
        private void ApplyIndicatorSeries(SeriesBuffer buffer, int barIndex = -1)
        {
            if (buffer == null)
                return;

            if (barIndex < 0)
            {
                var bars = GetLineWidth();
                // With no bar series the count is taken as 0, giving -1, so the check below
                // returns without touching any state.
                barIndex = (bars == null
                    ? 0
                    : OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(bars, '͡', 872)) - 1;
            }

            if (barIndex < 0)
                return;

            // Gets or creates the bar's ChartSeriesState; the value cache must exist before any
            // level can be stored.
            var state = GetSeriesByIndex().AddOrUpdate(barIndex, new ChartSeriesState(),
                DelegateCache.SeriesTransform ?? (DelegateCache.SeriesTransform =
                    new Func<int, ChartSeriesState, ChartSeriesState>(DelegateCache.Instance.EnsureSeries)));
            if (state == null || state.GetValueCache() == null)
                return;

            var entries = buffer.GetEntries();
            var snapshot = buffer.GetSnapshot();

            // Entries are merged before the snapshot, so when both contain a price the snapshot's
            // size is the one merged second.
            if (entries is DepthLevel[] offers && offers.Length != 0)
            {
                for (var i = 0; i < offers.Length; i++)
                {
                    var forwarder = new ScaleValueForwarder();
                    forwarder.Series = offers[i];
                    if (forwarder.Series == null ||
                        !StockChartDX.Resources.Cursors.IsValidPriceValue(forwarder.Series.Price, '˰', 754))
                        continue;
                    // Level 0 is the top of the book; its price becomes the state's last value.
                    if (forwarder.Series.Level == 0)
                        state.SetLastValue(forwarder.Series.Price);
                    // A price seen for the first time stores its size; an existing price is
                    // combined through ForwardValue.
                    state.GetValueCache().AddOrUpdate(forwarder.Series.Price, forwarder.Series.Size,
                        new Func<double, double, double>(forwarder.ForwardValue));
                }
            }

            if (snapshot is DepthLevel[] bids && bids.Length != 0)
            {
                for (var i = 0; i < bids.Length; i++)
                {
                    var reader = new ScaleValueReader();
                    reader.Series = bids[i];
                    if (reader.Series == null ||
                        !StockChartDX.Resources.Cursors.IsValidPriceValue(reader.Series.Price, 'ũ', 363))
                        continue;
                    // The snapshot's level-0 price is recorded separately through SetStateLevel.
                    if (reader.Series.Level == 0)
                        state.SetStateLevel(reader.Series.Price);
                    state.GetValueCache().AddOrUpdate(reader.Series.Price, reader.Series.Size,
                        new Func<double, double, double>(reader.ReadValue));
                }
            }
        }

        private void LogMessage(string message)
        {
        }

        /// <summary>
        /// Needs at least one bar and a selection whose comparison with null reports false before
        /// any refresh is started.
        /// </summary>
        private void StartProcessing()
        {
            if (GetLineWidth() == null ||
                OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(GetLineWidth(), 'ǵ', 508) < 1)
                return;
            if (ChartFontSerializationSupport.AreSelectionsEqual<ChartSelection, ChartSelection>(
                    GetSecondaryColor(), null, 607, 530))
                return;

            // The task is not awaited, so StartProcessing returns while RefreshSeries may still be
            // running on a pool thread.
            Task.Run(new Action(RefreshSeries));
        }
    }
}
