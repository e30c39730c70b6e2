/*
 * Merges per-day realized amounts from active and suspended strategies into one dictionary, and
 * writes the portfolio's settings and history as a single binary record. Serialize builds the
 * whole record in a memory stream and only then passes it to LoadSave.Write with the target
 * writer. Each write is bracketed by the before-save and after-save events and by an increment and
 * decrement of LastRunTicks.
 */
using DataFeed;
using calneVo;
using galdaLio.Serialization;
using galdaLio.Strategies;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

namespace galdaLio.Portfolio
{
	public partial class PortfolioData : IDisposable
	{
        /// <summary>
        /// Values are replaced, not summed, so the last source wins for a date. If two strategies
        /// both report a date, the one enumerated later is kept, and a suspended strategy's amount
        /// overrides any active strategy's amount for the same date.
        /// </summary>
        public ConcurrentDictionary<DateTime, DailyRealizedItem> GetDailyRealized()
        {
            var result = new ConcurrentDictionary<DateTime, DailyRealizedItem>();
            foreach (var strategy in Strategies)
            {
                // Null strategy entries and null results are skipped rather than treated as empty.
                var items = strategy.Value?.GetDailyRealized();
                if (items is null)
                    continue;

                foreach (var item in items)
                    result.AddOrUpdate(item.Key, item.Value, (k, v) => item.Value);
            }

            foreach (var suspendedStrategy in SuspendedStrategies)
            {
                var data = suspendedStrategy.Value?.DailyRealizedAmounts;
                if (data is null)
                    continue;

                foreach (var item in suspendedStrategy.Value.DailyRealizedAmounts)
                    result.AddOrUpdate(item.Key, item.Value, (k, v) => item.Value);
            }

            return result;
        }

		internal void Serialize(BinaryWriter a)
		{
			// A null writer returns at once, so neither save event fires.
			if (a == null)
			{
				return;
			}
			// Buffering means the target writer receives nothing from this call if any field fails
			// to serialize, because LoadSave.Write is the last step in the try.
			using (MemoryStream memoryStream = new MemoryStream())
			using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
			{
				try
				{
					Interlocked.Increment(ref LastRunTicks);
					BeforePortfolioSaveHandler?.Invoke(this, EventArgs.Empty);
					// A constant header value and the number 12 come first. Every later write
					// defines the field order, so reordering or inserting a field changes the
					// record layout.
					binaryWriter.Write(936379622);
					binaryWriter.Write(12);
					// BinaryWriter.Write(string) throws on null, so these two strings are
					// normalized to empty before being written.
					if (string.IsNullOrEmpty(state.LastError))
						state.LastError = string.Empty;
					if (string.IsNullOrEmpty(PortfolioFileName))
						PortfolioFileName = string.Empty;
					binaryWriter.Write(portfolioId.ToByteArray());
					binaryWriter.Write(Name);
					binaryWriter.Write(Notes);
					LoadSave.WriteObject(binaryWriter, StrategyNames);
					binaryWriter.Write((int)GroupingPeriod);
					binaryWriter.Write(MarginAdjustment);
					binaryWriter.Write(Title);
					galdaLio.Serialization.SerializationSupport.WritePortfolioViewSettings(binaryWriter, ChartsViewSettings);
					LoadSave.WriteObject(binaryWriter, state.Payloads);
					galdaLio.Serialization.SerializationSupport.WritePortfolioHistory(binaryWriter, HistoryData);
					LoadSave.WriteObject(binaryWriter, HedgeStrategyNames);
					LoadSave.WriteObject(binaryWriter, HedgeWeights);
					binaryWriter.Write(HedgeTargetDelta);
					binaryWriter.Write(HedgeDeltaThreshold);
					binaryWriter.Write(HedgeEnabled);
					galdaLio.Serialization.SerializationSupport.WritePortfolioHedgeHistory(binaryWriter, HedgeHistoryData);
					binaryWriter.Write(CashAmount);
					galdaLio.Serialization.SerializationSupport.WritePortfolioSimulationParameters(binaryWriter, SimulationParameters);
					binaryWriter.Write(UseCorrelationForMontecarloResults);
					binaryWriter.Write(state.LastError);
					binaryWriter.Write(UseBondsDeltaRatio);
					binaryWriter.Write(MontecarloAnalysisDays);
					binaryWriter.Write(MontecarloMean);
					binaryWriter.Write(MontecarloEtfStdDevs);
					binaryWriter.Write((int)confidenceLevel);
					binaryWriter.Write(Revision);
					binaryWriter.Write(UserDefinedRealized);
					binaryWriter.Write(PortfolioFileName);
					galdaLio.Serialization.SerializationSupport.WritePortfolioLayout(binaryWriter, this.PortfolioLayout);
					// The alerts are stored as a count followed by each element; a null collection
					// is written as a count of 0.
					int e = HistoricalDataProfitLossAlerts != null ? HistoricalDataProfitLossAlerts.Count : 0;
					binaryWriter.Write(e);
					if (e > 0)
					{
						foreach (var periodicityPair in HistoricalDataProfitLossAlerts)
							binaryWriter.Write(periodicityPair);
					}
					LoadSave.Write(a, memoryStream);
				}
				catch (Exception ex)
				{
					// Errors are logged and rethrown to the caller; the after-save event still
					// fires.
					zalneBex.Logger.Iceberg.Error(ex);
					throw;
				}
				finally
				{
					// This runs on success and on failure, keeping the counter balanced with the
					// increment above.
					Interlocked.Decrement(ref LastRunTicks);
					AfterPortfolioSaveHandler?.Invoke(this, EventArgs.Empty);
				}
			}
		}
	}
}
