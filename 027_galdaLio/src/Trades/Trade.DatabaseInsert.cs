/*
 * Writes one Trade as a database row through a parameterized SQLite command on a connection the
 * caller supplies. The command text and every parameter name come from lookup calls, while the
 * values come from the trade's own properties; enums, quantities and flags are stored as integers.
 * When the instrument is an Option and a Quotation exists, the eight greek columns are filled from
 * Quotation, which is first refreshed from a calculation object if its volatility reading is below
 * double.Epsilon; otherwise those columns are written as zero. Any exception is logged and turned
 * into a false return, so callers learn of failure only through the result.
 */
using System;
using System.Data;
using System.Data.SQLite;
using elbeRen;
using galdaLio.Options;
using beeTheoreticals;

namespace galdaLio.Trades
{
    public partial class Trade
    {
        /// <summary>
        /// Returns true only when ExecuteNonQuery completes without throwing; the affected-row
        /// count is never inspected. The connection is neither opened nor closed here, so the
        /// caller keeps ownership and must pass an open one; a closed connection makes the command
        /// throw, which is caught and ends in false. Being virtual, a derived trade type can
        /// replace the whole insert.
        /// </summary>
        internal virtual bool InsertTradeRecord(SQLiteConnection connection)
        {
            // Both guards sit outside the try, so a null connection or a null Instrument returns
            // false without anything being logged. Instrument is required because its ID, its
            // PriceDecimalDigits and, for options, its calculation data are all read further down.
            if (connection == null || Instrument == null)
            {
                return false;
            }
            try
            {
                // The command text is assembled from nested BuildKey calls over looked-up strings.
                // The using block disposes the command on every exit path, including the early
                // return inside the calculation block and the exception path.
                using (SQLiteCommand command = new SQLiteCommand(galdaLio.Options.PutCallParity.PutCallParity.BuildKey<string, string>(galdaLio.Options.PutCallParity.PutCallParity.BuildKey<string, string>(galdaLio.Options.PutCallParity.PutCallParity.BuildKey<string, string>(galdaLio.Options.PutCallParity.PutCallParity.BuildKey<string, string>(galdaLio.Options.PutCallParity.PutCallParity.BuildKey<string, string>(galdaLio.Options.PutCallParity.PutCallParity.BuildKey<string, string>(galdaLio.Options.PutCallParity.PutCallParity.BuildKey<string, string>(galdaLio.Options.PutCallParity.PutCallParity.BuildKey<string, string>(galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.DecodeLookupString(0, typeof(galdaLio.Strategies.GammaScalpingCall), 1921022605), galdaLio.Portfolio.PortfolioViewHistoryDataSettings.ႨႰ(356349192, 7, 8, null), 'β', 952), galdaLio.Portfolio.PortfolioViewHistoryDataSettings.ႨႰ(356349261, 27, 4, null), '\'', 45), galdaLio.Portfolio.PortfolioViewHistoryDataSettings.ႨႰ(356348561, 25, 2, null), 'η', 957), galdaLio.Portfolio.PortfolioViewHistoryDataSettings.ႨႰ(356348653, 24, 8, null), '˷', 765), galdaLio.Portfolio.PortfolioViewHistoryDataSettings.ႨႰ(356348468, 25, 5, null), 'ͻ', 881), galdaLio.Portfolio.PortfolioViewHistoryDataSettings.ႨႰ(356348532, 16, 8, null), 'Ł', 331), galdaLio.Portfolio.PortfolioViewHistoryDataSettings.ႨႰ(356348501, 2, 4, null), ';', 49), galdaLio.Portfolio.PortfolioViewHistoryDataSettings.ႨႰ(356348832, 8, 3, null), 'Ά', 908), connection))
                {
                    // Each parameter sets an explicit DbType, so SQLite binds the intended column
                    // type instead of inferring one from the boxed value. Id is stored as its
                    // string form, and so is Instrument.ID on the next parameter.
                    command.Parameters.Add(new SQLiteParameter(global::Loader.AssemblyResolver.Ⴈ(4, 15, 330496881, null))
                    {
                        DbType = DbType.String,
                        Value = Id.ToString()
                    });
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Options.WarrantPut.DecodeString(3, 35495225, null))
                    {
                        DbType = DbType.String,
                        Value = Instrument.ID.ToString()
                    });
                    // RequestQuantity passes through TransformValue before the int cast; if that
                    // result is a floating value, the cast truncates toward zero, so 12.9 would be
                    // stored as 12 and -12.9 as -12. FilledQuantity below is handled the same way.
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.LookupString(6, 11, 1070609697))
                    {
                        DbType = DbType.Int32,
                        Value = (int)galdaLio.Portfolio.PortfolioSimulationParameters.TransformValue(RequestQuantity, 218, 'ÿ')
                    });
                    command.Parameters.Add(new SQLiteParameter(global::Loader.AssemblyResolver.Ⴈ(8, 3, 330497312, null))
                    {
                        DbType = DbType.Int32,
                        Value = (int)galdaLio.Portfolio.PortfolioSimulationParameters.TransformValue(FilledQuantity, 939, 'Ύ')
                    });
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Underlyings.UnderlyingForward.DecodeString(1195225849, 4, 8L))
                    {
                        DbType = DbType.Int32,
                        Value = (int)LimitPrice
                    });
                    // The same GetFilledPrice result is also the target price handed to
                    // ComputeVolatility in the calculation block, so the stored filled price and
                    // the solved volatility share one input.
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.LookupString(3, 8, 1070609713))
                    {
                        DbType = DbType.Double,
                        Value = GetFilledPrice()
                    });
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof(global::Loader.PaperTrade2), 1921022708))
                    {
                        DbType = DbType.Double,
                        Value = RequestUserPrice
                    });
                    command.Parameters.Add(new SQLiteParameter(global::Loader.AssemblyResolver.Ⴈ(4, 2, 330497374, null))
                    {
                        DbType = DbType.String,
                        Value = Comment
                    });
                    // Status2, and later OrderSource, CorrectionType and CompletionReason, are
                    // stored by their integer values, so changing those values would change how
                    // rows already in the database are read back.
                    command.Parameters.Add(new SQLiteParameter(global::Loader.OptionVolatilitySnapshot.GetCachedString(8, 13, 20, 1108839027))
                    {
                        DbType = DbType.Int32,
                        Value = (int)Status2
                    });
                    // RequestDateTime and FilledDateTime are bound with DbType.DateTime, leaving
                    // the on-disk date format to the SQLite provider's connection settings.
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Options.OptionBAWCall.DecodeString(4, 1, 1462270670))
                    {
                        DbType = DbType.DateTime,
                        Value = RequestDateTime
                    });
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Options.WarrantPut.DecodeString(4, 35495208, null))
                    {
                        DbType = DbType.DateTime,
                        Value = FilledDateTime
                    });
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Portfolio.PortfolioViewHistoryDataSettings.ႨႰ(356348872, 24, 3, null))
                    {
                        DbType = DbType.Double,
                        Value = BrokerCosts
                    });
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Resources.Strategy.Ⴄ(2, typeof(global::Loader.ColorFactory), 1625829001))
                    {
                        DbType = DbType.Double,
                        Value = UnderlyingNetPrice
                    });
                    command.Parameters.Add(new SQLiteParameter(global::Loader.OptionVolatilitySnapshot.GetCachedString(7, 9, 8, 1108838989))
                    {
                        DbType = DbType.Int32,
                        Value = (int)OrderSource
                    });
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Options.OptionBAWCall.DecodeString(9, 3, 1462270655))
                    {
                        DbType = DbType.Int32,
                        Value = (int)CorrectionType
                    });
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Options.WarrantPut.DecodeString(6, 35495196, null))
                    {
                        DbType = DbType.Int32,
                        Value = (int)CompletionReason
                    });
                    // The WhatIf flag goes into an Int32 column as 1 for true and 0 for false.
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Portfolio.PortfolioViewHistoryDataSettings.ႨႰ(356348869, 25, 5, null))
                    {
                        DbType = DbType.Int32,
                        Value = WhatIf ? 1 : 0
                    });
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Underlyings.UnderlyingForward.DecodeString(1195225835, 2, 14L))
                    {
                        DbType = DbType.Double,
                        Value = FilledBid
                    });
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.LookupString(7, 2, 1070609670))
                    {
                        DbType = DbType.Double,
                        Value = FilledAsk
                    });
                    // The as-cast yields null for any instrument that is not an Option, which
                    // sends it to the zero-filled branch. Both branches add exactly eight
                    // parameters in the same order, so every command that reaches ExecuteNonQuery
                    // carries the same thirty parameters.
                    Option option = Instrument as Option;
                    if (option != null && Quotation != null)
                    {
                        // Recalculation happens only when this reading is below double.Epsilon,
                        // that is zero, negative or tiny; a NaN reading compares false and skips
                        // it. Otherwise Quotation's existing values are written unchanged.
                        if (galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.GetImpliedVolatility<TheoreticalQuotation>(Quotation, 'ȣ', 614) < double.Epsilon)
                        {
                            using (OptionCalc optionCalc = option.GetCalcObjectCopy())
                            {
                                // Without a calculation object the method returns false before
                                // anything is executed; both using blocks still dispose the
                                // command and the calculation object.
                                if (optionCalc == null)
                                {
                                    return false;
                                }
                                // Calculation is switched off before UnderlyingNetPrice and
                                // EndDate are set and switched back on after both, so the two
                                // inputs are in place together before calculation is enabled
                                // again.
                                galdaLio.Options.FX.FXOptionCallWindowBarrierUpIn.SetCalcEnabled(optionCalc, false, 'ƚ', 423);
                                galdaLio.Options.ChainSelection.SetUnderlyingPrice<OptionCalc>(optionCalc, UnderlyingNetPrice, 508, 396);
                                galdaLio.Options.FX.FXOptionDoubleTouchWindow.SetAnalysisDate<OptionCalc>(optionCalc, EndDate, 714, 708);
                                galdaLio.Options.FX.FXOptionCallWindowBarrierUpIn.SetCalcEnabled(optionCalc, true, '¥', 152);
                                double minVolatility;
                                double maxVolatility;
                                double implVolatilityInput;
                                // All three values start as NaN; when neither volatility check
                                // below passes, they reach ComputeVolatility still as NaN.
                                implVolatilityInput = (minVolatility = (maxVolatility = double.NaN));
                                // The underlying's historical volatility takes precedence and
                                // supplies both the starting input and the search bounds. Example:
                                // 0.20 gives an input of 0.20, a lower bound of 0.066 and an upper
                                // bound of 0.6.
                                if (option.Underlying != null && galdaLio.Options.FX.FXOptionEuropeanVanillaPut.ToInt64Value(option.Underlying.HistoricalVolatility, 'Ģ', 346))
                                {
                                    implVolatilityInput = option.Underlying.HistoricalVolatility;
                                    minVolatility = implVolatilityInput * 0.33;
                                    maxVolatility = implVolatilityInput * 3.0;
                                }
                                else if (galdaLio.Options.FX.FXOptionEuropeanVanillaPut.ToInt64Value(option.Volatility, 'ϊ', 946))
                                {
                                    // This fallback uses option.Volatility only for the bounds,
                                    // and implVolatilityInput stays NaN. Example: 0.30 gives
                                    // bounds of 0.099 and 0.9.
                                    minVolatility = option.Volatility * 0.33;
                                    maxVolatility = option.Volatility * 3.0;
                                }
                                // The solve targets the filled price at one decimal digit more
                                // than the instrument's price precision; with PriceDecimalDigits
                                // of 2 it works to 3 digits, within the bounds chosen above.
                                galdaLio.Options.OptionFutureBinomialCall.ComputeVolatility<OptionCalc>(optionCalc, GetFilledPrice(), true, Instrument.PriceDecimalDigits + 1, minVolatility, maxVolatility, implVolatilityInput, 317, 306);
                                // From here, each call passes Quotation together with a value read
                                // from optionCalc. The parameters after this block read
                                // Quotation's properties, so what these calls do decides the greek
                                // values written whenever recalculation runs.
                                galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.ApplyDelta<TheoreticalQuotation>(Quotation, optionCalc.Delta, 'ʍ', 744);
                                galdaLio.Options.OptionBinomialEuropeanPut.ApplyGamma<TheoreticalQuotation>(Quotation, global::Loader.OptionVolatilitySnapshot.GetOptionValue<OptionCalc>(optionCalc, 986, 'χ'), 88, 20);
                                galdaLio.Resources.GammaScalping.SetImplVolatility<TheoreticalQuotation>(Quotation, global::Loader.ChartState.ReadVolatility<OptionCalc>(optionCalc, 'Ϭ', 1015), '?', 107);
                                galdaLio.Options.OptionBinomialEuropeanCall.SetPriceAndTheta<TheoreticalQuotation>(Quotation, galdaLio.WhatIf.WhatIfPlanItem.Ⴃ<OptionCalc>(optionCalc, 658, '˹'), 19, 86);
                                galdaLio.Strategies.DailyRealizedTrade.SetRho<TheoreticalQuotation>(Quotation, optionCalc.Rho, 626, 627);
                                galdaLio.Portfolio.PortfolioViewLegs.SetTimeValue<TheoreticalQuotation>(Quotation, galdaLio.Hedging.AutoHedgeNormalLogDelta.ComputeOptionValue<OptionCalc>(optionCalc, 975, 1010), 290, 353);
                                galdaLio.Options.OptionBinomialEuropeanCall.SetPriceAndTheta<TheoreticalQuotation>(Quotation, galdaLio.Options.WarrantPut.CalculateGreek<OptionCalc>(optionCalc, 984, 920), 13, 75);
                                galdaLio.Underlyings.DownloadData.SetImplVolatility<TheoreticalQuotation>(Quotation, global::Loader.OptionVolatilitySnapshot.GetOptionValue<OptionCalc>(optionCalc, 742, '˸'), 'É', 171);
                                galdaLio.Underlyings.DownloadData.SetImplVolatility<TheoreticalQuotation>(Quotation, galdaLio.WhatIf.WhatIfPlanItem.Ⴃ<OptionCalc>(optionCalc, 259, 'ů'), 'ɯ', 526);
                            }
                        }
                        // These eight values are read from Quotation whether or not the
                        // recalculation above ran, so a Quotation whose volatility reading was
                        // already above double.Epsilon is stored exactly as it is.
                        command.Parameters.Add(new SQLiteParameter(global::Loader.OptionVolatilitySnapshot.GetCachedString(2, 8, 1, 1108839003))
                        {
                            DbType = DbType.Double,
                            Value = Quotation.Delta
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Underlyings.UnderlyingForward.DecodeString(1195225822, 0, 1L))
                        {
                            DbType = DbType.Double,
                            Value = Quotation.Gamma
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Options.WarrantPut.DecodeString(2, 35495176, null))
                        {
                            DbType = DbType.Double,
                            Value = Quotation.Theta
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.DecodeLookupString(8, typeof(galdaLio.Strategies.PayoffChartData), 1921022667))
                        {
                            DbType = DbType.Double,
                            Value = Quotation.Vega
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Resources.Strategy.Ⴄ(1, typeof(galdaLio.Portfolio.PortfolioData), 1625829055))
                        {
                            DbType = DbType.Double,
                            Value = Quotation.Rho
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Options.FX.FXOptionDoubleTouchWindow.ResolveString(1, 10, 827616889))
                        {
                            DbType = DbType.Double,
                            Value = Quotation.TimeValue
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Options.OptionBAWCall.DecodeString(10, 0, 1462270610))
                        {
                            DbType = DbType.Double,
                            Value = Quotation.ImplVolatility
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.LookupString(7, 14, 1070609681))
                        {
                            DbType = DbType.Double,
                            Value = Quotation.RiskFreeRate
                        });
                    }
                    else
                    {
                        // A non-option instrument or a missing Quotation stores zeros in all eight
                        // greek columns, which keeps the parameter count and types the same as in
                        // the option branch.
                        command.Parameters.Add(new SQLiteParameter(global::Loader.OptionVolatilitySnapshot.GetCachedString(1, 11, 2, 1108839000))
                        {
                            DbType = DbType.Double,
                            Value = 0
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Underlyings.UnderlyingForward.DecodeString(1195225823, 1, 2L))
                        {
                            DbType = DbType.Double,
                            Value = 0
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Options.WarrantPut.DecodeString(3, 35495177, null))
                        {
                            DbType = DbType.Double,
                            Value = 0
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof(galdaLio.Strategies.StrategyContext), 1921022660))
                        {
                            DbType = DbType.Double,
                            Value = 0
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Resources.Strategy.Ⴄ(8, typeof(galdaLio.Underlyings.UnderlyingForward), 1625829046))
                        {
                            DbType = DbType.Double,
                            Value = 0
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Options.FX.FXOptionDoubleTouchWindow.ResolveString(8, 11, 827616880))
                        {
                            DbType = DbType.Double,
                            Value = 0
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Options.OptionBAWCall.DecodeString(0, 8, 1462270618))
                        {
                            DbType = DbType.Double,
                            Value = 0
                        });
                        command.Parameters.Add(new SQLiteParameter(galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.LookupString(8, 9, 1070609694))
                        {
                            DbType = DbType.Double,
                            Value = 0
                        });
                    }
                    // PrevAveragePrice, PrevQuantity and TradeGroupID are added after the branch
                    // on both paths, so they always close the parameter list.
                    command.Parameters.Add(new SQLiteParameter(global::Loader.AssemblyResolver.Ⴈ(2, 13, 330497361, null))
                    {
                        DbType = DbType.Double,
                        Value = PrevAveragePrice
                    });
                    // Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5
                    // becomes 4 before the int cast; 2.4 becomes 2 and 2.6 becomes 3.
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Options.FX.FXOptionDoubleTouchWindow.ResolveString(4, 2, 827616875))
                    {
                        DbType = DbType.Int32,
                        Value = (int)Math.Round(PrevQuantity)
                    });
                    command.Parameters.Add(new SQLiteParameter(galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.LookupString(1, 3, 1070609789))
                    {
                        DbType = DbType.Int32,
                        Value = TradeGroupID
                    });
                    // Runs the insert once, with no transaction begun here, so any atomicity
                    // across several trades has to come from the caller.
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Any exception from building, binding, recalculating or executing ends here. It
                // is logged, not rethrown, and reported to the caller only as false.
                zalneBex.Logger.Iceberg.Error(ex);
                return false;
            }
            // Reached only after ExecuteNonQuery has returned without throwing.
            return true;
        }
    }
}
