/*
 * Imports a fixed set of files into a SQLite database inside one transaction. ParseOptions.Run
 * builds an ActionBatch of 22 delegates and runs them through Parallel.ForEach, with
 * ActionBatch.Dispatch reporting progress after each one. Each step joins Key with a looked-up
 * file name and hands the path to one of Owner's import methods. Once every step has returned,
 * Owner.ImportRecords runs and the transaction commits, while any exception rolls everything back
 * instead. Owner.closedFlag and the active component's close are reset in all cases, and
 * FeedContext holds plain fields.
 */
using System;
using System.Data.SQLite;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using zalneBex;
using DataFeed;

namespace AccountsDetails
{
    internal sealed partial class FileImporter : IDisposable
    {
        private sealed partial class ParseOptions
        {
            /// <summary>
            /// The transaction is opened on Owner.connection before any step runs, so the imports
            /// from all parallel steps share it; nothing is committed unless all 22 steps and
            /// ImportRecords finish without throwing.
            /// </summary>
            internal void Run()
            {
                var oSW = new Stopwatch();
                oSW.Restart();
                SQLiteTransaction oTransaction = Owner.connection.BeginTransaction();
                try
                {
                    var oBatch = new ActionBatch();
                    // Each entry reuses its delegate field if it is already set, and otherwise
                    // assigns the matching Step method to it first, so a preset field replaces
                    // that step. Field names do not follow step numbers: for example,
                    // ExecuteSymbolQuery holds StepTwo.
                    oBatch.Actions = new List<Action>
                    {
                        OnStepOne ?? (OnStepOne = StepOne),
                        ExecuteSymbolQuery ?? (ExecuteSymbolQuery = StepTwo),
                        BindUnderlying ?? (BindUnderlying = StepThree),
                        BindExpiry ?? (BindExpiry = StepFour),
                        OnStepFive ?? (OnStepFive = StepFive),
                        OnStepSix ?? (OnStepSix = StepSix),
                        CloseReader ?? (CloseReader = StepSeven),
                        DisposeReader ?? (DisposeReader = StepEight),
                        ExecuteCommand ?? (ExecuteCommand = StepNine),
                        BindSymbolParameter ?? (BindSymbolParameter = StepTen),
                        BindSecondParameter ?? (BindSecondParameter = StepEleven),
                        ExecuteSecondCommand ?? (ExecuteSecondCommand = StepTwelve),
                        OnStepThirteen ?? (OnStepThirteen = StepThirteen),
                        CloseSecondReader ?? (CloseSecondReader = StepFourteen),
                        DisposeSecondReader ?? (DisposeSecondReader = StepFifteen),
                        ExecuteThirdCommand ?? (ExecuteThirdCommand = StepSixteen),
                        BindThirdParameter ?? (BindThirdParameter = StepSeventeen),
                        OnStepEighteen ?? (OnStepEighteen = StepEighteen),
                        CloseThirdReader ?? (CloseThirdReader = StepNineteen),
                        DisposeThirdReader ?? (DisposeThirdReader = StepTwenty),
                        ExecuteFourthCommand ?? (ExecuteFourthCommand = StepTwentyOne),
                        DisposeFourthCommand ?? (DisposeFourthCommand = StepTwentyTwo)
                    };
                    OblaRel.OblaRel.ActiveComponent?.ShowProgress();
                    var oOptions = new ParallelOptions();
                    // Leaves one core free: with 8 processors up to 7 steps run at once, and with
                    // 1 processor Math.Max lifts 0 to 1.
                    oOptions.MaxDegreeOfParallelism = Math.Max(Environment.ProcessorCount - 1, 1);
                    // Steps run concurrently and in no fixed order, so no step may rely on another
                    // having finished. ForEach returns only after all have completed, and
                    // exceptions from steps surface as an AggregateException caught below.
                    Parallel.ForEach(oBatch.Actions, oOptions, oBatch.Dispatch);
                    // Runs only after every file step has returned, still inside the same
                    // transaction.
                    Owner.ImportRecords();
                    oTransaction.Commit();
                    oSW.Stop();
                    // Logs the elapsed milliseconds only on success, and the format string comes
                    // from the lookup helper.
                    Logger.DFZenvirel.InfoFormat(BrokerOrderForm.DecodeString(3, typeof(OblaRel.OblaRel.SymbolSelectionClosure), 1185400564, 29), oSW.ElapsedMilliseconds);
                }
                catch (Exception oException)
                {
                    // Discards every row written by any step or by ImportRecords, since they all
                    // share this transaction.
                    oTransaction.Rollback();
                    Logger.DFZenvirel.Error(oException);
                }
                finally
                {
                    // Runs on both success and failure, so the flag and the progress display are
                    // reset even after a rollback.
                    Owner.closedFlag.Value = false;
                    OblaRel.OblaRel.ActiveComponent?.ScheduleClose();
                }
            }

            internal void StepOne()
            {
                // Each step builds a full path by joining Key with a looked-up file name and
                // passes it to one Owner import method. Steps differ only in the name and in which
                // import method receives it.
                Owner.ImportFile(Path.Combine(Key, AccountTabsControl.LookupString(null, 4, 1658869191, null)));
            }

            internal void StepTwo()
            {
                Owner.ImportFile(Path.Combine(Key, BrokerOrderForm.DecodeString(7, typeof(OblaRel.OblaRel.FieldKind), 1185400529, 11)));
            }

            internal void StepThree()
            {
                // This and most later steps use ImportFile2 rather than ImportFile, and the method
                // a step calls decides how its file is handled.
                Owner.ImportFile2(Path.Combine(Key, NamedEntry.DecodeString(1292041340, null, 1, 14)));
            }

            internal void StepFour()
            {
                Owner.ImportFile(Path.Combine(Key, ComponentHelpers.ResolveCachedString(1714042102, 2, null)));
            }

            internal void StepFive()
            {
                Owner.ImportFile2(Path.Combine(Key, AccountTabsControl.LookupString(null, 2, 1658869200, null)));
            }

            internal void StepSix()
            {
                Owner.ImportFile2(Path.Combine(Key, BrokerOrderForm.DecodeString(3, typeof(OblaRel.OblaRel.SingleInstrumentSubscription), 1185400485, 23)));
            }

            internal void StepSeven()
            {
                Owner.ImportFile2(Path.Combine(Key, NamedEntry.DecodeString(1292041282, null, 8, 3)));
            }

            internal void StepEight()
            {
                Owner.ImportFile2(Path.Combine(Key, ComponentHelpers.ResolveCachedString(1714042054, 3, null)));
            }

            internal void StepNine()
            {
                Owner.ImportFile2(Path.Combine(Key, AccountTabsControl.LookupString(null, 2, 1658869229, null)));
            }

            internal void StepTen()
            {
                Owner.ImportFile2(Path.Combine(Key, BrokerOrderForm.DecodeString(6, typeof(BrokerOrderForm), 1185400497, 11)));
            }

            internal void StepEleven()
            {
                Owner.ImportFile2(Path.Combine(Key, NamedEntry.DecodeString(1292041310, null, 0, 0)));
            }

            internal void StepTwelve()
            {
                Owner.ImportFile2(Path.Combine(Key, ComponentHelpers.ResolveCachedString(1714042074, 8, null)));
            }

            internal void StepThirteen()
            {
                // ImportBasicRecords and ImportPricedRecords are each used by a single step here,
                // while StepSixteen to StepTwenty all go through ImportFullRecords.
                Owner.ImportBasicRecords(Path.Combine(Key, AccountTabsControl.LookupString(null, 3, 1658869247, null)));
            }

            internal void StepFourteen()
            {
                Owner.ImportPricedRecords(Path.Combine(Key, BrokerOrderForm.DecodeString(1, typeof(OblaRel.OblaRel.SymbolSelectionClosure), 1185400454, 13)));
            }

            internal void StepFifteen()
            {
                Owner.ImportFile(Path.Combine(Key, NamedEntry.DecodeString(1292041654, null, 6, 8)));
            }

            internal void StepSixteen()
            {
                Owner.ImportFullRecords(Path.Combine(Key, ComponentHelpers.ResolveCachedString(1714041893, 0, null)));
            }

            internal void StepSeventeen()
            {
                Owner.ImportFullRecords(Path.Combine(Key, AccountTabsControl.LookupString(null, 8, 1658869121, null)));
            }

            internal void StepEighteen()
            {
                Owner.ImportFullRecords(Path.Combine(Key, BrokerOrderForm.DecodeString(1, typeof(OcoOrderPair), 1185400464, 25)));
            }

            internal void StepNineteen()
            {
                Owner.ImportFullRecords(Path.Combine(Key, NamedEntry.DecodeString(1292041603, null, 3, 6)));
            }

            internal void StepTwenty()
            {
                Owner.ImportFullRecords(Path.Combine(Key, ComponentHelpers.ResolveCachedString(1714041864, 1, null)));
            }

            internal void StepTwentyOne()
            {
                Owner.ImportFile2(Path.Combine(Key, AccountTabsControl.LookupString(null, 3, 1658869154, null)));
            }

            internal void StepTwentyTwo()
            {
                Owner.ImportFile2(Path.Combine(Key, BrokerOrderForm.DecodeString(3, typeof(ChartMarketOrderPanel), 1185401212, 26)));
            }
        }

        /// <summary>
        /// Holds the step list and runs one entry per call from Parallel.ForEach. Actions must be
        /// set before Dispatch is used, because Dispatch reads its count.
        /// </summary>
        internal sealed class ActionBatch
        {
            public List<Action> Actions;

            internal void Dispatch(Action poAction)
            {
                // A null entry is skipped without error, yet it still triggers a progress update.
                if (poAction != null)
                    poAction();
                // Passes the total count (22 for Run's batch) on every call rather than a running
                // index. Calls come from several threads at once.
                OblaRel.OblaRel.ActiveComponent?.UpdateProgress(Actions.Count);
            }
        }

        private sealed partial class FeedContext
        {
            public DateTime ExpiryDate;
            /// <summary>
            /// A concurrent dictionary, so several threads can add and read entries without an
            /// external lock.
            /// </summary>
            public ConcurrentDictionary<DateTime, DateTime> DateCache;
            public List<int> ContractIds;
            public SymbolSelection Selection;
            public FileImporter Loader;
            public List<SymbolSelection> Results;
        }
    }
}
