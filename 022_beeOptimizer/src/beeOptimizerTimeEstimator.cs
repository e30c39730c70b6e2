/*
 * Runs an optimizer's time estimate in the background and reports the outcome through an
 * estimate-time display object. Each EstimateTime overload resets the shared progress state and
 * cancels the previous token source if an earlier task is running or finished. It then starts the
 * optimizer's GetEstimatedNeededTime on a pool thread with a token bound to the timeout. Progress
 * reports go to ProgresAlertManager, which scales the shared stopwatch's elapsed time by the
 * reported fraction into avgST. When the wait ends, one display call reports completion,
 * cancellation or timeout, and then the stopwatch is reset.
 */
using System;
using System.Threading;

using zalneBex;
using beeScripts;
using beeUserFunctionManager;
using DataFeed;
using System.Diagnostics;
using System.Threading.Tasks;
using calneVo;
using Microsoft.VisualBasic;

namespace beeOptimizer {
    public class beeOptimizerTimeEstimator {
        readonly IEstimateTimeShower m_EstimateTimeShower;
        /// <summary>
        /// These are static, so the task and stopwatch are shared by every instance. A new estimate
        /// from any instance checks the last task started by any of them.
        /// </summary>
        static Task<TimeSpan> t;
        static Stopwatch progressStopWatch = new Stopwatch();
        readonly Progress<Tuple<int, int>> m_Progress;
        readonly beeOptimizerBase m_Optimizer;

        public beeOptimizerTimeEstimator(beeOptimizerBase Optimizer, IEstimateTimeShower EstimateTimeShower) {
            // Progress<T> posts each report to the synchronization context captured here at
            // construction, or to the thread pool if there is none. Reports therefore arrive
            // asynchronously to the optimizer's work.
            m_Progress = new Progress<Tuple<int, int>>(ProgresAlertManager);
            m_Optimizer = Optimizer;
            m_EstimateTimeShower = EstimateTimeShower;
        }

        static readonly object progressLocker = new object();
        /// <summary>
        /// Holds the largest first item seen in any report since the last reset, and is used as the
        /// denominator.
        /// </summary>
        static double tostalST;
        static double avgST;
        public void ProgresAlertManager(Tuple<int,int> CurSTEP) {
            double percentage;
            lock(progressLocker) {
                // The total only ever grows, so a smaller first item in a later report does not
                // shrink the denominator.
                if(CurSTEP.Item1 > tostalST) { tostalST = CurSTEP.Item1; }
                percentage = CurSTEP.Item2 / tostalST;
                // For example, a report of (200, 50) after 1000 ms of elapsed stopwatch time gives
                // a percentage of 0.25 and an avgST of 250.
                avgST = ((double)progressStopWatch.Elapsed.TotalMilliseconds) * percentage;
            }
        }
        CancellationTokenSource cancelTokenSource;
        public void CancelEstimation() {
            cancelTokenSource?.Cancel();
        }
        public void EstimateTime(TimeSpan TimeOut, UserFunctionManager Ufm, IDataFeed df, ChartSelection CS, SymbolSelection OrdersSymbol,StrategySettings settings) {
            lock(progressLocker) {
                avgST = 0;
                tostalST = 0;
            }
            // Cancelling here signals the earlier run through its token before the field is
            // replaced below.
            if(t != null && (t.Status == TaskStatus.Running || t.Status == TaskStatus.RanToCompletion) && cancelTokenSource != null) {
                cancelTokenSource.Cancel();
            }
            // This source cancels itself once TimeOut elapses, so the token also signals a
            // timeout, not only CancelEstimation.
            cancelTokenSource = new CancellationTokenSource(TimeOut);
            // The waiting runs inside an outer task so the caller returns at once, and the display
            // calls come from a pool thread.
            Task.Factory.StartNew(() => {
                t = beeUserFunctionManager.Tools.NewTaskFactory().StartNew(state => {
                    try {
                        // Any exception from the optimizer is swallowed, and the task then yields
                        // TimeSpan.Zero through the normal completed path.
                        return m_Optimizer.GetEstimatedNeededTime(cancelTokenSource, Ufm, df, CS, OrdersSymbol, settings, true, m_Progress, progressStopWatch);
                    } catch (Exception) {
                    }
                    return TimeSpan.Zero;

                }, cancelTokenSource.Token);

                // Wait returns false if the task is still running after TimeOut. If it finished
                // but the token is cancelled, either CancelEstimation or the token's own timer
                // fired.
                if(t.Wait(TimeOut)) {
                    if(cancelTokenSource.Token.IsCancellationRequested) {
                        m_EstimateTimeShower.ShowEstimateTime(TimeSpan.FromMilliseconds(0), TimeSpan.FromMilliseconds(avgST), "Esitmate time: " + Math.Round(avgST), false, true);
                    } else {
                        m_EstimateTimeShower.ShowEstimateTime(t.Result, TimeSpan.FromMilliseconds(avgST), "Esitmate time: " + Math.Round(avgST), true, false);
                    }
                } else {
                    m_EstimateTimeShower.ShowEstimateTime(TimeSpan.FromMilliseconds(0), TimeSpan.FromMilliseconds(avgST), "Timeout: " + TimeOut.TotalMilliseconds + " ms. Esitmate time: " + Conversion.Int(avgST), false, false);
                }
                // Reset stops and zeroes the shared stopwatch, so the next run's projection starts
                // from zero.
                progressStopWatch.Reset();
            });
        }
        /// <summary>
        /// Follows the same flow as the other overload, but passes a chart source instead of the
        /// feed and the selections.
        /// </summary>
        public void EstimateTime(TimeSpan TimeOut, UserFunctionManager Ufm, IChartSource source, StrategySettings settings) {
            lock(progressLocker) {
                avgST = 0;
                tostalST = 0;
            }
            if(t != null && (t.Status == TaskStatus.Running || t.Status == TaskStatus.RanToCompletion) && cancelTokenSource != null) {
                cancelTokenSource.Cancel();
            }
            cancelTokenSource = new CancellationTokenSource(TimeOut);
            Task.Factory.StartNew(() => {
                t = beeUserFunctionManager.Tools.NewTaskFactory().StartNew(state => {
                    try {
                        return m_Optimizer.GetEstimatedNeededTime(cancelTokenSource, Ufm, source, settings, true, m_Progress, progressStopWatch);
                    } catch (Exception) {
                    }
                    return TimeSpan.Zero;
                }, cancelTokenSource.Token);

                if(t.Wait(TimeOut)) {
                    if(cancelTokenSource.Token.IsCancellationRequested) {
                        m_EstimateTimeShower.ShowEstimateTime(TimeSpan.FromMilliseconds(0), TimeSpan.FromMilliseconds(avgST), "Esitmate time: " + Math.Round(avgST), false, true);
                    } else {
                        m_EstimateTimeShower.ShowEstimateTime(t.Result, TimeSpan.FromMilliseconds(avgST), "Esitmate time: " + Math.Round(avgST), true, false);
                    }
                } else {
                    m_EstimateTimeShower.ShowEstimateTime(TimeSpan.FromMilliseconds(0), TimeSpan.FromMilliseconds(avgST), "Timeout: " + TimeOut.TotalMilliseconds + " ms. Esitmate time: " + Conversion.Int(avgST), false, false);
                }
                progressStopWatch.Reset();
            });
        }
    }
}
