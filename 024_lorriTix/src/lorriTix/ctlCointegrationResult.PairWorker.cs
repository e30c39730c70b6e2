/*
 * Builds cointegration pairs from chart selections in parallel. ProcessPair is the body for one
 * index of a loop driven by a ParallelLoopState, and it pairs that selection with every later one,
 * so each unordered pair of the first Context.Mode selections is tried once across all indices.
 * For each candidate it looks up both sides in the owner's PairCache, then builds, configures and
 * recalculates a CointegrationPair. It then either disposes the pair or registers it with the
 * owner. Workers share Context counters through Interlocked and the Failed flag through a lock on
 * the owner. ForcedPairState holds only public fields and has no behavior.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using App.Charting;
using calneVo;
using DataFeed;

namespace lorriTix
{
	public partial class ctlCointegrationResult : UserControl
	{
		private sealed partial class PairWorker
		{
			internal void ProcessPair(int index, ParallelLoopState loopState)
			{
				try
				{
					for (int other = index + 1; other < Context.Mode; other++)
					{
						// In a 32-bit process, once the working set exceeds about 1.29e9 bytes,
						// the whole parallel loop is stopped and this index abandons its remaining
						// partners.
						if (!Environment.Is64BitProcess && Process.GetCurrentProcess().WorkingSet64 > 1.2884901888e9)
						{
							loopState.Stop();
							// Failed is read and set in one locked step, so only the first worker
							// that reaches a stop condition shows the notice, and any later worker
							// just breaks.
							bool alreadyFailed;
							lock (Context.Owner)
							{
								alreadyFailed = Failed;
								Failed = true;
							}
							if (!alreadyFailed)
							{
								using (var form = new App.Grids.NoticeForm())
								{
									form.MessageLabel.Text = lorriTix.Resources.Controls.ctlCointegrationResult.GetTextAe();
									form.ShowDialog();
								}
							}
							break;
						}

						// viewData is null when no matching scanner entry exists, and that later
						// decides the default weights and whether the minimum-value filter
						// applies.
						var viewData = FindMatchingOverspreadData(Context.ScannerData, Context.ChartSelections[index], Context.ChartSelections[other]);

						ChartFeedSubscriber first = null;
						ChartFeedSubscriber second = null;
						// A selection missing from PairCache, or cached as null, skips only this
						// partner, not the rest of the index.
						if (!Context.Owner.PairCache.TryGetValue(lorriTix.Resources.Controls.ctlCointegrationMonitor_it.GetItemText<object>(Context.ChartSelections[index], 156, 225), out first))
						{
							continue;
						}
						if (!Context.Owner.PairCache.TryGetValue(lorriTix.Resources.Controls.ctlCointegrationMonitor_it.GetItemText<object>(Context.ChartSelections[other], 379, 262), out second))
						{
							continue;
						}
						if (first == null || second == null)
						{
							continue;
						}

						CointegrationPair pair;
						try
						{
							pair = new CointegrationPair(first, second, Context.Owner);
						}
						catch (OutOfMemoryException ex)
						{
							MarketOrderGrid.PrintValue(ex.ExtendedMessage(), 426, 'Ƅ');
							// Trims the owner's pair list to 80 percent. With 10 pairs, keep is 8,
							// and index 8 is removed twice, because RemoveAt shifts the next item
							// into that slot. Handlers are detached before Dispose so dropped
							// pairs stop raising events on the owner. With fewer than 2 pairs,
							// keep is 0 and nothing is removed.
							int count = Context.Owner.Pairs.Count;
							int keep = (int)(count * 0.8);
							if (keep > 0)
							{
								for (int i = keep; i < count; i++)
								{
									var removed = Context.Owner.Pairs[keep];
									if (removed != null)
									{
										removed.OnGetCalculationType -= Context.Owner.OnGetCalculationType;
										removed.OnRedraw -= Context.Owner.OnPairRedraw;
										removed.Dispose();
									}
									Context.Owner.Pairs.RemoveAt(keep);
								}
							}
							GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
							loopState.Stop();

							bool alreadyFailed;
							lock (Context.Owner)
							{
								alreadyFailed = Failed;
								Failed = true;
							}
							if (!alreadyFailed)
							{
								using (var form = new App.Grids.NoticeForm())
								{
									form.MessageLabel.Text = lorriTix.Resources.Controls.ctlCointegrationResult.GetTextAe();
									form.ShowDialog();
								}
							}
							break;
						}

						// Settings are copied from the owner before the handlers are attached and
						// FullRecalc runs, so the calculation uses the owner's periods and
						// threshold.
						pair.StatisticalPeriods = Context.Owner.m_periods;
						pair.ScorePeriods = Context.Owner.m_scorePeriods;
						pair.MinCointegrationValue = Context.Owner.m_minValue;
						pair.parameters.paramStatisticsPeriods = Context.Owner.m_periods;
						pair.parameters.paramScorePeriods = Context.Owner.m_scorePeriods;
						pair.OnGetCalculationType += Context.Owner.OnGetCalculationType;
						pair.OnRedraw += Context.Owner.OnPairRedraw;
						pair.FullRecalc();

						if (pair.Results != null && pair.Results.historicalDataWarning)
						{
							lock (Context.Owner)
							{
								Context.IsLoaded = true;
							}
						}

						if (pair.Results != null && pair.Results.historicalDataLastBarsWarning)
						{
							lock (Context.Owner)
							{
								Context.Messages.Add(AssetGridPanel.BuildFilePath(
									lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName(Context.ChartSelections[index].SymbolSelection, 67, 86),
									lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(JohansenCointegrationResults), 54064814, null, 7),
									lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName(Context.ChartSelections[other].SymbolSelection, 486, 499),
									522, 'ȕ'));
							}
						}

						// When the calculation produced no results, a neutral result is filled in
						// before the chart is redrawn. Its weights come from viewData, or are 1
						// each without it. This also makes Results non-null for the filter below.
						if (pair.Results == null)
						{
							pair.Results = new JohansenCointegrationResults();
							pair.Results.serie0Ratio = viewData != null ? viewData.Weight0 : 1d;
							pair.Results.serie1Ratio = viewData != null ? viewData.Weight1 : 1d;
							pair.Results.cointegrationRow = 0;
							pair.Results.approxCointegrationConfidenceLevel = 0d;
							pair.Results.halfLife = 0d;
							pair.Results.meanReversionCoefficient = 0d;
							pair.ChartRecalc();
						}
						else if (pair.Results.optimalResult == null)
						{
							pair.ChartRecalc();
						}

						// Pairs with no scanner match are dropped when a positive minimum is set
						// and their cointegration factor falls below it. Pairs that came from
						// scanner data are never dropped here.
						if (viewData == null
							&& Context.Owner.m_minValue > double.Epsilon
							&& pair.Results.cointegrationFactor < Context.Owner.m_minValue)
						{
							pair.OnGetCalculationType -= Context.Owner.OnGetCalculationType;
							pair.OnRedraw -= Context.Owner.OnPairRedraw;
							pair.Dispose();
							Thread.Yield();
							continue;
						}

						if (viewData != null && viewData.assetActionsData != null)
						{
							pair.AssetsActions.CopyFrom(viewData.assetActionsData);
						}

						// Total counts kept pairs across all workers. The read after the increment
						// may already include increments made by other threads.
						Interlocked.Increment(ref Context.Total);
						long total = Interlocked.Read(ref Context.Total);

						pair.SetAsStaticPair();
						Context.Owner.AddResult(pair, false, true);

						// Yields the time slice each time the total reaches a multiple of
						// Position. With Position 50, that happens at totals 50, 100 and so on. A
						// Position of 0 disables the yield.
						if (Position > 0 && total % Position == 0)
						{
							Thread.Yield();
						}
					}

					// Counts finished indices, including those that broke out of the loop early,
					// and passes the count to the owner as an int.
					Interlocked.Increment(ref ProcessedCount);
					long processed = Interlocked.Read(ref ProcessedCount);
					Context.Owner.ShowProgress((int)processed);
				}
				catch (Exception ex)
				{
					// Any other exception ends only this index after its message is shown, and
					// ProcessedCount is not incremented in that case.
					MessageBox.Show(ex.ExtendedMessage());
				}
			}
		}

		private sealed partial class ForcedPairState
		{
			public ctlCointegrationResult Owner;
			public double Serie0RatioValue;
			public double Serie1RatioValue;
			public List<ChartSelection> ChartSelections;
			public int LoopIndex;
			public long CompletedCount;
			public CointegrationPair CurrentPair;
			public long TickCounter;
		}
	}
}
