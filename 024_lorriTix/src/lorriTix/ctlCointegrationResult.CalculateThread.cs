/*
 * Runs a cointegration scan over a list of chart selections on a worker thread.
 * INT_CalculateThread fills a CalculationContext, loads bars for every selection in parallel,
 * processes pairs in parallel while grid layout is suspended, runs a second per-pair step over
 * Pairs, then finalizes, colours and resizes the grid. The Calculating flag and CalculateCounter
 * are held for the run and restored in finally. Afterwards one result message may be shown and
 * auto filters loaded. CalculateThread wraps the run, fires the completion event and removes its
 * thread from m_calculationThreads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DataFeed;
using beeSettings;
using System.Threading.Tasks;
using System.Threading;
using SymbolManagerConnector2;
using calneVo;
using App.Charting;

namespace lorriTix
{
	public partial class ctlCointegrationResult : UserControl
	{
		#region Service routines.

		protected virtual void INT_CalculateThread(List<ChartSelection> symbols, OverspreadScannerData data, bool clear, bool autoFilter)
		{
			CalculationContext context = new CalculationContext();
			context.ChartSelections = symbols;
			context.Owner = this;
			context.ScannerData = data;

			// A null list or fewer than two selections returns before Calculating or
			// CalculateCounter are touched.
			if (context.ChartSelections == null)
				return;

			context.Mode = context.ChartSelections.Count;
			if (context.Mode < 2)
				return;

			// With clear set, the grid and PairCache are emptied, and the cache is created if
			// absent.
			if (clear)
			{
				ClearGrid();
				if (PairCache == null)
					PairCache = new ConcurrentDictionary<string, ChartFeedSubscriber>();
				else
					PairCache.Clear();
			}

			Calculating.Value = true;

			CalculateCounter.Value = CalculateCounter.Value + 1L;

			context.Index = 0;
			context.Counter = 0L;
			context.Total = 0L;
			context.IsLoaded = false;
			context.Messages = new List<string>();
			bool layoutSuspended = false;

			try
			{
				PairWorker worker = new PairWorker();
				worker.Context = context;

				SetupProgress(context.Mode, string.Format(Resources.Controls.ctlCointegrationResult.GetTextV(), context.Mode));

				worker.ProcessedCount = 0L;

				// Bar loading uses the smallest HistoryParallelHistoryCount among the selections'
				// connected feeds, so feeds allowing 4 and 8 give 4; if no feed is found, 16 is
				// used.
				int maxDegreeOfParallelism = int.MaxValue;
				foreach (ChartSelection i in context.ChartSelections)
				{
					if (i == null) continue;
					if (i.SymbolSelection == null) continue;
					if (DataManager.ConnectedDataFeeds.TryGetValue(i.SymbolSelection.DataFeed, out IDataFeed df) && df != null)
					{
						int p = df.CONFIG.HistoryParallelHistoryCount;
						maxDegreeOfParallelism = Math.Min(maxDegreeOfParallelism, p);
					}
				}

				if (maxDegreeOfParallelism == int.MaxValue)
				{
					maxDegreeOfParallelism = 16;
				}

				ParallelOptions po = new ParallelOptions();
				po.MaxDegreeOfParallelism = maxDegreeOfParallelism;

				po.CancellationToken = cancellation.Token;

				Parallel.For(0, context.Mode, po, worker.LoadBarsForSelection);

				// A cancel that lands after the loop ends is caught here; one during the loop
				// throws OperationCanceledException to the handler below.
				if (cancellation.IsCancellationRequested) { HideProgress(); return; }

				worker.Failed = false;
				// The progress range of Mode - 1 matches the pair loop's indexes 0 to Mode - 2.
				SetupProgress(context.Mode - 1, "");

				GridSuspendLayout();
				layoutSuspended = true;
				worker.ProcessedCount = 0L;
				// Position is Mode / 100 in integer division, so 250 selections give 2 and fewer
				// than 100 give 0.
				worker.Position = context.Mode / 100;

				po = new ParallelOptions();
				po.MaxDegreeOfParallelism = Environment.ProcessorCount;

				po.CancellationToken = cancellation.Token;

				Parallel.For(0, context.Mode - 1, po, worker.ProcessPair);

				// This early return keeps the grid as it is, unlike the OperationCanceledException
				// handler, which tears it down.
				if (cancellation.IsCancellationRequested) { HideProgress(); GridResumeLayout(); layoutSuspended = false; return; }

				SetupProgress(Pairs.Count, Resources.Controls.ctlCointegrationResult.GetTextAh());

				// This step reuses the processor-count options and runs over every entry in Pairs.
				Parallel.For(0, Pairs.Count, po, context.ProcessPair);

				SetupProgress(1, Resources.Controls.ctlCointegrationResult.GetTextA());
				FinalizeGrid();
				ColorizeGrid();
				ResizeColumns();

				HideProgress();
				GridResumeLayout();
				layoutSuspended = false;

				lock (this)
				{
					updated = false;
				}

				// Saved views are recreated only when a handler is attached to onCreateView; each
				// view's pair is looked up by its two symbols.
				if (context.ScannerData != null && context.ScannerData.charts != null && onCreateView != null)
				{
					foreach (OverspreadViewData view in context.ScannerData.charts)
					{
						CointegrationPair pair = GetPair(view.symbol0, view.symbol1);
						FireOnCreateViewEvent(pair, view.type, view.template, view.ID);
					}
				}
			}
			catch (OperationCanceledException e3)
			{
				// Cancellation detaches each pair's handlers, stops and disposes it, and clears
				// every cached list, so the next run starts empty.
				CointegrationMonitorForm.OverspreadLogger.Error("INT_CalculateThread - operation cancelled", e3);

				HideProgress();
				if (layoutSuspended)
					GridResumeLayout();
				ClearGrid();

				if (Pairs != null)
				{
					foreach (CointegrationPair pair in Pairs)
					{
						if (pair != null)
						{
							pair.OnGetCalculationType -= OnGetCalculationType;
							pair.OnRedraw -= OnPairRedraw;
							pair.Stop();
							pair.Dispose();
						}
					}
					Pairs.Clear();
				}

				if (_filteredResults != null)
					_filteredResults.Clear();

				if (PairCache != null)
					PairCache.Clear();

				if (filesToImport != null)
					filesToImport.Clear();

				if (this.symbols != null)
					this.symbols.Clear();

				return;
			}
			catch (Exception e)
			{
				// Other failures only log and restore progress and layout, leaving any partial
				// grid in place.
				CointegrationMonitorForm.OverspreadLogger.Error("INT_CalculateThread - calculation failed", e);

				HideProgress();
				if (layoutSuspended)
					GridResumeLayout();

				return;
			}
			finally
			{
				// This also runs before each early return, so the counter and flag are always
				// restored.
				CalculateCounter.Value = CalculateCounter.Value - 1L;

				Calculating.Value = false;
			}

			// The checks run in order and the first match shows its message and stops; only the
			// Messages check continues to the date label.
			if (context.Index == 0)
			{
				beeUI.beeDialogs.ShowTaskMessage(Resources.Controls.ctlCointegrationResult.GetTextT(), Resources.Controls.ctlCointegrationResult.GetTextS(), true, null);
				return;
			}

			if (context.Total == 0L)
			{
				beeUI.beeDialogs.ShowTaskMessage(Resources.Controls.ctlCointegrationResult.GetTextT(), Resources.Controls.ctlCointegrationResult.GetTextN(), true, null);
				return;
			}

			if (context.IsLoaded)
			{
				beeUI.beeDialogs.ShowTaskMessage(Resources.Controls.ctlCointegrationResult.GetTextT(), Resources.Controls.ctlCointegrationResult.GetTextK(), true, null);
				return;
			}

			if (context.Messages.Count > 0)
			{
				beeUI.beeDialogs.ShowTaskMessage(Resources.Controls.ctlCointegrationResult.GetTextT(), Resources.Controls.ctlCointegrationResult.GetTextM(), true, null);
			}

			SetDateTimeLabel();

			if (!autoFilter)
				return;

			LoadFilters(autoFiltersFileName, false);

			// A null filter result means no filters were applied, so no message is shown.
			if (_filteredResults == null)
				return;

			if (_filteredResults.Count < 1)
			{
				beeUI.beeDialogs.ShowTaskMessage(Resources.Controls.ctlCointegrationResult.GetTextR(), Resources.Controls.ctlCointegrationResult.GetTextQ(), true, null);
			}
		}

		protected virtual void CalculateThread(List<ChartSelection> symbols, OverspreadScannerData data, bool clear, bool autoFilter)
		{
			try
			{
				INT_CalculateThread(symbols, data, clear, autoFilter);

				FireOnCalculateComplete(this);
			}
			finally
			{
				// The thread is removed under a lock even if the run or the completion event
				// throws.
				lock (m_calculationThreads)
				{
					m_calculationThreads.Remove(Thread.CurrentThread);
				}
			}
		}
		#endregion
	}
}
