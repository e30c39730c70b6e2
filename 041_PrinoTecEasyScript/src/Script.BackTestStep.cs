/*
 * Runs one bar of a back test for a strategy and returns the trade it produced, or null when
 * nothing fired or a script failed. First it fixes the bar to use from
 * strategyStatus.currentRecord. It then evaluates the buy, sell, exit-long and exit-short scripts
 * once each and calls StepPosition. After that it walks a fixed priority list: maximum bars open,
 * stop loss, stop loss percent, take profit, take profit percent, trailing stop, script exits, and
 * finally entries. Exits return whatever ProcessSignal gives once their condition holds, while a
 * buy that yields no trade still lets the sell check run. Script errors are kept in the Result and
 * lastError fields, which outlive the call.
 */
using calneVo;
using DataFeed;
using Engine;
using System;
using System.Collections.Generic;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        /// <summary>
        /// canRunEntryScripts gates the buy and sell checks, and it also decides whether a true
        /// Exitlong or Exitshort variable lets the script exit run. totalBarsInSeries matters only
        /// on the first call, while currentRecord is still negative.
        /// </summary>
        public Trade BackTest2Step(StrategyStatus strategyStatus, BarSerie bars, bool canRunEntryScripts, int totalBarsInSeries)
        {
            // The context ties this script to the strategy status, and its Optimize method becomes
            // the value delegate handed to StepPosition.
            RunContext context = new RunContext();
            context.Status = strategyStatus;
            context.Owner = this;

            // Stays null unless a buy or sell signal produces a trade.
            Trade trade = null;

            // Initial timestamp. The bar reads below pass dateTime by ref together with the price
            // fields.
            DateTime dateTime = TradeSimulator2.GetCurrentTimestamp(396, '\u0187');
            double open = 0, high = 0, low = 0, close = 0, volume = 0;

            // Set only when the starting bar is chosen on the first call. On later bars it stays
            // null, so every signal then receives a null Tick.
            object tick = null;

            Func<double, double, double> calculateValue = new Func<double, double, double>(context.Optimize);

            // Raw text each script returned. It is kept so the exit and entry checks further down
            // can compare it without evaluating the script again.
            string S_buyScriptResult = string.Empty,
                   S_sellScriptResult = string.Empty,
                   S_exitLongScriptResult = string.Empty,
                   S_exitShortScriptResult = string.Empty;

            // Copies of Variables2 taken right after each script ran. Each copy is passed with the
            // matching signal to ProcessSignal, and a copy stays null when its script is empty.
            Dictionary<string, Variable> buyVariables = null,
                                         sellVariables = null,
                                         exitLongVariables = null,
                                         exitShortVariables = null;

            // Values of the Exitlong and Exitshort variables. Each stays false when its script is
            // empty or the variable is not found.
            bool exitLong = false,
                 exitShort = false;

            // Without bars there is nothing to evaluate, so the method returns before m_records or
            // the status is touched.
            if (bars == null)
                return null;

            // The scripts read bars through m_records, so it must be set before any
            // EvaluateExpression call.
            m_records = bars;

            // A negative record marks the first step. The start bar is chosen here and stored, so
            // later calls read that record directly.
            if (strategyStatus.currentRecord < 0)
            {
                if (totalBarsInSeries >= 1)
                {
                    // With a known series length the last bar is used, for example 250 bars gives
                    // record 249.
                    StrategyHelpers.ReadBarItem<BarSerieInterface>(bars, totalBarsInSeries - 1, ref dateTime, ref open, ref high, ref low, ref close, ref volume, 604, 594);
                    strategyStatus.currentRecord = totalBarsInSeries - 1;
                }
                else
                {
                    // With a length below one, the last bar of the serie is read and the record is
                    // set to the serie count minus one.
                    StrategyHelpers.ReadLastBar<BarSerieInterface>(bars, ref dateTime, ref open, ref high, ref low, ref close, ref volume, '\u01BB', 463);
                    strategyStatus.currentRecord = StringTables.GetBarSerieCount<BarSerieInterface>(bars, '[', 83) - 1;
                }

                // The snapshot is taken only here, on the first step.
                tick = strategyStatus.GetCurrentSnapshot();
            }
            else
            {
                // Later steps reread the bar at the stored record, which this method itself sets
                // only on the first step.
                StrategyHelpers.ReadBarItem<BarSerieInterface>(bars, strategyStatus.currentRecord, ref dateTime, ref open, ref high, ref low, ref close, ref volume, 918, 920);
            }

            // Cleared once before any script runs, so the evaluations of this step start with no
            // arguments.
            Arguments.Clear();

            // Entries
            if (!String.IsNullOrEmpty(strategyStatus.buyScript))
            {
                // Each script is evaluated at the current record with BarCount + 1. A non-empty
                // Result afterwards marks a failed evaluation.
                S_buyScriptResult = EvaluateExpression(
                    strategyStatus.buyScript,
                    strategyStatus.Ufm,
                    strategyStatus.currentRecord,
                    BarCount + 1);

                // On failure the handler is raised only when the message differs from lastError,
                // so the same error on consecutive bars is reported once. The step then returns
                // null without checking any position rule.
                if (!String.IsNullOrEmpty(Result))
                {
                    if (lastError != Result)
                    {
                        EventHandler<BacktestErrorArgs> handler = conditionState.ErrorHandler;
                        if (handler != null)
                            handler(this, new BacktestErrorArgs(Result));
                    }
                    lastError = Result;
                    return null;
                }

                // Variables2 is copied before the next script runs, so the snapshot keeps this
                // script's entries. The new dictionary holds the same Variable objects.
                buyVariables = new Dictionary<string, Variable>(Variables2);
                GenerateLastBarDebug(-1);
            }

            if (!String.IsNullOrEmpty(strategyStatus.sellScript))
            {
                S_sellScriptResult = EvaluateExpression(
                    strategyStatus.sellScript,
                    strategyStatus.Ufm,
                    strategyStatus.currentRecord,
                    BarCount + 1);

                // Same failure handling as the buy script; any failing script ends the whole step.
                if (!String.IsNullOrEmpty(Result))
                {
                    if (lastError != Result)
                    {
                        EventHandler<BacktestErrorArgs> handler = conditionState.ErrorHandler;
                        if (handler != null)
                            handler(this, new BacktestErrorArgs(Result));
                    }
                    lastError = Result;
                    return null;
                }

                // Snapshot of the variables the sell script left, passed with a SELL signal.
                sellVariables = new Dictionary<string, Variable>(Variables2);
                GenerateLastBarDebug(-1);
            }

            // Exits
            if (!String.IsNullOrEmpty(strategyStatus.exitLongScript))
            {
                S_exitLongScriptResult = EvaluateExpression(
                    strategyStatus.exitLongScript,
                    strategyStatus.Ufm,
                    strategyStatus.currentRecord,
                    BarCount + 1);

                // Same failure handling; an exit-long failure also stops the entries from being
                // checked.
                if (!String.IsNullOrEmpty(Result))
                {
                    if (lastError != Result)
                    {
                        EventHandler<BacktestErrorArgs> handler = conditionState.ErrorHandler;
                        if (handler != null)
                            handler(this, new BacktestErrorArgs(Result));
                    }
                    lastError = Result;
                    return null;
                }

                exitLongVariables = new Dictionary<string, Variable>(Variables2);
                // The key comes from ScriptState.DecodeString. When the variable is found, its
                // last value decides exitLong.
                exitLongVariables.TryGetValue(
                    ScriptState.DecodeString(typeof(TechnicalAnalysis.FacilitationContext), 6, 1652897036, null),
                    out Variable @Exitlong);

                // A missing variable leaves exitLong false.
                if (Exitlong != null)
                    exitLong = Variable.ToBooleanValue(Exitlong.LastValue, '\u0266', 573);

                GenerateLastBarDebug(-1);
            }

            if (!String.IsNullOrEmpty(strategyStatus.exitShortScript))
            {
                S_exitShortScriptResult = EvaluateExpression(
                    strategyStatus.exitShortScript,
                    strategyStatus.Ufm,
                    strategyStatus.currentRecord,
                    BarCount + 1);

                // Same failure handling as the other scripts.
                if (!String.IsNullOrEmpty(Result))
                {
                    if (lastError != Result)
                    {
                        EventHandler<BacktestErrorArgs> handler = conditionState.ErrorHandler;
                        if (handler != null)
                            handler(this, new BacktestErrorArgs(Result));
                    }
                    lastError = Result;
                    return null;
                }

                exitShortVariables = new Dictionary<string, Variable>(Variables2);
                // Looked up the same way as the exit-long variable, with its own key from
                // ScriptState.DecodeString.
                exitShortVariables.TryGetValue(
                    ScriptState.DecodeString(typeof(TechnicalAnalysis.SignalState), 1, 1652897035, null),
                    out Variable @Exitshort);

                // A missing variable leaves exitShort false.
                if (Exitshort != null)
                    exitShort = Variable.ToBooleanValue(Exitshort.LastValue, '\u03E9', 946);

                GenerateLastBarDebug(-1);
            }

            // Runs before any exit rule, so the checks below see the status as StepPosition leaves
            // it. It gets the delegate built from context.Optimize and the index -1.
            StepPosition(strategyStatus, null, bars, calculateValue, -1, this);

            // Maximum bars a position stays open
            if (strategyStatus.lastEntryRecord >= 0
                && MaxPositionOpen != null
                && SerializationSupport.EvaluateMathOp(strategyStatus.PortfolioQty, 414, '\u01FA') > double.Epsilon)
            {
                // The limit is read for each bar and cut to an int. Example: opened at record 100
                // with a limit of 5, the exit fires at record 106 because 106 - 100 = 6 > 5, and
                // it exits at the bar close.
                int maxBarsOpen = (int)MaxPositionOpen[strategyStatus.currentRecord];
                if (strategyStatus.currentRecord - strategyStatus.LastPositionOpenedRecord > maxBarsOpen)
                {
                    return strategyStatus.ProcessSignal(
                        SignalType.EXIT,
                        close,
                        bars,
                        -1,
                        dateTime,
                        (Tick)tick,
                        null);
                }
            }

            // Stoploss
            if (SerializationSupport.EvaluateMathOp(strategyStatus.PortfolioQty, 923, '\u03FF') > double.Epsilon
                && this.StopLoss != null)
            {
                // StopLoss holds an amount for each bar. It fires once DrawDown reaches the
                // negative of that amount, for example a limit of 500 fires at a DrawDown of -500
                // or lower.
                double targetStopLoss = this.StopLoss[strategyStatus.currentRecord];
                if (strategyStatus.DrawDown <= -targetStopLoss)
                {
                    double exitPriceLoss = 0;

                    // For a long position the target value is Investment minus the loss, for
                    // example 10000 - 500 = 9500. CalculateExitPriceFromAmount turns that value
                    // into a price, which is then clamped to the bar's low to high range so the
                    // fill lies inside the bar.
                    if (strategyStatus.PortfolioQty > 0)
                    {
                        double targetPaneValue = strategyStatus.Investment;
                        targetPaneValue -= targetStopLoss;
                        exitPriceLoss = strategyStatus.CalculateExitPriceFromAmount(targetPaneValue, true);

                        if (exitPriceLoss > high)
                            exitPriceLoss = high;

                        if (exitPriceLoss < low)
                            exitPriceLoss = low;
                    }
                    else
                    {
                        // For a short position the loss is added to Investment instead. The clamps
                        // run low first and then high, which gives the same result whenever low <=
                        // high.
                        double targetPaneValue = strategyStatus.Investment;
                        targetPaneValue += targetStopLoss;
                        exitPriceLoss = strategyStatus.CalculateExitPriceFromAmount(targetPaneValue, true);

                        if (exitPriceLoss < low)
                            exitPriceLoss = low;

                        if (exitPriceLoss > high)
                            exitPriceLoss = high;
                    }

                    // Returned even when ProcessSignal yields null, so the later rules do not run
                    // on this bar.
                    return strategyStatus.ProcessSignal(
                        SignalType.STOP_LOSS,
                        exitPriceLoss,
                        bars,
                        -1,
                        dateTime,
                        (Tick)tick,
                        null);
                }
            }

            // Stoplosspercent
            if (SerializationSupport.EvaluateMathOp(strategyStatus.PortfolioQty, 995, '\u00B7') > double.Epsilon
                && this.StopLossPercent != null)
            {
                // The threshold is a percent of a value that EvaluateMathOp derives from
                // Investment. If that value is 10000 and the percent is 2, the threshold is 10000
                // * 2 * 0.01 = 200.
                double targetLossPercent = this.StopLossPercent[strategyStatus.currentRecord],
                       targetPaneValuestoploss = SerializationSupport.EvaluateMathOp(strategyStatus.Investment, 98, '\u0006'),
                       targetPaneValueEquity = targetPaneValuestoploss * targetLossPercent * 0.01;

                if (strategyStatus.DrawDown <= -targetPaneValueEquity)
                {
                    double exitPricePercent = 0;

                    // The long side subtracts the percent amount and the short side adds it, then
                    // both clamp the price to the bar as the fixed stop loss does.
                    if (strategyStatus.PortfolioQty > 0)
                    {
                        targetPaneValuestoploss -= targetPaneValueEquity;
                        exitPricePercent = strategyStatus.CalculateExitPriceFromAmount(targetPaneValuestoploss, true);

                        if (exitPricePercent > high)
                            exitPricePercent = high;

                        if (exitPricePercent < low)
                            exitPricePercent = low;
                    }
                    else
                    {
                        targetPaneValuestoploss += targetPaneValueEquity;
                        exitPricePercent = strategyStatus.CalculateExitPriceFromAmount(targetPaneValuestoploss, true);

                        if (exitPricePercent < low)
                            exitPricePercent = low;

                        if (exitPricePercent > high)
                            exitPricePercent = high;
                    }

                    return strategyStatus.ProcessSignal(
                        SignalType.STOP_LOSS,
                        exitPricePercent,
                        bars,
                        -1,
                        dateTime,
                        (Tick)tick,
                        null);
                }
            }

            // TakeProfit
            if (SerializationSupport.EvaluateMathOp(strategyStatus.PortfolioQty, 842, '\u032E') > double.Epsilon
                && this.TakeProfit != null)
            {
                // Fires when RunUp reaches the amount. A long position adds it to Investment and a
                // short subtracts it, which mirrors the stop loss.
                double targetTakeProfit = this.TakeProfit[strategyStatus.currentRecord];
                if (strategyStatus.RunUp >= targetTakeProfit)
                {
                    double exitPriceProfit = 0;

                    if (strategyStatus.PortfolioQty > 0)
                    {
                        double targetPaneValue = strategyStatus.Investment;
                        targetPaneValue += targetTakeProfit;
                        exitPriceProfit = strategyStatus.CalculateExitPriceFromAmount(targetPaneValue, true);

                        if (exitPriceProfit > high)
                            exitPriceProfit = high;

                        if (exitPriceProfit < low)
                            exitPriceProfit = low;
                    }
                    else
                    {
                        double targetPaneValue = strategyStatus.Investment;
                        targetPaneValue -= targetTakeProfit;
                        exitPriceProfit = strategyStatus.CalculateExitPriceFromAmount(targetPaneValue, true);

                        if (exitPriceProfit < low)
                            exitPriceProfit = low;

                        if (exitPriceProfit > high)
                            exitPriceProfit = high;
                    }

                    return strategyStatus.ProcessSignal(
                        SignalType.TAKE_PROFIT,
                        exitPriceProfit,
                        bars,
                        -1,
                        dateTime,
                        (Tick)tick,
                        null);
                }
            }

            // TakeProfitPercent
            if (SerializationSupport.EvaluateMathOp(strategyStatus.PortfolioQty, 433, '\u01D5') > double.Epsilon
                && this.TakeProfitPercent != null)
            {
                double targetTargetPercent = this.TakeProfitPercent[strategyStatus.currentRecord];
                double targetTargetPaneValue = SerializationSupport.EvaluateMathOp(strategyStatus.Investment, 405, '\u01F1');
                // Percent variant, for example a value of 10000 with 5 percent gives 10000 * 5 *
                // 0.01 = 500 of RunUp needed.
                double targetTargetPercentValue = targetTargetPaneValue * targetTargetPercent * 0.01;

                if (strategyStatus.RunUp >= targetTargetPercentValue)
                {
                    double targetTargetPercentPaneValue = 0;

                    if (strategyStatus.PortfolioQty > 0)
                    {
                        targetTargetPaneValue += targetTargetPercentValue;
                        targetTargetPercentPaneValue = strategyStatus.CalculateExitPriceFromAmount(targetTargetPaneValue, true);

                        if (targetTargetPercentPaneValue > high)
                            targetTargetPercentPaneValue = high;

                        if (targetTargetPercentPaneValue < low)
                            targetTargetPercentPaneValue = low;
                    }
                    else
                    {
                        targetTargetPaneValue -= targetTargetPercentValue;
                        targetTargetPercentPaneValue = strategyStatus.CalculateExitPriceFromAmount(targetTargetPaneValue, true);

                        if (targetTargetPercentPaneValue < low)
                            targetTargetPercentPaneValue = low;

                        if (targetTargetPercentPaneValue > high)
                            targetTargetPercentPaneValue = high;
                    }

                    return strategyStatus.ProcessSignal(
                        SignalType.TAKE_PROFIT,
                        targetTargetPercentPaneValue,
                        bars,
                        -1,
                        dateTime,
                        (Tick)tick,
                        null);
                }
            }

            // TrailingStopPercent TrailingStop
            if (SerializationSupport.EvaluateMathOp(strategyStatus.PortfolioQty, 281, '\u017D') > double.Epsilon
                && this.TrailingStopPercent != null
                && this.TrailingStop != null)
            {
                // Both series must be present. TrailingStop is the RunUp that arms the exit, and
                // TrailingStopPercent is the share of RunUp given back.
                double targetTarget = this.TrailingStopPercent[strategyStatus.currentRecord],
                       targetStop = this.TrailingStop[strategyStatus.currentRecord];

                if (strategyStatus.RunUp >= targetStop)
                {
                    // The exit amount keeps the rest of RunUp, so a RunUp of 400 with 25 percent
                    // gives 400 * 75 / 100 = 300.
                    double trailingStopExit = strategyStatus.RunUp * (100 - targetTarget) / 100;
                    double exitPriceProfit = 0;

                    if (strategyStatus.PortfolioQty > 0)
                    {
                        double targetPaneValue = strategyStatus.Investment;
                        targetPaneValue += trailingStopExit;
                        exitPriceProfit = strategyStatus.CalculateExitPriceFromAmount(targetPaneValue, true);
                    }
                    else
                    {
                        // The short branch starts from the negated Investment and subtracts the
                        // exit amount.
                        double targetPaneValue = -strategyStatus.Investment;
                        targetPaneValue -= trailingStopExit;
                        exitPriceProfit = strategyStatus.CalculateExitPriceFromAmount(targetPaneValue, true);
                    }

                    // Unlike the other exits this price is not clamped. A price outside the bar
                    // skips the exit, and the checks after it still run.
                    if (exitPriceProfit <= high && exitPriceProfit >= low)
                    {
                        return strategyStatus.ProcessSignal(
                            SignalType.TRAILING_STOP,
                            exitPriceProfit,
                            bars,
                            -1,
                            dateTime,
                            (Tick)tick,
                            null);
                    }
                }
            }

            // Exit long
            if (strategyStatus.PortfolioQty > 0
                && !String.IsNullOrEmpty(strategyStatus.exitLongScript)
                && ((exitLong & canRunEntryScripts) || !exitLong))
            {
                // This block runs while long unless Exitlong is true and canRunEntryScripts is
                // false. A result that starts with the string from DecodeStringFromCharKey counts
                // as a script error and is reported like a failed evaluation.
                if (S_exitLongScriptResult.StartsWith(TradeSimulator2.DecodeStringFromCharKey('\u009B', 642964961, 6)))
                {
                    Result = S_exitLongScriptResult;
                    if (lastError != Result)
                    {
                        EventHandler<BacktestErrorArgs> handler = conditionState.ErrorHandler;
                        if (handler != null)
                            handler(this, new BacktestErrorArgs(Result));
                    }
                    lastError = Result;
                    return null;
                }

                // Only an exact match with the string from StringTables.DecodeString exits, at the
                // bar close, with the exit-long variable snapshot. Any other result falls through
                // to the next checks.
                if (S_exitLongScriptResult == StringTables.DecodeString(5, 1232954477, '='))
                {
                    return strategyStatus.ProcessSignal(
                        SignalType.EXIT_LONG,
                        close,
                        bars,
                        -1,
                        dateTime,
                        (Tick)tick,
                        exitLongVariables);
                }
            }

            // Exit short
            if (strategyStatus.PortfolioQty < 0
                && !String.IsNullOrEmpty(strategyStatus.exitShortScript)
                && ((exitShort & canRunEntryScripts) || !exitShort))
            {
                // Mirror of the exit-long block, run while short, with its own error prefix.
                if (S_exitShortScriptResult.StartsWith(TradeSimulator2.DecodeStringFromCharKey(':', 642964960, 7)))
                {
                    Result = S_exitShortScriptResult;
                    if (lastError != Result)
                    {
                        EventHandler<BacktestErrorArgs> handler = conditionState.ErrorHandler;
                        if (handler != null)
                            handler(this, new BacktestErrorArgs(Result));
                    }
                    lastError = Result;
                    return null;
                }

                // An exact match exits the short position at the bar close with the exit-short
                // snapshot.
                if (S_exitShortScriptResult == StringTables.DecodeString(1, 1232954473, '['))
                {
                    return strategyStatus.ProcessSignal(
                        SignalType.EXIT_SHORT,
                        close,
                        bars,
                        -1,
                        dateTime,
                        (Tick)tick,
                        exitShortVariables);
                }
            }

            // Exits are checked on every step, but entries are checked only when the caller allows
            // them.
            if (!canRunEntryScripts)
                return null;

            // Buy
            bool canBuy = strategyStatus.settings.PyramidingMode == StrategyPyramidingMode.NoPyramiding
                          && strategyStatus.PortfolioQty <= 0
                          && !String.IsNullOrEmpty(strategyStatus.buyScript);

            // Without pyramiding a buy is allowed only while flat or short. With Pyramiding it is
            // also allowed while long, when ConsecutiveEntries is below MaxPyramidingEntries and
            // the quantity is below MaxPyramidingContracts. For example, holding 2 with a limit of
            // 3 and 1 entry out of 2 allows a buy. Any other mode leaves canBuy false.
            if (strategyStatus.settings.PyramidingMode == StrategyPyramidingMode.Pyramiding
                && !String.IsNullOrEmpty(strategyStatus.buyScript))
            {
                if (strategyStatus.PortfolioQty <= 0)
                    canBuy = true;
                else if (strategyStatus.ConsecutiveEntries < strategyStatus.settings.MaxPyramidingEntries)
                    canBuy |= strategyStatus.PortfolioQty < strategyStatus.settings.MaxPyramidingContracts;
            }

            if (canBuy)
            {
                // A result with this prefix is reported as an error and ends the step.
                if (S_buyScriptResult.StartsWith(TradeSimulator2.DecodeStringFromCharKey('\u00BC', 642964963, 4)))
                {
                    Result = S_buyScriptResult;
                    if (lastError != Result)
                    {
                        EventHandler<BacktestErrorArgs> handler = conditionState.ErrorHandler;
                        if (handler != null)
                            handler(this, new BacktestErrorArgs(Result));
                    }
                    lastError = Result;
                    return null;
                }

                // Only an exact match buys, at the bar close with the buy variable snapshot.
                if (S_buyScriptResult == StringTables.DecodeString(1, 1232954473, 'y'))
                {
                    trade = strategyStatus.ProcessSignal(
                        SignalType.BUY,
                        close,
                        bars,
                        -1,
                        dateTime,
                        (Tick)tick,
                        buyVariables);

                    // A null trade falls through, so the sell check can still run on this bar.
                    if (trade != null)
                        return trade;
                }
            }

            // Sell
            bool canSell = strategyStatus.settings.PyramidingMode == StrategyPyramidingMode.NoPyramiding
                           && strategyStatus.PortfolioQty >= 0
                           && !String.IsNullOrEmpty(strategyStatus.sellScript);

            // Mirror of the buy rule on the short side, comparing -PortfolioQty with the contract
            // limit. For example, being short 2 with a limit of 3 allows another sell.
            if (strategyStatus.settings.PyramidingMode == StrategyPyramidingMode.Pyramiding
                && !String.IsNullOrEmpty(strategyStatus.sellScript))
            {
                if (strategyStatus.PortfolioQty >= 0)
                    canSell = true;
                else if (strategyStatus.ConsecutiveEntries < strategyStatus.settings.MaxPyramidingEntries)
                    canSell |= -strategyStatus.PortfolioQty < strategyStatus.settings.MaxPyramidingContracts;
            }

            if (canSell)
            {
                // The sell result is checked for the error prefix before it is compared.
                if (S_sellScriptResult.StartsWith(TradeSimulator2.DecodeStringFromCharKey('\u00DC', 642964963, 4)))
                {
                    Result = S_sellScriptResult;
                    if (lastError != Result)
                    {
                        EventHandler<BacktestErrorArgs> handler = conditionState.ErrorHandler;
                        if (handler != null)
                            handler(this, new BacktestErrorArgs(Result));
                    }
                    lastError = Result;
                    return null;
                }

                // Only an exact match sells, at the bar close with the sell variable snapshot.
                if (S_sellScriptResult == StringTables.DecodeString(0, 1232954472, '\u00F2'))
                {
                    trade = strategyStatus.ProcessSignal(
                        SignalType.SELL,
                        close,
                        bars,
                        -1,
                        dateTime,
                        (Tick)tick,
                        sellVariables);

                    if (trade != null)
                        return trade;
                }
            }

            // No rule fired on this bar.
            return null;
        }
    }
}
