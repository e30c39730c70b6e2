/*
 * Reads and writes a StrategyContext as a binary record. Load opens the file, hands a reader to
 * Deserialize, reports any exception through its out parameter and returns null on failure. Save
 * writes every field into an in-memory buffer, bracketed by the saving and saved events and a
 * shared active counter. It then copies that buffer to the caller's writer. The sequence of writes
 * fixes the record layout, so a reader has to consume the fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DataFeed;
using calneVo;
using zalneBex;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// The result is null either when an exception occurs or when Deserialize returns something
        /// that is not a StrategyContext; in the second case error stays null.
        /// </summary>
        private static StrategyContext Load(string path, bool logErrors, out Exception error)
        {
            object result;
            error = null;
            try
            {
                // FileShare.ReadWrite lets the file be opened even while another handle holds it
                // open for writing.
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var reader = new BinaryReader(stream))
                    {
                        result = Deserialize(reader);
                    }
            }
            catch (Exception ex)
            {
                error = ex;
                // The flag only controls logging; error is set whether or not logging happens.
                if (logErrors)
                {
                    Logger.Iceberg.Error(ex);
                }
                result = null;
            }
            return result as StrategyContext;
        }

        /// <summary>
        /// A null output is logged and the method returns before the counter or either event is
        /// touched.
        /// </summary>
        internal void Save(BinaryWriter output, bool flag)
        {
            if (output == null)
            {
                Logger.Iceberg.Error(new ArgumentNullException(nameof(output)));
                return;
            }
            // Fields go into this buffer first, and output is only written by the last statement
            // of the try block, so an exception part-way through writes nothing to output from
            // here.
            using (var buffer = new MemoryStream())
                using (var writer = new BinaryWriter(buffer))
                {
                    // The finally block below decrements this counter once the try block has been
                    // entered.
                    Interlocked.Increment(ref activeCount);
                    // Copying the handler to a local keeps it from becoming null between the check
                    // and the call if a subscriber detaches on another thread.
                    EventHandler saving = savingHandler;
                    if (saving != null)
                    {
                        saving(this, EventArgs.Empty);
                    }

                    try
                    {
                        PrepareSave();
                        // The record opens with these two fixed integers, ahead of every other
                        // field.
                        writer.Write(797421847);
                        writer.Write(24);
                        Security mainSecurity = settings.MainSecurity;
                        // NaN stands in when there is no main security, so this slot is still
                        // filled when it is written near the end.
                        double price = (mainSecurity != null) ? mainSecurity.LastExecMainUnderlyingPrice : double.NaN;
                        // BinaryWriter.Write(string) throws on null, so null texts are replaced
                        // with empty strings; this also changes the settings object itself.
                        if (settings.Name == null)
                        {
                            settings.Name = string.Empty;
                        }
                        if (settings.Description == null)
                        {
                            settings.Description = string.Empty;
                        }
                        if (settings.Notes == null)
                        {
                            settings.Notes = string.Empty;
                        }
                        writer.Write(recordKey.ToByteArray());
                        writer.Write(startTime.ToBinary());
                        writer.Write(settings.Name);
                        writer.Write(settings.Description);
                        writer.Write(isEnabled);
                        writer.Write(GetSaveFlags());
                        writer.Write((int)profitLossPrice);
                        SerializationSupport.WriteStrategySettings(writer, settings.StrategySettings);
                        SerializationSupport.WritePayoffChart(writer, settings.PayoffChart);
                        SerializationSupport.WriteEquityChart(writer, chartTemplate);
                        // The explicit nulls here and for the greeks history and what-if plan
                        // still take their positions in the sequence, so the fields after them
                        // keep their order.
                        SerializationSupport.WriteSecurityPropertiesList(writer, (List<Security.Properties>)null);
                        SerializationSupport.WriteSecurityPropertiesList(writer, (List<Security.Properties>)null);
                        SerializationSupport.WriteSecurityPropertiesList(writer, MixedViewColumns);
                        SerializationSupport.WriteTradePropertiesList(writer, TradeViewColumns);
                        SerializationSupport.WriteStrategyContextPropertiesList(writer, StrategyViewColumns);
                        SerializationSupport.WriteTradePropertiesList(writer, DailyRealizedTradesViewColumns);
                        LoadSave.WriteObject(writer, settings.CustomData);
                        LoadSave.WriteObject(writer, priceHistory);
                        LoadSave.WriteObject(writer, settings.EquityHistory);
                        SerializationSupport.WriteGreeksHistory(writer, null);
                        SerializationSupport.WriteChainViewSettings(writer, chainView);
                        SerializationSupport.WriteWhatIfPlan(writer, null);
                        writer.Write(settings.IsHidden);
                        writer.Write(profileId.ToByteArray());
                        LoadSave.WriteObject(writer, settings.SelectedIndexes);

                        // Collections are written as a count followed by their items, and a null
                        // list is written as a count of zero. For example, three underlyings give
                        // the value 3 followed by three underlying records.
                        int underlyingCount = (UnderlyingList == null) ? 0 : UnderlyingList.Count;
                        writer.Write(underlyingCount);
                        if (underlyingCount > 0)
                        {
                            foreach (Underlying underlying in UnderlyingList)
                            {
                                SerializationSupport.WriteUnderlying(writer, underlying);
                            }
                        }

                        writer.Write(0);
                        SerializationSupport.WritePortfolioHistory(writer, settings.PortfolioHistory);
                        writer.Write(flag);
                        writer.Write(settings.TargetValue);
                        SerializationSupport.WriteSpline(writer, settings.CurveSpline);
                        writer.Write(ratio);
                        SerializationSupport.WriteStrategyMonetaryExchangeInfo(writer, settings.MonetaryExchangeInfo);
                        LoadSave.WriteObject(writer, settings.MarginHistory);
                        writer.Write(isAutoHedged);
                        writer.Write(price);
                        writer.Write(settings.Notes);

                        // Each snapshot is written as its date key followed by the snapshot body,
                        // in the dictionary's enumeration order.
                        int snapshotCount = (snapshots == null) ? 0 : snapshots.Count;
                        writer.Write(snapshotCount);
                        if (snapshotCount > 0)
                        {
                            foreach (KeyValuePair<DateTime, StrategyContextSnapshot> entry in snapshots)
                            {
                                // ToBinary keeps the DateTimeKind along with the ticks, so
                                // DateTime.FromBinary restores the same value.
                                writer.Write(entry.Key.ToBinary());
                                SerializationSupport.WriteStrategyContextSnapshot(writer, entry.Value);
                            }
                        }

                        SerializationSupport.WriteStrategyContextSnapshot(writer, latestSnapshot);
                        SerializationSupport.WriteWhatIfPlanSnapshots(writer, whatIfSnapshots);

                        int periodicityCount = (settings.Periodicities == null) ? 0 : settings.Periodicities.Count;
                        writer.Write(periodicityCount);
                        if (periodicityCount > 0)
                        {
                            foreach (PeriodicityPair pair in settings.Periodicities)
                            {
                                DataFeed.SerializationSupport.Write(writer, pair);
                            }
                        }

                        writer.Write(spread);
                        writer.Write(settings.AlertThreshold);
                        SerializationSupport.WriteGammaScalping(writer, scalping);
                        // Colors are stored as their 32-bit ARGB integer values.
                        writer.Write(PortfolioNonSignaledQuickAlertColor.ToArgb());
                        writer.Write(PortfolioSignaledQuickAlertColor.ToArgb());
                        // This copy to output runs only when every preceding write has succeeded.
                        LoadSave.Write(output, buffer);
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and not rethrown, so the caller cannot detect a
                        // failed save; the saved event still fires from the finally block.
                        Logger.Iceberg.Error(ex);
                    }
                    finally
                    {
                        Interlocked.Decrement(ref activeCount);
                        EventHandler saved = savedHandler;
                        if (saved != null)
                        {
                            saved(this, EventArgs.Empty);
                        }
                    }
                }
        }
    }
}
