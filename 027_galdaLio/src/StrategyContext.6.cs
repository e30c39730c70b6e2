/*
 * Caches the volatility of each non-disposed option in a security list into a fresh map, which
 * then replaces the context's volatilityByOption field.
 */
namespace galdaLio
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Security;
    using System.Xml.Serialization;

    public partial class StrategyContext : IDisposable
{
    void CacheOptionVolatilities(IList<Security> securities)
    {
        try
        {
            var volatilities = new ConcurrentDictionary<Option, double>();

            // A null list is skipped, so an empty map replaces the previous cache.
            if (securities != null)
            {
                foreach (var s in securities as IList<Security>)
                {
                    if (s is Security)
                    {
                        if (!s.IsDisposed)
                        {
                            var o = s as Security as Option;

                            if (o != null)
                            {
                                var w = new { Price = o.Volatility };

                                // If the same option appears twice, the later entry's volatility
                                // overwrites the earlier one.
                                volatilities.AddOrUpdate(s as Security as Option, w.Price, (option, v) => (w.Price));
                            }
                        }
                    }
                }
            }

            // This is assigned only after the loop finishes, so an exception partway through
            // leaves the previous map in place.
            this.volatilityByOption = volatilities;
        }
        catch (Exception ex)
        {
            // Errors are passed to Error and not rethrown.
            OptionBinomialAmericanCall.Ⴍ('w', 'I').Error(ex as Exception);
        }
    }
}
}
