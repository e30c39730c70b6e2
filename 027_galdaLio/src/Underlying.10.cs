/*
 * Pulls option chain market data into theoretical volatility surfaces or gamma exposure for this
 * underlying, and offers two helpers: one zeroes option prices and one builds the cache file path
 * for volatility curves. Both acquisition methods read the chain under a lock on
 * TheoreticalData.Payload and fill a TheoreticalParametricAcquisitionSettings with pricing
 * callbacks and a progress wrapper. They then build a TheoreticalParametricAcquisition and read
 * its Surfaces. When that collection is non-empty, they persist open interest and refresh each
 * option's cached open interest. The volatility path also stores the surfaces in TheoreticalData
 * and hands them to SaveVolatilitySurfaces. Exceptions are logged and reported as false.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using renlaVel;
using beeSettings;
using beeHistoricalData;
using zalneBex;
using elbeRen;
using galdaLio.Resources;
using galdaLio.WhatIf;
using beeTheoreticals;
using DataFeed;

namespace galdaLio
{
    public partial class Underlying : Security
    {
        /// <summary>
        ///     Get volatility curves and upates theoretical available options on the market for that criteria
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public bool GetParametricVolatilityCurvesFromMarket(TheoreticalParametricAcquisitionSettings settings, Action<string, int, int, int> notifySink, CancellationTokenSource ctsCancel, out TheoreticalSurfacesCollection outSurfaces)
        {
            // Becomes true only when at least one surface entry has a non-null value, so an empty
            // or all-null result returns false.
            var hasone = false;
            // The out parameter must be assigned on every path; a null settings object returns
            // false with outSurfaces still null.
            outSurfaces = null;
            try
            {
                if (settings == null)
                    return false;
                var timer = new Stopwatch();
                timer.Restart();

                OptionChain chain = null;
                var volaSource = HistoricalVolatility;

                // Only the read of the chain reference is guarded by the lock; the chain is used
                // afterwards without holding it.
                lock (TheoreticalData.Payload)
                {
                    chain = TheoreticalData.Chain;
                }

                // Whatever LoadVolatilitySurfaces yields is returned if the chain is null or
                // acquisition produces nothing; it is replaced only by a non-empty acquired
                // collection.
                LoadVolatilitySurfaces(out outSurfaces);

                if (chain != null)
                {
                    var storedValue = 0;
                    var storedCount = 0;
                    // Wraps the caller's sink so the last value and count reported during
                    // acquisition are kept for the surfaces below; a null sink is skipped.
                    Action<string, int, int, int> notify = (message, value, count, progress) =>
                    {
                        storedValue = value;
                        storedCount = count;
                        notifySink?.Invoke(message, value, count, progress);
                    };

                    var baseLastPrice = GetProfitLossPrice(ProfitLossPrice.Default);

                    // The caller's settings object is modified in place and keeps these
                    // assignments after the call returns.
                    settings.UnderlyingSymbol = Symbol;
                    settings.Chain = chain;
                    settings.CurrentLastPrice = baseLastPrice;
                    settings.BaseVolatility = volaSource;
                    settings.GetNetPriceFunction = (tradingClass, expiry) => GetNetPrice(tradingClass, expiry);
                    settings.GetDividendsFunction = (tradingClass, expiry) => GetDividends(tradingClass, expiry);
                    settings.NotificationCallback = notify;
                    settings.CTSCancel = ctsCancel;

                    // Surfaces is read right after construction with no other call, so the
                    // acquisition result is available once the constructor returns.
                    var acq = new TheoreticalParametricAcquisition(settings);
                    if (acq.Surfaces != null && acq.Surfaces.Count > 0)
                    {
                        outSurfaces = acq.Surfaces;
                        TheoreticalData.Surfaces = acq.Surfaces;
                        // Names the surfaces after this underlying, stamped with the local time of
                        // acquisition.
                        outSurfaces.SetSurfaceName(m_name, DateTime.Now);

                        foreach (var it in acq.Surfaces.Surfaces)
                        {
                            if (it.Value == null)
                                continue;

                            if (it.Value.Item1 != null)
                            {
                                // Each side of the pair receives two calls: first the last
                                // reported value, then the last reported count.
                                it.Value.Item1.ApplyAcquiredPoints(storedValue);
                                it.Value.Item1.ApplyAcquiredPoints(storedCount);
                            }

                            if (it.Value.Item2 != null)
                            {
                                it.Value.Item2.ApplyAcquiredPoints(storedValue);
                                it.Value.Item2.ApplyAcquiredPoints(storedCount);
                            }

                            hasone = true;
                        }

                        // Saving and open-interest persistence happen only when acquisition
                        // returned surfaces, using the same chain and base price that fed the
                        // acquisition.
                        SaveVolatilitySurfaces(outSurfaces);
                        m_symbol.PersistOpenInterest(chain, DateTime.Now, baseLastPrice);

                        // Both regular and transient options refresh their cached open interest
                        // after it has been persisted.
                        foreach (var opt in Options)
                            opt.CacheOpenInterest();

                        foreach (var opt in TransientOptions)
                            opt.CacheOpenInterest();
                    }
                }

                // Argument {0} is the elapsed time rounded to whole seconds (12.6 s logs as 13)
                // and {1} is the underlying name.
                Logger.Iceberg.Debug(string.Format("Volatility curves of {1} acquired in {0} s",
                    (int) Math.Round(timer.Elapsed.TotalSeconds), Name));
            }
            catch (Exception exc)
            {
                // Any failure, including one after outSurfaces was loaded, yields false;
                // outSurfaces keeps whatever it held at that point.
                Logger.Iceberg.Error(exc);
                return false;
            }

            return hasone;
        }


        /// <summary>
        ///     Update gamma exposure from market according to selection criteria
        /// </summary>
        /// <param name="selectedTradingClassesAndExpiries">selected trading classes and/or expiries</param>
        /// <param name="selectedStrikes">number of strikes to consider (-1 for all)</param>
        /// <param name="customStrikes">custom strikes to consider</param>
        public bool GetGammaExposureFromMarket(Dictionary<string, List<DateTime>> selectedTradingClassesAndExpiries,
            int selectedStrikes, List<double> customStrikes, Action<string, int, int, int> notifySink,
            CancellationTokenSource ctsCancel)
        {
            var result = false;
            try
            {
                var timer = new Stopwatch();
                timer.Restart();

                OptionChain chain = null;
                var volaSource = HistoricalVolatility;

                lock (TheoreticalData.Payload)
                {
                    chain = TheoreticalData.Chain;
                }

                // The variable is declared as OptionChain, so this test passes exactly when the
                // chain is not null.
                if (chain is OptionChain)
                {
                    var storedValue = 0;
                    var storedCount = 0;
                    Action<string, int, int, int> notify = (message, value, count, progress) =>
                    {
                        storedValue = value;
                        storedCount = count;
                        notifySink?.Invoke(message, value, count, progress);
                    };

                    var baseLastPrice = GetProfitLossPrice(ProfitLossPrice.Default);

                    // Unlike the volatility path, no dividend function is given, the selection
                    // limits strikes and expiries, and the flags ask for open interest and the
                    // implied-volatility smile.
                    TheoreticalParametricAcquisitionSettings settings = new()
                    {
                        UnderlyingSymbol = Symbol,
                        SelectedTradingClassesAndExpiries = selectedTradingClassesAndExpiries,
                        SelectedNumStrikes = selectedStrikes,
                        CustomStrikes = customStrikes,
                        Chain = chain,
                        CurrentLastPrice = baseLastPrice,
                        BaseVolatility = volaSource,
                        GetNetPriceFunction = (tradingClass, expiry) => GetNetPrice(tradingClass, expiry),
                        NotificationCallback = notify,
                        CTSCancel = ctsCancel,
                        Flags = TheoreticalParametricAcquisitionFlags.UseOpen |
                                TheoreticalParametricAcquisitionFlags.ImplVolSmile
                    };

                    TheoreticalParametricAcquisition parametricAcqui = new (settings);

                    // The acquired surfaces are not kept or saved here; a non-empty result only
                    // signals success and triggers the open-interest persistence.
                    if (parametricAcqui.Surfaces != null && parametricAcqui.Surfaces.Count > 0)
                    {
                        m_symbol.PersistOpenInterest(chain, DateTime.Now, baseLastPrice);

                        foreach (var opt in Options)
                            opt.CacheOpenInterest();

                        foreach (var opt in TransientOptions)
                            opt.CacheOpenInterest();

                        // Stays false when the chain is null or no surfaces were produced, even
                        // though no error occurred.
                        result = true;
                    }
                }

                Logger.Iceberg.Debug(string.Format("Gamma exposure of {1} acquired in {0} s",
                    (int) Math.Round(timer.Elapsed.TotalSeconds), Name));
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
                return false;
            }

            return result;
        }

        /// <summary>
        ///     Reset options prices
        /// </summary>
        public void ResetOptionsPrices()
        {
            // A null list or a null entry is skipped, so partly built option collections can be
            // reset.
            if (Options != null) {
                foreach (var option in Options)
                    option?.Zero(true);
            }

            if (TransientOptions != null)
            {
                foreach (var option in TransientOptions)
                    option?.Zero(true);
            }
        }

        /// <summary>
        ///     Returns the absolute filename of cached volatility file name
        /// </summary>
        /// <param name="symbol">underlying symbol</param>
        /// <returns>absolute file name</returns>
        public static string GetTheoreticalVolatilityCurvesCacheFileName(SymbolSelection symbol)
        {
            try
            {
                if (symbol == null)
                    return string.Empty;

                // Curves are cached in a VolatilityCurves subfolder of the user state cache root;
                // CreateDirectory does nothing if the folder already exists.
                var cacheRoot = Path.Combine(Settings.Default.UserStateCacheRootFolder, "VolatilityCurves");
                Directory.CreateDirectory(cacheRoot);

                // Each character in invalidFilenameRegex is escaped and placed in one character
                // class, so every occurrence is removed; for example, if '/' is listed, the
                // identifier "AB/C" becomes "ABC".
                Regex filenameRegex = new Regex(string.Format("[{0}]", Regex.Escape(invalidFilenameRegex)));
                return Path.Combine(cacheRoot, filenameRegex.Replace(symbol.Identifier, string.Empty));
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
                // An empty string signals a null symbol or any failure, such as an unusable cache
                // root, so callers must check for it before using the path.
                return string.Empty;
            }
        }
    }
}
