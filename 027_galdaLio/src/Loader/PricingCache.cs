/*
 * Groups pricing state as public fields: a correlation reference, a tolerance, two concurrent
 * string-to-double maps, and nested holders for a change event and a count-and-amount pair; no
 * logic here uses them.
 */
using System;
using System.Collections.Concurrent;

using beeCorrelation;

namespace Loader
{
    internal sealed class PricingCache
    {
        public CorrelationData Correlation;

        public double Tolerance;

        /// <summary>
        /// Created empty with each instance, unlike Correlation, which stays null until set.
        /// </summary>
        public ConcurrentDictionary<string, double> Values = new ConcurrentDictionary<string, double>();

        public ConcurrentDictionary<string, double> Deltas = new ConcurrentDictionary<string, double>();

        public PricingCache()
        {
        }

        internal sealed class ChangeNotifier
        {
            internal EventHandler<EventArgs> Changed;

            internal ChangeNotifier()
            {
            }
        }

        internal sealed class Snapshot
        {
            internal int Count;

            internal double Amount;

            internal Snapshot()
            {
            }
        }
    }
}
