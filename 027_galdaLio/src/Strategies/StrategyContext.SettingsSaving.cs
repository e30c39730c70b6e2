using System;
using System.Data;
using System.Data.SQLite;

using galdaLio.Resources;
using calneVo;
using elbeRen;
using zalneBex;
using DataFeed;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns true only when all three commands run without throwing. An UPDATE that matches
        /// no row still counts as success.
        /// </summary>
        private bool TrySaveSettings(SQLiteConnection Conn)
        {
            // Stays false on every path except the one that reaches the end of the try block, so
            // any early exit or exception reports failure.
            bool result = false;
            
            try
            {
                if (Conn == null || Settings == null)
                    return false;

                // synchronous 0 (OFF) stops SQLite from waiting for writes to reach the disk
                // before continuing. This speeds up the update but gives up durability if the
                // machine loses power. The setting holds for this connection until it is changed
                // again below.
                using (var cmd = new SQLiteCommand("PRAGMA synchronous = \"0\"; ", Conn))
                    cmd.ExecuteNonQuery();
                
                using (var cmd = Conn.CreateCommand())
                {
                    // The statement is built by joining verbatim string fragments. Each fragment
                    // ends in a space or a comma, so tokens from adjacent fragments do not merge,
                    // and the tabs and spaces inside are only whitespace. Each @name in the text
                    // needs a parameter of the same name below. Parameters bind by name, so the
                    // order of the Add calls does not need to follow the column order.
                    cmd.CommandText =
                    $@"UPDATE Strategies  " +
                    $@"SET 								ConnectionId = @ConnectionId " +
                    $@"	                                , PaperTradingId = @PaperTradingId " +
                    $@"	                                , OptionExerciseAutoManual = @OptionExerciseAutoManual " +
                    $@"	                                , WHATIF = @WHATIF " +
                    $@"	                                , EventsEnabled = @EventsEnabled " +
                    $@"	                                , GlobalHedgeEnable = @GlobalHedgeEnable " +
                    $@"	                                , DeltaHedge = @DeltaHedge " +
                    $@"	                                , HedgeMode = @HedgeMode " +
                    $@"	                                , HedgeFrequency = @HedgeFrequency " +
                    $@"	                                , HedgeFrequencyValue = @HedgeFrequencyValue " +
                    $@"                                 , HedgingPlaceMode = @HedgingPlaceMode " +
                    $@"                                 , MarketMakingHedgingDisabled = @MarketMakingHedgingDisabled " +
                    $@"	                                , MoneynessMode = @MoneynessMode " +
                    $@"	                                , UseTheoreticalsInOffSession = @UseTheoreticalsInOffSession " +
                    $@"	                                , DisableTheoreticals = @DisableTheoreticals " +
                    $@"	                                , GlobalAlertsEnable = @GlobalAlertsEnable " +
                    $@"                                 , AutoFinalizePaperTrading = @AutoFinalizePaperTrading " +
                    $@"                                 , AutoFinalizeIntervalMinutes = @AutoFinalizeIntervalMinutes " +
                    $@"                                 , HedgingModeValue = @HedgingModeValue " +
                    $@"                                 , HedgingSmartMove_MoveTicks = @HedgingSmartMove_MoveTicks " +
                    $@"                                 , HedgingSmartMove_MoveTime = @HedgingSmartMove_MoveTime " +
                    $@"                                 , HedgingSmartMove_Enabled = @HedgingSmartMove_Enabled " +
                    $@"	                                , VerifyTickTimeout = @VerifyTickTimeout " +
                    $@"                                 , TickTimeout = @TickTimeout " +
                    $@"	                                , VerifyZeroTick = @VerifyZeroTick " +
                    $@"	                                , VerifyOptionBidAskSpread = @VerifyOptionBidAskSpread " +
                    $@"	                                , MaxOptionBidAskSpreadPercent = @MaxOptionBidAskSpreadPercent " +
                    $@"                                 , VerifyTimeSession = @VerifyTimeSession " +
                    $@"	                                , VerifyOptionLastPrice = @VerifyOptionLastPrice " +
                    $@"	                                , VerifyUnderlyingBidAsk = @VerifyUnderlyingBidAsk " +
                    $@"	                                , PositionsAMExpirationRollType = @PositionsAMExpirationRollType " +
                    $@"                                 , PositionsENExpirationRollType = @PositionsENExpirationRollType " +
                    $@"	                                , HoldingPeriod = @HoldingPeriod " +
                    $@"	                                , ConfidenceLevel = @ConfidenceLevel " +
                    $@"	                                , RiskFreeRate = @RiskFreeRate " +
                    $@"	                                , MarginMultiplierPercent = @MarginMultiplierPercent " +
                    $@"WHERE ID = @ID; "; 

                    // The key is bound as text from stateId.ToString(), so the WHERE clause
                    // matches only a row whose ID holds that same textual form.
                    cmd.Parameters.Add(new SQLiteParameter("@ID", DbType.String) { Value = simulationParameters.stateId.ToString() });
                    cmd.Parameters.Add(new SQLiteParameter("@ConnectionId", DbType.Int32) { Value = 0 });
                    cmd.Parameters.Add(new SQLiteParameter("@PaperTradingId", DbType.Int32) { Value = 0 });
                    cmd.Parameters.Add(new SQLiteParameter("@OptionExerciseAutoManual", DbType.String) { Value = string.Empty });
                    // The "== true ? 1 : 0" pattern turns each flag into the integer 1 or 0 for
                    // storage. If a flag were a nullable bool, null would also be stored as 0.
                    cmd.Parameters.Add(new SQLiteParameter("@WHATIF", DbType.Int32) { Value = (Settings.WHATIF == true ? 1 : 0) });
                    // This flag is read from the context itself rather than from Settings, unlike
                    // its neighbours.
                    cmd.Parameters.Add(new SQLiteParameter("@EventsEnabled", DbType.Int32) { Value = (EventsEnabled == true ? 1 : 0) });
                    cmd.Parameters.Add(new SQLiteParameter("@GlobalHedgeEnable", DbType.Int32) { Value = (Settings.GlobalHedgeEnable == true ? 1 : 0) });
                    cmd.Parameters.Add(new SQLiteParameter("@DeltaHedge", DbType.Int32) { Value = (Settings.DeltaHedge == true ? 1 : 0) });
                    // Enums are stored by their numeric value, so renumbering enum members would
                    // change what rows already in the table mean when they are read back.
                    cmd.Parameters.Add(new SQLiteParameter("@HedgeMode", DbType.Int32) { Value = (int)Settings.HedgeMode });
                    cmd.Parameters.Add(new SQLiteParameter("@HedgeFrequency", DbType.Int32) { Value = (int)Settings.HedgeFrequency });
                    // Stored as a double, so fractional frequency values survive the write.
                    cmd.Parameters.Add(new SQLiteParameter("@HedgeFrequencyValue", DbType.Double) { Value = Settings.HedgeFrequencyValue });
                    cmd.Parameters.Add(new SQLiteParameter("@HedgingPlaceMode", DbType.Int32) { Value = (int)Settings.HedgingPlaceMode });
                    cmd.Parameters.Add(new SQLiteParameter("@MarketMakingHedgingDisabled", DbType.Int32) { Value = 0 });
                    cmd.Parameters.Add(new SQLiteParameter("@MoneynessMode", DbType.Int32) { Value = (int)Settings.MoneynessMode });
                    cmd.Parameters.Add(new SQLiteParameter("@UseTheoreticalsInOffSession", DbType.Int32) { Value = (Settings.UseTheoreticalsInOffSession == true ? 1 : 0) });
                    cmd.Parameters.Add(new SQLiteParameter("@DisableTheoreticals", DbType.Int32) { Value = (Settings.DisableTheoreticals == true ? 1 : 0) });
                    cmd.Parameters.Add(new SQLiteParameter("@GlobalAlertsEnable", DbType.Int32) { Value = (Settings.GlobalAlertsEnable == true ? 1 : 0) });
                    cmd.Parameters.Add(new SQLiteParameter("@AutoFinalizePaperTrading", DbType.Int32) { Value = (Settings.AutoFinalizePaperTrading == true ? 1 : 0) });
                    cmd.Parameters.Add(new SQLiteParameter("@AutoFinalizeIntervalMinutes", DbType.Int32) { Value = Settings.AutoFinalizeIntervalMinutes });
                    cmd.Parameters.Add(new SQLiteParameter("@HedgingModeValue", DbType.Double) { Value = OptionCalc.DEFAULT_RISK_FREE_RATE});

                    // The UPDATE always sets the three smart-move columns. When HedgingSmartMove
                    // is null they are written as 0 instead of keeping their previous values.
                    if (Settings.HedgingSmartMove == null)
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@HedgingSmartMove_Enabled", DbType.Int32) { Value = 0 });
                        cmd.Parameters.Add(new SQLiteParameter("@HedgingSmartMove_MoveTime", DbType.Int32) { Value = 0 });
                        cmd.Parameters.Add(new SQLiteParameter("@HedgingSmartMove_MoveTicks", DbType.Int32) { Value = 0 });
                    }
                    else
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@HedgingSmartMove_Enabled", DbType.Int32) { Value = (Settings.HedgingSmartMove.Enabled == true ? 1 : 0) });
                        // The time span is stored as a number of seconds. For example, a MoveTime
                        // of one minute thirty seconds gives TotalSeconds 90, and 90 is written.
                        cmd.Parameters.Add(new SQLiteParameter("@HedgingSmartMove_MoveTime", DbType.Int32) { Value = Settings.HedgingSmartMove.MoveTime.TotalSeconds });
                        // The tick count is written as it is, with no conversion.
                        cmd.Parameters.Add(new SQLiteParameter("@HedgingSmartMove_MoveTicks", DbType.Int32) { Value = Settings.HedgingSmartMove.MoveTicks });
                    }

                    // Each verification flag below pairs with a value column where one exists,
                    // such as TickTimeout or MaxOptionBidAskSpreadPercent. Each half of a pair is
                    // written on its own.
                    cmd.Parameters.Add(new SQLiteParameter("@VerifyTickTimeout", DbType.Int32) { Value = (Settings.VerifyTickTimeout == true ? 1 : 0) });
                    // The timeout number is written even when VerifyTickTimeout is off, so the
                    // stored value survives the flag being toggled.
                    cmd.Parameters.Add(new SQLiteParameter("@TickTimeout", DbType.Int32) { Value = Settings.TickTimeout });
                    cmd.Parameters.Add(new SQLiteParameter("@VerifyZeroTick", DbType.Int32) { Value = (Settings.VerifyZeroTick == true ? 1 : 0) });
                    cmd.Parameters.Add(new SQLiteParameter("@VerifyOptionBidAskSpread", DbType.Int32) { Value = (Settings.VerifyOptionBidAskSpread == true ? 1 : 0) });
                    // Bound as a double so fractional percentages are kept.
                    cmd.Parameters.Add(new SQLiteParameter("@MaxOptionBidAskSpreadPercent", DbType.Double) { Value = Settings.MaxOptionBidAskSpreadPercent });
                    cmd.Parameters.Add(new SQLiteParameter("@VerifyTimeSession", DbType.Int32) { Value = (Settings.VerifyTimeSession == true ? 1 : 0) });
                    cmd.Parameters.Add(new SQLiteParameter("@VerifyOptionLastPrice", DbType.Int32) { Value = (Settings.VerifyOptionLastPrice == true ? 1 : 0) });
                    cmd.Parameters.Add(new SQLiteParameter("@VerifyUnderlyingBidAsk", DbType.Int32) { Value = (Settings.VerifyUnderlyingBidAsk == true ? 1 : 0) });
                    cmd.Parameters.Add(new SQLiteParameter("@PositionsAMExpirationRollType", DbType.String) { Value = string.Empty });
                    cmd.Parameters.Add(new SQLiteParameter("@PositionsENExpirationRollType", DbType.String) { Value = string.Empty });
                    // HoldingPeriod is passed as is under an Int32 type, while ConfidenceLevel on
                    // the next line is cast to int first.
                    cmd.Parameters.Add(new SQLiteParameter("@HoldingPeriod", DbType.Int32) { Value = Settings.HoldingPeriod });
                    cmd.Parameters.Add(new SQLiteParameter("@ConfidenceLevel", DbType.Int32) { Value = (int)Settings.ConfidenceLevel });
                    cmd.Parameters.Add(new SQLiteParameter("@RiskFreeRate", DbType.Double) { Value = 0d });
                    // Bound as a double, like the other percentage settings.
                    cmd.Parameters.Add(new SQLiteParameter("@MarginMultiplierPercent", DbType.Double) { Value = Settings.MarginMultiplierPercent });
                    // The affected-row count that ExecuteNonQuery returns is discarded, so a
                    // missing ID cannot be told apart from a successful update.
                    cmd.ExecuteNonQuery();
                }
                
                // Sets synchronous to 1 (NORMAL) for this connection once the update has finished.
                // SQLite then again waits at its normal points for writes to reach the disk.
                using (var cmd = new SQLiteCommand("PRAGMA synchronous = \"1\"; ", Conn))
                    cmd.ExecuteNonQuery();

                result = true;
            }
            catch (Exception ex) { Logger.Iceberg.Error(ex); result = false; }
            // By this point a failure has already been logged in the catch block, so the caller
            // only needs to check the returned flag.
            return result;
        }
    }
}
