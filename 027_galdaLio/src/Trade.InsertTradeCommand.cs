/*
 * Writes one trade as a single row of the portfolio trade table through a named-parameter SQLite
 * INSERT, and returns false instead of throwing when the connection or security reference is
 * missing, when the option calculator cannot be obtained, or when any exception occurs (which is
 * logged). For an option trade whose quotation still has an implied volatility of effectively
 * zero, it first solves implied volatility and the Greeks from the fill price, stores them back on
 * the quotation, and then writes them. Any other trade gets zeros in those columns.
 */
using System;
using System.Data.SQLite;
using zalneBex;
using elbeRen;
using beeTheoreticals;

namespace galdaLio
{
    partial class Trade
    {
        #region Methods

        /// <summary>
        /// Callers must hand in a usable connection; the method does not open it. Being virtual, a
        /// subclass can replace how a trade is persisted.
        /// </summary>
        internal virtual bool SaveTrade(SQLiteConnection connection)
        {
            if (connection == null)
            {
                return false;
            }

            // SecurityRef supplies the SecurityID column and decides whether option Greeks are
            // computed, so nothing is written without it.
            if (SecurityRef == null)
            {
                return false;
            }

            bool result;

            try
            {
                // Only the table name is spliced into the text, since SQL cannot bind identifiers.
                // Each of the thirty columns has an @-placeholder of the same name. A new column
                // needs both a placeholder here and a parameter below, and the two are matched by
                // name, not by order.
                const string sqlString = "INSERT INTO [" + PortfolioTradeTable + "] "
                                   + "([TradeID], [TradeGroupID], [SecurityID], [Quantity], [FilledQuantity], [LimitPrice], [RequestedPrice], [UnderlyingNetPrice], [BrokerCosts], "
                                   + "[FilledPrice], [FilledDateTime], [WhatIf], [PrevQuantity], [PrevAveragePrice], [OrderSource], [ExecutionVenue], [Status], [Bid], [Ask], [CorrectionType], [CompletionReason], [TradeDateTime], "
                                   + "[Delta], [Gamma], [Theta], [Vega], [Rho], [TimeValue], [ImplVolatility], [RiskFreeRate])"
                                   + "VALUES (@TradeID, @TradeGroupID, @SecurityID, @Quantity, @FilledQuantity, @LimitPrice, @RequestedPrice, @UnderlyingNetPrice, @BrokerCosts, @FilledPrice, @FilledDateTime, @WhatIf, @PrevQuantity, @PrevAveragePrice, "
                                   + "@OrderSource, @ExecutionVenue, @Status, @Bid, @Ask, @CorrectionType, @CompletionReason, @TradeDateTime, @Delta, @Gamma, @Theta, @Vega, @Rho, @TimeValue, @ImplVolatility, @RiskFreeRate);";

                using (
                    var command = new SQLiteCommand(sqlString,
                        connection))
                {
                    // Both identifiers are stored as their string form rather than in their native
                    // types.
                    command.Parameters.Add(new SQLiteParameter("TradeID", System.Data.DbType.String) { Value = InstrumentId.ToString() });
                    command.Parameters.Add(new SQLiteParameter("SecurityID", System.Data.DbType.String) { Value = SecurityRef.ID.ToString() });
                    // Math.Round on a double rounds halves to even, so a quantity of 2.5 is stored
                    // as 2 and 3.5 as 4.
                    command.Parameters.Add(new SQLiteParameter("Quantity", System.Data.DbType.Int32) { Value = (int)Math.Round(RequestQuantity) });
                    command.Parameters.Add(new SQLiteParameter("FilledQuantity", System.Data.DbType.Int32) { Value = (int)Math.Round(FilledQuantity) });
                    command.Parameters.Add(new SQLiteParameter("LimitPrice", System.Data.DbType.Int32) { Value = (int)LimitPrice });
                    command.Parameters.Add(new SQLiteParameter("FilledPrice", System.Data.DbType.Double) { Value = GetFilledPrice() });
                    command.Parameters.Add(new SQLiteParameter("RequestedPrice", System.Data.DbType.Double) { Value = RequestUserPrice });
                    command.Parameters.Add(new SQLiteParameter("ExecutionVenue", System.Data.DbType.String) { Value = ExecutionVenue });
                    command.Parameters.Add(new SQLiteParameter("Status", System.Data.DbType.Int32) { Value = (int)StatusCode });
                    command.Parameters.Add(new SQLiteParameter("TradeDateTime", System.Data.DbType.DateTime) { Value = RequestDateTime });
                    command.Parameters.Add(new SQLiteParameter("FilledDateTime", System.Data.DbType.DateTime) { Value = FilledDateTime });
                    command.Parameters.Add(new SQLiteParameter("BrokerCosts", System.Data.DbType.Double) { Value = BrokerCosts });
                    command.Parameters.Add(new SQLiteParameter("UnderlyingNetPrice", System.Data.DbType.Double) { Value = UnderlyingNetPrice });
                    command.Parameters.Add(new SQLiteParameter("OrderSource", System.Data.DbType.Int32) { Value = (int)OrderSource });
                    command.Parameters.Add(new SQLiteParameter("CorrectionType", System.Data.DbType.Int32) { Value = (int)CorrectionType });
                    command.Parameters.Add(new SQLiteParameter("CompletionReason", System.Data.DbType.Int32) { Value = (int)CompletionReason });
                    // The boolean flag is stored as the integer 1 or 0.
                    command.Parameters.Add(new SQLiteParameter("WhatIf", System.Data.DbType.Int32) { Value = WhatIf ? 1 : 0 });
                    command.Parameters.Add(new SQLiteParameter("Bid", System.Data.DbType.Double) { Value = FilledBid });
                    command.Parameters.Add(new SQLiteParameter("Ask", System.Data.DbType.Double) { Value = FilledAsk });

                    // The as cast yields null for any security that is not an Option, which sends
                    // it to the branch that writes zero Greeks.
                    var option = SecurityRef as Option;

                    if (option != null && Quotation != null)
                    {
                        // Greeks are recalculated only when the stored implied volatility is below
                        // double.Epsilon, meaning zero or negative. A quotation that already has a
                        // positive value is written unchanged.
                        if (Quotation.ImplVolatility < double.Epsilon)
                        {
                            // If the returned object is null or is not an OptionCalc, the method
                            // returns false without running the insert. The using block disposes
                            // the calculator on every exit path.
                            using (var calcObject = option.GetCalcObjectCopy() as OptionCalc)
                            {
                                if (calcObject == null)
                                {
                                    return false;
                                }

                                // Inputs are set while InvertedCalculation is false, and the flag
                                // is switched on only afterwards, immediately before the implied
                                // volatility solve.
                                calcObject.InvertedCalculation = false;

                                calcObject.UnderlyingPrice = UnderlyingNetPrice;

                                // The analysis date is the trade's ClosedAt, not its
                                // RequestDateTime.
                                calcObject.AnalysisDate = ClosedAt;

                                calcObject.InvertedCalculation = true;

                                // When neither volatility source below is positive, all three stay
                                // NaN and are passed to the solver as such.
                                double IVmin = double.NaN;
                                double IVmax = double.NaN;
                                double IV0 = double.NaN;

                                // Historical volatility of the underlying is preferred and also
                                // serves as the starting guess. For example, 0.20 gives a search
                                // range of 0.066 to 0.6.
                                if (option.Underlying != null && option.Underlying.HistoricalVolatility > double.Epsilon)
                                {
                                    IV0 = option.Underlying.HistoricalVolatility;
                                    IVmin = IV0 * 0.33;
                                    IVmax = IV0 * 3;
                                }
                                else if (option.Volatility > double.Epsilon)
                                {
                                    // In this fallback only the range is set and IV0 stays NaN.
                                    // For example, a volatility of 0.30 gives 0.099 to 0.9.
                                    IVmin = option.Volatility * 0.33;
                                    IVmax = option.Volatility * 3;
                                }

                                // The solve targets the fill price, with one more digit of
                                // precision than the security's prices. For example,
                                // PriceDecimalDigits of 2 passes 3.
                                calcObject.CalculateImpliedVolatility(GetFilledPrice(), true, SecurityRef.PriceDecimalDigits + 1, IVmin, IVmax, IV0);

                                // The results are written back into the trade's Quotation, so they
                                // persist on the object after the save and the next save skips
                                // this recalculation.
                                Quotation.ImplVolatility = calcObject.Volatility;
                                Quotation.Delta = calcObject.Delta;
                                Quotation.Gamma = calcObject.Gamma;
                                Quotation.Rho = calcObject.Rho;
                                Quotation.TimeValue = calcObject.TimeValue;
                                Quotation.Theta = calcObject.Theta;
                                Quotation.Vega = calcObject.Vega;
                            }
                        }

                        // These values come from the quotation whether or not they were just
                        // recalculated. RiskFreeRate is never computed here and is taken as
                        // stored.
                        command.Parameters.Add(new SQLiteParameter("Delta", System.Data.DbType.Double) { Value = Quotation.Delta });
                        command.Parameters.Add(new SQLiteParameter("Gamma", System.Data.DbType.Double) { Value = Quotation.Gamma });
                        command.Parameters.Add(new SQLiteParameter("Theta", System.Data.DbType.Double) { Value = Quotation.Theta });
                        command.Parameters.Add(new SQLiteParameter("Vega", System.Data.DbType.Double) { Value = Quotation.Vega });
                        command.Parameters.Add(new SQLiteParameter("Rho", System.Data.DbType.Double) { Value = Quotation.Rho });
                        command.Parameters.Add(new SQLiteParameter("TimeValue", System.Data.DbType.Double) { Value = Quotation.TimeValue });
                        command.Parameters.Add(new SQLiteParameter("ImplVolatility", System.Data.DbType.Double) { Value = Quotation.ImplVolatility });
                        command.Parameters.Add(new SQLiteParameter("RiskFreeRate", System.Data.DbType.Double) { Value = Quotation.RiskFreeRate });
                    }
                    else
                    {
                        // Non-option trades, and options without a quotation, store zero for every
                        // Greek, the implied volatility and the rate.
                        command.Parameters.Add(new SQLiteParameter("Delta", System.Data.DbType.Double) { Value = 0 });
                        command.Parameters.Add(new SQLiteParameter("Gamma", System.Data.DbType.Double) { Value = 0 });
                        command.Parameters.Add(new SQLiteParameter("Theta", System.Data.DbType.Double) { Value = 0 });
                        command.Parameters.Add(new SQLiteParameter("Vega", System.Data.DbType.Double) { Value = 0 });
                        command.Parameters.Add(new SQLiteParameter("Rho", System.Data.DbType.Double) { Value = 0 });
                        command.Parameters.Add(new SQLiteParameter("TimeValue", System.Data.DbType.Double) { Value = 0 });
                        command.Parameters.Add(new SQLiteParameter("ImplVolatility", System.Data.DbType.Double) { Value = 0 });
                        command.Parameters.Add(new SQLiteParameter("RiskFreeRate", System.Data.DbType.Double) { Value = 0 });
                    }

                    command.Parameters.Add(new SQLiteParameter("PrevAveragePrice", System.Data.DbType.Double) { Value = PrevAveragePrice });
                    // PrevQuantity is rounded the same half-to-even way as the other quantities.
                    command.Parameters.Add(new SQLiteParameter("PrevQuantity", System.Data.DbType.Int32) { Value = (int)Math.Round(PrevQuantity) });
                    command.Parameters.Add(new SQLiteParameter("TradeGroupID", System.Data.DbType.Int32) { Value = TradeGroupID });

                    // The affected-row count is not checked. Success means only that execution did
                    // not throw.
                    command.ExecuteNonQuery();
                }

                result = true;
            }
            catch (Exception e)
            {
                // Any failure, including a constraint violation on insert or an error from the
                // volatility solve, is logged and reported as false rather than propagated.
                Logger.Iceberg.Error(e);

                result = false;
            }

            return result;
        }

        #endregion
    }
}
