/*
 * Wraps a volatility surface per currency pair and caches instances by identifier. GetInstance
 * builds an instance, registers it in a shared concurrent cache, and loads its volatility terms
 * only when it won the insert; the other members delegate to the held surface and yield null when
 * none is held.
 */
using elbeRen.FX.BlackScholes;
using DataFeed;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace elbeRen.FX
{
    public class FXVolatilityTermStructure
    {
        private OptionPricing.FxOptionHelpers.ValueHolder surfaceHolder = new OptionPricing.FxOptionHelpers.ValueHolder();

        private FXVolatilityTermStructure(string v, bool x = true)
        {
            surfaceHolder.Value = (OptionPricing.VolatilitySurface)OptionPricing.VolatilitySurface.Create(v, x);
        }

        public static FXVolatilityTermStructure GetInstance(string currencyPairIdentifier, bool readDataFromDatabase = true)
        {
            FXVolatilityTermStructure wow;

            if (FXOptionCalcBlackScholesPutFendetix.IsEmptyText<string>(currencyPairIdentifier, 'ϙ', 937))
            {
                return null;
            }

            if (!readDataFromDatabase)
            {
                // Bypasses the cache: each call returns a new, uncached instance built from the
                // identifier.
                return new FXVolatilityTermStructure(currencyPairIdentifier, false);
            }

            FXVolatilityTermStructure created = new FXVolatilityTermStructure(string.Empty, false);

            lock (created)
            {
                // The update delegate returns the existing value, so an already cached instance is
                // kept and the new one is discarded.
                wow = CachedInstances.AddOrUpdate(currencyPairIdentifier,
                    created,
                    (v, x) => x);

                // Only the thread whose instance was inserted names and loads the surface, while
                // holding that instance's lock.
                if (wow == created && created.surfaceHolder.Value != null)
                {
                    created.surfaceHolder.Value.Name(currencyPairIdentifier);

                    created.surfaceHolder.Value.LoadVolatilityTerms();
                }
            }

            // Locking the returned instance waits until the loading thread releases it, so callers
            // never receive an instance mid-load.
            lock (wow)
            {
                return wow;
            }
        }

        public void SaveDataToDatabase()
        {
            surfaceHolder.Value?.SaveVolatilityTerms();
        }

        public VolatilityTerm GetVolatilityTermByExpiry(double timeToExpiryInYears)
        {
            return surfaceHolder.Value?.InterpolateTerm(timeToExpiryInYears) ?? null;
        }

        public SortedDictionary<double, VolatilityTerm> Data
        {
            get
            {
                return surfaceHolder.Value?.VolatilityTerms ?? null;
            }
        }

        public static readonly Dictionary<string, double> ExpiryDaysMap;

        private static readonly ConcurrentDictionary<string, FXVolatilityTermStructure> CachedInstances;

        public static void ClearCachedInstances()
        {
            // Clears the surface cache too.
            CachedInstances.Clear();
            OptionPricing.VolatilitySurface.ClearCache();
        }
    }
}
