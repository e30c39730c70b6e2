/*
 * Runs a trading-strategy backtest over a bar series. BackTest2 claims the single-run flag, checks
 * its input, resets the shared instance state, derives the warm-up bar count from the four scripts
 * and then calls ExecuteBacktest, either on a new thread or inline. ExecuteBacktest wraps
 * RunBacktest and, in its finally block, releases the flag and raises backtestCompleted with the
 * trade list or null. RunBacktest parses the buy, sell, exit-long and exit-short scripts against
 * copies of the field and variable tables. It then calls GenerateTrades once per bar from the
 * start position to the end, reporting progress about every hundredth of the series.
 */
using calneVo;
using zalneBex;
using beeUserFunctionManager;
using DataFeed;
using Engine;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Threading;
using Console = System.Console;
using Math = System.Math;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        // 1 while a backtest run is in progress, 0 otherwise.
        private int backtestRunning;

        /// <summary>
        /// Does the actual run on the calling thread and returns strategyStatus.orders, or null on
        /// any failure. It expects BackTest2 to have set m_records, BarCount and parserRules.Limit
        /// first, and it does not touch backtestRunning or raise backtestCompleted; ExecuteBacktest
        /// does both.
        /// </summary>
        private List<Trade> RunBacktest(
            StrategyStatus strategyStatus,
            BarSerieInterface bars,
            StrategyHelpers parserRules,
            int startBarIndex)
        {
            // Holds the orders on success and null after an exception; the final "as" cast turns
            // it into the return value.
            object N;

            try
            {
                #region 只初始化一次就可以使用的数据

                #region 只初始化一次的脚本数据
                // m_records is assigned by BackTest2, so null here means RunBacktest was reached
                // without that setup.
                if (m_records == null)
                {
                    conditionState.ErrorHandler?.Invoke(this, new BacktestErrorArgs("历史数据数据读取失败"));
                    return null;
                }

                // Returns null when LoadSymbolData reports failure for the loaded record count;
                // this and the later early returns all skip the clearing of Variables2 and Fields
                // further down.
                if (!LoadSymbolData(m_records.Count))
                {
                    conditionState.ErrorHandler?.Invoke(this, new BacktestErrorArgs("历史数据数据读取失败"));
                    return null;
                }


                // The parser and GenerateTrades work on these copies of Fields and Variables2, and
                // the shared tables are cleared once the loop finishes.
                Dictionary<string, TaSdkField> supporteds = new Dictionary<string, TaSdkField>(Fields);
                ConcurrentDictionary<string, Variable> variables = new ConcurrentDictionary<string, Variable>(Variables2);

                Arguments.Clear();
                #endregion 只初始化一次的脚本数据
                #endregion 只初始化一次就可以使用的数据

                #region BuyScript
                var script = string.Empty;
                // Each of the four scripts is parsed only when non-empty, each with its own probe
                // from parserRules. ParseScript returns an empty string on success and an error
                // text otherwise.
                if (strategyStatus.buyScript != string.Empty)
                {
                    script = ParseScript(strategyStatus.buyScript, strategyStatus.Ufm, parserRules.StartProbe, supporteds, variables);
                    if (script != string.Empty)
                    {
                        if (conditionState.ErrorHandler != null)
                        {
                            // The error is only reported when it differs from lastError, so a
                            // repeated failure with the same text is raised once; lastError is
                            // then set to it.
                            if (lastError != script)
                            {
                                conditionState.ErrorHandler(this, new BacktestErrorArgs(script));
                                lastError = script;
                            }
                        }
                        return null;
                    }

                    // Called after each script that parses without error.
                    GenerateDebug();
                }
                #endregion BuyScript

                #region SellScript

                if (strategyStatus.sellScript != string.Empty)
                {
                    // Same handling as the buy script, with MidProbe as the probe.
                    script = ParseScript(strategyStatus.sellScript, strategyStatus.Ufm, parserRules.MidProbe, supporteds, variables);
                    if (script != string.Empty)
                    {
                        if (conditionState.ErrorHandler != null)
                        {
                            if (lastError != script)
                            {
                                conditionState.ErrorHandler(this, new BacktestErrorArgs(script));
                                lastError = script;
                            }
                        }
                        return null;
                    }

                    GenerateDebug();
                }
                #endregion SellScript

                #region ExitLongScript
                if (strategyStatus.exitLongScript != string.Empty)
                {
                    // Same handling, with EndProbe as the probe.
                    script = ParseScript(strategyStatus.exitLongScript, strategyStatus.Ufm, parserRules.EndProbe, supporteds, variables);
                    if (script != string.Empty)
                    {
                        if (conditionState.ErrorHandler != null)
                        {
                            if (lastError != script)
                            {
                                conditionState.ErrorHandler(this, new BacktestErrorArgs(script));
                                lastError = script;
                            }
                        }
                        return null;
                    }

                    GenerateDebug();
                }
                #endregion ExitLongScript

                #region ExitShortScript
                if (strategyStatus.exitShortScript != string.Empty)
                {
                    // Same handling, with ResultProbe as the probe.
                    script = ParseScript(strategyStatus.exitShortScript, strategyStatus.Ufm, parserRules.ResultProbe, supporteds, variables);
                    if (script != string.Empty)
                    {
                        if (conditionState.ErrorHandler != null)
                        {
                            if (lastError != script)
                            {
                                conditionState.ErrorHandler(this, new BacktestErrorArgs(script));
                                lastError = script;
                            }
                        }
                        return null;
                    }

                    GenerateDebug();
                }
                #endregion ExitShortScript

                // BarCount is taken back from parserRules.Limit, which BackTest2 set from the
                // warm-up value parsed out of the scripts.
                BarCount = parserRules.Limit;
                // Computed once here and passed to GenerateTrades for every bar.
                var _T = parserRules.ShouldProcess();

                // Step between progress events, about one per hundredth of the series; for example
                // 250 bars give Ceiling(2.5) = 3, so progress fires on indexes divisible by 3.
                // With zero bars the result is 0, but the loop then never runs, so the modulo is
                // never evaluated.
                var sub = (int)Math.Ceiling(bars.Count / 100d);

                #region 计算开始位置
                // Bars before the warm-up count are never evaluated, even if the caller asked for
                // an earlier start; for example BarCount 50 with startBarIndex 20 starts at 50,
                // while startBarIndex 80 starts at 80.
                int bas = Math.Max(BarCount, startBarIndex);
                #endregion 计算开始位置

                #region BackTest


                for (int j = bas; j < bars.Count; j++)
                {
                    // currentRecord must be set before GenerateTrades, which reads the bar
                    // position from strategyStatus.
                    strategyStatus.currentRecord = j;
                    GenerateTrades(strategyStatus, bars, parserRules, _T, supporteds, variables);
                    if (j % sub == 0)
                        conditionState.ProgressHandler?.Invoke(this, new BacktestProgressEventArgs(j, bars.Count, BarCount));
                }


                #endregion BackTest

                Variables2.Clear();
                Fields.Clear();

                // The result is the orders list that GenerateTrades filled during the loop;
                // BackTest2 cleared it before the run.
                N = strategyStatus.orders;
            }
            catch (Exception ex)
            {
                // Exceptions from parsing or from the loop end here: the message is printed to the
                // console, reported if it differs from lastError, and the method returns null.
                var msg = ex.ExtendedMessage();
                System.Console.WriteLine(msg);
                if (conditionState.ErrorHandler != null)
                {
                    if (lastError != msg)
                    {
                        conditionState.ErrorHandler(this, new BacktestErrorArgs(msg));
                        lastError = Result;
                    }
                }
                N = null;
            }

            return N as List<Trade>;
        }

        /// <summary>
        /// Wraps RunBacktest so that the finally block runs on every path, including when it runs
        /// on the worker thread started by BackTest2.
        /// </summary>
        private List<Trade> ExecuteBacktest(
            StrategyStatus strategyStatus,
            BarSerieInterface bars,
            StrategyHelpers parserRules,
            int startBarIndex)
        {
            object N = null;

            try
            {
                N = RunBacktest(strategyStatus, bars, parserRules, startBarIndex);
            }
            catch (Exception ex)
            {
                var msg = ex.ExtendedMessage();

                System.Console.WriteLine(msg);
                if (conditionState.ErrorHandler != null)
                {
                    if (lastError != msg)
                    {
                        conditionState.ErrorHandler(this, new BacktestErrorArgs(msg));
                        lastError = Result;
                    }
                }
                N = null;

            }
            finally
            {
                // Releasing the flag before raising the event lets a handler of backtestCompleted
                // start the next backtest.
                backtestRunning = 0;
                // Subscribers get null when RunBacktest failed, returned early or threw.
                backtestCompleted?.Invoke(this, new BacktestCompletedEventArgs(N as List<Trade>));
            }
            return N as List<Trade>;
        }


        /// <summary>
        /// Public entry. With useThread true it starts the run on a new thread and returns null at
        /// once, so the trades arrive only through backtestCompleted; with useThread false it
        /// returns the trades directly. startBarIndex only moves the start later than the warm-up
        /// count.
        /// </summary>
        public List<Trade> BackTest2(StrategyStatus strategyStatus,
            BarSerieInterface bars,
            bool useThread = true,
            int startBarIndex = 0)
        {
            object N;

            try
            {
                // Only one run may use the shared instance state at a time.
                if (Interlocked.CompareExchange(ref backtestRunning, 1, 0) != 0)
                {
                    this.conditionState.ErrorHandler?.Invoke(this, new BacktestErrorArgs("回测正在进行,无法进行回测"));
                    backtestCompleted?.Invoke(this, new BacktestCompletedEventArgs(null));
                    return null;
                }
                // Debug data from a previous run is dropped before any validation. A call rejected
                // for missing input therefore also leaves it empty.
                debuggedFields.Clear();
                // Each rejection below must release backtestRunning itself, because the flag was
                // already claimed above and ExecuteBacktest is never reached.
                if (strategyStatus == null)
                {
                    this.conditionState.ErrorHandler?.Invoke(this, new BacktestErrorArgs("策略初始值参数为空,无法进行回测"));
                    backtestRunning = 0;
                    backtestCompleted?.Invoke(this, new BacktestCompletedEventArgs(null));
                    return null;
                }
                if (strategyStatus.settings == null)
                {
                    this.conditionState.ErrorHandler?.Invoke(this, new BacktestErrorArgs("策略初始值参数为空,无法进行回测"));
                    backtestRunning = 0;
                    backtestCompleted?.Invoke(this, new BacktestCompletedEventArgs(null));
                    return null;
                }

                if (bars == null)
                {
                    this.conditionState.ErrorHandler?.Invoke(this, new BacktestErrorArgs("历史数据为空,无法进行回测"));
                    backtestRunning = 0;
                    backtestCompleted?.Invoke(this, new BacktestCompletedEventArgs(null));
                    return null;
                }


                // Cleared so that a run can report the same error text the previous run reported.
                lastError = string.Empty;
                CurrentStatus = strategyStatus;

                PrimaryVariable = null;
                SecondaryVariable = null;
                FifthVariable = null;
                SixthVariable = null;
                SeventhVariable = null;

                conditionState.FunctionManager = strategyStatus.Ufm;

                // Each call passes the previous result as the default for the next script,
                // starting from 50, so the warm-up count comes from chaining the four scripts in
                // this order.
                BarCount = (int)ParseScriptValue(ref strategyStatus.buyScript, "", 50d, strategyStatus.Ufm);
                BarCount = (int)ParseScriptValue(ref strategyStatus.sellScript, "", BarCount, strategyStatus.Ufm);
                BarCount = (int)ParseScriptValue(ref strategyStatus.exitLongScript, "", BarCount, strategyStatus.Ufm);
                BarCount = (int)ParseScriptValue(ref strategyStatus.exitShortScript, "", BarCount, strategyStatus.Ufm);

                TradesByBar.Clear();
                LotSize = strategyStatus.LotSize;
                PointValue = strategyStatus.PointValue;

                // RunBacktest reads m_records rather than its bars argument for its null check and
                // record count.
                m_records = bars;
                // -1 marks that no entry has been recorded yet in this run.
                strategyStatus.lastEntryRecord = -1;
                strategyStatus.orders.Clear();

                StrategyHelpers parserRules = new StrategyHelpers();
                parserRules.Limit = BarCount;

                if (useThread)
                {
                    // The thread's return value is discarded; ExecuteBacktest delivers the result
                    // through backtestCompleted.
                    Thread t = new Thread(() => ExecuteBacktest(strategyStatus, bars, parserRules, startBarIndex));
                    t.Name = strategyStatus.Name + "_" + DateTime.Now;
                    t.Start();
                    N = null;
                }
                else
                {
                    N = ExecuteBacktest(strategyStatus, bars, parserRules, startBarIndex);
                }
            }
            catch (Exception exc)
            {
                // Exceptions thrown while preparing the run end here, so the flag is released and
                // completion is signalled with null, as in the rejection paths above.
                var msg = exc.ExtendedMessage();

                System.Console.WriteLine(msg);
                if (conditionState.ErrorHandler != null)
                {
                    if (lastError != msg)
                    {
                        conditionState.ErrorHandler(this, new BacktestErrorArgs(msg));
                        lastError = Result;
                    }
                }
                backtestRunning = 0;
                this.backtestCompleted?.Invoke(this, new BacktestCompletedEventArgs(null));
                N = null;
            }
            return N as List<Trade>;
        }

    }
}
