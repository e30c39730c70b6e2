/*
 * Scans the selected symbols for cointegrated pairs and fills the result grid in three parallel
 * passes, then re-applies any saved scanner state. The first pass loads history for each
 * selection. The second handles each key collected in calculatedPairs. The third handles each
 * entry in Pairs. Both passes share one CalculationContext through a GridBuildState, and its
 * counters decide which end-of-run message is shown. Old pairs are detached and disposed under a
 * lock before any pass starts, and layout stays suspended from the second pass until the grid is
 * finalized.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Charting;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector2;
using lorriTix.Classes;
using lorriTix.Forms;
using lorriTix.RealMarket;
using calneVo;
using beeHistoricalData;
using zalneBex;
using beeSettings;
using beeUI;
using beeOver.UI;
using lorriTix.Resources.Classes;
using ResultStrings = lorriTix.Resources.Controls.ctlCointegrationResult;

namespace lorriTix
{
	public partial class ctlCointegrationMonitor : ctlCointegrationResult
	{
		/// <summary>
		/// These two returns happen before the try block, so CalculateCounter, Calculating and
		/// m_calculationThreads are left untouched.
		/// </summary>
		protected override void INT_CalculateThread(List<ChartSelection> symbols, OverspreadScannerData data, bool clear, bool autoFilter)
		{
			var parameters = new CalculationContext();
			parameters.selections = symbols;
			parameters.owner = this;
			parameters.scannerData = data;

			if (parameters.selections == null)
			{
				return;
			}

			int totalCount = parameters.selections.Count;
			if (totalCount < 2) // min 2 symbols for one pair calculation
			{
				return;
			}

			if (clear)
			{
				ClearGrid();

				if (PairCache == null) { PairCache = new ConcurrentDictionary<string, ChartFeedSubscriber>(); }
				PairCache.Clear();
			}

			// Each old pair has its three handlers detached before Stop and Dispose, so a disposed
			// pair cannot call back into this control. The lock on this guards Pairs, and the same
			// lock is taken when clearing updated.
			lock (this)
			{
				if (Pairs != null)
				{
					foreach (var item in Pairs)
					{
						if (item == null)
						{
							continue;
						}

						item.OnGetCalculationType -= OnGetCalculationType;
						item.OnRedraw -= OnPairRedraw;
						item.OnRealMarketUpdated -= OnPairChanged;

						item.Stop();
						item.Dispose();
					}

					Pairs.Clear();
				}

				if (_filteredResults != null)
				{
					_filteredResults.Clear();
					// After clearing, _filteredResults refers to the same collection as Pairs, so
					// pairs added later show up in both. This only happens when _filteredResults
					// was already non-null.
					_filteredResults = Pairs;
				}
			}

			CreateFiltersForm();

			// The context counters are reset here so the checks after the finally block reflect
			// only this run.
			CalculateCounter.Value++;
			Calculating.Value = true;
			parameters.completedCount = 0;
			parameters.elapsedTicks = 0L;
			parameters.pendingCount = 0;
			parameters.isRunning = false;
			bool layoutSuspended = false;

			try
			{
				var gridState = new GridBuildState();
				gridState.parent = parameters;
				gridState.gridColumns = new List<GridColumn>();
				foreach (GridColumn column in grd.PrimaryGrid.Columns)
				{
					gridState.gridColumns.Add(column);
				}

				SetupProgress(totalCount, string.Format(ResultStrings.GetTextV(), totalCount));

				gridState.processedCount = 0L;

				// find out how many chartworkers we can create
				int maxCalculationThreadsAvailable = int.MaxValue;
				foreach (var item in gridState.parent.selections)
				{
					if (item == null) { continue; }
					if (item.SymbolSelection == null) { continue; }

					IDataFeed feed;
					if (DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(item.SymbolSelection.DataFeed, out feed) == false)
					{
						feed = null;
					}

					if (feed == null) { continue; }

					int perThreadsCount = feed.CONFIG.HistoryParallelHistoryCount;
					maxCalculationThreadsAvailable = Math.Min(maxCalculationThreadsAvailable, perThreadsCount);
				}

				// If no selection resolved to a connected feed, 16 is used.
				if (maxCalculationThreadsAvailable == int.MaxValue)
				{
					maxCalculationThreadsAvailable = 16;
				}

				ParallelOptions options = new ParallelOptions
				{
					MaxDegreeOfParallelism = maxCalculationThreadsAvailable,
					CancellationToken = cancellation.Token,
				};

				Parallel.For(0, totalCount, options, new Action<int>(gridState.LoadHistory));
				// A cancelled token makes Parallel.For throw OperationCanceledException, which is
				// caught below. The finally block still runs, and the end-of-run messages
				// are then shown based on the counters reached so far.
				if (cancellation.IsCancellationRequested)
				{
					return;
				}

				gridState.hasDataFilter = false;
				// The keys are copied into a list so the second pass can index them by position
				// while it runs.
				gridState.symbolKeys = calculatedPairs.Keys.ToList();

				totalCount = gridState.symbolKeys.Count;
				SetupProgress(totalCount, ResultStrings.GetTextB());
				GridSuspendLayout();
				// This flag tells the catch blocks whether GridResumeLayout must be called.
				layoutSuspended = true;

				gridState.processedCount = 0L;
				// For example, 250 keys give 2, and fewer than 100 keys give 0.
				gridState.barIndex = totalCount / 100;

				ParallelOptions optionsSecond = new ParallelOptions
				{
					MaxDegreeOfParallelism = Environment.ProcessorCount,
					CancellationToken = cancellation.Token,
				};

				Parallel.For(0, totalCount, optionsSecond, new Action<int, ParallelLoopState>(gridState.ProcessPair));
				if (cancellation.IsCancellationRequested)
				{
					// A cancellation that ends the loop without throwing returns here, so layout
					// is resumed directly.
					GridResumeLayout();
					return;
				}

				SetupProgress(Pairs.Count, ResultStrings.GetTextAh());

				gridState.parent.elapsedTicks = 0L;
				// The third pass runs the context's own ProcessPair over Pairs, after elapsedTicks
				// is reset, and uses the same thread cap as the second pass.
				Parallel.For(0, Pairs.Count, optionsSecond, new Action<int>(gridState.parent.ProcessPair));

				SetupProgress(1, ResultStrings.GetTextA());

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

				// Saved scanner data is applied only after the grid is built. A view is recreated
				// for each chart entry via GetPair. Pairs absent from alertsPositions keep their
				// current position, and activeAlerts only ever sets Active to true.
				if (parameters.scannerData != null)
				{
					if (parameters.scannerData.charts != null)
					{
						foreach (var item in parameters.scannerData.charts)
						{
							var postedData = GetPair(item.symbol0, item.symbol1);
							FireOnCreateViewEvent(postedData, item.type, item.template, item.ID);
						}
					}

					if (parameters.scannerData.alertsPositions != null)
					{
						if (Pairs != null)
						{
							foreach (var item in Pairs)
							{
								if (item == null)
								{
									continue;
								}

								if (item.AssetsActions == null) { continue; }
								var pairID = item.PairID;
								AssetActionPosition pos = AssetActionPosition.Flat;
								if (parameters.scannerData.alertsPositions.TryGetValue(pairID, out pos))
								{
									item.AssetsActions.Data.CurrentPosition = pos;
								}
							}
						}
					}

					if (parameters.scannerData.activeAlerts != null)
					{
						if (Pairs != null)
						{
							foreach (var item in Pairs)
							{
								if (item == null)
								{
									continue;
								}

								if (item.AssetsActions == null) { continue; }
								var pairID = item.PairID;
								if (parameters.scannerData.activeAlerts.Contains(pairID))
								{
									item.AssetsActions.Active = true;
								}
							}
						}
					}

					if (parameters.scannerData.ordersSettings != null && Pairs != null)
					{
						foreach (var item in parameters.scannerData.ordersSettings)
						{
							var value = item.Value;
							// The orders symbol is matched against this control's symbols field,
							// not the method's symbols argument. Entries with no match are
							// skipped.
							var symbol = this.symbols.Select(va => va.SymbolSelection).FirstOrDefault(sel => value.OrdersSymbol != null && sel.Equals(value.OrdersSymbol));
							if (symbol == null)
							{
								continue;
							}

							// Any existing settings for the same symbol string are replaced.
							SymbolSettings.AddOrUpdate(symbol.ToString(), value, (key, oldValue) => value);

							if (value.OrdersSymbol == null) { continue; }

							IDataFeed feed;
							if (DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(value.OrdersSymbol.DataFeed, out feed) == false)
							{
								feed = null;
							}

							if (feed != null)
							{
								// The orders symbol is subscribed only when its feed is connected.
								feed.Subscribe(value.OrdersSymbol, true, true, null);
							}
						}
					}
				}
			}
			catch (OperationCanceledException)
			{
				if (layoutSuspended)
				{
					GridResumeLayout();
				}
			}
			catch (Exception ex)
			{
				// Any other failure hides progress, shows the exception text and returns. The
				// finally block still runs, but the end-of-run messages below are skipped.
				HideProgress();
				if (layoutSuspended)
				{
					GridResumeLayout();
				}
				beeUI.beeDialogs.ShowTaskMessage(ResultStrings.GetTextT(), ex.Message, true);
				return;
			}
			finally
			{
				lock (m_calculationThreads)
				{
					// This runs on every path that enters the try block, so this thread is removed
					// and the calculating flags are reset even after an error or cancellation.
					m_calculationThreads.Remove(Thread.CurrentThread);
				}

				CalculateCounter.Value--;
				Calculating.Value = false;
			}

			// The checks run in order: no completed items, then no pending items, then still
			// running. Only when all three pass is the timestamp set, completion fired and
			// UpdateView scheduled with a delay of 1000.
			if (parameters.completedCount == 0)
			{
				beeUI.beeDialogs.ShowTaskMessage(ResultStrings.GetTextT(), ResultStrings.GetTextS(), true);
				return;
			}
			if (parameters.pendingCount == 0)
			{
				beeUI.beeDialogs.ShowTaskMessage(ResultStrings.GetTextT(), ResultStrings.GetTextN(), true);
				return;
			}
			else if (parameters.isRunning)
			{
				beeUI.beeDialogs.ShowTaskMessage(ResultStrings.GetTextT(), ResultStrings.GetTextK(), true);
				return;
			}

			SetDateTimeLabel();
			FireOnCalculateComplete(this);

			DelayedActions.AddAction(1000, parameters.UpdateView);

			return;
		}
	}
}
