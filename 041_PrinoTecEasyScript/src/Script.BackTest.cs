/*
 * Runs a backtest of trading scripts over the loaded bar records and returns a text report of the
 * trades taken. BackTest first evaluates up to four signal scripts (buy, sell, exit long, exit
 * short) and returns early with the text left in Result if an evaluation sets it. It then walks
 * the bars in order. On each bar it checks an open position against a maximum holding time, a stop
 * loss, a take profit and a trailing stop, then applies that bar's signal trades through
 * position-state filters, slippage and a clamp to the bar's range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using beeUserFunctionManager;
using calneVo;
using System.Text;
using Engine;

namespace PrinoTec.EasyScript
{
    /// <summary>
    /// Script
    /// <para>
    /// Classe principale d'un script, s'occupant de l'exécution d'un backtest 
    /// </para>
    /// </summary>
    public partial class Script
    {
        /// <summary>
        /// Stop-loss amount source read on every bar by BackTest: PrimaryVariable when set,
        /// otherwise the first variable found under a name from the string table; null disables the
        /// stop-loss check.
        /// </summary>
        public Variable StopLoss
        {
            get
            {
                if (this.PrimaryVariable != null)
                    return this.PrimaryVariable;
                return FindFirstVar(StringTables.DecodeString(1, 1232954655, '3'));
            }
        }

        /// <summary>
        /// Take-profit amount source used by BackTest: SecondaryVariable when set, otherwise a
        /// lookup by a decoded name; null disables the take-profit check.
        /// </summary>
        public Variable TakeProfit
        {
            get
            {
                if (this.SecondaryVariable != null)
                    return this.SecondaryVariable;
                return FindFirstVar(ScriptState.DecodeString(typeof(Script.VariableResolver), 6, 1652895927, null));
            }
        }

        /// <summary>
        /// Returns TertiaryVariable when set, otherwise the first variable found under a decoded
        /// name.
        /// </summary>
        public Variable StopLossPercent
        {
            get
            {
                if (this.TertiaryVariable != null)
                    return this.TertiaryVariable;
                return FindFirstVar(ScriptState.DecodeLabel(typeof(TechnicalAnalysis.MomentumState), 14L, 857716562, 4));
            }
        }

        /// <summary>
        /// Returns either the non-empty Result text from the first script evaluation that sets it,
        /// or the trade report.
        /// </summary>
        public string BackTest(string BuyScript, string SellScript, string ExitLongScript, string ExitShortScript, double SlipPct, int Quantity, double Amount, double LotSize, double PointValue, UserFunctionManager Ufm, SymbolSelection symbolSelection, BrokerCosts brokerCosts)
        {
            conditionState.FunctionManager = Ufm;
            this.TradeQuantity = Quantity;
            this.LotSize = LotSize;
            this.PointValue = PointValue;
            this.SeventhVariable = null;
            // Clearing these makes StopLoss and TakeProfit fall back to their name lookups unless
            // script evaluation sets them again.
            this.PrimaryVariable = null;
            this.SecondaryVariable = null;
            this.FifthVariable = null;
            this.SixthVariable = null;
            // Cleared before evaluation so per-bar signal trades from an earlier run are not read
            // by GetTradesForRecord.
            this.TradesByBar.Clear();
            // These clamps change only the local parameters passed to evaluation and used in the
            // bar loop; the fields above keep the caller's values.
            if (Quantity <= 0 && Amount <= 0)
                Quantity = 1;
            if (LotSize < 1)
                LotSize = 1;
            if (PointValue < 1)
                PointValue = 1;
            // Scripts are evaluated in the order buy, sell, exit long, exit short, and a null or
            // empty script is skipped.
            if (!string.IsNullOrEmpty(BuyScript))
            {
                EvaluateExpression(BuyScript, SignalType.BUY, Quantity, Amount, LotSize, PointValue, Ufm, symbolSelection);
                if (!string.IsNullOrEmpty(this.Result))
                    return this.Result;
            }
            if (!string.IsNullOrEmpty(SellScript))
            {
                EvaluateExpression(SellScript, SignalType.SELL, Quantity, Amount, LotSize, PointValue, Ufm, symbolSelection);
                if (!string.IsNullOrEmpty(this.Result))
                    return this.Result;
            }
            if (!string.IsNullOrEmpty(ExitLongScript))
            {
                EvaluateExpression(ExitLongScript, SignalType.EXIT_LONG, Quantity, Amount, LotSize, PointValue, Ufm, symbolSelection);
                if (!string.IsNullOrEmpty(this.Result))
                    return this.Result;
            }
            if (!string.IsNullOrEmpty(ExitShortScript))
            {
                EvaluateExpression(ExitShortScript, SignalType.EXIT_SHORT, Quantity, Amount, LotSize, PointValue, Ufm, symbolSelection);
                if (!string.IsNullOrEmpty(this.Result))
                    return this.Result;
            }

            // --- init trades
            var liveTrades = new List<Trade>();
            // CurrentTrade is the last trade taken, Position its signed quantity, and both
            // accumulators restart at zero whenever a new trade is taken.
            Trade CurrentTrade = null;
            double AccumulatedLoss = 0.0;
            double AccumulatedProfit = 0.0;
            double Position = 0.0;
            int barCount = this.m_records.Count;
            for (int iRecord = 0; iRecord < barCount; iRecord++)
            {
                DateTime Date;
                double Open, Close, High, Low, Volume;
                m_records.GetItem(iRecord, out Date, out Open, out High, out Low, out Close, out Volume);

                // Exit checks run only while long or short; after any exit-type trade they are
                // skipped until a new entry.
                if (CurrentTrade != null && (CurrentTrade.Signal == SignalType.BUY || CurrentTrade.Signal == SignalType.SELL))
                {
                    bool PositionClosed = false;
                    // The entry bar counts as bar one: entry at record 10 with a limit of 3 gives
                    // 13 - 9 = 4 > 3, so the position is closed at record 13's open.
                    if (MaxPositionOpen != null && iRecord - (CurrentTrade.Record - 1) > MaxPositionOpen[iRecord])
                    {
                        var ExitTrade = new Trade { Record = iRecord, Signal = SignalType.EXIT, Date = Date, Price = Open, Quantity = 0 };
                        liveTrades.Add(ExitTrade);
                        CurrentTrade = ExitTrade;
                        AccumulatedProfit = AccumulatedLoss = 0.0;
                        Position = 0.0;
                        PositionClosed = true;
                    }

                    // Also runs after a forced exit on this bar, with the exit trade as
                    // CurrentTrade and Position zero.
                    UpdateTradeProfit(CurrentTrade, High, Low, ref AccumulatedProfit, ref AccumulatedLoss, Position, LotSize, PointValue);

                    if (StopLoss != null && !PositionClosed)
                    {
                        if (AccumulatedLoss < -StopLoss[iRecord])
                        {
                            // Converts the money amount into a price offset: stop 200, Position 2,
                            // LotSize 1, PointValue 50 gives 2, so a long entered at 100 exits at
                            // 98; a short's negative Position yields 102.
                            double delta = (StopLoss[iRecord] / (Position * LotSize * PointValue));
                            var StopLossTrade = new Trade { Record = iRecord, Signal = SignalType.STOP_LOSS, Date = Date, Price = symbolSelection.RoundTick((CurrentTrade.Price - delta)), Quantity = 0 };
                            liveTrades.Add(StopLossTrade);
                            CurrentTrade = StopLossTrade;
                            AccumulatedProfit = AccumulatedLoss = 0.0;
                            Position = 0.0;
                            PositionClosed = true;
                        }
                    }

                    // Checked only when the stop loss did not fire, so on a bar where both trigger
                    // the stop loss wins.
                    if (TakeProfit != null && !PositionClosed)
                    {
                        if (AccumulatedProfit > TakeProfit[iRecord])
                        {
                            double delta = (TakeProfit[iRecord] / (Position * LotSize * PointValue));
                            var TakeProfitTrade = new Trade { Record = iRecord, Signal = SignalType.TAKE_PROFIT, Date = Date, Price = symbolSelection.RoundTick((CurrentTrade.Price + delta)), Quantity = 0 };
                            liveTrades.Add(TakeProfitTrade);
                            CurrentTrade = TakeProfitTrade;
                            AccumulatedProfit = AccumulatedLoss = 0.0;
                            Position = 0.0;
                            PositionClosed = true;
                        }
                    }

                    if (TrailingStop != null && TrailingStopPercent != null && !PositionClosed)
                    {
                        if (AccumulatedProfit > TrailingStop[iRecord])
                        {
                            // Keeps the profit minus the given percentage: profit 500, 20 percent,
                            // Position 2, LotSize 1, PointValue 50 gives 400 / 100 = 4, so a long
                            // entered at 100 stops at 104.
                            var StopLevel = (AccumulatedProfit - AccumulatedProfit * TrailingStopPercent[iRecord] / 100) / (Position * LotSize * PointValue);
                            double stopPrice = symbolSelection.RoundTick((CurrentTrade.Price + StopLevel));
                            // The trailing exit fills only when the stop price lies within this
                            // bar's low and high; otherwise the position stays open.
                            if (stopPrice >= Low && stopPrice <= High)
                            {
                                var TrailingStopPercentTrade = new Trade { Record = iRecord, Signal = SignalType.TRAILING_STOP, Date = Date, Price = stopPrice, Quantity = 0 };
                                liveTrades.Add(TrailingStopPercentTrade);
                                CurrentTrade = TrailingStopPercentTrade;
                                AccumulatedProfit = AccumulatedLoss = 0.0;
                                Position = 0.0;
                                PositionClosed = true;
                            }
                        }
                    }

                }
                List<Trade> SignalTrades = this.GetTradesForRecord(iRecord);
                // --- No Signals, process next line
                if (SignalTrades == null) continue;
                // Bars with no signal trades need only the exit checks above.
                if (SignalTrades.Count < 1) continue;



                SignalTrades.Sort((p, q) =>
                {
                    return p.Record.CompareTo(q.Record);
                });
                // Set after the first entry on a bar, so at most one buy or sell is taken per bar
                // while exit signals still pass.
                bool SlippageDoTheTrade = false;
                // --- Loop on signals
                foreach (Trade signalTrade in SignalTrades)
                {
                    bool isEntrySignal = signalTrade.Signal == SignalType.BUY || signalTrade.Signal == SignalType.SELL;
                    if (SlippageDoTheTrade && isEntrySignal)
                        continue;
                    if (CurrentTrade == null)
                    {
                        if (!isEntrySignal)
                            continue;
                    }
                    else
                    {
                        // A long ignores further buys and short covers; a short ignores further
                        // sells and long exits; an opposite entry replaces the position.
                        if (CurrentTrade.Signal == SignalType.BUY && (signalTrade.Signal == SignalType.BUY || signalTrade.Signal == SignalType.EXIT_SHORT))
                            continue;
                        if (CurrentTrade.Signal == SignalType.SELL && (signalTrade.Signal == SignalType.SELL || signalTrade.Signal == SignalType.EXIT_LONG))
                            continue;
                        // Any exit-type last trade means no position, so plain exit signals have
                        // nothing to close and are dropped.
                        bool isFlat = CurrentTrade.Signal == SignalType.EXIT
                            || CurrentTrade.Signal == SignalType.EXIT_LONG
                            || CurrentTrade.Signal == SignalType.EXIT_SHORT
                            || CurrentTrade.Signal == SignalType.STOP_LOSS
                            || CurrentTrade.Signal == SignalType.TAKE_PROFIT
                            || CurrentTrade.Signal == SignalType.TRAILING_STOP;
                        bool isExitSignal = signalTrade.Signal == SignalType.EXIT
                            || signalTrade.Signal == SignalType.EXIT_LONG
                            || signalTrade.Signal == SignalType.EXIT_SHORT;
                        if (isFlat && isExitSignal)
                            continue;
                    }

                    // SlipPct is added to or subtracted from the price as is, so buys and short
                    // covers fill higher and sells and long exits lower.
                    switch (signalTrade.Signal)
                    {
                        case SignalType.BUY:
                        case SignalType.EXIT_SHORT:
                            signalTrade.Price += SlipPct;
                            break;
                        case SignalType.SELL:
                        case SignalType.EXIT_LONG:
                            signalTrade.Price -= SlipPct;
                            break;
                    }
                    // The slipped price is clamped into the bar's range, e.g. a buy at 101.5 on a
                    // bar with high 101 fills at 101.
                    if (signalTrade.Price > High)
                        signalTrade.Price = High;
                    if (signalTrade.Price < Low)
                        signalTrade.Price = Low;
                    liveTrades.Add(signalTrade);
                    CurrentTrade = signalTrade;
                    AccumulatedProfit = AccumulatedLoss = 0.0;
                    // Only SELL negates the quantity; an exit signal sets Position to its own
                    // Quantity unsigned.
                    Position = signalTrade.Quantity;
                    if (signalTrade.Signal == SignalType.SELL)
                        Position = -Position;
                    if (isEntrySignal)
                        SlippageDoTheTrade = true;
                }
            }

            // Cleared again so the per-bar signals do not remain after the run.
            this.TradesByBar.Clear();
            int lTradeCount = liveTrades.Count;
            var sb = new StringBuilder();
            // The report is a header line followed by each taken trade's ToString, in the order
            // taken, each ending in CRLF.
            sb.Append("Backtest Completed\r\n");
            for (int iTrade = 0; iTrade < lTradeCount; iTrade++)
            {

                Trade trade = liveTrades[iTrade];
                sb.Append(trade.ToString());
                sb.Append("\r\n");
            }
            return sb.ToString();
        }
    }
}
