/*
 * Wraps the control's grid, progress and filter methods in parameterless calls, and holds small
 * context objects that store the owning control and arguments so a call can be made later through
 * one argument-free method. CalculationContext carries the shared state of a batch run:
 * ProcessPair starts one pair from the owner's Pairs list, counts it with Interlocked and reports
 * progress every tenth pair. PairWorker.LoadBarsForSelection fetches history for one chart
 * selection, can filter it by time of day, tops it up from an import file and caches a feed
 * subscriber in the owner's PairCache. The static constructor sets the shared calculation counter
 * and the auto-filters file path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Charting;
using calneVo;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace lorriTix
{
	public partial class ctlCointegrationResult : UserControl
	{
		private void HandleChooseColumns()
		{
			ChooseColumns();
		}

		private void HandleResizeColumns()
		{
			ResizeColumns();
		}

		private void HandleHideProgress()
		{
			HideProgress();
		}

		private void HandleClearGrid()
		{
			ClearGrid();
		}

		private void HandleColorizeGrid()
		{
			ColorizeGrid();
		}

		private void HandleGridSuspendLayout()
		{
			GridSuspendLayout();
		}

		private void HandleGridResumeLayout()
		{
			GridResumeLayout();
		}

		/// <summary>
		/// Sender and arguments are unused; closing a form only forces the grid to re-render.
		/// </summary>
		private void HandleFormClosed(object sender, FormClosedEventArgs e)
		{
			grd.PrimaryGrid.InvalidateRender();
		}

		private void HandleShowFilters()
		{
			ShowFilters();
		}

		private void HandleCalculateFilters()
		{
			CalculateFilters();
		}

		private void HandleCreateFiltersForm()
		{
			CreateFiltersForm();
		}

		private void HandleFinalizeGrid()
		{
			FinalizeGrid();
		}

		private sealed class SetupProgressContext
		{
			public ctlCointegrationResult Owner;

			public int ProgressValue;

			public string ProgressMessage;

			internal void InvokeSetupProgress()
			{
				Owner.SetupProgress(ProgressValue, ProgressMessage);
			}
		}

		private sealed class ShowProgressContext
		{
			public ctlCointegrationResult Owner;

			public int ProgressCount;

			internal void InvokeShowProgress()
			{
				Owner.ShowProgress(ProgressCount);
			}
		}

		private sealed class ColorizeColumnsContext
		{
			public ctlCointegrationResult Owner;

			public GridColumn Column1;

			public GenericColumnTag.TColorizeOrder Order;

			public double Level1;

			public GridColumn Column2;

			public GridColumn Column3;

			public GridColumn Column4;

			public double Level2;

			public double Level3;

			internal void InvokeColorizeColumn()
			{
				Owner.ColorizeColumn(Column1, Order, Level1, Column2, Column3, Column4, Level2, Level3);
			}
		}

		private sealed class PairStartContext
		{
			public ctlCointegrationResult Owner;

			public CointegrationPair Pair;

			internal void InvokePairStartup()
			{
				Owner.PairStartup(Pair);
			}
		}

		internal sealed class CalculateCompleteContext
		{
			public ctlCointegrationResult Owner;

			public ctlCointegrationResult Sender;

			internal void InvokeFireOnCalculateComplete()
			{
				Owner.FireOnCalculateComplete(Sender);
			}
		}

		/// <summary>
		/// Counter and Index are changed through Interlocked, so one instance can be shared by
		/// calls running on several threads.
		/// </summary>
		private sealed class CalculationContext
		{
			public List<ChartSelection> ChartSelections;

			public ctlCointegrationResult Owner;

			public int Index;

			public OverspreadScannerData ScannerData;

			public bool IsLoaded;

			public List<string> Messages;

			public long Total;

			public int Mode;

			public long Counter;

			internal void ProcessPair(int index)
			{
				CointegrationPair pair = Owner.Pairs[index];
				Owner.PairStartup(pair);
				Interlocked.Increment(ref Counter);
				// The read is separate from the increment, so under parallel calls the value can
				// include other threads' increments; progress is shown when it lands on 10, 20, 30
				// and so on.
				long processed = Interlocked.Read(ref Counter);
				if (processed % 10L == 0L)
				{
					Owner.ShowProgress((int)processed);
				}
			}
		}

		private sealed partial class PairWorker
		{
			/// <summary>
			/// Counts selections that reached the history fetch, including those whose history was
			/// too short to use.
			/// </summary>
			public long ProcessedCount;

			public bool Failed;

			public int Position;

			public CalculationContext Context;

			/// <summary>
			/// The (int, ParallelLoopState) parameters match the body delegate of Parallel.For; the
			/// loop state is not used.
			/// </summary>
			internal void LoadBarsForSelection(int index, ParallelLoopState loopState)
			{
				ChartSelection selection = Context.ChartSelections[index];
				// Selections that are null, have no symbol, or have no connected feed return early
				// and are not counted in ProcessedCount.
				if (selection == null || selection.SymbolSelection == null)
				{
					return;
				}
				if (!DataManager.ConnectedDataFeeds.TryGetValue(selection.SymbolSelection.DataFeed, out var dataFeed))
				{
					dataFeed = null;
				}
				if (dataFeed == null)
				{
					return;
				}
				List<Bar> history = dataFeed.GetHistory(selection, out var _, Guid.Empty);
				// Three or fewer bars yield no series and no cache entry, but the selection is
				// still counted as processed below.
				if (history != null && history.Count > 3)
				{
					BarSerie barSerie = new BarSerie();
					if (selection.FilterData)
					{
						List<Bar> filtered = new List<Bar>();
						TimeSpan timeFrom = selection.FilterDataFrom.TimeOfDay;
						TimeSpan timeTo = selection.FilterDataTo.TimeOfDay;
						// A window that crosses midnight ends on the next day.
						if (timeTo < timeFrom)
							timeTo = timeTo.Add(TimeSpan.FromDays(1d));
						foreach (Bar bar in history)
						{
							TimeSpan timeOfDay = bar.Date.TimeOfDay;
							// The window is inclusive at both ends and compares time of day only,
							// so the date part of FilterDataFrom and FilterDataTo is ignored.
							if (timeOfDay >= timeFrom && timeOfDay <= timeTo)
							{
								filtered.Add(bar);
							}
						}
						// Keeps the last 1500 filtered bars: reversing puts the final bars first,
						// Take keeps 1500 of them, and Sort then reorders them by Bar's default
						// comparison; with 2000 filtered bars, the first 500 are dropped.
						if (filtered.Count > 1500)
						{
							filtered.Reverse();
							filtered = filtered.Take(1500).ToList();
							filtered.Sort();
						}
						barSerie.SetFromList(filtered);
					}
					else
					{
						barSerie.SetFromList(history);
					}
					// The import file is read only when the series is shorter than the requested
					// BarsCount and a file is mapped for this symbol.
					if (barSerie.Count < selection.BarsCount && Context.Owner.filesToImport != null && Context.Owner.filesToImport.ContainsKey(selection.SymbolSelection))
					{
						string text = Context.Owner.filesToImport[selection.SymbolSelection];
						Context.Owner.ImportDataFromFile(text, barSerie, selection);
					}
					ChartFeedSubscriber subscriber = new ChartFeedSubscriber(dataFeed, selection, barSerie);
					Context.Owner.PairCache.TryAdd(selection.ToString(), subscriber);
					// Index counts the raw history, not the filtered series, so 1800 fetched bars
					// filtered down to 1500 are still compared to m_scorePeriods as 1800.
					if (history != null && history.Count > Context.Owner.m_scorePeriods)
					{
						Interlocked.Increment(ref Context.Index);
					}
				}
				Interlocked.Increment(ref ProcessedCount);
				long processed = Interlocked.Read(ref ProcessedCount);
				Context.Owner.ShowProgress((int)processed);
				// Yields the thread after each selection so other work can run between fetches.
				Thread.Yield();
			}
		}

		/// <summary>
		/// Runs once per process before any instance exists, so every control shares one counter
		/// starting at zero and one filters path under the common application data folder.
		/// </summary>
		static ctlCointegrationResult()
		{
			CalculateCounter = new ThreadSafeLong(0L);
			autoFiltersFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Resources.Classes.Filters.DecodeCachedString(4, 2, null, 1323792845), PairChartControl.DecodeString(1, 34842758, 1, typeof(ctlSpreadViewStategy.RedrawContext)), frmSpreadSymbols.DecodeSymbolKey(typeof(CointegrationResultForm), 54063222, null, 0));
		}
	}
}
