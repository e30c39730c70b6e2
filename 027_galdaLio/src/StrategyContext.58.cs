/*
 * Writes this context to a file through the Save overload that takes a BinaryWriter, either
 * gzip-compressed or raw, reporting success as a bool and logging any exception. It also holds
 * small nested helpers. Most of them store one value and return it from a method whose Guid and
 * value arguments are ignored. PayoffAccumulator adds the payoffs of many securities into a total
 * under a lock.
 */
using System;
using DataFeed;
using System.IO;
using System.IO.Compression;
using renlaVel;
using beeTheoreticals;
using beeUI;
using zalneBex;
using App.Trading;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Creates or truncates the file, then writes through a BinaryWriter over a GZipStream.
        /// Returns false after logging if anything throws.
        /// </summary>
        bool Save(string FileFullName, bool WriteRef)
        {
            bool rv = false;

            try
            {
                using (var FileStream = new FileStream(FileFullName, FileMode.Create))
                {
                    // Passing false for leaveOpen lets disposal run from the inside out. The
                    // writer flushes into the gzip stream, which writes its trailer before the
                    // file closes.
                    using (var GZipStream = new GZipStream(FileStream, CompressionMode.Compress, false))
                    {
                        using (var BinaryWriter = new BinaryWriter(GZipStream))
                        {
                            Save(BinaryWriter, WriteRef);
                        }
                    }
                }

                // This is set only after every using has closed, so an error while flushing on
                // dispose still gives false.
                rv = true;
            }
            catch (Exception ex)
            {
                Logger.Ⴈ(ex, 831, Logger.Source.StrategyContextIntermediate);
                rv = false;
            }

            return rv;
        }

        /// <summary>
        /// Works like Save but without compression, so the file holds the writer's raw bytes.
        /// </summary>
        bool SaveUncompressed(string FileFullName, bool WriteRef)
        {
            bool rv = false;

            try
            {
                using (var FileStream = new FileStream(FileFullName, FileMode.Create))
                {
                    using (var BinaryWriter = new BinaryWriter(FileStream))
                    {
                        Save(BinaryWriter, WriteRef);
                    }
                }

                rv = true;
            }
            catch (Exception ex)
            {
                Logger.Ⴈ(ex, 525, Logger.Source.StrategyContextIntermediate);
                rv = false;
            }

            return rv;
        }

        /// <summary>
        /// All fields must be set before use. SyncRoot must be a non-null object shared by every
        /// caller that adds to the same Total.
        /// </summary>
        private sealed class PayoffAccumulator
        {
            public double Amount;
            public DateTime ExpiryDate;
            public double Strike;
            public bool IsCall;
            public TradeSelection Selection;
            public object SyncRoot;
            public double Total;

            internal void AccumulatePayoff(Security security)
            {
                // A null or disposed security adds nothing to Total.
                if (security == null || security.IsDisposed)
                    return;

                double payoff = security.GetPayoffAt(Amount, ExpiryDate, Strike, IsCall, Selection);

                // The payoff is computed outside the lock, which guards only the addition.
                lock (SyncRoot)
                {
                    Total += payoff;
                }
            }
        }

        private sealed class AtExpiryProvider
        {
            public PayoffChartData ChartData;

            /// <summary>
            /// Ignores both arguments and always returns the stored chart's AtExpiry array.
            /// </summary>
            internal double[] GetExpiryValues(Guid id, double[] values)
            {
                return ChartData.AtExpiry;
            }
        }

        private sealed class AtExpiryResolver
        {
            public PayoffChartData ChartData;

            internal double[] GetExpiryValues(Guid id, double[] values)
            {
                return ChartData.AtExpiry;
            }
        }

        private sealed class OptionGreeksEntry
        {
            public OptionGreeks Source;

            /// <summary>
            /// Ignores the id and the passed greeks and returns Source.
            /// </summary>
            internal OptionGreeks Resolve(Guid id, OptionGreeks greeks)
            {
                return Source;
            }
        }

        private sealed class FutureRateEntry
        {
            public RateParameters Target;

            /// <summary>
            /// Returns the stored Target whatever id or parameters are passed.
            /// </summary>
            internal RateParameters Resolve(Guid id, RateParameters parameters)
            {
                return Target;
            }
        }

        private sealed class FieldPassResolver
        {
            public RateParameters Target;

            internal RateParameters Resolve(Guid id, RateParameters parameters)
            {
                return Target;
            }
        }
    }
}
