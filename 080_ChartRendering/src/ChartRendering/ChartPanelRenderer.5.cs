/*
 * Builds per-bar price-level data for a chart panel from two inputs: depth arrays from a
 * SharedBuffer, and the host's trade list. PopulateBars folds the depth arrays into a price-keyed
 * volume cache held by one bar's ScoreTracker. ProcessSeriesEntries matches trades to
 * primary-series bars by timestamp and passes each one to UpdateSeriesEntry, which records its
 * size on a PriceLevel in that bar's price map. Both bar-keyed stores, from InitializeDefaults and
 * GetContext, are changed through ConcurrentDictionary.AddOrUpdate, so an existing entry goes
 * through a merge delegate instead of being overwritten. StartBackgroundRefresh queues Refresh as
 * a task once the primary series has bars.
 */
namespace ChartRendering
{
    internal sealed partial class ChartPanelRenderer : DrawingObject2
    {
        /// <summary>
        /// Records one trade of size e at price c in the map a, placing the size on the upper side,
        /// the lower side or both, depending on direction f. A null map is ignored.
        /// </summary>
        private static void UpdateSeriesEntry(System.Collections.Concurrent.ConcurrentDictionary<double, ChartPanelRenderer.PriceLevel> a, double c, double e, calneVo.TimeAndSalesDirection f)
        {
            object g;
            object m;
            if (a == null)
                return;
            g = new ChartPanelRenderer.LevelAccumulator { Amount = e };
            (g as ChartPanelRenderer.LevelAccumulator).Levels = new ChartPanelRenderer.PriceLevel();
            m = new ChartPanelRenderer.BuildState { Accumulator = g as ChartPanelRenderer.LevelAccumulator };
            // Direction values other than the three handled cases leave the map unchanged.
            switch (f)
            {
                // Up splits the amount between both sides: Increment is half the amount, rounded
                // and cast to int, and Size is the rest, so the two always add up to Amount. For
                // example, 10 gives 5 on the upper side and 5 on the lower side. It is the only
                // case that also sets StyleCode.
                case calneVo.TimeAndSalesDirection.Up:
                    (m as ChartPanelRenderer.BuildState).Increment = (int)MathHelpers.Round((m as ChartPanelRenderer.BuildState).Accumulator.Amount * 0.5, 670, 732);
                    (m as ChartPanelRenderer.BuildState).Size = (m as ChartPanelRenderer.BuildState).Accumulator.Amount - (m as ChartPanelRenderer.BuildState).Increment;
                    (m as ChartPanelRenderer.BuildState).Accumulator.Levels.Upper((m as ChartPanelRenderer.BuildState).Increment);
                    (m as ChartPanelRenderer.BuildState).Accumulator.Levels.Lower((m as ChartPanelRenderer.BuildState).Size);
                    (m as ChartPanelRenderer.BuildState).Accumulator.Levels.StyleCode(1);
                    (m as ChartPanelRenderer.BuildState).Accumulator.Levels.Level(1);
                    // A new price inserts this PriceLevel as is. For a price already present,
                    // UpdateSeriesEntry.UpdateLevel gets the stored level and its return value
                    // replaces it. Under contention, ConcurrentDictionary may call that delegate
                    // more than once.
                    a.AddOrUpdate(c, ((ChartPanelRenderer.BuildState)m).Accumulator.Levels, new System.Func<double, ChartPanelRenderer.PriceLevel, ChartPanelRenderer.PriceLevel>((m as ChartPanelRenderer.BuildState).UpdateLevel));
                    break;
                // Down puts the whole amount on the lower side and merges it through AddToLevel.
                case calneVo.TimeAndSalesDirection.Down:
                    (m as ChartPanelRenderer.BuildState).Accumulator.Levels.Lower((m as ChartPanelRenderer.BuildState).Accumulator.Amount);
                    (m as ChartPanelRenderer.BuildState).Accumulator.Levels.Level(1);
                    a.AddOrUpdate(c, ((ChartPanelRenderer.BuildState)m).Accumulator.Levels, new System.Func<double, ChartPanelRenderer.PriceLevel, ChartPanelRenderer.PriceLevel>(((ChartPanelRenderer.BuildState)m).Accumulator.AddToLevel));
                    break;
                // Unknown puts the whole amount on the upper side, sets no Level, and merges it
                // through AddVolumeToLevel.
                case calneVo.TimeAndSalesDirection.Unknown:
                    (m as ChartPanelRenderer.BuildState).Accumulator.Levels.Upper((m as ChartPanelRenderer.BuildState).Accumulator.Amount);
                    a.AddOrUpdate(c, (m as ChartPanelRenderer.BuildState).Accumulator.Levels, new System.Func<double, ChartPanelRenderer.PriceLevel, ChartPanelRenderer.PriceLevel>((m as ChartPanelRenderer.BuildState).Accumulator.AddVolumeToLevel));
                    break;
            }
        }
        /// <summary>
        /// Merges depth volume from buffer a into the cache of bar c. The default of -1 selects the
        /// last bar of the primary series.
        /// </summary>
        private void PopulateBars(SharedBuffer a, int c = -1)
        {
            if (a == null)
                return;
            if (c < 0)
                c = (PrimarySeries() != null ? LineSegment.GetBarCount<DataFeed.BarSerieInterface>(PrimarySeries(), 'ǃ', 'Ɛ') : 0) - 1;
            if (c < 0)
                return;
            // Gets the ScoreTracker for bar c, creating one if it is missing. An existing tracker
            // goes through PassThrough, whose delegate is built on first use and kept in a static
            // field.
            object e = InitializeDefaults().AddOrUpdate(c, new ScoreTracker(), ChartPanelRenderer.DelegateCache.ItemTransform ?? (ChartPanelRenderer.DelegateCache.ItemTransform = new System.Func<int, ScoreTracker, ScoreTracker>(ChartPanelRenderer.DelegateCache.Instance.PassThrough)));
            if ((ScoreTracker)e == null) return;
            System.Collections.Concurrent.ConcurrentDictionary<double, double> m = ((ScoreTracker)e).GetCache();
            // Nothing is merged if the tracker has no cache.
            if (m == null) return;
            object f = a.GetSecondaryItems();
            object g = a.GetPrimaryItems();
            // Both loops write into the same cache keyed by price, so volume at one price from
            // both arrays is combined by the merge delegates.
            if ((DepthLevel[])f != null && ((DepthLevel[])f).Length != 0)
            {
                DepthLevel[] o = f as DepthLevel[];
                for (int p = 0; p < o.Length; p++)
                {
                    object v = new ChartPanelRenderer.BarState { Source = ((object)o as DepthLevel[])[p] };
                    if (((ChartPanelRenderer.BarState)v).Source == null)
                        continue;
                    // Entries whose price fails IsValidPriceValue add nothing.
                    if (PointAndFigureRenderer.IsValidPriceValue((v as ChartPanelRenderer.BarState).Source.Price, 422, 507))
                    {
                        // An entry with Sequence 0 also sets the tracker's score; in the primary
                        // loop, it sets the last value instead.
                        if (((ChartPanelRenderer.BarState)v).Source.Sequence == 0)
                            ((ScoreTracker)e).SetScore((v as ChartPanelRenderer.BarState).Source.Price);
                        ((ScoreTracker)e).GetCache().AddOrUpdate((v as ChartPanelRenderer.BarState).Source.Price, ((ChartPanelRenderer.BarState)v).Source.Volume, new System.Func<double, double, double>(((ChartPanelRenderer.BarState)v).GetValue));
                    }
                }
            }
            // The primary items are tested with is, so a result that is not a DepthLevel array is
            // skipped.
            if (g is DepthLevel[] && (g as DepthLevel[]).Length != 0)
            {
                DepthLevel[] o = g as DepthLevel[];
                for (int p = 0; p < o.Length; p++)
                {
                    object v = new ChartPanelRenderer.TradeState { Reader = ((DepthLevel[])(object)o)[p] };
                    if (((ChartPanelRenderer.TradeState)v).Reader == null)
                        continue;
                    if (PointAndFigureRenderer.IsValidPriceValue((v as ChartPanelRenderer.TradeState).Reader.Price, 48, 109))
                    {
                        if ((v as ChartPanelRenderer.TradeState).Reader.Sequence == 0)
                            ((ScoreTracker)e).SetLastValue((v as ChartPanelRenderer.TradeState).Reader.Price);
                        (e as ScoreTracker).GetCache().AddOrUpdate((v as ChartPanelRenderer.TradeState).Reader.Price, ((ChartPanelRenderer.TradeState)v).Reader.Volume, new System.Func<double, double, double>(((ChartPanelRenderer.TradeState)v).ReadValue));
                    }
                }
            }
        }
        private void ReportStatus(string a)
        {
        }
        private void StartBackgroundRefresh()
        {
            // Runs only when the primary series has at least one bar and AreSelectionsEqual
            // reports the selection as different from null.
            if (PrimarySeries() != null && LineSegment.GetBarCount<DataFeed.BarSerieInterface>(PrimarySeries(), '\u0003', 'P') >= 1)
                if (!ChartHelpers.AreSelectionsEqual<DataFeed.ChartSelection, DataFeed.ChartSelection>(Selection(), null, 425, 396))
                {
                    // StartNew schedules Refresh as a task, so this method returns without waiting
                    // for it.
                    StockChartDX.OnChangeBarsCountArgs.GetTaskFactory(566, 'ɵ').StartNew(new System.Action(Refresh));
                    return;
                }
        }
        /// <summary>
        /// Assigns each trade from the host to a primary-series bar and adds it to that bar's price
        /// map.
        /// </summary>
        private void ProcessSeriesEntries()
        {
            object a = ((DataFeed.BarSerieInterface)PrimarySeries()).GetDateAsList(-1);
            if (a is System.Collections.Generic.List<System.DateTime> && ((System.Collections.Generic.List<System.DateTime>)a).Count >= 1)
            {
                // c is the current time. e and f are the dates at the first and last index of the
                // list, and they bound which trades are kept.
                System.DateTime c = StockChartDX.RealTimeVolumeParameters.GetCurrentTime(231, 226),
                    e = (a as System.Collections.Generic.List<System.DateTime>)[0],
                    f = ((System.Collections.Generic.List<System.DateTime>)a)[((System.Collections.Generic.List<System.DateTime>)a).Count - 1];
                int g = AreaPriceRenderer.GetSelectionPeriodicity<DataFeed.ChartSelection>(Selection(), 345, 333);
                // A periodicity below 1 is raised to 1, so g seconds always moves a time forward.
                if (g < 1)
                    g = 1;
                // m decides whether trades stamped after the last bar's date still count toward
                // that bar.
                bool m = SharedBuffer.CompareTimes(ValueHelpers.AddSecondsTo(ref f, g, 'ɓ', 626), c, 340, 332);
                object o = chartHost.Source.GetTrades();
                if (o is System.Collections.Generic.List<TradeRecord> && ((System.Collections.Generic.List<TradeRecord>)o).Count >= 1)
                {
                    // p holds the index of the last bar matched, and the next trade's bar search
                    // starts there.
                    int p = -1;
                    System.Collections.Generic.List<TradeRecord>.Enumerator v = (o as System.Collections.Generic.List<TradeRecord>).GetEnumerator();
                    try
                    {
                        while (v.MoveNext())
                        {
                            TradeRecord x = v.Current;
                            if ((TradeRecord)x == null)
                                continue;
                            System.DateTime y = StockChartDX.RealTimeVolumeParameters.ConvertTime(ref (x as TradeRecord).Timestamp, 'ȧ', 577);
                            int @as = -1;
                            // Trades before the first bar's date are dropped.
                            if (LineSegment.IsEarlier(y, e, 'ϭ', 956))
                                continue;
                            if (StockChartDX.CustomCursors.IsLater(y, f, 265, 'Ţ'))
                            {
                                if (!m)
                                    continue;
                                // When m holds, a late trade goes to the last bar; otherwise it is
                                // skipped.
                                @as = ((System.Collections.Generic.List<System.DateTime>)a).Count - 1;
                            }
                            else
                            {
                                // Starting from p means trades are expected in time order. A trade
                                // older than bar p is not matched to an earlier bar.
                                for (int br = p >= 0 ? p : 0; br < ((System.Collections.Generic.List<System.DateTime>)a).Count; br++)
                                {
                                    System.DateTime bw = ((System.Collections.Generic.List<System.DateTime>)a)[br];
                                    if (SharedBuffer.CompareTimes(bw, y, 298, 306))
                                    {
                                        // The first bar that passes CompareTimes against the trade
                                        // time ends the scan. That bar is taken only if the trade
                                        // time plus g seconds also passes CompareTimes against it;
                                        // otherwise @as stays -1 and the trade is dropped.
                                        if (SharedBuffer.CompareTimes(ValueHelpers.AddSecondsTo(ref y, g, 'ă', 290), bw, 187, 163))
                                            @as = br;
                                        break;
                                    }
                                }
                            }
                            if (@as < 0)
                                continue;
                            p = @as;
                            // Gets the price map for the bar, creating an empty one if it is
                            // missing. An existing map goes through CreateLevelMap, and its return
                            // value is what gets stored.
                            object by = GetContext().AddOrUpdate(@as, new System.Collections.Concurrent.ConcurrentDictionary<double, ChartPanelRenderer.PriceLevel>(), ChartPanelRenderer.DelegateCache.ResetDictionaryTransform ?? (ChartPanelRenderer.DelegateCache.ResetDictionaryTransform = new System.Func<int, System.Collections.Concurrent.ConcurrentDictionary<double, ChartPanelRenderer.PriceLevel>, System.Collections.Concurrent.ConcurrentDictionary<double, ChartPanelRenderer.PriceLevel>>(ChartPanelRenderer.DelegateCache.Instance.CreateLevelMap)));
                            if ((System.Collections.Concurrent.ConcurrentDictionary<double, ChartPanelRenderer.PriceLevel>)by != null)
                                UpdateSeriesEntry(by as System.Collections.Concurrent.ConcurrentDictionary<double, ChartPanelRenderer.PriceLevel>, ((TradeRecord)x).Price, ((TradeRecord)x).Size, (x as TradeRecord).Direction);
                        }
                    }
                    finally
                    {
                        // The enumerator is disposed even if an update throws.
                        v.Dispose();
                    }
                }
            }
        }
    }
}
