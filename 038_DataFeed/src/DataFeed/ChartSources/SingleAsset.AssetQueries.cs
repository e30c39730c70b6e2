/*
 * Answers queries about a single-symbol chart source and lets its bar settings be changed, reading
 * mostly from Selection2 (the chart settings and its symbol selection) and Symbols (a second
 * symbol selection). Lookups go to AvailableDataFeeds, DataManager, TickCache and
 * HistoryContextManager, keyed by the symbol selection or the stored history context ID. Most
 * methods return a fallback such as null, false, 250 or DateTime.MinValue when Selection2 is
 * absent. Most also catch exceptions, log them through Logger.Main and return that same kind of
 * neutral value. Changing the bar count resubscribes while history is active, so new settings take
 * effect on the running history.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using renlaVel;
using zalneBex;

namespace DataFeed.ChartSources
{
    public partial class SingleAsset : IChartSource
    {
        public override bool IsEqual(IChartSource rhs, bool symbolsOnly = false)
        {
            const string empty = "";
            try
            {
                // Any source that is not a SingleAsset, including a null rhs, is never equal.
                SingleAsset rhsSingleAsset = rhs as SingleAsset;
                if (rhsSingleAsset == null)
                    return false;
                // These four checks require both sides to agree on which of Selection2 and Symbols
                // are present, so the later dereferences of rhs are guarded.
                if (Selection2 == null && rhsSingleAsset.Selection2 != null)
                    return false;
                if (Selection2 != null && rhsSingleAsset.Selection2 == null)
                    return false;
                if (Symbols == null && rhsSingleAsset.Symbols != null)
                    return false;
                if (Symbols != null && rhsSingleAsset.Symbols == null)
                    return false;
                // A missing symbol selection counts as an empty identifier, so two sources lacking
                // one still match here.
                string leftIdentifier = Selection2 != null && Selection2.SymbolSelection != null ? Selection2.SymbolSelection.Identifier : String.Empty;
                string rightIdentifier = rhsSingleAsset.Selection2 != null && rhsSingleAsset.Selection2.SymbolSelection != null ? rhsSingleAsset.Selection2.SymbolSelection.Identifier : String.Empty;
                if (!String.Equals(leftIdentifier, rightIdentifier))
                    return false;
                string leftCurrentID = Symbols != null ? Symbols.Identifier : empty;
                string rightCurrentID = rhsSingleAsset.Symbols != null ? rhsSingleAsset.Symbols.Identifier : empty;
                if (!String.Equals(leftCurrentID, rightCurrentID))
                    return false;
                // With symbolsOnly, matching identifiers are enough and bar settings are ignored.
                if (symbolsOnly)
                    return true;
                // Reaching here with Selection2 null means both sides lack it, per the earlier
                // checks, so they are treated as equal.
                if (Selection2 == null)
                    return true;

                if (Selection2.BarsCount != rhsSingleAsset.Selection2.BarsCount)
                    return false;
                if (Selection2.Periodicity != rhsSingleAsset.Selection2.Periodicity)
                    return false;
                if (Selection2.Interval != rhsSingleAsset.Selection2.Interval)
                    return false;
                if (Selection2.UseVolume != rhsSingleAsset.Selection2.UseVolume)
                    return false;

                if (Selection2.FilterData != rhsSingleAsset.Selection2.FilterData)
                    return false;

                // Only the time of day of each filter bound is compared, so 09:30 on any two dates
                // gives 34200 seconds on both sides and counts as equal.
                if (Selection2.FilterData)
                {
                    double leftFilterDateFrom = Selection2.FilterDataFrom.TimeOfDay.TotalSeconds;
                    double leftFilterDateTo = Selection2.FilterDataTo.TimeOfDay.TotalSeconds;

                    double rightFilterDateFrom = rhsSingleAsset.Selection2.FilterDataFrom.TimeOfDay.TotalSeconds;
                    double rightFilterDateTo = rhsSingleAsset.Selection2.FilterDataTo.TimeOfDay.TotalSeconds;

                    // Double.Epsilon is the smallest positive double, so this test passes only
                    // when the two second counts are identical.
                    if (Math.Abs(leftFilterDateFrom - rightFilterDateFrom) > Double.Epsilon)
                        return false;

                    if (Math.Abs(leftFilterDateTo - rightFilterDateTo) > Double.Epsilon)
                        return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
                return false;
            }
        }
        public override Dividends GetDividends()
        {
            if (Selection2 == null)
                return null;
            if (Selection2.SymbolSelection == null)
                return null;
            try
            {
                // The lookup returns object, and a result that is not an IDataFeed yields null
                // rather than an error.
                object datafeed = AvailableDataFeeds.GetBySymbolSelection(Selection2.SymbolSelection);
                if (datafeed is IDataFeed)
                    return ((IDataFeed)datafeed).GetDividends(Selection2.SymbolSelection);
                return null;
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
                return null;
            }
        }
        public override bool IsInSession(DateTime dt)
        {
            if (Selection2 == null)
                return false;
            if (Selection2.SymbolSelection == null)
                return false;
            try
            {
                return DataManager.IsInSession(Selection2.SymbolSelection, dt);
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
                return false;
            }
        }
        /// <summary>
        /// Serves the current snapshot from the tick cache for the selected symbol, not a fresh
        /// request.
        /// </summary>
        public override Tick GetRealTimeSnapshot()
        {
            if (Selection2 == null)
                return null;
            if (Selection2.SymbolSelection == null)
                return null;
            try
            {
                return TickCache.GetCurrentSnapshot(Selection2.SymbolSelection);
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
                return null;
            }
        }
        public override bool HaveNegativePrices()
        {
            return false;
        }
        /// <summary>
        /// Gathers the feed names needed by the chart selection and by Symbols; the HashSet keeps
        /// one name when both resolve to the same feed, and an empty array comes back when neither
        /// is set.
        /// </summary>
        public override IList<string> GetRequiredDataFeeds()
        {
            try
            {
                HashSet<string> datafeeds = new HashSet<string>();

                if (Selection2 != null)
                {
                    IDataFeed datafeed = AvailableDataFeeds.GetByChartSelection(Selection2);
                    if (datafeed != null)
                        datafeeds.Add(datafeed.DataFeedName);
                }

                if (Symbols != null)
                {
                    object currentDatafeed = AvailableDataFeeds.GetBySymbolSelection(Symbols);
                    if (currentDatafeed is IDataFeed)
                        datafeeds.Add(((IDataFeed)currentDatafeed).DataFeedName);
                }

                // Returns null, not an empty list, when a lookup throws, so callers must handle
                // both results.
                return datafeeds.ToArray();
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
                return null;
            }
        }
        public override int GetBarsCount()
        {
            // 250 is the bar count reported when no selection exists.
            if (Selection2 == null)
                return 250;
            return Selection2.BarsCount;
        }
        public override DateTime GetFirstBarDateTime()
        {
            try
            {
                return Selection2 == null 
                    ? DateTime.MinValue 
                    : Selection2.FirstBarDateTime;
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// Relies on m_historicalContextID naming a context known to HistoryContextManager.
        /// </summary>
        public override DateTime GetNextBarDateTime()
        {
            return HistoryContextManager.GetNewBarDateTime(m_historicalContextID);
        }
        public override ProfitLossPrice GetProfitLossPriceType()
        {
            // LAST is the result unless a history context is set and cancelOrdersState is not
            // active, and also when the lookup throws.
            ProfitLossPrice profitLossPrice = ProfitLossPrice.LAST;

            try
            {
                if (!m_historicalContextID.Equals(Guid.Empty) && !cancelOrdersState.Active.Value)
                    profitLossPrice = HistoryContextManager.GetProfitLossPriceType(m_historicalContextID);

                return profitLossPrice;
            }
            catch (System.Exception e)
            {
                Logger.Main.Error(e);
                return ProfitLossPrice.LAST;
            }
        }
        public override PeriodicityPair GetTimeFrame()
        {
            // Falls back to defaultPeriodicity when there is no selection to read from.
            if (Selection2 == null)
                return defaultPeriodicity;
            return new PeriodicityPair(Selection2.Periodicity, Selection2.Interval);
        }
        public override bool SetBarsCount(int count)
        {
            try
            {
                // Accepted counts run from 3 to 65536 inclusive; for example 2 or 70000 returns
                // false and leaves the selection unchanged.
                if (count < 3)
                    return false;

                if (count > 65536)
                    return false;

                if (Selection2 == null)
                    return false;

                // An unchanged count reports success without restarting the subscription.
                if (Selection2.BarsCount == count)
                    return true;

                Selection2.BarsCount = count;

                // While history is active, the new count applies only after resubscribing, and the
                // result reflects whether that restart worked.
                return IsHistoryActive()
                    ? SubscribeAndStart()
                    : true;
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
                return false;
            }
        }
        public override bool SetFirstBarDateTime(DateTime dt)
        {
            try
            {
                // The tuple assigns the date and then yields true; unlike SetBarsCount, this does
                // not restart an active history.
                return this.Selection2 != null
                    ? (Selection2.FirstBarDateTime = dt, true).Item2
                    : false;
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
                return false;
            }
        }
    }
}
