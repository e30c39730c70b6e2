/*
 * Builds, per trading class, the set of option expiries to acquire, using the main underlying's
 * chain. Explicitly set Expiries take priority, and each one is widened with its neighbouring
 * chain expiries. Otherwise the chain view's custom expiries are used, or else its first
 * NumExpiries chain entries. Up to three chain entries matching a reference date are then added in
 * either case. When the chain yields no list, the result is empty; GetPreferredExpiryDateTime
 * separately reports the earliest of Expiries.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using galdaLio.Portfolio;
using DataFeed;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        public ConcurrentDictionary<string, HashSet<DateTime>> GetIdealAcquisitionExpiries()
        {
            var optionChainSettings = UserDefinedMainUnderlying?.OptionsChain?.GetTradingClassesAndExpiries();
            ConcurrentDictionary<string, HashSet<DateTime>> retVal = new ConcurrentDictionary<string, HashSet<DateTime>>();

            // Merges one selection into retVal, grouping by trading class; the set drops repeated
            // dates.
            Action<OptionChainTradingClassExpirySelection> setExpiries = expiry =>
            {
                if (retVal.TryGetValue(expiry.TradingClass, out var expirySet))
                {
                    if (!expirySet.Contains(expiry.Expiry))
                    {
                        expirySet.Add(expiry.Expiry);
                    }
                }
                else
                {
                    expirySet = new HashSet<DateTime> { expiry.Expiry };
                    retVal.TryAdd(expiry.TradingClass, expirySet);
                }
            };

            if (optionChainSettings is List<OptionChainTradingClassExpirySelection> ocSettings)
            {
                // Sorting by expiry and then by class makes Take(NumExpiries) below pick the
                // nearest expiries across all classes, not per class.
                ocSettings = ocSettings.OrderBy(x => x.Expiry).ThenBy(x => x.TradingClass).ToList();

                var td = Expiries;

                if (td is List<OptionChainTradingClassExpirySelection> userDefinedExpiries && userDefinedExpiries.Count > 0)
                {
                    using (var enumerator = userDefinedExpiries.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            var item = enumerator.Current;
                            setExpiries(item);
                        }
                    }

                    using (var enumerator = retVal.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            var kvp = enumerator.Current;
                            if (kvp.Value.Count < 1)
                            {
                                continue;
                            }

                            // Neighbours are found only among this class's chain expiries, sorted
                            // by date. For example, with chain dates Jan, Feb, Mar and Apr, a
                            // selected Feb adds Jan and Mar, while a selected Jan adds only Feb.
                            List<DateTime> expiries = ocSettings.Where(x => x.TradingClass == kvp.Key)
                                .Select(x => x.Expiry).ToList();
                            expiries.Sort();

                            HashSet<DateTime> adjacentExpiries = new HashSet<DateTime>();

                            foreach (var expiry in kvp.Value)
                            {
                                int index = expiries.IndexOf(expiry);

                                // A selected date that is not in the chain gets no neighbours but
                                // stays in the set.
                                if (index < 0)
                                {
                                    continue;
                                }

                                if (index > 0)
                                {
                                    adjacentExpiries.Add(expiries[index - 1]);
                                }

                                if (index < expiries.Count - 1)
                                {
                                    adjacentExpiries.Add(expiries[index + 1]);
                                }
                            }

                            // Neighbours are gathered first and added afterwards because kvp.Value
                            // is being enumerated in the loop above and cannot change during it.
                            foreach (var adjacent in adjacentExpiries)
                            {
                                kvp.Value.Add(adjacent);
                            }
                        }
                    }
                }
                else if (ChainViewSettings != null)
                {
                    if (ChainViewSettings.CustomExpiries != null && ChainViewSettings.CustomExpiries.Count > 0)
                    {
                        foreach (var optionsChain in ChainViewSettings.CustomExpiries)
                        {
                            setExpiries(optionsChain);
                        }
                    }
                    else
                    {
                        // NumExpiries counts chain entries, not distinct dates, so two classes
                        // sharing a date each use one slot.
                        foreach (var optionsChain in ocSettings.Take(ChainViewSettings.NumExpiries).ToList())
                        {
                            setExpiries(optionsChain);
                        }
                    }
                }

                var referenceDate = PortfolioViewMarginsPieChartSettings.GetReferenceDate(1022, 990);
                // This runs whichever branch above was taken, so reference-date entries are
                // included whenever the chain list exists.
                foreach (var optionsChain in ocSettings.Where(x => x.Expiry == referenceDate).Take(3).ToList())
                {
                    setExpiries(optionsChain);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the earliest of Expiries, or DateTime.MaxValue when none are set, which compares
        /// later than any real date.
        /// </summary>
        public DateTime GetPreferredExpiryDateTime()
        {
            if (Expiries == null || Expiries.Count < 1)
            {
                return DateTime.MaxValue;
            }

            return Expiries.Select(x => x.Expiry).OrderBy(x => x).FirstOrDefault();
        }
    }
}
