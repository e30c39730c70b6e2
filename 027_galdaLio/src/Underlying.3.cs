/*
 * Handles teardown and duplication for an underlying instrument. Dispose stops real-time feeds and
 * releases the child futures, forwards and options, detaches the download event handlers and drops
 * cached theoretical data, but only for an inactive instance disposed explicitly. CreateCopy
 * builds a copy through the constructor of the matching concrete subtype, optionally passes it to
 * CopyDownloadedData, then points the copy's PrimaryFuture at its own contract. CopyDownloadedData
 * copies the source's downloaded data into the target, under a lock on the source's payload when
 * asked.
 */
#pragma warning disable RCS1036, 1591, 0168, 8981, 0414

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeCorrelation;
using elbeRen;
using galdaLio.WhatIf;
using beeTheoreticals;
using beeUI;
using DataFeed;
using System.Web;

namespace galdaLio
{
    public partial class Underlying : Security
    {
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Cleanup runs only when the instance is not active and disposal is explicit; in every
            // case the call still reaches base.Dispose at the end.
            if (!isActive && disposing)
            {
                StopRealTime(true);
                if (StopFlag != null)
                    StopFlag.Value = true;

                if (TheoreticalData.Download != null)
                {
                    TheoreticalData.Download.StopHistoryContext();
                }

                if (Futures != null)
                {
                    // The loop walks a snapshot list, so clearing Futures first does not disturb
                    // it, and each contract has its feed stopped before it is disposed. Null
                    // entries are skipped.
                    var fChain = new List<UnderlyingFuture>(Futures);
                    Futures.Clear();
                    foreach (var future in fChain)
                    {
                        if (future == null)
                            continue;

                        (future as UnderlyingFuture)?.StopRealTime(true);
                        future.Dispose();
                    }
                }

                if (Forwards != null)
                {
                    var fChain = new List<UnderlyingForward>(Forwards);
                    Forwards.Clear();
                    foreach (var forward in fChain)
                    {
                        if (forward == null)
                            continue;

                        (forward as UnderlyingForward)?.StopRealTime(true);
                        forward.Dispose();
                    }
                }

                if (Options != null)
                {
                    // Unlike futures and forwards, Options is cleared only after every option in
                    // the snapshot has been stopped and disposed.
                    var oChain = new List<Option>(Options);
                    foreach (var option in oChain)
                    {
                        if (option == null)
                            continue;

                        (option as Option)?.StopRealTime(true);
                        (option as Option)?.Dispose();
                    }

                    Options.Clear();
                }

                if (TransientOptions != null)
                {
                    var oc = new List<Option>(TransientOptions);
                    foreach (var option in oc)
                    {
                        if (option == null)
                            continue;

                        (option as Option)?.StopRealTime(true);
                        ((Option) option).Dispose();
                    }

                    TransientOptions.Clear();
                }

                if (m_dividends != null) m_dividends.Dispose();
                m_dividends = null;
                Options = null;
                TransientOptions = null;
                Futures = null;
                Forwards = null;

                TheoreticalData.Surfaces = null;
                if (TheoreticalData.PricesByDate != null)
                {
                    TheoreticalData.PricesByDate.Clear();
                    TheoreticalData.PricesByDate = null;
                }

                if (DailyPrices != null)
                {
                    DailyPrices.Clear();
                    DailyPrices = null;
                }

                PrimaryFuture = null;
                TheoreticalData.Selection = null;

                // The handlers are detached before Download is set to null, so a download that is
                // still running cannot call back into this disposed instance.
                if (TheoreticalData.Download != null)
                {
                    TheoreticalData.Download.OnAllDataAvailable -= RefreshSurfaces;
                    TheoreticalData.Download.OnDailyHistoryAvailable -= ProcessBarSerie;
                    TheoreticalData.Download.OnChainAvailable -= BuildSurfaces;
                    TheoreticalData.Download.OnChainDownloadProgress -= ReportChainStatus;
                }

                TheoreticalData.Download = null;
                barSerie = null;

                if (TheoreticalData.Chain != null)
                {
                    FXOptionEuropeanVanillaCall.ResetChain(TheoreticalData.Chain, '\u033B', 882);
                    TheoreticalData.Chain = null;
                }

                if (TheoreticalData.Parity != null)
                {
                    TheoreticalData.Parity.Dispose();
                    TheoreticalData.Parity = null;
                }

                m_strategy = null;
            }
            
            base.Dispose(disposing);
        }
        #endregion

        #region public static methods
        public static Underlying CreateCopy(Underlying rhs, bool copyDownloadedData = false, bool deepCopy = true, bool lockSource = true)
        {
            if (rhs == null)
                return null;

            Underlying u = null;

            // Commodity and both currency-cross types return straight from their copy
            // constructors, so for them copyDownloadedData and the PrimaryFuture relinking below
            // are not applied.
            if (rhs is UnderlyingCommodity)
                return new UnderlyingCommodity((UnderlyingCommodity) rhs);
            else if (rhs is UnderlyingCurrencyCrossFendetixLinear)
                return new UnderlyingCurrencyCrossFendetixLinear((UnderlyingCurrencyCrossFendetixLinear)rhs);
            else if (rhs is UnderlyingCurrencyCross)
                return new UnderlyingCurrencyCross((UnderlyingCurrencyCross)rhs);
            else if (rhs is UnderlyingETF)
                u = new UnderlyingETF((UnderlyingETF) rhs);
            else if (rhs is UnderlyingFuture)
                u = new UnderlyingFuture((UnderlyingFuture) rhs);
            else if (rhs is UnderlyingFutureFendetix)
                u = new UnderlyingFutureFendetix((UnderlyingFutureFendetix)rhs);
            else if (rhs is UnderlyingIndex)
                u = new UnderlyingIndex((UnderlyingIndex) rhs);
            else if (rhs is UnderlyingStock)
                u = new UnderlyingStock((UnderlyingStock) rhs);
            else if (rhs is UnderlyingForward)
                u = new UnderlyingForward((UnderlyingForward) rhs);

            // Whether the data copy succeeded is not checked here; the copy is returned either
            // way.
            if (u != null && copyDownloadedData)
                CopyDownloadedData(u, rhs, deepCopy, lockSource);

            // A copy holds its own future contracts, so PrimaryFuture is repointed to the copy's
            // first live, non-disposed contract whose ID matches the source's primary future. If
            // none matches, PrimaryFuture stays as the constructor left it.
            if (u is Underlying && rhs!=null && rhs.PrimaryFuture!=null && ((Underlying)u).Futures != null && ((Underlying)u).Futures.Count > 0)
                foreach (var contract in ((Underlying)u).Futures)
                {
                    if (contract == null || contract.IsDisposed || contract.ID != rhs.PrimaryFuture.ID)
                        continue;
                    ((Underlying)u).PrimaryFuture = contract; 
                    break;
                }

            return (Underlying) u;
        }

        public static bool CopyDownloadedData(Underlying u, Underlying rhs, bool deepCopy=true, bool lockSource=true)
        {
            // A source that is still downloading is refused, since its data may be incomplete; the
            // same goes for a null source or target.
            if (u == null || rhs == null || rhs.IsDownloadingData)
                return false;

            try
            {
                // Any download running on the target is aborted first, so it cannot overwrite the
                // data being copied in.
                u.AbortDownloadThread();

                if (lockSource)
                {
                    object @lock = rhs.TheoreticalData.Payload;
                    var lockTaken = false; 
                    try
                    {
                        // Enter with lockTaken means Exit runs only if the lock was actually
                        // acquired. A false result from CopyFrom returns from inside the try, and
                        // the finally block still releases the lock.
                        Monitor.Enter(@lock, ref lockTaken);
                        if (!CopyFrom(u, rhs, deepCopy))
                            return false;
                    }
                    finally
                    {
                        if (lockTaken)
                            Monitor.Exit(@lock);
                    }
                }
                else
                {
                    if (!CopyFrom(u, rhs, deepCopy))
                        return false;
                }

                // Makes sure the target has a surfaces collection; when the copy brought no
                // surfaces, they are rebuilt by ReloadVolatilitySurfaces.
                if (u.TheoreticalData.Surfaces == null || u.TheoreticalData.Surfaces.Surfaces == null)
                    u.TheoreticalData.Surfaces = new TheoreticalSurfacesCollection();
                if (u.TheoreticalData.Surfaces.Surfaces.Count < 1)
                    u.ReloadVolatilitySurfaces();
                // The target gets its own dictionary filled from the source's entries, so later
                // edits to one are not seen in the other. This step runs outside the lock, and if
                // the source's PricesByDate is null the constructor throws, which the catch below
                // turns into false.
                u.TheoreticalData.PricesByDate = new ConcurrentDictionary<DateTime, double>(rhs.TheoreticalData.PricesByDate);
            }
            catch (Exception e)
            {
                // Any exception from the abort, the copy or the surface reload is logged, and the
                // method reports failure instead of throwing.
                OptionBinomialAmericanCall.GetIcebergLogger('\u00F8', '\u00C6').Error(e as Exception);
                return false;
            }
            return true;

        }
        #endregion
    }

}
