/*
 * Runs one batch import of 22 files inside a single SQLite transaction on Owner.connection.
 * Execute builds a list of delegates, each importing one file whose path joins Label with a fixed
 * decoded name, and runs them in parallel. Once every action has finished, it calls
 * Owner.RewriteSettings, commits and logs the elapsed time. Any exception rolls the transaction
 * back and is logged. On both paths Owner.busy is cleared and the active progress form, if any, is
 * told the run is done.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Threading.Tasks;
using DataFeed;
using System.Diagnostics;

namespace DataImport;

internal sealed partial class FileImporter : IDisposable
{
	private sealed partial class CallbackHolder
	{
		/// <summary>
		/// Runs once, before CallbackHolder is first used, so the resolver hook is in place before
		/// Execute or any import method runs.
		/// </summary>
		static CallbackHolder()
		{
            MarketOrderForm.EnsureResolverHooked();
        }

		internal void Execute()
		{
			Stopwatch stopwatch = new Stopwatch();
			OblaRel.Resources.Zenvirel.StartStopwatch(stopwatch, 102, 93);
			// The transaction is opened before any action starts. It is committed only after all
			// actions and RewriteSettings succeed, and rolled back in the catch otherwise.
			SQLiteTransactionBase transaction = OblaRel.ctlBookSettings.BeginTransaction(Owner.connection, 479, 385);
			try
			{
				ActionBatch batch = new ActionBatch();
				// Each `??` creates a delegate only on the first Execute and stores it in its
				// field, so later runs reuse the same instances. List order does not fix run
				// order, because ForEach may run entries concurrently.
				batch.Actions = new List<Action>
				{
					StartAction ?? (StartAction = LogSourcePath),
					OpenAction ?? (OpenAction = LogStarting),
					LogWarningAction ?? (LogWarningAction = LogWarning),
					ReadAction ?? (ReadAction = LogLoaded),
					ParseAction ?? (ParseAction = LogParsed),
					MapAction ?? (MapAction = LogSkipped),
					FlushAction ?? (FlushAction = LogValidated),
					CommitAction ?? (CommitAction = LogCompleted),
					RollbackAction ?? (RollbackAction = LogFailed),
					CloseAction ?? (CloseAction = LogClosed),
					ReportInfoAction ?? (ReportInfoAction = LogFlushed),
					ReportWarningAction ?? (ReportWarningAction = LogRecordCount),
					ReportErrorAction ?? (ReportErrorAction = LogRetry),
					ReportDebugAction ?? (ReportDebugAction = LogDebug),
					ReportTraceAction ?? (ReportTraceAction = LogInsert),
					ReportNoticeAction ?? (ReportNoticeAction = LogUpdate),
					ReportSuccessAction ?? (ReportSuccessAction = LogDelete),
					ReportFailureAction ?? (ReportFailureAction = LogSync),
					ReportCountAction ?? (ReportCountAction = LogMerge),
					ReportTimingAction ?? (ReportTimingAction = LogArchive),
					ReportFinishAction ?? (ReportFinishAction = LogTrace),
					ShutdownAction ?? (ShutdownAction = LogNotice)
				};
				// The progress form is optional; when it is null, the run proceeds with no UI
				// updates.
				ProgressForm progress = OblaRel.OblaRel.ActiveProgressForm;
				if (progress != null)
				{
					progress.StartProgress();
				}
				ParallelOptions options = new ParallelOptions();
				// The degree of parallelism comes from MaximumOfPair applied to processor count
				// minus one and 1. For example, 8 processors give the pair 7 and 1.
				OblaRel.frmMIFID2.SetMaxDegreeOfParallelism(options, AccountTabsControl.MaximumOfPair(OblaRel.Resources.Zenvirel.GetProcessorCount(140, '\u00c3') - 1, 1, 29, '\u001b'), '<', 124);
				// ForEach blocks until every iteration ends. If any action throws, no new
				// iterations start, and the exceptions surface together as an AggregateException
				// in the catch below.
				Parallel.ForEach(batch.Actions, options, batch.Invoke2);
				// This runs before the commit, so a failure here also leads to a rollback.
				Owner.RewriteSettings();
				LoginPanel.CommitTransaction(transaction, ')', 52);
				SymbolSelectionForm.StopTimer(stopwatch, 485, 399);
				StrategyOrderEditor.GetLogger(354, 301).InfoFormat(OblaRel.Properties.Resources.DecodeString(null, '÷', 4, 211913724), stopwatch.ElapsedMilliseconds);
			}
			catch (Exception ex)
			{
				// The rollback undoes the work of actions that finished before the failure. The
				// error is logged and not rethrown, so callers of Execute never see it.
				transaction.Rollback();
				zalneBex.Logger.DFZenvirel.Error(ex);
			}
			finally
			{
				// Clearing busy in finally lets a later import start whether this one succeeded or
				// failed.
				Owner.busy.Value = false;
				ProgressForm progress = OblaRel.OblaRel.ActiveProgressForm;
				if (progress != null)
				{
					progress.HandleCompletion();
				}
			}
		}

		/// <summary>
		/// This method and the ones after it each import one file at Label joined with a fixed
		/// DecodeString name. They differ only in that name and in which Owner import method reads
		/// the file.
		/// </summary>
		internal void LogSourcePath()
		{
			Owner.ImportFile(LoginPanel.CombinePath(Label, AccountTabsControl.DecodeString(8, null, 1774447119, 8), 'ɨ', 602));
		}

		internal void LogStarting()
		{
			Owner.ImportFile(LoginPanel.CombinePath(Label, OblaRel.Properties.Resources.DecodeString(null, 'S', 2, 211913627), 'Ŀ', 269));
		}

		internal void LogWarning()
		{
			Owner.ImportFile4(LoginPanel.CombinePath(Label, OblaRel.frmMIFID2.DecodeString(0, 7, 375724253), '˰', 706));
		}

		internal void LogLoaded()
		{
			Owner.ImportFile(LoginPanel.CombinePath(Label, OrderEntryPanel.DecodeString(679495591, 3, typeof(DateHelpers)), 'ı', 259));
		}

		internal void LogParsed()
		{
			Owner.ImportFile4(LoginPanel.CombinePath(Label, AccountTabsControl.DecodeString(13, null, 1774447348, 0), '˩', 731));
		}

		internal void LogSkipped()
		{
			Owner.ImportFile4(LoginPanel.CombinePath(Label, OblaRel.Properties.Resources.DecodeString(null, '\u009d', 0, 211913641), 'ƻ', 393));
		}

		internal void LogValidated()
		{
			Owner.ImportFile4(LoginPanel.CombinePath(Label, OblaRel.frmMIFID2.DecodeString(12, 3, 375724328), 'ʓ', 673));
		}

		internal void LogCompleted()
		{
			Owner.ImportFile4(LoginPanel.CombinePath(Label, OrderEntryPanel.DecodeString(679495569, 4, typeof(SettingsHelper.CategoryFilter)), 'ǟ', 493));
		}

		internal void LogFailed()
		{
			Owner.ImportFile4(LoginPanel.CombinePath(Label, AccountTabsControl.DecodeString(28, null, 1774447339, 0), '-', 31));
		}

		internal void LogClosed()
		{
			Owner.ImportFile4(LoginPanel.CombinePath(Label, OblaRel.Properties.Resources.DecodeString(null, '\u0017', 2, 211913658), 'Ǉ', 501));
		}

		internal void LogFlushed()
		{
			Owner.ImportFile4(LoginPanel.CombinePath(Label, OblaRel.frmMIFID2.DecodeString(3, 0, 375724295), 'Ŀ', 269));
		}

		internal void LogRecordCount()
		{
			Owner.ImportFile4(LoginPanel.CombinePath(Label, OrderEntryPanel.DecodeString(679495559, 5, typeof(OblaRel.OblaRel.SymbolDescriptionValue)), '\u038b', 953));
		}

		internal void LogRetry()
		{
			// Only this action uses ImportFile2.
			Owner.ImportFile2(LoginPanel.CombinePath(Label, AccountTabsControl.DecodeString(0, null, 1774447322, 0), '̡', 787));
		}

		internal void LogDebug()
		{
			// Only this action uses ImportMatchingLines.
			Owner.ImportMatchingLines(LoginPanel.CombinePath(Label, OblaRel.Properties.Resources.DecodeString(null, '\u00b4', 1, 211913545), 'Ɏ', 636));
		}

		internal void LogInsert()
		{
			Owner.ImportFile(LoginPanel.CombinePath(Label, OblaRel.frmMIFID2.DecodeString(30, 2, 375724311), 'ə', 619));
		}

		internal void LogUpdate()
		{
			// This method and the four after it all import through ImportFile3.
			Owner.ImportFile3(LoginPanel.CombinePath(Label, OrderEntryPanel.DecodeString(679495286, 3, typeof(OblaRel.OblaRel.SymbolDescriptionKey)), 'ʌ', 702));
		}

		internal void LogDelete()
		{
			Owner.ImportFile3(LoginPanel.CombinePath(Label, AccountTabsControl.DecodeString(28, null, 1774447305, 0), 'ľ', 268));
		}

		internal void LogSync()
		{
			Owner.ImportFile3(LoginPanel.CombinePath(Label, OblaRel.Properties.Resources.DecodeString(null, '\u00de', 0, 211913554), 'û', 201));
		}

		internal void LogMerge()
		{
			Owner.ImportFile3(LoginPanel.CombinePath(Label, OblaRel.frmMIFID2.DecodeString(6, 2, 375724391), '\u00a8', 154));
		}

		internal void LogArchive()
		{
			Owner.ImportFile3(LoginPanel.CombinePath(Label, OrderEntryPanel.DecodeString(679495259, 2, typeof(CashBalanceView)), 'ͷ', 837));
		}

		internal void LogTrace()
		{
			Owner.ImportFile4(LoginPanel.CombinePath(Label, AccountTabsControl.DecodeString(23, null, 1774447267, 2), 'Ɛ', 418));
		}

		internal void LogNotice()
		{
			Owner.ImportFile4(LoginPanel.CombinePath(Label, OblaRel.Properties.Resources.DecodeString(null, 'S', 7, 211913575), 'ʎ', 700));
		}
	}

	/// <summary>
	/// Keeps the action list so Invoke2 can report its size to the progress form.
	/// </summary>
	private sealed class ActionBatch
	{
		public List<Action> Actions;

		static ActionBatch()
		{
            MarketOrderForm.EnsureResolverHooked();
        }

		/// <summary>
		/// Called concurrently by the ForEach workers. Null entries are skipped but still reported.
		/// Every call passes Actions.Count (22 here) rather than a running count.
		/// </summary>
		internal void Invoke2(Action action)
		{
			if (action != null)
			{
				LoginPanel.InvokeAction(action, 188, 165);
			}
			ProgressForm progress = OblaRel.OblaRel.ActiveProgressForm;
			if (progress != null)
			{
				progress.UpdateProgress(Actions.Count);
			}
		}
	}

	private sealed partial class ChainBuildContext
	{
		public DateTime StartDate;

		/// <summary>
		/// A ConcurrentDictionary can be read and written from parallel workers without an outside
		/// lock.
		/// </summary>
		public ConcurrentDictionary<DateTime, DateTime> DateCache;

		public List<int> Retries;

		public SymbolSelection Selection;

		public FileImporter Owner;

		public List<SymbolSelection> Results;
	}
}
