using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using DataFeed;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using System.Collections.Generic;

namespace galdaLio.Strategies
{
    // The small state holders the StrategyContext pieces create for their delegates (written from those callers).
    public partial class StrategyContext
    {
        // A hash over the ids of the strategy's securities: strategies holding the same entities give the
        // same value (StrategiesManagement finds a strategy's file by it).
        internal int GetEntitiesHashCode()
        {
            int hash = 17;
            foreach (Security security in Securities ?? new List<Security>())
            {
                if (security != null)
                    hash = unchecked(hash * 31 + security.ID.GetHashCode());
            }
            return hash;
        }

        // Copied from the root-namespace copy of the class (StrategyContext.19.cs InitializeExtensions).
        /// <summary>
        /// Ensures the list exists, then tries one instance for each registered type the list does
        /// not hold. An empty registry leaves the list unchanged.
        /// </summary>
        private void RegisterExtensions()
        {
            if (this.Extensions == null)
            {
                this.Extensions = new List<StrategyExtension>();
            }
            object[] array = new object[]
            {
                this
            };
            HashSet<Type>.Enumerator enumerator = StrategyExtension.RegisteredExtensions.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    object type = enumerator.Current;
                    if (type as Type != null)
                    {
                        bool flag = false;
                        using (List<StrategyExtension>.Enumerator enumerator2 = this.Extensions.GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                IDisposable disposable = enumerator2.Current;
                                // Only an exact runtime type match counts, so a subclass of a
                                // registered type does not.
                                if (disposable != null && disposable.GetType() == (type as Type))
                                {
                                    flag = true;
                                    break;
                                }
                            }
                        }
                        if (!flag)
                        {
                            try
                            {
                                // The single constructor argument is this context. A type with no
                                // matching constructor throws, and the error is logged below
                                // without stopping the loop.
                                StrategyExtension strategyExtension = Activator.CreateInstance(type as Type, array) as StrategyExtension;
                                if (strategyExtension == null)
                                {
                                    zalneBex.Logger.Iceberg.Error("Failed to create instance of StrategyExtension: " + (type as Type).FullName);
                                }
                            }
                            catch (Exception obj)
                            {
                                zalneBex.Logger.Iceberg.Error(obj);
                            }
                        }
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        // Copied from the root-namespace copy of the class (StrategyContext.26.cs).
        private static void CollectSecurities(Underlying underlying, ref SortedDictionary<int, Security> ordered, ref int index)
        {
          if (underlying == null || underlying.IsDisposed || ordered == null)
          {
            return;
          }

          // The index keeps counting across all underlyings, so the sorted keys keep insertion order:
          // underlying 0, its first future 1, that future's own securities next.
          ordered.Add(index++, underlying);

          if (underlying.Futures != null)
          {
            foreach (UnderlyingFuture item in from obj in underlying.Futures
                                              orderby obj.ExpiryDate, obj.Name
                                              select obj)
            {
              // Futures and forwards go through the same method, so each one's own futures, forwards
              // and options come right after it.
              CollectSecurities(item, ref ordered, ref index);
            }
          }

          if (underlying.Forwards != null)
          {
            foreach (UnderlyingForward item2 in from obj in underlying.Forwards
                                                orderby obj.ExpiryDate, obj.Name
                                                select obj)
            {
              CollectSecurities(item2, ref ordered, ref index);
            }
          }

          if (underlying.Options != null)
          {
            foreach (Option item3 in from obj in underlying.Options
                                     orderby obj.ExpiryDate, obj.Strike, obj.Series
                                     select obj)
            {
              if (item3 == null || item3.IsDisposed)
              {
                continue;
              }

              // Null or disposed options take no index, so keys stay without gaps.
              ordered.Add(index++, item3);
            }
          }
        }

        private sealed class DividendScope
        {
            public double DividendAmount;
            public DailyRealizedItem Item;
            public DailyRealizedDividend Dividend;

            internal DailyRealizedItem ApplyDividend(DateTime date, DailyRealizedItem existing)
            {
                existing.SumWith(Item);
                return existing;
            }
        }

        private sealed class RealizedTradeData
        {
            public DailyRealizedTrade Trade;
            public double RealizedAmount;
            public double Cost;
        }

        private sealed class OptionMarker
        {
            public RealizedTradeData TradeData;
            public DailyRealizedItem Result;

            internal DailyRealizedItem ApplyTrade(DateTime date, DailyRealizedItem existing)
            {
                existing.SumWith(Result);
                return existing;
            }
        }

        private sealed class BrokerCostAccumulator
        {
            public RealizedTradeData TradeData;
            public DailyRealizedItem Result;

            internal DailyRealizedItem ApplyBrokerCost(DateTime date, DailyRealizedItem existing)
            {
                existing.SumWith(Result);
                return existing;
            }
        }

        private sealed class PnlSample
        {
            public double Value;

            internal double GetStoredValue(DateTime key, double existing) => Value;
        }

        private sealed class OptionValueProvider
        {
            public double Result;

            internal double GetOptionValue(Option option, double existing) => Result;
        }

        private sealed class HistoryChecker
        {
            public bool HasHistory;

            internal void LoadHistory(PeriodicityPair periodicity, ConcurrentDictionary<DateTime, PortfolioHistoryData> history)
            {
                if (history != null && history.Values.Any(item => item != null && !double.IsNaN(item.AtNowUnAccountedAverage) && !double.IsInfinity(item.AtNowUnAccountedAverage)))
                    HasHistory = true;
            }
        }

        private sealed class HistoryRefresher
        {
            public int Periodicity;

            internal void Refresh(PeriodicityPair periodicity, ConcurrentDictionary<DateTime, PortfolioHistoryData> history) => UpdateRunningAverages(history, Periodicity, false);
        }

        private sealed class StrategyCalculator
        {
            public StrategyContext Owner;
            public DateTime Timestamp;
            public bool Flagged;
            public bool AnySession;
            public bool AllSession;

            internal void ApplyStrategyCalculation(Security security)
            {
                if (security == null || security.IsDisposed)
                    return;
                security.Calculate(Timestamp);
                Flagged = true;
                if (security.InSession)
                    AnySession = true;
                else
                    AllSession = false;
            }
        }

        private sealed class SecurityFlagHolder
        {
            public int Counter;

            internal void RecalculateTrades(Security security)
            {
                if (security == null || security.IsDisposed || security.Trades == null)
                    return;
                security.Trades.ReCalculate();
                if (security.Trades.HasPendingOrders)
                    Interlocked.Increment(ref Counter);
            }
        }

        private sealed class CompressedSaveJob
        {
            public string FilePath;
            public StrategyContext Owner;
            public bool IncludeFlag;

            internal bool SaveCompressed()
            {
                using (FileStream fileStream = new FileStream(FilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                using (GZipStream gzipStream = new GZipStream(fileStream, CompressionMode.Compress, false))
                using (BinaryWriter writer = new BinaryWriter(gzipStream))
                {
                    Owner.WriteState(writer, IncludeFlag);
                }
                return true;
            }
        }

        private sealed class LoadClosureAlt
        {
            public string FilePath;
            public StrategyContext Owner;
            public bool IncludeFlag;

            internal bool SavePlain()
            {
                using (FileStream fileStream = new FileStream(FilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                using (BinaryWriter writer = new BinaryWriter(fileStream))
                {
                    Owner.WriteState(writer, IncludeFlag);
                }
                return true;
            }
        }
    }
}
