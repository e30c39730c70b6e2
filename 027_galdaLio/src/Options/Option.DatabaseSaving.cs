/*
 * Writes one option's current state into SQLite over the caller's connection, in a fixed order.
 * First comes one REPLACE row in the option table, built from the option's own properties plus
 * class, series, calculation method and volatility taken from a temporary calculation copy. Next
 * comes a broker commission row, but only when costs are attached. Last, each attached trade is
 * written through Trade.InsertTradeRecord. Any exception is logged and turned into a false return,
 * and no transaction is opened here, so rows written before a failure stay in the database unless
 * the caller wrapped the call in one.
 */
using System;
using System.Data;
using System.Data.SQLite;
using zalneBex;

namespace galdaLio.Options;

public partial class Option : Security
{
    /// <summary>
    /// Returns true only if the calculation copy exists, no statement throws and every trade insert
    /// reports success. A null copy returns false before anything is written, while a failed trade
    /// insert returns false after the option and cost rows are already stored.
    /// </summary>
    internal override bool SaveToDatabase(SQLiteConnection conn)
    {
        // The result starts as true and is only ever lowered to false: by a failed trade insert or
        // by the catch block. The null-copy check returns false directly instead.
        var result = true;
        try
        {
            result = true;
            // The copy is the only source for OptionClass, OptionSeries, CalcMethod and Volatility
            // below, and the using block disposes it after the trades are written. Every write
            // therefore happens while it is alive.
            using (var m_elbeRenCopy = CreateOptionCalcCopy())
            {
                if (m_elbeRenCopy == null) return false;
                // REPLACE INTO is SQLite's shorthand for INSERT OR REPLACE. When the new row
                // clashes with a unique or primary-key constraint, the old row is deleted and the
                // new one inserted, so repeated saves overwrite rather than add rows if the table
                // constrains id. The column list and the VALUES list must stay in the same order.
                // Each @name needs a parameter added below, or SQLite binds NULL to it.
                using (var command = new SQLiteCommand(@"REPLACE INTO  " + TABLE_NAME +
                                                       @" 
                                                        (
                                                         id, 
                                                         bidSize, 
                                                         askSize, 
                                                         tradeVolume, 
                                                         underlyingId, 
                                                         Name, 
                                                         ExpiryDate, 
                                                         SecurityType, 
                                                         OptionClass, 
                                                         OptionSeries, 
                                                         CalcMethod, 
                                                         settlement, 
                                                         Bid, 
                                                         Ask, 
                                                         Last, 
                                                         Delta, 
                                                         Gamma, 
                                                         Theta, 
                                                         Vega, 
                                                         Vanna, 
                                                         Vomma, 
                                                         Veta, 
                                                         Charm, 
                                                         Speed, 
                                                         Zomma, 
                                                         Ultima, 
                                                         Strike, 
                                                         Volatility, 
                                                         Quantity, 
                                                         TimeValue, 
                                                         FutureOption,
                                                         ColorGreek, 
                                                         Rho, 
                                                         LotSize, 
                                                         PointValue,
                                                         PriceDecimalDigits, 
                                                         MinTick, 
                                                         RiskFreeRate, 
                                                         ThresholdON, 
                                                         ThresholdOFF, 
                                                         AverageLoadPrice,
                                                         UnRealized_AssetCurrency, 
                                                         DeltaPercent, 
                                                         GammaPercent, 
                                                         ThetaPercent, 
                                                         VegaPercent,
                                                         RhoPercent, 
                                                         CorrectionQuantity 
                                                        ) 
                                        VALUES          (
                                                         @id, 
                                                         @bidSize, 
                                                         @askSize, 
                                                         @tradeVolume, 
                                                         @underlyingId, 
                                                         @Name, 
                                                         @ExpiryDate, 
                                                         @SecurityType,
                                                         @OptionClass, 
                                                         @OptionSeries, 
                                                         @CalcMethod, 
                                                         @settlement, 
                                                         @Bid, 
                                                         @Ask, 
                                                         @Last, 
                                                         @Delta,
                                                         @Gamma, 
                                                         @Theta, 
                                                         @Vega, 
                                                         @Vanna, 
                                                         @Vomma, 
                                                         @Veta, 
                                                         @Charm,
                                                         @Speed, 
                                                         @Zomma, 
                                                         @Ultima, 
                                                         @Strike, 
                                                         @Volatility, 
                                                         @Quantity,
                                                         @TimeValue, 
                                                         @FutureOption, 
                                                         @ColorGreek, 
                                                         @Rho, 
                                                         @LotSize,
                                                         @PointValue, 
                                                         @PriceDecimalDigits,
                                                         @MinTick,
                                                         @RiskFreeRate, 
                                                         @ThresholdON, 
                                                         @ThresholdOFF,
                                                         @AverageLoadPrice, 
                                                         @UnRealized_AssetCurrency, 
                                                         @DeltaPercent,
                                                         @GammaPercent, 
                                                         @ThetaPercent, 
                                                         @VegaPercent, 
                                                         @RhoPercent,
                                                         @CorrectionQuantity 
                                                        )", conn))
                {
                    // The key is stored as text from m_id.ToString(). The broker-cost row's
                    // securityId uses the same form, which is what ties the two tables together.
                    command.Parameters.Add(new SQLiteParameter("@id")
                    {
                        DbType = DbType.String, Value =
                        m_id.ToString()
                    });
                    // Sizes and volume are cast explicitly to int so the bound value matches
                    // DbType.Int32.
                    command.Parameters.Add(new SQLiteParameter("@bidSize")
                    {
                        DbType = DbType.Int32, Value = (int)m_bidSize
                    });
                    command.Parameters.Add(new SQLiteParameter("@askSize")
                    {
                        DbType = DbType.Int32, Value = (int)m_askSize
                    });
                    command.Parameters.Add(new SQLiteParameter("@tradeVolume")
                    {
                        DbType = DbType.Int32, Value = (int)m_tradeVolume
                    });
                    // An option with no underlying stores an empty string here rather than NULL,
                    // so code that reads it back must treat "" as no underlying.
                    command.Parameters.Add(new SQLiteParameter("@underlyingId")
                    {
                        DbType = DbType.String,
                        Value = m_underlying?.ID.ToString() ?? string.Empty
                    });
                    command.Parameters.Add(new SQLiteParameter("@Name") { DbType = DbType.String, Value = Name });
                    command.Parameters.Add(new SQLiteParameter("@ExpiryDate")
                        { DbType = DbType.DateTime, Value = ExpiryDate });
                    // The security type is stored as its integer value, so reading it back depends
                    // on the enum keeping the same numbering.
                    command.Parameters.Add(new SQLiteParameter("@SecurityType")
                        { DbType = DbType.Int32, Value = (int)SecurityType });
                    // Class, series and method are read from the calculation copy rather than the
                    // option itself, and are stored as integers. As with SecurityType, changing
                    // the enum numbering would change the meaning of rows already saved.
                    command.Parameters.Add(new SQLiteParameter("@OptionClass")
                        { DbType = DbType.Int32, Value = (int)m_elbeRenCopy.Class });
                    command.Parameters.Add(new SQLiteParameter("@OptionSeries")
                        { DbType = DbType.Int32, Value = (int)m_elbeRenCopy.Series });
                    command.Parameters.Add(new SQLiteParameter("@CalcMethod")
                        { DbType = DbType.Int32, Value = (int)m_elbeRenCopy.Method });
                    // Prices and all Greeks are bound as doubles straight from the option's
                    // properties at the moment of saving. The stored row is a snapshot of whatever
                    // values the last calculation produced.
                    command.Parameters.Add(new SQLiteParameter("@settlement")
                        { DbType = DbType.Double, Value = settlement });
                    command.Parameters.Add(new SQLiteParameter("@Bid") { DbType = DbType.Double, Value = Bid });
                    command.Parameters.Add(new SQLiteParameter("@Ask") { DbType = DbType.Double, Value = Ask });
                    command.Parameters.Add(new SQLiteParameter("@Last") { DbType = DbType.Double, Value = Last });
                    command.Parameters.Add(new SQLiteParameter("@Delta") { DbType = DbType.Double, Value = Delta });
                    command.Parameters.Add(new SQLiteParameter("@Gamma") { DbType = DbType.Double, Value = Gamma });
                    command.Parameters.Add(new SQLiteParameter("@Theta") { DbType = DbType.Double, Value = Theta });
                    command.Parameters.Add(new SQLiteParameter("@Vega") { DbType = DbType.Double, Value = Vega });
                    command.Parameters.Add(new SQLiteParameter("@Vanna") { DbType = DbType.Double, Value = Vanna });
                    command.Parameters.Add(new SQLiteParameter("@Vomma") { DbType = DbType.Double, Value = Vomma });
                    command.Parameters.Add(new SQLiteParameter("@Veta") { DbType = DbType.Double, Value = Veta });
                    command.Parameters.Add(new SQLiteParameter("@Charm") { DbType = DbType.Double, Value = Charm });
                    command.Parameters.Add(new SQLiteParameter("@Speed") { DbType = DbType.Double, Value = Speed });
                    command.Parameters.Add(new SQLiteParameter("@Zomma") { DbType = DbType.Double, Value = Zomma });
                    command.Parameters.Add(new SQLiteParameter("@Ultima") { DbType = DbType.Double, Value = Ultima });
                    command.Parameters.Add(new SQLiteParameter("@Strike") { DbType = DbType.Double, Value = Strike });
                    // Volatility comes from the copy, not from a property on the option. The
                    // stored value is whatever the copy holds at this point.
                    command.Parameters.Add(new SQLiteParameter("@Volatility")
                        { DbType = DbType.Double, Value = m_elbeRenCopy.Volatility });
                    // Quantity is bound as Int32 without a cast, unlike the sizes above.
                    command.Parameters.Add(new SQLiteParameter("@Quantity")
                        { DbType = DbType.Int32, Value = Quantity });
                    command.Parameters.Add(new SQLiteParameter("@TimeValue")
                        { DbType = DbType.Double, Value = TimeValue });
                    // SQLite has no boolean type, so the flag is written as 1 or 0. Readers must
                    // compare against those integers.
                    command.Parameters.Add(new SQLiteParameter("@FutureOption")
                        { DbType = DbType.Int32, Value = FutureOption ? 1 : 0 });
                    command.Parameters.Add(new SQLiteParameter("@ColorGreek")
                        { DbType = DbType.Double, Value = ColorGreek });
                    command.Parameters.Add(new SQLiteParameter("@Rho") { DbType = DbType.Double, Value = Rho });
                    command.Parameters.Add(new SQLiteParameter("@LotSize")
                        { DbType = DbType.Double, Value = LotSize });
                    command.Parameters.Add(new SQLiteParameter("@PointValue")
                        { DbType = DbType.Double, Value = PointValue });
                    // The price decimal digit count is an integer setting, bound as Int32, while
                    // the neighbouring tick and lot values are doubles.
                    command.Parameters.Add(new SQLiteParameter("@PriceDecimalDigits")
                        { DbType = DbType.Int32, Value = PriceDecimalDigits });
                    command.Parameters.Add(new SQLiteParameter("@MinTick")
                        { DbType = DbType.Double, Value = MinTick });
                    command.Parameters.Add(new SQLiteParameter("@RiskFreeRate")
                        { DbType = DbType.Double, Value = RiskFreeRate });
                    command.Parameters.Add(new SQLiteParameter("@ThresholdON")
                        { DbType = DbType.Double, Value = ThresholdON });
                    command.Parameters.Add(new SQLiteParameter("@ThresholdOFF")
                        { DbType = DbType.Double, Value = ThresholdOFF });
                    command.Parameters.Add(new SQLiteParameter("@AverageLoadPrice")
                        { DbType = DbType.Double, Value = AverageLoadPrice });
                    command.Parameters.Add(new SQLiteParameter("@UnRealized_AssetCurrency")
                        { DbType = DbType.Double, Value = UnRealized_AssetCurrency });
                    command.Parameters.Add(new SQLiteParameter("@DeltaPercent")
                        { DbType = DbType.Double, Value = DeltaPercent });
                    command.Parameters.Add(new SQLiteParameter("@GammaPercent")
                        { DbType = DbType.Double, Value = GammaPercent });
                    command.Parameters.Add(new SQLiteParameter("@ThetaPercent")
                        { DbType = DbType.Double, Value = ThetaPercent });
                    command.Parameters.Add(new SQLiteParameter("@VegaPercent")
                        { DbType = DbType.Double, Value = VegaPercent });
                    command.Parameters.Add(new SQLiteParameter("@RhoPercent")
                        { DbType = DbType.Double, Value = RhoPercent });
                    // This parameter is built, given its value and added in three separate steps.
                    // The result is the same as the inline initialisers above: @CorrectionQuantity
                    // is bound as Int32.
                    var correctionQuantityParameter = new SQLiteParameter("@CorrectionQuantity")
                        { DbType = DbType.Int32 };
                    correctionQuantityParameter.Value = CorrectionQuantity;
                    command.Parameters.Add(correctionQuantityParameter);
                    // Runs the option-row statement. If it throws, control jumps to the catch
                    // block, so neither the broker costs nor the trades are written for this call.
                    command.ExecuteNonQuery();
                }

                // The cost row is written only when costs are attached. When m_brokerCosts is
                // null, nothing here removes a cost row saved by an earlier call.
                if (m_brokerCosts != null)
                    using (var command = new SQLiteCommand(@"INSERT OR REPLACE INTO  " +
                                                           BrokerCommissionCosts.TABLE_NAME +
                                                           @" 
                                                        (
                                                         securityId, createdAt, [min], max, [perUnit], [valueBased], [value]                                                         
                                                        ) 
                                        VALUES          (
                                                         @securityId, CURRENT_TIMESTAMP, @min, @max, @perUnit, @valueBased, @value
                                                        )", conn))
                    {
                        // Uses the same text form of m_id as the option row's id, so the cost row
                        // links back to that option.
                        command.Parameters.Add(new SQLiteParameter("@securityId")
                            { DbType = DbType.String, Value = m_id.ToString() });
                        command.Parameters.Add(new SQLiteParameter("@min")
                            { DbType = DbType.Double, Value = m_brokerCosts.Min });
                        command.Parameters.Add(new SQLiteParameter("@max")
                            { DbType = DbType.Double, Value = m_brokerCosts.Max });
                        // The two boolean cost flags are stored as 1 or 0, in the same way as
                        // FutureOption.
                        command.Parameters.Add(new SQLiteParameter("@perUnit")
                            { DbType = DbType.Int32, Value = m_brokerCosts.PerUnit ? 1 : 0 });
                        command.Parameters.Add(new SQLiteParameter("@valueBased")
                            { DbType = DbType.Int32, Value = m_brokerCosts.ValueBased ? 1 : 0 });
                        command.Parameters.Add(new SQLiteParameter("@value")
                            { DbType = DbType.Double, Value = m_brokerCosts.Value });
                        // An exception here goes to the catch block after the option row has
                        // already been replaced, and the trades are then skipped.
                        command.ExecuteNonQuery();
                    }

                // The property pattern needs both m_trades and its Trades collection to be
                // non-null. When either is null, the trade step is skipped and the result stays
                // unchanged.
                if (m_trades is { Trades: not null })
                    foreach (var item in m_trades.Trades)
                    {
                        // Only items that are Trades.Trade are inserted, and any other item is
                        // skipped without changing the result. A false from InsertTradeRecord
                        // lowers the result but does not stop the loop, so the remaining trades
                        // are still attempted. An exception from an insert does end the loop in
                        // the catch block.
                        if (item is Trades.Trade trade && !trade.InsertTradeRecord(conn)) result = false;
                    }
            }
        }
        catch (Exception ex)
        {
            // The exception is logged and swallowed. Callers learn of the failure only through the
            // false return, not through a thrown error.
            Logger.Iceberg.Error(ex);
            result = false;
        }

        // True means every step above completed. False can mean no writes at all (null copy), or
        // some writes done (a later statement threw or a trade insert failed).
        return result;
    }
}
