/*
 * Serializes the portfolio's state into a binary record on a caller-supplied BinaryWriter. The
 * record starts with two fixed integers, then every field in a fixed order, through helper writers
 * for nested structures and a count-prefixed list of alerts. A shared write counter on
 * CurrencyState and the changed and closed handlers bracket the whole write.
 */
using calneVo;
using zalneBex;
using System;
using System.IO;
using System.Threading;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// A null target returns at once, so nothing is written, no handler fires and the counter
        /// is untouched.
        /// </summary>
        internal void SerializeState(BinaryWriter stream)
        {
            if (stream == null) return;
            using (var memory_stream = new MemoryStream())
            using (var writer = new BinaryWriter(memory_stream))
            {
                try
                {
                    // The increment sits inside the try, so the decrement in finally always pairs
                    // with it, even when a write throws.
                    Interlocked.Increment(ref CurrencyState.WriteCount);
                    changedHandler?.Invoke(this, EventArgs.Empty);
                    // Every field is first written into a memory buffer, and the buffer reaches
                    // the target stream only at the end, so a failure partway leaves nothing
                    // partial in the caller's stream; the error is logged and rethrown.
                    writer.Write(936379622);
                    // The two leading integers precede all fields, and every later field must be
                    // read back in exactly this order.
                    writer.Write(12);

                    // BinaryWriter.Write(string) throws on null, so these two fields are set to
                    // empty on the object itself, not only in the output.
                    if (portfolioTag == null) portfolioTag = string.Empty;
                    if (PortfolioFileName == null) PortfolioFileName = string.Empty;

                    // The Guid is written as its 16 raw bytes.
                    writer.Write(id.ToByteArray());
                    writer.Write(Name);
                    writer.Write(Notes);
                    LoadSave.WriteObject(writer, StrategyNames);
                    // Enums are written as their int values, here and for CurrencyState.Mode.
                    writer.Write((int)GroupingPeriod);
                    writer.Write(MarginAdjustment);
                    writer.Write(defaultStrategyName);
                    SerializationSupport.WritePortfolioViewSettings(writer, ChartsViewSettings);
                    LoadSave.WriteObject(writer, blobsByName);
                    SerializationSupport.WritePortfolioHistory(writer, HistoryData);
                    LoadSave.WriteObject(writer, HedgeStrategyNames);
                    LoadSave.WriteObject(writer, HedgeWeights);
                    writer.Write(HedgeTargetDelta);
                    writer.Write(HedgeDeltaThreshold);
                    writer.Write(HedgeEnabled);
                    SerializationSupport.WritePortfolioHedgeHistory(writer, HedgeHistoryData);
                    writer.Write(CashAmount);
                    SerializationSupport.WritePortfolioSimulationParameters(writer, SimulationParameters);
                    writer.Write(UseCorrelationForMontecarloResults);
                    writer.Write(portfolioTag);
                    writer.Write(UseBondsDeltaRatio);
                    writer.Write(MontecarloAnalysisDays);
                    writer.Write(MontecarloStdDeviations);
                    writer.Write(MontecarloEtfStdDeviations);
                    writer.Write((int)CurrencyState.Mode);
                    writer.Write(CurrencyState.Level);
                    writer.Write(UserDefinedRealized);
                    writer.Write(PortfolioFileName);

                    SerializationSupport.WritePortfolioLayout(writer, PortfolioLayout);

                    // A null list and an empty list both write a count of 0, so a reader sees no
                    // alerts in either case.
                    if (HistoricalDataProfitLossAlerts != null && HistoricalDataProfitLossAlerts.Count > 0)
                    {
                        writer.Write(HistoricalDataProfitLossAlerts.Count);
                        foreach (var item in HistoricalDataProfitLossAlerts)
                            DataFeed.SerializationSupport.Write(writer, item);
                    }
                    else writer.Write(0);

                    LoadSave.Write(stream, memory_stream);
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                    // A bare throw keeps the original stack trace after logging.
                    throw;
                }
                finally
                {
                    Interlocked.Decrement(ref CurrencyState.WriteCount);
                    // Runs on success and on failure, so closedHandler always follows
                    // changedHandler.
                    closedHandler?.Invoke(this, EventArgs.Empty);
                }

            }
        }
    }
}
