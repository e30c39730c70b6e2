/*
 * Runs a user-forced cointegration calculation for one pair of chart selections, then rebuilds the
 * monitor grid and reports whether a pair was produced or filtered out. A CointegrationJob holds
 * the shared state: the first Parallel.For runs ProcessSelection on each selection, the second
 * runs RunPairCalculation, and calculatedPairs stores the symbol key so the same pair is skipped
 * later. The other members pass redraws on to ContentPanel, scan Pairs for active alerts or
 * real-market pairs, open the trading settings dialog and create per-symbol order settings on
 * first use.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using zalneBex;
using DataFeed;
using App.Charting;
using ResultTexts = lorriTix.Resources.Controls.ctlCointegrationResult;

namespace lorriTix
{
	public partial class ctlCointegrationMonitor : ctlCointegrationResult
	{
		protected override void
			CalculateForcedPairThread(ChartSelection cs0, ChartSelection cs1, double weight0,
				double weight1)
		{
			var job = new CointegrationJob();
			job.Owner = this;
			job.Serie0Ratio = weight0;
			job.Serie1Ratio = weight1;
			// The null check comes before the try and the counter increments, so a null selection
			// returns without touching counters, progress or the thread list.
			if (cs0 == null || cs1 == null)
				return;

			// The key depends on order: "A_vs_B" differs from "B_vs_A", so the swapped pair is
			// calculated again.
			var hashResult = string.Format("{0}{1}{2}", cs0.SymbolSelection.Symbol, "_vs_", cs1.SymbolSelection.Symbol);
			if (calculatedPairs.ContainsKey(hashResult))
				return;

			CalculateCounter.Value = CalculateCounter.Value + 1L;
			Calculating.Value = true;
			var layoutSuspended = false;
			try
			{
				job.GridColumns = new List<GridColumn>();
				foreach (GridColumn column in grd.PrimaryGrid.Columns)
				{
					job.GridColumns.Add(column);
				}
				string s0 = cs0.SymbolSelection.Symbol;
				string s1 = cs1.SymbolSelection.Symbol;
				bool found0 = false;
				bool found1 = false;
				// Symbols are compared as exact strings, and a selection is appended only when no
				// entry with that symbol exists, so repeated forced runs do not add it twice.
				foreach (var symbol in symbols)
				{
					if(symbol == null) continue;
					var symbolName = symbol.SymbolSelection.Symbol;
					if (string.Equals(symbolName, s0))
					{
						found0 = true;
					}
					if (string.Equals(symbolName, s1))
					{
						found1 = true;
					}
				}
				if (!found0)
				{
					symbols.Add(cs0);
				}
				if (!found1)
				{
					symbols.Add(cs1);
				}
				job.ChartSelections = new List<ChartSelection>();
				job.ChartSelections.Add(cs0);
				job.ChartSelections.Add(cs1);

				job.ProcessedCount = 0L;
				job.Phase = 0;

				SetupProgress(job.ChartSelections.Count, string.Format(ResultTexts.GetTextV(), job.ChartSelections.Count));
				var po = new ParallelOptions
				{
					MaxDegreeOfParallelism = Environment.ProcessorCount,
					CancellationToken = cancellation.Token
				};

				// Both loops share cancellation.Token, so a cancel stops the work with an
				// OperationCanceledException, which is caught below.
				Parallel.For(0, job.ChartSelections.Count, po, job.ProcessSelection);
				SetupProgress(job.ChartSelections.Count - 1, ResultTexts.GetTextB());
				GridSuspendLayout();
				layoutSuspended = true;
				job.ProcessedCount = 0L;
				job.Tick = 0L;
				job.CurrentPair = null;
				var po1 = new ParallelOptions
				{
					MaxDegreeOfParallelism = Environment.ProcessorCount,
					CancellationToken = cancellation.Token
				};

				// With exactly two selections the range is 0 to 1, so RunPairCalculation runs
				// once, for index 0.
				Parallel.For(0, job.ChartSelections.Count - 1, po1, job.RunPairCalculation);
				SetupProgress(1, ResultTexts.GetTextA());
				FinalizeGrid();
				ColorizeGrid();
				ResizeColumns();
				HideProgress();
				GridResumeLayout();
				layoutSuspended = false;
				// A null CurrentPair means no pair came out of the run. Otherwise the filters are
				// recomputed, and a message is shown if the pair exists but the filters hide it.
				if (job.CurrentPair == null)
				{
					beeDialogs.ShowTaskMessage(ResultTexts.GetTextAd(), ResultTexts.GetTextAc(), true, null);
				}
				else
				{
					CalculateFilters();
					if (Pairs.Contains(job.CurrentPair) && !_filteredResults.Contains(job.CurrentPair))
						beeDialogs.ShowTaskMessage(ResultTexts.GetTextAb(), ResultTexts.GetTextAa(), true, null);
				}

				FireOnCalculateComplete(this);
				job.SelectionPair = new Tuple<ChartSelection, ChartSelection>(cs0, cs1);
				// The key is stored only after success, so after a failure or cancel the same pair
				// can be forced again.
				calculatedPairs.AddOrUpdate(hashResult, job.SelectionPair, job.GetSelectionPair);
			}
			catch (OperationCanceledException ex)
			{
				Logger.Overspread.Error("Forced pair calculation canceled", ex);
				HideProgress();
				// The flag makes GridResumeLayout run only when GridSuspendLayout has already run.
				if (layoutSuspended)
					GridResumeLayout();
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error("Forced pair calculation failed", ex);
				HideProgress();
				if (layoutSuspended)
					GridResumeLayout();
			}
			finally
			{
				lock (m_calculationThreads)
				{
					m_calculationThreads.Remove(Thread.CurrentThread);
				}
				// The finally block undoes the increments made before the try on every path, and
				// it also removes the current thread from m_calculationThreads under its lock.
				CalculateCounter.Value = CalculateCounter.Value - 1L;
				Calculating.Value = false;
			}
		}


		public override void OnPairRedraw(CointegrationPair sender)
		{
			try
			{
				base.OnPairRedraw(sender);
				m_lastUpdate = DateTime.Now;

				// Calling Change(1000, 1000) after each redraw restarts the timer, so the next
				// tick comes one second after the latest redraw.
				if (refreshTimer != null)
					refreshTimer.Change(1000, 1000);
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		private void OnPairChanged(CointegrationPair pair)
		{
			ContentPanel.RefreshMonitor(this);
		}

		public override bool Redraw(bool forced = false)
		{
			var b = base.Redraw(forced);
			ContentPanel.RefreshResults(this);
			return b;
		}

		/// <summary>
		/// Returns true at the first pair with active asset actions. It returns false when Pairs is
		/// null or empty.
		/// </summary>
		public bool HasAlertsActive()
		{
			if (Pairs == null)
				return false;
			if (Pairs.Count < 1)
				return false;
			var rt = false;
			foreach (var pair in Pairs)
			{
				if (pair.AssetsActions.Active)
				{
					rt = true;
					break;
				}
			}
			return rt;
		}

		public bool HasRealMarket()
		{
			if (Pairs == null)
				return false;
			if (Pairs.Count < 1)
				return false;
			var rt = false;
			foreach (var pair in Pairs)
			{
				if (!pair.RealMarketEnabled) continue;
				rt = true;
				break;
			}
			return rt;
		}

		public void ShowTradingSettings(bool realMarket)
		{
			using (var form = new CointegrationMonitorForm(this))
			{
				if (realMarket)
					form.ApplyState(CointegrationMonitorForm.MonitorState.RealMarket);
				else
					form.ApplyState(CointegrationMonitorForm.MonitorState.Alerts);
				// The view is force-redrawn only when the dialog closes with OK.
				if (form.ShowDialog() == DialogResult.OK)
					Redraw(true);
			}
		}


		internal RealMarket.OrdersSymbolSettings GetSymbolSettings(SymbolSelection symbol)
		{
			if (symbol == null)
				return null;
			// The update delegate returns the existing value, so default settings are inserted
			// only for a new symbol and existing settings stay unchanged. A fresh object is still
			// built on every call, even when it is discarded.
			SymbolSettings.AddOrUpdate(symbol.Symbol, new RealMarket.OrdersSymbolSettings(), (key, existing) => existing);
			RealMarket.OrdersSymbolSettings rt;
			return (SymbolSettings.TryGetValue(symbol.Symbol, out rt)) ? rt : null;
		}
	}
}
