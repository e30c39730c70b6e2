/*
 * Two event handlers refresh the underlying's market-derived state. RefreshSurfaces re-downloads
 * futures when no surfaces exist or any complete surface pair has a realtime side, then
 * reconfigures, fires the completion callback and flags the strategy. ProcessBarSerie stores an
 * incoming bar series under TheoreticalData.SyncRoot, records the daily source ID, computes
 * several standard-deviation figures from closing prices and writes the accepted ones back under
 * the same lock. Both handlers return at once while isActive is set.
 */
using System.Collections.Concurrent;
using DataFeed;
using Newtonsoft.Json;

using PrinoTec.EasyScript;
using elbeRen;
using elbeRen;
using elbeRen;
using galdaLio;
using galdaLio.Analysis;
using beeTheoreticals;
using System;
using System.Collections.Generic;
using calneVo;
using System.Linq;
using System.Threading;
using beeBook;
using beeCorrelation;
using zalneBex;
using Montecarlo;
using beeSettings;
using Newtonsoft.Json.Linq;

namespace galdaLio
{
    public partial class Underlying : Security
    {
        #region Public Methods and Operators

        void RefreshSurfaces(object sender, EventArgs e)
        {
            if ( isActive )
                return;

            // initialize futures
            if ( TheoreticalData.RelatedObjects == null || TheoreticalData.RelatedObjects.Surfaces.Count < 1 )
                DownloadFutures();
            else
            {
                var hasRealtimeSurface = false;
                foreach ( var surface in TheoreticalData.RelatedObjects.Surfaces )
                {
                    // A pair is only examined when both items exist, so a half-built pair can
                    // neither throw nor trigger a download.
                    if ( surface.Value == null || surface.Value.Item1 == null || surface.Value.Item2 == null )
                        continue;
                    if ( surface.Value.Item1.IsRealtime || surface.Value.Item2.IsRealtime )
                    {
                        hasRealtimeSurface = true;
                        break;
                    }
                }
                // Surfaces without any realtime side are kept as they are and not downloaded
                // again.
                if ( hasRealtimeSurface )
                    DownloadFutures();
            }
            // Configuration runs on every path past the isActive guard and before the callback, so
            // the callback sees the reconfigured underlying.
            Configuration(false);

            // complete underlying
            if ( downloadCompleteCallback != null )
                downloadCompleteCallback.Invoke(this);
            if ( m_strategy != null )
                m_strategy.Changed = true;
        }

        void ProcessBarSerie(object sender, BarSerie data)
        {
            try
            {
                // intitial conditions
                if ( isActive )
                    return;

                // lock request source
                var syncRoot = TheoreticalData.SyncRoot;
                // trylock records that Enter succeeded, so the finally block only exits a lock
                // that is actually held.
                var trylock = false;
                try
                {
                    Monitor.Enter(syncRoot);
                    trylock = true;

                    // Null or empty data resets the stored series instead of leaving stale bars in
                    // place.
                    if ( data != null && data.Count > 0 )
                        barSerie = data;
                    else
                        ResetBarSerie();
                }
                finally
                {
                    if ( trylock )
                        Monitor.Exit(syncRoot);
                }

                // Empty but non-null data carries on here and is stopped later by the close-list
                // length check.
                if ( data == null )
                    return;

                if ( TheoreticalData.DailySource != null )
                {
                    var dailyPair = new PeriodicityPair(Periodicity.Daily, 1);
                    var dailyId = TheoreticalData.DailySource.DailyID;
                    // Any earlier ID stored for the one-day daily periodicity is overwritten with
                    // the current one.
                    IdByPeriodicity.AddOrUpdate(dailyPair, dailyId, (key, oldId) => dailyId);
                }

                // The term defaults to 21 and is clamped to 2..100, so a StddevDays of 1 becomes 2
                // and 250 becomes 100.
                var quantTerm = 21;
                if ( m_strategy != null && m_strategy.PayoffTemplate != null )
                    quantTerm = m_strategy.PayoffTemplate.StddevDays;
                if ( quantTerm < 2 )
                    quantTerm = 2;
                if ( quantTerm > 100 )
                    quantTerm = 100;

                // get the close value
                var historicalCloseList = ((BarSerieInterface)data).GetCloseAsList(-1) as List<double>;

                // skip empty or small serie
                if ( historicalCloseList == null || historicalCloseList.Count <= 3 )
                    return;
                var historicalCloseSdkField = new TaSdkField(historicalCloseList);
                var tradingdaysclose = historicalCloseSdkField.ToStdDevCustom(75, 365, 1d);
                var tradingdaysopen = historicalCloseSdkField.ToStdDevCustom(30, 365, 1d);
                var intradaytr = historicalCloseSdkField.ToStdDevCustom(200, 365, 1d);
                var intradaystddev = historicalCloseSdkField.ToStdDev(quantTerm, 1d, 1);
                // When the term is already 21 the same result is reused. A term of 10 forces a
                // separate 21-period computation for Notional.
                var simplevolatility = intradaystddev;
                if ( quantTerm != 21 )
                    simplevolatility = historicalCloseSdkField.ToStdDev(21, 1d, 1);

                // lock asset
                syncRoot = TheoreticalData.SyncRoot;
                trylock = false;
                try
                {
                    Monitor.Enter(syncRoot);
                    trylock = true;

                    // Each figure is only written when its DataLength exceeds the number passed to
                    // its computation and its value is positive. Otherwise the previous value is
                    // kept.
                    if ( tradingdaysclose != null && tradingdaysclose.DataLength > 75 )
                    {
                        var value = tradingdaysclose.Value;
                        if ( value > double.Epsilon )
                            HistoricalVolatility = value;
                    }
                    if ( tradingdaysopen != null && tradingdaysopen.DataLength > 30 )
                    {
                        var value = tradingdaysopen.Value;
                        if ( value > double.Epsilon )
                            TheoreticalData.ShortTermVolatility = value;
                    }
                    // The type pattern also rejects a null result.
                    if ( intradaytr is TaSdkField longField && longField.DataLength > 200 )
                    {
                        var value = longField.Value;
                        if ( value > double.Epsilon )
                            TheoreticalData.LongTermVolatility = value;
                    }
                    if ( intradaystddev != null && intradaystddev.DataLength > quantTerm )
                    {
                        var value = intradaystddev.Value;
                        if ( value > double.Epsilon )
                            Amount = value;
                    }
                    if ( simplevolatility is TaSdkField field && field.DataLength > 21 )
                    {
                        var value = field.Value;
                        if ( value > double.Epsilon )
                            Notional = value;
                    }
                }
                finally
                {
                    if ( trylock )
                        Monitor.Exit(syncRoot);
                }
            }
            catch ( Exception x )
            {
                // Exceptions are logged and swallowed, so a failed computation does not propagate
                // back to whatever raised the event.
                Logger.Iceberg.Error(x);
            }
        }

        #endregion
    }
}
