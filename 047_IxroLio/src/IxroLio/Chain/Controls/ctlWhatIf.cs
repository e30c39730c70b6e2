/*
 * Points a what-if comparison control at a new strategy context by saving that context to a
 * temporary file and reloading it, so the control analyses a detached, recalculated copy.
 * SetStrategy first drops the previous plan item and hands the old working strategy to a queued
 * disposal. It then either clears every part, for a null or disposed context, or builds a new plan
 * snapshot and runs the save, load, recalculate sequence, which also seeds the price settings. The
 * shared comparisonState carries the snapshot, context, settings and initialization handler.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.InteropServices;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using DataFeed;
using IxroLio.Chain.Forms;

namespace IxroLio.Chain.Controls;

public partial class ctlWhatIf : ctlComparison
{
	private readonly ConcurrentQueue<Tuple<Security, Trade>> pendingTrades;

	private System.Threading.Timer refreshTimer;

	private Security selectedSecurity;

	private Trade trade;

	private WhatIfPlanItemSnapshots planSnapshots;

	private bool isDirty;

	private ctlQuickComparison.ComparisonState comparisonState;

	public event EventHandler OnWhatIfInitializationComplete
	{
		add
		{
			// Lock-free subscribe: combine with the handler just read, and publish only if
			// CompareExchange finds it unchanged, else retry, so concurrent subscribers are not
			// lost.
			EventHandler eventHandler = comparisonState.Handler;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref comparisonState.Handler, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
		remove
		{
			// Same retry loop as add, but removing the delegate.
			EventHandler eventHandler = comparisonState.Handler;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref comparisonState.Handler, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
	}

	[DllImport("user32.dll")]
	private static extern nint GetFocus();

	protected virtual void SetStrategy(StrategyContext value)
	{
		PushDebug("");
		try
		{
			if (comparisonState.Snapshots != null)
			{
				// The old plan item is taken out of its plan only when it has no child snapshots
				// and a context is known. The reference is dropped either way.
				if (FrmExtendedChain.GetChildSnapshots(comparisonState.Snapshots) == null && comparisonState.Context != null)
				{
					var currentPlan = frmQuickComparison.GetWhatIfPlan(comparisonState.Context);
					if (currentPlan != null && currentPlan.Items != null)
					{
						currentPlan.Items.Remove(comparisonState.Snapshots);
					}
				}
				comparisonState.Snapshots = null;
			}
			base.Strategy = null;
			if (strategy != null)
			{
				// The old strategy is suspended at once, while its disposal is captured in a
				// closure and queued rather than run inline. The field is cleared so nothing below
				// touches it.
				DisposeStrategyClosure closure = new DisposeStrategyClosure();
				ChainHelpers.SetSuspended(strategy, true);
				closure.Strategy4 = strategy;
				ChainHelpers.QueueAction(1, new Action(closure.Run));
				strategy = null;
			}
			// Null or disposed context: every part is detached, the grid and working strategies
			// are reset, and the initialization event still fires.
			if (value == null || IxroLio.Chain.Resources.ctlWhatIfPlanner.IsContextDisposed(value))
			{
				WhatIfSettings.SetPartStrategy(chain, null);
				WhatIfSettings.SetPartStrategy(legs, null);
				WhatIfSettings.SetPartStrategy(payoff, null);
				payoff.WorkingStrategies = null;
				CtlSimpleChain.ResetGridContainer(grdStrategies.PrimaryGrid);
				ClearWorkingStrategies(true);
				comparisonState.Handler?.Invoke(this, EventArgs.Empty);
				return;
			}
			// Snapshots is null here on every path because the block above clears it, so each call
			// builds a fresh plan item from the conditions in place before they are reset below.
			if (comparisonState.Snapshots == null)
			{
				WhatIfPlanItemSnapshots snapshots = new WhatIfPlanItemSnapshots();
				snapshots.Conditions.AnalysisDate = AnalysisDate;
				snapshots.Conditions.UnderlyingPrice = comparisonState.Settings.UnderlyingPrice;
				snapshots.Conditions.VolatilityChange = comparisonState.Settings.VolatilityChange;
				snapshots.Snapshot = new StrategyContextSnapshot(value);
				var newPlan = frmQuickComparison.GetWhatIfPlan(value);
				if (newPlan != null && newPlan.Items != null)
				{
					newPlan.Items.Add(snapshots);
				}
				comparisonState.Snapshots = snapshots;
				planSnapshots = snapshots;
			}
			comparisonState.IsEnabled = true;
			comparisonState.Context = value;
			// The initial price is the main underlying's LAST price. A successful load overwrites
			// UnderlyingPrice again further down.
			if (ctlQuickComparison.GetMainUnderlying(value) != null)
			{
				comparisonState.Settings.InitialPrice = ctlQuickComparison.GetMainUnderlying(value).GetProfitLossPrice(ProfitLossPrice.LAST);
				comparisonState.Settings.UnderlyingPrice = comparisonState.Settings.InitialPrice;
			}
			string tempFile = frmQuickComparison.GetTempStrategyFile();
			try
			{
				try
				{
					// A stale temp file is removed so the load reads only this save.
					if (File.Exists(tempFile))
					{
						File.Delete(tempFile);
					}
					// The verifying-backup flag is set only around the save, and the finally
					// clears it even if the save throws. A thrown exception is logged and
					// execution goes on to the load.
					WhatIfSettings.SetVerifyingBackup(comparisonState.Context.Settings, true);
					if (!ctlQuickComparison.SaveContextToFile(comparisonState.Context, tempFile, StrategyContext.DEFAULT_SAVE_VERIFY, true, true))
					{
						IxroLio.Chain.Properties.Resources.ShowTaskErrorDialog(IxroLio.Chain.Resources.ctlComparison.GetHeaderText(), IxroLio.Chain.Resources.ctlComparison.GetCaptionText(), false, (System.Windows.Forms.IWin32Window)null);
						// A failed save shows an error and returns, yet the outer finally still
						// deletes the temp file and raises the event.
						return;
					}
				}
				catch (Exception e)
				{
					IxroLio.Chain.Resources.ctlComparison.LogError(ChainHelpers.GetDefaultLogger(), e);
				}
				finally
				{
					WhatIfSettings.SetVerifyingBackup(comparisonState.Context.Settings, false);
				}
				// Only a StrategyContext result goes on. Otherwise the strategy stays null and
				// only the finally runs.
				if (ctlWhatIfPlanner.LoadStrategyFromFile(tempFile) is StrategyContext loaded)
				{
					if (loaded.Settings != null)
					{
						WhatIfSettings.SetVerifyingBackup(loaded.Settings, true);
					}
					IxroLio.Chain.Resources.ctlWhatIfPlanner.CalculateStrategy(loaded, ctlWhatIfPlanner.GetPreferredDate(loaded), StrategyCalculationMode.CALCULATE_NORMAL);
					if (loaded.Securities != null)
					{
						foreach (Security security in loaded.Securities)
						{
							if (security != null && !CtlSimpleChain.IsSecurityExpired(security))
							{
								// Each non-expired security of the loaded copy is switched to
								// what-if mode.
								frmQuickComparison.SetWhatIfMode(security, true, 'ȶ', 604); // keys as ctlWhatIf.OptionCalculation's call
							}
						}
					}
					if (loaded.UserDefinedMainUnderlying != null && value.UserDefinedMainUnderlying != null)
					{
						// Downloaded underlying data from the copy is copied back into the
						// caller's context.
						Underlying.CopyDownloadedData(loaded.UserDefinedMainUnderlying, value.UserDefinedMainUnderlying, true, true);
					}
					if (loaded.UserDefinedMainUnderlying != null)
					{
						comparisonState.Settings.UnderlyingPrice = loaded.UserDefinedMainUnderlying.GetProfitLossPrice(ProfitLossPrice.LAST);
						// One more decimal than the underlying, with the step taken from its min
						// tick only when positive: 2 digits and tick 0.05 give 3 digits and 0.05.
						// A zero tick keeps the previous increment.
						comparisonState.Settings.PriceDecimalDigits = loaded.UserDefinedMainUnderlying.PriceDecimalDigits + 1;
						double minTick = loaded.UserDefinedMainUnderlying.MinTick;
						if (minTick > double.Epsilon)
						{
							comparisonState.Settings.PriceIncrement = minTick;
						}
					}
					else
					{
						comparisonState.Settings.UnderlyingPrice = 0.0;
						comparisonState.Settings.PriceDecimalDigits = 2;
						comparisonState.Settings.PriceIncrement = 0.01;
					}
					comparisonState.Settings.PriceChange = 0.0;
					DateTime now = DateTime.Now;
					// The analysis date is truncated to the minute, so 14:37:52 becomes 14:37:00.
					AnalysisDate = now.Date.AddHours(now.Hour).AddMinutes(now.Minute);
					comparisonState.Settings.VolatilityChange = 0.0;
					// Real-time updates are stopped so the copy stays fixed for what-if changes.
					loaded.StopRealTime();
					// The title, reload and recalculation below all read the newly assigned
					// strategy.
					strategy = loaded;
					UpdateImpliedVolatilityTitle();
					ReloadWorkingStrategies();
					RecalculateStrategies();
				}
			}
			finally
			{
				// Every exit from the try removes the temp file and raises the initialization
				// event.
				if (!string.IsNullOrEmpty(tempFile) && File.Exists(tempFile))
				{
					File.Delete(tempFile);
				}
				comparisonState.Handler?.Invoke(this, EventArgs.Empty);
			}
		}
		finally
		{
			// Pairs with the PushDebug at entry.
			PopDebug();
		}
	}
}
