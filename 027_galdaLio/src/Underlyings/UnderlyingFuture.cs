/*
 * Models a futures contract whose fair value is tied to an underlying through one continuous carry
 * constant k, with F = S·e^(kT) and T in years of 365 days. Calculate takes the future's last
 * price and the underlying's median price, derives k unless it has been pinned with
 * SetFixedFutureConstant, then derives implied dividends, the theoretical index and the annualized
 * premium. The payoff and chart methods reuse k to map underlying prices to future prices, and
 * hand off to the base class when FutureMode is TreatAsStock. Persistence writes the same fields
 * to SQLite tables and to a versioned binary stream, whose write and read order must stay in step.
 */
using beeCorrelation;
using zalneBex;
using elbeRen;
using galdaLio.Resources;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataFeed;
using System.Data.SQLite;
using elbeRen.FX;
using calneVo;
using renlaVel;
using galdaLio.Options;
using galdaLio.Options.PutCallParity;
using galdaLio.Strategies;
using galdaLio.WhatIf;
using galdaLio.Underlyings;
using beeTheoreticals;
using System;
using System.IO;
using System.Runtime.Serialization;

namespace galdaLio.Underlyings
{
    #region UnderlyingFuture

    public partial class UnderlyingFuture : Underlying
    {
        #region Members

        /// <summary>
        /// Future price discounted by e^(kT). Each Calculate recomputes it, as long as the
        /// underlying price is positive.
        /// </summary>
        protected double m_theoreticalIndex;
        /// <summary>
        /// Saved to SQLite and to the binary stream, and taken over by the copy constructor,
        /// together with the other theoretical values.
        /// </summary>
        protected double m_theoreticalIndexAtExpiry;
        /// <summary>
        /// Implied dividends, computed as S·(r − k)·T, where r is RiskFreeRate converted from
        /// percent to a fraction.
        /// </summary>
        protected double m_theoreticalDividends;
        /// <summary>
        /// Annual carry constant k. Constructors start it at 1.0. CalculateFutureConstant returns 0
        /// when the fitted value exceeds 10 in magnitude.
        /// </summary>
        protected double m_futureConstant;
        /// <summary>
        /// Source of the spot price. While it is null, Calculate leaves k, the index and the
        /// dividends unchanged, and the display entries show empty text or zero.
        /// </summary>
        protected Underlying m_underlying;
        /// <summary>
        /// When true, CalculateFutureParameters keeps the current k instead of refitting it. The
        /// field is not serialized, and INT_OnDeserializing resets it to false.
        /// </summary>
        [NonSerialized]
        protected bool m_fixedFutureConstant;
        /// <summary>
        /// Result of the last Calculate, exposed by AnnualizedPremiumPercent. It is not serialized,
        /// so it holds nothing useful until Calculate runs again.
        /// </summary>
        [NonSerialized]
        protected double m_annualizedPremiumPercent;

        #endregion

        #region Serialization
        /// <summary>
        /// The initializer says TreatAsStock, but the parameterless constructor, the data-feed
        /// constructor and INT_OnDeserializing all set TreatAsFuture. TreatAsStock switches every
        /// payoff and delta method back to the base class.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        protected FutureMode m_futureMode = FutureMode.TreatAsStock;
        /// <summary>
        /// Only the binary stream carries this value, and only when the stream version is above 1.
        /// It starts at 1.0.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        protected double m_underlyingPriceFactor = 1.0;

        /// <summary>
        /// Builds the property-to-getter maps that the display code reads. The base class fills
        /// them first, and this class then puts future-specific getters over seven keys. Each
        /// getter is a lambda, so it reads the fields at call time rather than when the maps are
        /// built.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Properties, Func<object>>();
            // Once the formatted map holds any entry, the maps count as built. Repeat calls return
            // here, so the base entries are not added twice.
            if (m_formattedPropertiesMap.Count > 0)
                return;
            base.InitDynamicProperties();

            #region remove dynamic fields from base class
            // The base class already registered these keys. Dictionary.Add throws on a duplicate
            // key, so each key must be removed before it is added again below.
            m_formattedPropertiesMap.Remove(Security.Properties.TheoreticalIndex);
            m_formattedPropertiesMap.Remove(Security.Properties.TheoreticalDividends);
            m_formattedPropertiesMap.Remove(Security.Properties.FutureConstant);
            m_formattedPropertiesMap.Remove(Security.Properties.Type);
            m_formattedPropertiesMap.Remove(Security.Properties.DaysToExpiry);
            m_formattedPropertiesMap.Remove(Security.Properties.Underlying);
            m_formattedPropertiesMap.Remove(Security.Properties.UnderlyingPrice);

            m_propertiesMap.Remove(Security.Properties.TheoreticalIndex);
            m_propertiesMap.Remove(Security.Properties.TheoreticalDividends);
            m_propertiesMap.Remove(Security.Properties.FutureConstant);
            m_propertiesMap.Remove(Security.Properties.Type);
            m_propertiesMap.Remove(Security.Properties.DaysToExpiry);
            m_propertiesMap.Remove(Security.Properties.Underlying);
            m_propertiesMap.Remove(Security.Properties.UnderlyingPrice);
            #endregion

            #region local and formatted fields mapping
            // Uses the underlying's decimal digits when an underlying is set, otherwise this
            // security's own. For example, 2 digits gives format "N2", and 1234.5 shows as
            // "1,234.50" under the invariant culture.
            m_formattedPropertiesMap.Add(Security.Properties.TheoreticalIndex, () =>
            {
                int numDigits = m_underlying != null ? m_underlying.PriceDecimalDigits : prop_PriceDecimalDigits;
                return m_theoreticalIndex.ToString(string.Concat("N", numDigits.ToString()), System.Globalization.CultureInfo.InvariantCulture);
            });
            m_formattedPropertiesMap.Add(Security.Properties.TheoreticalDividends, () =>
            {
                int numDigits = m_underlying != null ? m_underlying.PriceDecimalDigits : prop_PriceDecimalDigits;
                return m_theoreticalDividends.ToString(string.Concat("N", numDigits.ToString()), System.Globalization.CultureInfo.InvariantCulture);
            });
            // k is always shown with three decimals, for example 0.00995 shows as "0.010".
            m_formattedPropertiesMap.Add(Security.Properties.FutureConstant, () => m_futureConstant.ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
            m_formattedPropertiesMap.Add(Security.Properties.Type, () => "Future");
            // Recomputed from DateTime.Now on every read. Contracts that have already expired show
            // 0 instead of a negative count.
            m_formattedPropertiesMap.Add(Security.Properties.DaysToExpiry, () => Math.Max(GetExpiryDays(DateTime.Now), 0).ToString("N0"));
            m_formattedPropertiesMap.Add(Security.Properties.Underlying, () => m_underlying == null ? String.Empty : m_underlying.Name);
            // Reuses the underlying's own formatted Last getter. This requires that getter to be
            // registered in the underlying's map, because the dictionary indexer throws for a
            // missing key.
            m_formattedPropertiesMap.Add(Security.Properties.UnderlyingPrice, () => m_underlying == null ? String.Empty : m_underlying.FormattedPropertiesMap[Security.Properties.Last]());

            m_propertiesMap.Add(Security.Properties.TheoreticalIndex, () => m_theoreticalIndex);
            m_propertiesMap.Add(Security.Properties.TheoreticalDividends, () => m_theoreticalDividends);
            m_propertiesMap.Add(Security.Properties.FutureConstant, () => m_futureConstant);
            m_propertiesMap.Add(Security.Properties.Type, () => "Future");
            m_propertiesMap.Add(Security.Properties.DaysToExpiry, () => Math.Max(GetExpiryDays(DateTime.Now), 0));
            m_propertiesMap.Add(Security.Properties.Underlying, () => m_underlying == null ? String.Empty : m_underlying.Name);
            // The raw form returns the numeric Last value, or 0.0 when there is no underlying, so
            // callers that expect a number never get an empty string.
            m_propertiesMap.Add(Security.Properties.UnderlyingPrice, () => m_underlying == null ? 0.0 : m_underlying.PropertiesMap[Security.Properties.Last]());
            #endregion
        }

        /// <summary>
        /// Sets the values the future-specific fields keep when the incoming data does not supply
        /// them: mode TreatAsFuture, k not pinned, price factor 1.0.
        /// </summary>
        protected override void INT_OnDeserializing()
        {
            base.INT_OnDeserializing();
            m_futureMode = FutureMode.TreatAsFuture;
            m_fixedFutureConstant = false;
            m_underlyingPriceFactor = 1.0;
        }        
        /// <summary>
        /// Writes this future, its broker costs, its dividends, its options, nested futures and
        /// trades into SQLite. Returns false on a null connection, on any child save that fails, or
        /// on an exception. A failing child does not stop the remaining children from being saved.
        /// </summary>
        internal override bool SaveToDatabase(SQLiteConnection conn)
        {
            bool retVal = true;
            try
            {
                if (conn == null)
                    return false;
                #region Security
                // INSERT OR REPLACE overwrites any existing row that conflicts on a unique key of
                // the table, so saving again updates rows instead of failing. The "Theorical"
                // column names must match the table schema exactly.
                using (SQLiteCommand oInsertCommand = new SQLiteCommand(@"
INSERT OR REPLACE INTO Security(ID, ExpiryDate, AverageLoadPrice, UnRealized_AssetCurrency, Quantity, LotSize, PointValue, CorrectionQuantity, Last, Bid, BidSize, Ask
, AskSize, TradeVolume, PriceDecimalDigits, MinTick, DeltaPercent, HistoricalVolatility, RiskFreeRate, Delta
, Name, SecurityType, TheoricalIndex, TheoricalIndexAtExpiry, TheoricalDividends, FutureMode, FutureConstant, Underlying)
VALUES (@ID, @ExpiryDate, @AverageLoadPrice, @UnRealized_AssetCurrency, @Quantity, @LotSize, @PointValue, @CorrectionQuantity, @Last, @Bid, @BidSize, @Ask
, @AskSize, @TradeVolume, @PriceDecimalDigits, @MinTick, @DeltaPercent, @HistoricalVolatility, @RiskFreeRate, @Delta
, @Name, @SecurityType, @TheoricalIndex, @TheoricalIndexAtExpiry, @TheoricalDividends, @FutureMode, @FutureConstant, @Underlying);", conn))
                {
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@ID") { DbType = System.Data.DbType.String, Value = m_id.ToString() });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@ExpiryDate") { DbType = System.Data.DbType.DateTime, Value = ExpiryDate });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@AverageLoadPrice") { DbType = System.Data.DbType.Double, Value = AverageLoadPrice });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@UnRealized_AssetCurrency") { DbType = System.Data.DbType.Double, Value = UnRealized_AssetCurrency });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@Quantity") { DbType = System.Data.DbType.Int32, Value = Quantity });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@LotSize") { DbType = System.Data.DbType.Double, Value = LotSize });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@PointValue") { DbType = System.Data.DbType.Double, Value = PointValue });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@CorrectionQuantity") { DbType = System.Data.DbType.Int32, Value = CorrectionQuantity });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@Last") { DbType = System.Data.DbType.Double, Value = Last });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@Bid") { DbType = System.Data.DbType.Double, Value = Bid });
                    // BidSize, AskSize and the trade volume are cast to int, so any fractional
                    // part is truncated toward zero before storage.
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@BidSize") { DbType = System.Data.DbType.Int32, Value = (int)BidSize });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@Ask") { DbType = System.Data.DbType.Double, Value = Ask });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@AskSize") { DbType = System.Data.DbType.Int32, Value = (int)AskSize });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@TradeVolume") { DbType = System.Data.DbType.Int32, Value = (int)m_tradeVolume });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@PriceDecimalDigits") { DbType = System.Data.DbType.Int32, Value = PriceDecimalDigits });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@MinTick") { DbType = System.Data.DbType.Double, Value = MinTick });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@DeltaPercent") { DbType = System.Data.DbType.Double, Value = DeltaPercent });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@HistoricalVolatility") { DbType = System.Data.DbType.Double, Value = HistoricalVolatility });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@RiskFreeRate") { DbType = System.Data.DbType.Double, Value = RiskFreeRate });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@Delta") { DbType = System.Data.DbType.Double, Value = Delta });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@Name") { DbType = System.Data.DbType.String, Value = Name });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@SecurityType") { DbType = System.Data.DbType.Int32, Value = (int)SecurityType });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@TheoricalIndex") { DbType = System.Data.DbType.Double, Value = m_theoreticalIndex });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@TheoricalIndexAtExpiry") { DbType = System.Data.DbType.Double, Value = m_theoreticalIndexAtExpiry });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@TheoricalDividends") { DbType = System.Data.DbType.Double, Value = m_theoreticalDividends });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@FutureMode") { DbType = System.Data.DbType.Int32, Value = (int)FutureMode });
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@FutureConstant") { DbType = System.Data.DbType.Double, Value = FutureConstant });
                    // With no underlying, an empty string is stored in place of an ID.
                    oInsertCommand.Parameters.Add(new SQLiteParameter("@Underlying") { DbType = System.Data.DbType.String, Value = m_underlying != null ? m_underlying.ID.ToString() : string.Empty });
                    oInsertCommand.ExecuteNonQuery();
                }
                #endregion
                #region Underlying
                // The broker cost row is written only when a broker cost object is set. Its stored
                // fields come from the helper calls below and from the object's own PerUnit and
                // Value.
                if (m_brokerCosts != null)
                {
                    using (SQLiteCommand oInsertCommand = new SQLiteCommand(@"
INSERT OR REPLACE INTO Underlying(ID, BrokerCostsMinimum, BrokerCostsAmount, BrokerCostsPerLot, BrokerCostsValueBased, BrokerCosts)
VALUES (@ID, @BrokerCostsMinimum, @BrokerCostsAmount, @BrokerCostsPerLot, @BrokerCostsValueBased, @BrokerCosts);", conn))
                    {
                        oInsertCommand.Parameters.Add(new SQLiteParameter("@ID") { DbType = System.Data.DbType.String, Value = m_id.ToString() });                        
                        oInsertCommand.Parameters.Add(new SQLiteParameter("@BrokerCostsMinimum") { DbType = System.Data.DbType.Double, Value = Loader.DerivedPointSnapshot.GetMinimum(m_brokerCosts, '\u0331', '\u0351') });
                        oInsertCommand.Parameters.Add(new SQLiteParameter("@BrokerCostsAmount") { DbType = System.Data.DbType.Double, Value = Loader.PaperTrade.ComputeBrokerCost(m_brokerCosts, 691, 734) });
                        // The boolean flags are stored as 1 or 0 in integer columns.
                        oInsertCommand.Parameters.Add(new SQLiteParameter("@BrokerCostsPerLot") { DbType = System.Data.DbType.Int32, Value = m_brokerCosts.PerUnit ? 1 : 0 });
                        oInsertCommand.Parameters.Add(new SQLiteParameter("@BrokerCostsValueBased") { DbType = System.Data.DbType.Int32, Value = UnderlyingFutureFendetixCrypto.IsValueBased(m_brokerCosts, 661, 704) ? 1 : 0 });
                        oInsertCommand.Parameters.Add(new SQLiteParameter("@BrokerCosts") { DbType = System.Data.DbType.Double, Value = m_brokerCosts.Value });
                        oInsertCommand.ExecuteNonQuery();
                    }
                }
                #endregion
                #region SecurityDividends
                if (m_dividends != null)
                {
                    if (m_dividends.Count > 0)
                    {
                        // One command is reused for every dividend entry. Each row is keyed by
                        // this security's ID and the record date.
                        using (SQLiteCommand oInsertCommand = new SQLiteCommand(
@"INSERT OR REPLACE INTO SecurityDividends(ID, RecordDate, Dividend) 
VALUES (@ID, @RecordDate, @Dividend)", conn))
                        {
                            foreach (var kvp in m_dividends.Items)
                            { 
                                // The same parameter names are added again on each pass, so the
                                // previous set must be cleared first. Otherwise the collection
                                // would hold duplicate names.
                                oInsertCommand.Parameters.Clear();
                                oInsertCommand.Parameters.Add(new SQLiteParameter("@ID") { DbType = System.Data.DbType.String, Value = m_id.ToString() });
                                oInsertCommand.Parameters.Add(new SQLiteParameter("@RecordDate") { DbType = System.Data.DbType.DateTime, Value = kvp.Key });
                                oInsertCommand.Parameters.Add(new SQLiteParameter("@Dividend") { DbType = System.Data.DbType.Double, Value = kvp.Value });                                
                                oInsertCommand.ExecuteNonQuery();
                            }
                        }
                    }
                }
                #endregion
                #region RealizedDividends
                if (m_dividends != null)
                {
                    if (m_dividends.RealizedDividends != null)
                    {
                        if (m_dividends.RealizedDividends.Count > 0)
                        {
                            // One row is written per realized dividend date, with the position
                            // data captured for that dividend.
                            using (SQLiteCommand oInsertCommand = new SQLiteCommand(
@"INSERT OR REPLACE INTO RealizedDividends(ID, Date, Dividend, Quantity, LotSize, PointValue, RealizedPNL) 
VALUES (@ID, @Date, @Dividend, @Quantity, @LotSize, @PointValue, @RealizedPNL)", conn))
                            {
                                foreach (var kvp in m_dividends.RealizedDividends)
                                {
                                    // Entries with a null value are skipped instead of
                                    // dereferenced.
                                    if (kvp.Value == null)
                                        continue;

                                    oInsertCommand.Parameters.Clear();
                                    oInsertCommand.Parameters.Add(new SQLiteParameter("@ID") { DbType = System.Data.DbType.String, Value = m_id.ToString() });
                                    oInsertCommand.Parameters.Add(new SQLiteParameter("@Date") { DbType = System.Data.DbType.DateTime, Value = kvp.Key });
                                    oInsertCommand.Parameters.Add(new SQLiteParameter("@Dividend") { DbType = System.Data.DbType.Double, Value = kvp.Value.DividendValue });
                                    oInsertCommand.Parameters.Add(new SQLiteParameter("@Quantity") { DbType = System.Data.DbType.Int32, Value = kvp.Value.Quantity });
                                    oInsertCommand.Parameters.Add(new SQLiteParameter("@LotSize") { DbType = System.Data.DbType.Double, Value = kvp.Value.LotSize });
                                    oInsertCommand.Parameters.Add(new SQLiteParameter("@PointValue") { DbType = System.Data.DbType.Double, Value = kvp.Value.PointValue });
                                    oInsertCommand.Parameters.Add(new SQLiteParameter("@RealizedPNL") { DbType = System.Data.DbType.Double, Value = kvp.Value.RealizedAssetCurrency });
                                    oInsertCommand.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
                #endregion
                #region Options
                if (OptionList != null)
                {
                    if (OptionList.Count > 0)
                    {
                        // Options that are null or disposed are skipped. A failed option save only
                        // sets the result to false, and the loop goes on.
                        foreach (galdaLio.Options.Option option in OptionList)
                        {
                            if (option == null)
                                continue;
                            if (option.IsDisposed)
                                continue;
                            if (!option.SaveToDatabase(conn))
                                retVal = false;
                        }
                    }
                }
                #endregion
                #region Futures
                if (Futures2 != null)
                {
                    if (Futures2.Count > 0)
                    {
                        // Nested futures are saved through this same method, so their own options,
                        // futures and trades are written recursively.
                        foreach (UnderlyingFuture future in Futures2)
                        {
                            if (future == null)
                                continue;
                            if (future.IsDisposed)
                                continue;
                            if (!future.SaveToDatabase(conn))
                                retVal = false;
                        }
                    }
                }
                #endregion
                #region Trades
                if (m_trades != null)
                {
                    if (m_trades.Trades != null)
                    {
                        if (m_trades.Trades.Count > 0)
                        {
                            // Each trade writes its own record. A failure marks the result as
                            // false but does not end the loop.
                            foreach (galdaLio.Trades.Trade item in m_trades.Trades)
                            {
                                if (item == null)
                                    continue;
                                if (!item.InsertTradeRecord(conn))
                                    retVal = false;
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // This method opens no transaction, so rows written before the exception remain
                // unless the caller rolls back.
                Logger.Iceberg.Error(ex);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Serializes into a private memory stream: a header int, stream version 2, then the base
        /// fields and the future fields from SaveBinaryWriterBase. The finished buffer is then
        /// handed to UnderlyingFutureFendetix.WriteStreamData together with the outer writer.
        /// Errors are logged and not rethrown.
        /// </summary>
        internal override void WriteBinary(BinaryWriter writer)
        {
            try
            {
                if (writer == null)
                {
                    Logger.Iceberg.Error("Unexpected null binary writer!");
                    return;
                }

                using (MemoryStream str = new MemoryStream())
                {
                    using (BinaryWriter b = new BinaryWriter(str))
                    {
                        // LoadFromStream checks this header value, and the version number controls
                        // whether ReadBinaryReaderBase reads the price factor. Both values must
                        // stay in step with the reader.
                        b.Write(246738951);
                        b.Write(2);
                        SaveBinaryWriterBase(b);
                        UnderlyingFutureFendetix.WriteStreamData(writer, str, 301, 355);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Rebuilds a future from a buffer that starts with the header written by WriteBinary.
        /// Returns null for a null stream, for a header mismatch or on any exception.
        /// </summary>
        internal static UnderlyingFuture LoadFromStream(MemoryStream str, bool reloadSymbolFromSymbolManager)
        {
            try
            {
                if (str == null)
                {
                    Logger.Iceberg.Error("Unexpected null memory stream!");
                    return null;
                }

                // Reading always starts at offset 0, whatever position the caller left the stream
                // at.
                str.Seek(0L, SeekOrigin.Begin);
                // Disposing the BinaryReader also closes the stream passed in, so the caller
                // cannot reuse it afterwards.
                using (BinaryReader b = new BinaryReader(str))
                {
                    if (b.ReadInt32() != 246738951)
                    {
                        Logger.Iceberg.Error("Invalid stream header!");
                        return null;
                    }

                    // Always builds the plain UnderlyingFuture type, whatever subclass wrote the
                    // data.
                    UnderlyingFuture retVal = new UnderlyingFuture();
                    int streamVersion = b.ReadInt32();
                    retVal.ReadBinaryReaderBase(b, streamVersion, reloadSymbolFromSymbolManager);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Reads the base fields and then the future tail in exactly the order SaveBinaryWriterBase
        /// writes them. Exceptions are logged, which can leave the object partly filled.
        /// </summary>
        protected override void ReadBinaryReaderBase(BinaryReader b, int streamVersion, bool reloadSymbolFromSymbolManager)
        {
            try
            {
                if (b == null)
                {
                    Logger.Iceberg.Error("Unexpected null binary reader!");
                    return;
                }
                base.ReadBinaryReaderBase(b, streamVersion, reloadSymbolFromSymbolManager);

                // When the reader sits on a MemoryStream, the bytes left are compared with the
                // expected tail length before anything is read.
                MemoryStream str = b.BaseStream as MemoryStream;
                if (str != null)
                {
                    long len = str.Length;
                    long pos = str.Position;

                    // The tail is five doubles and one int, 5·8 + 4 = 44 bytes, plus one more
                    // double for the price factor when the version is above 1.
                    long toBeRead = 44;
                    if (streamVersion > 1)
                        toBeRead += sizeof(double);
                    long remaining = len - pos;
                    if (remaining < toBeRead)
                    {
                        // Only a shortfall of exactly two doubles moves the position back. For
                        // example, version 2 expects 52 bytes; if only 36 remain, 36 + 16 = 52, so
                        // reading restarts 16 bytes earlier.
                        if (remaining + sizeof(double) * 2 == toBeRead)
                            str.Position = pos - sizeof(double) * 2;
                    }
                }
                m_theoreticalIndex = b.ReadDouble();
                m_theoreticalIndexAtExpiry = b.ReadDouble();
                m_theoreticalDividends = b.ReadDouble();
                m_futureConstant = b.ReadDouble();
                // This slot holds the RiskFreeRate written by SaveBinaryWriterBase. It is read so
                // that the following fields line up, and its value is not stored.
                b.ReadDouble();
                m_futureMode = (FutureMode)b.ReadInt32();
                if (streamVersion > 1)
                    m_underlyingPriceFactor = b.ReadDouble();
                // Runs only after every field has been read, so the post-load hook sees a complete
                // object.
                INT_OnDeserialized();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Appends the future tail after the base fields. Changing the order or the types here
        /// requires the same change in ReadBinaryReaderBase and an updated tail length there.
        /// </summary>
        protected override void SaveBinaryWriterBase(BinaryWriter b)
        {
            try
            {
                if (b == null)
                {
                    Logger.Iceberg.Error("Unexpected null binary writer!");
                    return;
                }

                base.SaveBinaryWriterBase(b);
                b.Write(m_theoreticalIndex);
                b.Write(m_theoreticalIndexAtExpiry);
                b.Write(m_theoreticalDividends);
                b.Write(m_futureConstant);
                // RiskFreeRate goes into the fifth slot. The reader consumes this slot without
                // assigning it.
                b.Write(RiskFreeRate);
                b.Write((int)m_futureMode);
                // Always written, which matches the version 2 that WriteBinary stamps on the
                // stream.
                b.Write(m_underlyingPriceFactor);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }
        #endregion

        #region Public Interface

        public double TheoreticalIndex
        {
            get { return m_theoreticalIndex; }
        }

        public double TheoreticalDividends
        {
            get { return m_theoreticalDividends; }
        }

        public double FutureConstant
        {
            get { return m_futureConstant; }
        }       

        /// <summary>
        /// Assigning an underlying runs Calculate immediately, so k, the index, the dividends and
        /// the premium reflect the new spot at once.
        /// </summary>
        public Underlying Underlying
        {
            get { return m_underlying; }
            set 
            { 
                m_underlying = value;
                Calculate();
            }
        }

        /// <summary>
        /// Changing the mode does not recalculate. It takes effect on the next payoff, delta or
        /// chart call.
        /// </summary>
        public FutureMode FutureMode
        {
            get { return m_futureMode; }
            set
            {
                m_futureMode = value;
            }
        }

        /// <summary>
        /// Pinning k lets the caller set it once and keep it through later Calculate calls.
        /// Refitting resumes only when the flag is cleared.
        /// </summary>
        internal void SetFixedFutureConstant(bool value)
        {
            m_fixedFutureConstant = value;
        }

        public override double AnnualizedPremiumPercent { get { return m_annualizedPremiumPercent; } }
        #endregion

        #region Interface

        #region Constructors
        /// <summary>
        /// Starts with k = 1.0, no underlying and TreatAsFuture mode, so payoffs use the future
        /// formula until the mode is changed.
        /// </summary>
        public UnderlyingFuture()
        {
            m_securityType = SecurityType.UNDERLYING_FUTURE;
            m_theoreticalIndex = 0.0;
            m_theoreticalIndexAtExpiry = 0.0;
            m_theoreticalDividends = 0.0;
            m_futureConstant = 1.0;
            m_underlying = null;
            m_futureMode = FutureMode.TreatAsFuture;
            m_fixedFutureConstant = false;
        }

        /// <summary>
        /// Same defaults as the parameterless constructor. The feed and the symbol selection go to
        /// the base class.
        /// </summary>
        internal UnderlyingFuture(IDataFeed dataFeed, SymbolSelection ss)
            : base(dataFeed, ss)
        {            
            m_securityType = SecurityType.UNDERLYING_FUTURE;
            m_theoreticalIndex = 0.0;
            m_theoreticalIndexAtExpiry = 0.0;
            m_theoreticalDividends = 0.0;
            m_futureConstant = 1.0;
            m_underlying = null;
            m_futureMode = FutureMode.TreatAsFuture;
            m_fixedFutureConstant = false;
        }

        /// <summary>
        /// Copies the future fields from rhs. The underlying reference is copied, so both futures
        /// share one underlying object.
        /// </summary>
        public UnderlyingFuture(UnderlyingFuture rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.UNDERLYING_FUTURE;
            m_theoreticalIndex = 0.0;
            m_theoreticalIndexAtExpiry = 0.0;
            m_theoreticalDividends = 0.0;
            m_futureConstant = 1.0;
            m_underlying = null;
            if (rhs != null)
            {
                m_theoreticalIndex = rhs.m_theoreticalIndex;
                m_theoreticalIndexAtExpiry = rhs.m_theoreticalIndexAtExpiry;
                m_theoreticalDividends = rhs.m_theoreticalDividends;
                m_futureConstant = rhs.m_futureConstant;
                m_underlying = rhs.m_underlying;
                m_futureMode = rhs.m_futureMode;
                m_fixedFutureConstant = rhs.m_fixedFutureConstant;
            }
        }
        #endregion

        /// <summary>
        /// Factory that chooses the concrete class from the symbol's suggested type. Returns null
        /// when the selection or its suggested type is null, or when the type is not a supported
        /// future.
        /// </summary>
        public static UnderlyingFuture CreateFuture(SymbolSelection ss)
        {
            UnderlyingFuture retVal;
            if (ss == null)
                return null;
            // The data feed is looked up before the suggested type is checked, so the lookup also
            // runs for selections that end up returning null.
            IDataFeed dataFeed = OptionFiniteDiffEuropeanPut.FindDataFeed(ss, 237, 182);
            if (ss.SuggestedSecurityType == null)
                return null;
            switch (ss.SuggestedSecurityType.Value)
            {
                // Plain and bond futures both use this base class. Only the two FX kinds get
                // subclasses.
                case SecurityType.UNDERLYING_FUTURE:
                    retVal = new UnderlyingFuture(dataFeed, ss);
                    break;
                case SecurityType.BOND_FUTURE:
                    retVal = new UnderlyingFuture(dataFeed, ss);
                    break;
                case SecurityType.FX_FUTURE_FENDETIX_CRYPTO:
                    retVal = new UnderlyingFutureFendetixCrypto(dataFeed, ss);
                    break;
                case SecurityType.FX_FUTURE_FENDETIX:
                    retVal = new UnderlyingFutureFendetix(dataFeed, ss);
                    break;
                default:
                    retVal = null;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Recalculates at the date of the last calculation when there was one, otherwise at the
        /// current time.
        /// </summary>
        public override void Calculate()
        {
            DateTime analysisDate = m_lastCalcAnalysisDate != DateTime.MinValue ?
                m_lastCalcAnalysisDate
                : DateTime.Now;
            Calculate(analysisDate);
        }

        /// <summary>
        /// The base calculation is forced to the full path whatever fastCalculations says. Then the
        /// future's last price and the underlying's median price drive CalculateFutureParameters
        /// and the annualized premium.
        /// </summary>
        public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
        {
            base.Calculate(analysisDate, false);
            double price = GetProfitLossPrice(ProfitLossPrice.LAST);
            double netPriceAssetCurrency = double.NaN;
            double underlyingPrice = double.NaN;

            // Without an underlying, both prices stay NaN. The net price also stays NaN when the
            // expiry date is MinValue or MaxValue.
            if (m_underlying != null)
            {
                underlyingPrice = m_underlying.GetProfitLossPrice(ProfitLossPrice.MEDIAN);
                if (m_expiryDate > DateTime.MinValue && m_expiryDate < DateTime.MaxValue)
                    netPriceAssetCurrency = m_underlying.GetNetPrice(analysisDate, m_expiryDate, underlyingPrice);
            }
            // A NaN underlying price fails the positive check inside, so k, the dividends and the
            // index keep their previous values.
            CalculateFutureParameters(underlyingPrice, price, analysisDate);
            // The premium is measured against the underlying's net price to expiry, not the raw
            // spot. A NaN here makes the premium 0.
            m_annualizedPremiumPercent = CalculateAnnualizedPremium(netPriceAssetCurrency);
        }

        /// <summary>
        /// Fits k to the current prices before expiry, then derives the dividends and the index
        /// from that k. Does nothing when the underlying price is not positive.
        /// </summary>
        protected virtual void CalculateFutureParameters(
            double underlyingPrice
            , double futurePrice
            , DateTime analysisDate)
        {
            if (underlyingPrice >= double.Epsilon)
            {
                // After expiry, k is frozen at its last fitted value, because a near-zero time
                // would blow up the fit.
                if (analysisDate < m_expiryDate)
                {
                    if (!m_fixedFutureConstant)
                        m_futureConstant =
                            CalculateFutureConstant(underlyingPrice,
                            futurePrice,
                            m_expiryDate,
                            analysisDate);
                }
                // RiskFreeRate is stored in percent, for example 3, and passed as the fraction
                // 0.03.
                m_theoreticalDividends =
                    CalculateTheoreticalDividends(
                        underlyingPrice,
                        m_expiryDate,
                        analysisDate,
                        m_futureConstant,
                        RiskFreeRate * 0.01);
                // The underlying price is the fallback, so the index falls back to spot when
                // discounting fails or gives a non-positive result.
                m_theoreticalIndex =
                    CalculateTheoreticalIndex(
                        futurePrice,
                        m_expiryDate,
                        analysisDate,
                        m_futureConstant,
                        MinTick,
                        underlyingPrice);
            }
        }

        /// <summary>
        /// In future mode, the delta percent is Delta times PositionMultiplier times one percent of
        /// the net median price to expiry. Stock mode uses the base formula.
        /// </summary>
        protected override double GetDeltaPercent(DateTime analysisDate)
        {
            double netPriceAssetCurrency;
            if (m_futureMode != FutureMode.TreatAsStock)
                netPriceAssetCurrency = GetNetPrice(analysisDate, ExpiryDate, GetProfitLossPrice(ProfitLossPrice.MEDIAN)) * 0.01;
            else
                return base.GetDeltaPercent(analysisDate);
            return Delta * PositionMultiplier * netPriceAssetCurrency;
        }

        /// <summary>
        /// Normal and strike notional scale the position delta by the underlying's net price to
        /// expiry. Currency crosses and portfolio notional use the position delta unchanged, and
        /// unknown modes give 0.
        /// </summary>
        protected override double GetNotionalDelta_AssetCurrency(double exchangeRate)
        {
            switch (NotionalMode)
            {
                case NotionalMode.NOTIONAL_NORMAL:
                case NotionalMode.NOTIONAL_STRIKE:
                    if (m_underlying == null)
                        return base.GetNotionalDelta_AssetCurrency(exchangeRate);
                    if (m_underlying is UnderlyingCurrencyCross)
                        return this.PositionDelta_AssetCurrency;
                    // The net price is taken from now, not from the analysis date.
                    double theoreticalIndexAssetCurrency = m_underlying.GetNetPrice(DateTime.Now, ExpiryDate, m_underlying.GetProfitLossPrice(ProfitLossPrice.MEDIAN));
                    return this.PositionDelta_AssetCurrency * theoreticalIndexAssetCurrency;
                case NotionalMode.NOTIONAL_PORTFOLIO:
                    return this.PositionDelta_AssetCurrency;
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Converts the asset-currency notional with the exchange rate. Currency crosses return the
        /// raw position delta instead, and a missing underlying falls back to the base class.
        /// </summary>
        protected override double GetNotionalDelta(double notionalDeltaAssetCurrency, double exchangeRate)
        {
            if (m_underlying == null)
                return base.GetNotionalDelta(notionalDeltaAssetCurrency, exchangeRate);
            if (m_underlying is UnderlyingCurrencyCross)
                return PositionDelta;
            return notionalDeltaAssetCurrency * exchangeRate;
        }        

        /// <summary>
        /// Implied continuous rate ln(F/S)/T. Returns 0 for non-positive prices, sentinel dates or
        /// an expired contract. For example, S = 100, F = 102 and 182.5 days give T = 0.5 and a
        /// rate of about 0.0396.
        /// </summary>
        public static double CalculateRiskFreeRate(
            double underlyingPrice
            , double futurePrice
            , DateTime analysisDate
            , DateTime futureExpiryDate)
        {
            if (underlyingPrice >= double.Epsilon)
            {
                if (futurePrice >= double.Epsilon)
                {
                    if (analysisDate != DateTime.MinValue)
                    {
                        if (analysisDate != DateTime.MaxValue)
                        {
                            if (futureExpiryDate != DateTime.MinValue)
                            {
                                if (futureExpiryDate != DateTime.MaxValue)
                                {
                                    if (analysisDate < futureExpiryDate)
                                    {
                                        // The factor is 1/365, so the day count becomes years the
                                        // same way the other methods divide by 365.
                                        double expiryInYears = 
                                            (futureExpiryDate - analysisDate).TotalDays
                                            * 0.00273972602739726;
                                        return Math.Log(
                                            futurePrice / underlyingPrice)
                                            / expiryInYears;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return 0.0;
        }

        /// <summary>
        /// Simple annualized premium 100·(F/S − 1)/T, using the last future price. For example, F =
        /// 102, S = 100 and half a year give 4. Returns 0 when S is not positive, the expiry is a
        /// sentinel or the time left is not positive.
        /// </summary>
        protected virtual double CalculateAnnualizedPremium(double underlyingPrice)
        {
            if (underlyingPrice >= double.Epsilon)
            {
                if (ExpiryDate != DateTime.MinValue)
                {
                    if (ExpiryDate != DateTime.MaxValue)
                    {
                        // Time is measured from DateTime.Now, not from the analysis date passed to
                        // Calculate.
                        TimeSpan expiry = (ExpiryDate - DateTime.Now);
                        double expiryInYears = 
                            expiry.TotalDays
                            * 0.00273972602739726;
                        if (expiryInYears >= double.Epsilon)
                        {
                            double futurePrice = GetProfitLossPrice(ProfitLossPrice.LAST);
                            return 100.0 * ((futurePrice / underlyingPrice - 1.0) / expiryInYears);
                        }
                    }
                }
            }
            return 0.0;
        }

        /// <summary>
        /// Carries a reference price to expiry as reference·e^(kT), then rounds it to the tick when
        /// a tick is given. The payoff methods pass tick 0 and the price itself as the default.
        /// </summary>
        public virtual double CalculateTheoreticalFuture(
            double reference
            , DateTime expiryDate
            , DateTime analysisDate
            , double k
            , double tick
            , double defValue)
        {
            double retVal = defValue;
            // When k is about 0 or about 1, the default is returned unchanged. With the payoff
            // callers' arguments, that makes the future price equal the input price.
            if (Math.Abs(k) < double.Epsilon)
                return retVal;
            if (Math.Abs(k - 1.0) < double.Epsilon)
                return retVal;

            double expiration = (expiryDate - analysisDate).TotalDays;
            // At or past expiry, one second (1/86400 of a day) is used, which keeps T positive and
            // makes e^(kT) almost 1.
            if (expiration <= 0.0)
                expiration = 1.0 / 86400.0;
            expiration /= 365.0;

            double theoretical = Math.Exp(k * expiration);
            if (Math.Abs(theoretical) > double.Epsilon)
                retVal = reference * theoretical;
            // Rounding is skipped for a zero tick or a zero result.
            if (Math.Abs(tick) > double.Epsilon)
            {
                if (Math.Abs(retVal) > double.Epsilon)
                    retVal = retVal.RoundTick(tick);
            }
            return retVal;
        }

        /// <summary>
        /// P&amp;L of the chosen trade subset at one underlying price. The price is first reduced
        /// by the dividend correction, then carried to a future price with k. The result is (future
        /// − average load) × quantity × point value × lot size.
        /// </summary>
        public override double GetPayoffAt(double xPrice
            , DateTime analysisDate
            , double referencePrice
            , bool showDividends = true
            , galdaLio.Trades.TradeSelection selection = galdaLio.Trades.TradeSelection.ALL)
        {
            if (m_futureMode == FutureMode.TreatAsStock)
                return base.GetPayoffAt(xPrice, analysisDate, referencePrice, showDividends, selection);
            if (IsDisposed)
                return 0.0;

            double avgLoad = 0.0;
            double pos = 0.0;
            // Each selection picks its own average load price and quantity. An unknown selection
            // leaves the position at 0, so the method returns 0.
            switch (selection)
            {
                case galdaLio.Trades.TradeSelection.ALL:
                    avgLoad = AverageLoadPrice;
                    pos = Quantity * PointValue * LotSize;
                    break;
                case galdaLio.Trades.TradeSelection.PAPER_TRADING:
                    avgLoad = PaperTradingAverageLoadPrice;
                    pos = PaperTradingQuantity * PointValue * LotSize;
                    break;
                case galdaLio.Trades.TradeSelection.REAL_MARKET:
                    avgLoad = RealMarketAverageLoadPrice;
                    pos = RealMarketQuantity * PointValue * LotSize;
                    break;
                default:
                    break;
            }

            if (Math.Abs(pos) < double.Epsilon)
                return 0.0;
            double correction = 0.0;

            // The correction comes from ComputeSum over the underlying's dividends between the
            // analysis date and expiry, and it shifts the input price down by that amount.
            if (m_underlying != null)
            {
                if (m_underlying.Dividends != null)
                {
                    correction = PayoffHighlightElement.ComputeSum(m_underlying.Dividends, analysisDate, m_expiryDate, '\u03FF', 949);
                    xPrice -= correction;
                }
            }
           
            // For example, a price of 100 with a correction of 2 becomes 98. With k = 0.00995 and
            // one year left it carries to about 98.98, and with an average load of 99 and pos = 10
            // the result is about −0.2.
            return (CalculateTheoreticalFuture(
                        xPrice
                        , m_expiryDate
                        , analysisDate
                        , m_futureConstant
                        , 0.0, xPrice) - avgLoad) * pos;
        }

        /// <summary>
        /// Samples the same payoff as GetPayoffAt across a price range for one trade selection.
        /// Returns null when disposed or when numSteps is below 1, and an all-zero array for a flat
        /// position.
        /// </summary>
        public override double[] GetCurvePayoff(
            double xMin
            , double xMax
            , int numSteps
            , DateTime analysisDate
            , bool showDividends = true
            , galdaLio.Trades.TradeSelection selection = galdaLio.Trades.TradeSelection.ALL)
        {
            if (m_futureMode == FutureMode.TreatAsStock)
                return base.GetCurvePayoff(xMin, xMax, numSteps, analysisDate, showDividends, selection);
            if (IsDisposed)
                return null;
            if (numSteps < 1)
                return null;

            double[] retVal = new double[numSteps];
            double avgLoad = 0.0;
            double pos = 0.0;
            switch (selection)
            {
                case galdaLio.Trades.TradeSelection.ALL:
                    avgLoad = AverageLoadPrice;
                    pos = Quantity * PointValue * LotSize;
                    break;
                case galdaLio.Trades.TradeSelection.PAPER_TRADING:
                    avgLoad = PaperTradingAverageLoadPrice;
                    pos = PaperTradingQuantity * PointValue * LotSize;
                    break;
                case galdaLio.Trades.TradeSelection.REAL_MARKET:
                    avgLoad = RealMarketAverageLoadPrice;
                    pos = RealMarketQuantity * PointValue * LotSize;
                    break;
                default:
                    break;
            }

            if (Math.Abs(pos) < double.Epsilon)
                return retVal;
            double correction = 0.0;

            if (m_underlying != null)
            {
                if (m_underlying.Dividends != null)
                {
                    correction = PayoffHighlightElement.ComputeSum(m_underlying.Dividends, analysisDate, m_expiryDate, '\u01C7', 397);
                    // Both ends of the range shift by the same correction, so the spacing between
                    // samples is unchanged.
                    xMax -= correction;
                    xMin -= correction;
                }
            }

            // The step divides the range by numSteps, so the last sample is xMax − step. For
            // example, 90 to 110 in 4 steps samples 90, 95, 100 and 105.
            double div = (xMax - xMin) / numSteps;
            double currXPrice = xMin;
            for (int i = 0; i < numSteps; i++)
            {
                double th = CalculateTheoreticalFuture(currXPrice, m_expiryDate, analysisDate, m_futureConstant, 0.0, currXPrice);
                retVal[i] = (th - avgLoad) * pos;
                currXPrice += div;
            }

            return retVal;
        }

        /// <summary>
        /// The future formula has no volatility term, so this returns the same curve as
        /// GetCurvePayoff and volatility does not enter the result.
        /// </summary>
        public override double[] GetCurvePayoffFixedVolatility
            (double volatility
            , double xMin
            , double xMax
            , int numSteps
            , DateTime analysisDate
            , bool showDividends = true
            , galdaLio.Trades.TradeSelection selection = galdaLio.Trades.TradeSelection.ALL)
        {
            return GetCurvePayoff(xMin, xMax, numSteps, analysisDate, showDividends, selection);
        }

        /// <summary>
        /// Builds the at-expiry, at-now and Monte Carlo payoff curves for the whole position, plus
        /// a delta curve. Disposal is checked before the mode here, so a disposed future returns
        /// null even in stock mode.
        /// </summary>
        public override PayoffChartData GetPayoffChartData(
            double xMin
            , double xMax
            , int numSteps
            , ref DateTime expiryDate
            , ref DateTime atnowDate
            , ref DateTime montecarloDate
            , double referencePrice)
        {
            if (IsDisposed)
                return null;
            if (m_futureMode == FutureMode.TreatAsStock)
                return base.GetPayoffChartData(xMin, xMax, numSteps, ref expiryDate, ref atnowDate, ref montecarloDate, referencePrice);
            if (numSteps < 1)
                return null;

            PayoffChartData retVal = new PayoffChartData();
            double avgLoad = 0.0;
            double pos = 0.0;
            retVal.SetNumPoints(numSteps);

            // A flat position returns the sized but unfilled data.
            if (Quantity == 0.0)
                return retVal;
    
            double correction = 0.0;
            if (m_underlying != null)
                if (m_underlying.Dividends != null)
                {
                    // The correction uses atnowDate for all three curves, including the expiry
                    // curve.
                    correction = PayoffHighlightElement.ComputeSum(m_underlying.Dividends, atnowDate, m_expiryDate, '\u00FA', 176);
                    xMax -= correction;
                    xMin -= correction;
                }

            avgLoad = AverageLoadPrice;
            pos = Quantity * PointValue * LotSize;

            double div = (xMax - xMin) / numSteps;
            // C# lambdas cannot use ref parameters, so the two dates are copied to locals for the
            // parallel body.
            DateTime expiryAnalysisDate = expiryDate;
            DateTime atnowAnalysisDate = atnowDate;

            // The two iterations fill separate arrays, the expiry curve and the now curve, so they
            // can run at the same time without sharing writes.
            Parallel.For(0, 2, (i) =>
            {
                if (i == 0)
                {
                    double currXPrice = xMin;
                    for (int j = 0; j < numSteps; j++)
                    {
                        double th = CalculateTheoreticalFuture(currXPrice, m_expiryDate, expiryAnalysisDate, m_futureConstant, 0.0, currXPrice);
                        retVal.AtExpiry[j] = (th - avgLoad) * pos;
                        currXPrice += div;
                    }
                }
                else
                {
                    double currXPrice = xMin;
                    for (int j = 0; j < numSteps; j++)
                    {
                        double th = CalculateTheoreticalFuture(currXPrice, m_expiryDate, atnowAnalysisDate, m_futureConstant, 0.0, currXPrice);
                        retVal.AtNow[j] = (th - avgLoad) * pos;
                        currXPrice += div;
                    }

                }
            });
            // The Monte Carlo curve copies an existing curve when its date matches expiry or now,
            // or is a sentinel or earlier than 1970. Only other dates are computed afresh.
            if (montecarloDate == expiryDate)
                Array.Copy(retVal.AtExpiry, retVal.AtMontecarlo, retVal.NumPoints);
            else if (montecarloDate == atnowDate
                || montecarloDate == DateTime.MinValue
                || montecarloDate == DateTime.MaxValue
                || montecarloDate.Year < 1970)
                Array.Copy(retVal.AtNow, retVal.AtMontecarlo, retVal.NumPoints);
            else
            {
                double currXPrice = xMin;
                for (int j = 0; j < numSteps; j++)
                {
                    double th = CalculateTheoreticalFuture(currXPrice, m_expiryDate, montecarloDate, m_futureConstant, 0.0, currXPrice);
                    retVal.AtMontecarlo[j] = (th - avgLoad) * pos;
                    currXPrice += div;
                }
            }

            // The payoff is linear in price, so delta is the constant position size and every
            // higher-order curve is zeroed.
            PayoffChartData.SetArrayValue(ref retVal.DeltaCurve, pos);
            Array.Clear(retVal.GammaCurve, 0, retVal.NumPoints);
            Array.Clear(retVal.ThetaCurve, 0, retVal.NumPoints);
            Array.Clear(retVal.VegaCurve, 0, retVal.NumPoints);
            Array.Clear(retVal.RhoCurve, 0, retVal.NumPoints);
            return retVal;
        }
        #region Static Interface

        #region Theoretical Calculation Methods
        /// <summary>
        /// Discounts the future price by e^(kT). For example, F = 101, k = 0.00995 and one year
        /// give about 100. A non-positive result falls back to defValue.
        /// </summary>
        static double CalculateTheoreticalIndex(
            double futurePrice
            , DateTime fExpiry
            , DateTime analysisDate
            , double k
            , double tick
            , double defValue)
        {
            double retVal = defValue;
            double expiration = (fExpiry - analysisDate).TotalDays;
            if (expiration <= 0.0)
                expiration = 1.0 / 86400.0;
            expiration /= 365.0;

            double theoretical = Math.Exp(k * expiration);
            if (Math.Abs(theoretical) > double.Epsilon)
                retVal = futurePrice / theoretical;
            if (retVal <= 0.0)
                retVal = defValue;
            return retVal;
        }
        /// <summary>
        /// Fits k = ln(F/S)/T. For example, S = 100, F = 101 and 365 days give T = 1 and k of about
        /// 0.00995. A zero price returns 1.0.
        /// </summary>
        static double CalculateFutureConstant(
            double underlyingPrice
            , double futurePrice
            , DateTime expiryDate
            , DateTime analysisDate)
        {
            double retVal = 1.0;
            if (Math.Abs(underlyingPrice) < double.Epsilon)
                return retVal;
            if (Math.Abs(futurePrice) < double.Epsilon)
                return retVal;

            double expiration = (expiryDate - analysisDate).TotalDays;
            // At or past expiry, T becomes 1/86400 without the division by 365. For example, F =
            // 101 and S = 100 then give about 860, which the limit below turns into 0.
            if (expiration <= 0.0)
                expiration = 1.0 / 86400.0;
            else
                expiration /= 365.0;

            double ratio = underlyingPrice / futurePrice;
            double carry = 0.0;
            // A non-positive price ratio leaves the carry at 0, so k becomes 0 instead of taking
            // the log of a negative number.
            if (ratio > 0.0)
                carry = -Math.Log(ratio);
            retVal = carry / expiration;
            // Fitted values above 10 in magnitude are treated as unusable and replaced with 0.
            if (Math.Abs(retVal) > 10.0)
                retVal = 0.0;
            return retVal;
        }
        /// <summary>
        /// Implied dividends S·(r − k)·T, with r as a fraction. For example, S = 100, r = 0.03, k =
        /// 0.00995 and one year give about 2.005. Returns 0 when k is about 0 or the contract has
        /// expired.
        /// </summary>
        static double CalculateTheoreticalDividends(
            double underlyingPrice
            , DateTime fExpiry
            , DateTime analysisDate
            , double k
            , double riskFreeRate)
        {
            if (Math.Abs(k) < double.Epsilon)
                return 0.0;
            double expiration = (fExpiry - analysisDate).TotalDays;
            if (expiration <= 0.0)
                return 0.0;
            expiration /= 365.0;
            double carry = riskFreeRate - k;
            return underlyingPrice * carry * expiration;
        }
        #endregion
        #endregion

        #endregion
    }
    #endregion
}
