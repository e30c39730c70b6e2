/*
 * Moves, clears and reloads the trades of the comparison control's working strategies.
 * FinalizeSelected holds m_locker while it copies each non-finalized trade of the current working
 * strategy onto a matching security in the main strategy, then flags a reload. The clear methods
 * reset payoff expiry dates first, then drop what-if trades and unused options and flag a full
 * redraw. INT_ReloadWorkingStrategies starts a background task, and AfterReloadWorkingStrategies,
 * under the same m_locker, rebuilds the rows, passes m_workingStrategies to the payoff and
 * comparison form and hides the wait panel.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IxroLio.Chain.Forms;
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using DevComponents.DotNetBar;
using zalneBex;
using beeSettings;
using beeUI;
using DataFeed;

namespace IxroLio.Chain.Controls
{
	public partial class ctlComparison : AbstractPartControl
	{
		/// <summary>
		/// Returns false if the lock is not taken, if a precondition fails or if an exception is
		/// logged; otherwise returns true after every usable trade has been copied.
		/// </summary>
		public virtual bool FinalizeSelected()
		{
			// Set by the lock helper and checked in finally, so Monitor.Exit runs only when this
			// call holds the lock.
			bool lockTaken = false;
			try
			{
				PushDebug(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287250, null, 3));
				if (m_locker != null)
				{
					ctlWhatIfPlanner.TryLockObjectRef<object>(m_locker, ref lockTaken, 1008, 979);
				}
				// A null m_locker also leaves lockTaken false, so the method logs and returns
				// false instead of running unlocked.
				if (!lockTaken)
				{
					IxroLio.Chain.Resources.Images.LogError<object, Logger>(ChainHelpers.GetDefaultLogger(728, 671), ctlQuickComparison.DecodeString(966056843, null, 5), 133, 'ì');
					return false;
				}
				// The index must be 0 to 3 and the list must hold at least four strategies; for
				// example, index 2 with only three working strategies returns false.
				if (strategy == null || m_currentStrategyIndex < 0 || m_currentStrategyIndex >= 4 || m_workingStrategies == null || m_workingStrategies.Count < 4)
				{
					return false;
				}
				List<Trade> allNonFinalizedTrades = m_workingStrategies[m_currentStrategyIndex].GetAllNonFinalizedTrades(false);
				if (allNonFinalizedTrades == null)
				{
					return false;
				}
				// Every working strategy is suspended and real-time data is stopped on the chain
				// and any detached chain before trades are added.
				SuspendStrategies();
				foreach (Trade trade in allNonFinalizedTrades)
				{
					if (trade == null)
					{
						continue;
					}
					Security tradeSecurity = ctlWhatIfPlanner.GetTradeSecurity<Trade>(trade, 'ɀ', 'Ȉ');
					if (tradeSecurity == null)
					{
						continue;
					}
					if (OptionChainGrid.WhatIfPlannerForm.SymbolsMatch<SymbolSelection, SymbolSelection>(frmQuickComparison.GetSymbol<Security>(tradeSecurity, 'ȝ', 581), null, 331, 361))
					{
						continue;
					}
					Security security = null;
					Option option = tradeSecurity as Option;
					// Only options get an underlying; other securities leave it null and take the
					// lookup by name below.
					Security underlying = (option != null) ? OptionChainGrid.WhatIfPlannerForm.GetUnderlying<Option>(option, 425, 493) : null;
					// When the underlying's symbol differs, a new option with the same trading
					// class, series, strike and expiry is added to the strategy and gets the
					// source option's bid, reference bid and security value.
					if (underlying != null && OptionChainGrid.OptionChainGridControl.SymbolSelectionsDiffer<SymbolSelection, SymbolSelection>(frmQuickComparison.GetSymbol<Security>(underlying, 'Æ', 158), null, '/', 57))
					{
						Option newOption = OptionChainGrid.PropertyGridCell.AddOptionToChain<string, StrategyContext, string>(
							strategy,
							FrmExtendedChain.GetSymbolIdentifier<SymbolSelection>(frmQuickComparison.GetSymbol<Security>(underlying, '$', 124), 256, 'Ō'),
							frmQuickComparison.GetSymbol<Security>(option, 'Ɍ', 532)?.TradingClass,
							frmQuickComparison.GetOptionSeries<Option>(option, 236, '±'),
							ctlWhatIfPlanner.GetOptionStrike<Option>(option, 943, 934),
							IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExpiryDate<Security>(option, 'Ã', '×'),
							true,
							false,
							'ʻ',
							719);
						OptionChainGrid.WhatIfPlannerForm.SetBid<Security>(newOption, WhatIfSettings.GetBid<Security>(option, 472, 409), 830, '͠');
						WhatIfSettings.SetReferenceBid<Security>(newOption, WhatIfSettings.GetBid<Security>(option, 635, 571), '˕', 684);
						frmQuickComparison.SetSecurityValue<Security>(newOption, ctlQuickComparison.GetSecurityValue<Security>(option, 470, 395), 531, 624);
						security = newOption;
					}
					else
					{
						// Otherwise the security is looked up in the strategy by the trade
						// security's symbol identifier.
						security = FrmExtendedChain.FindSecurityByName<string, StrategyContext>(strategy, FrmExtendedChain.GetSymbolIdentifier<SymbolSelection>(frmQuickComparison.GetSymbol<Security>(tradeSecurity, 'ϴ', 940), 292, 'Ũ'), 301, 359);
					}
					// Trades whose security cannot be found or created are skipped without failing
					// the whole call.
					if (security == null)
					{
						continue;
					}
					// The limit price stays 0 except for LAST, BID and ASK; a BID type with a bid
					// of 1.25 yields a Custom order at 1.25, while Mark, MEDIAN (SPLIT) and
					// THEORETICAL carry only the type, and any unlisted type stays MARKET.
					double limitPrice = 0d;
					TradeLimitPrice priceType = TradeLimitPrice.MARKET;
					switch (security.ProfitLossPriceType)
					{
					case ProfitLossPrice.LAST:
						priceType = TradeLimitPrice.Custom;
						limitPrice = security.Last;
						break;
					case ProfitLossPrice.BID:
						priceType = TradeLimitPrice.Custom;
						limitPrice = security.Bid;
						break;
					case ProfitLossPrice.ASK:
						priceType = TradeLimitPrice.Custom;
						limitPrice = security.Ask;
						break;
					case ProfitLossPrice.Mark:
						priceType = TradeLimitPrice.Mark;
						break;
					case ProfitLossPrice.MEDIAN:
						priceType = TradeLimitPrice.SPLIT;
						break;
					case ProfitLossPrice.THEORETICAL:
						priceType = TradeLimitPrice.Theoretical;
						break;
					case ProfitLossPrice.MARKET:
						priceType = TradeLimitPrice.MARKET;
						break;
					}
					// The new trade keeps the original requested quantity and is added as an order
					// to establish.
					security.AddTrade(trade.RequestQuantity, priceType, limitPrice, OrderSource.ToEstablish);
				}
				// Re-applying the current index refreshes the selection, and m_needReload marks
				// the working strategies as needing a reload.
				SetCurrentStrategyIndex(CurrentStrategyIndex);
				m_needReload = true;
				return true;
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
				return false;
			}
			finally
			{
				// Uses & rather than &&, so both operands are evaluated; the lock is released only
				// if it was taken.
				if (m_locker != null & lockTaken)
				{
					Monitor.Exit(m_locker);
				}
				PopDebug();
			}
		}

		/// <summary>
		/// Does nothing when there is no payoff control.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual void ClearExpiryDateForSelectedStrategy()
		{
			ctlComparisonPayoff obj = payoff;
			if (obj != null)
			{
				FrmExtendedChain.ClearExpiryDate<ctlComparisonPayoff>(obj, m_currentStrategyIndex, 829, 773);
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual void ClearExpiryDatesAllStrategies()
		{
			ctlComparisonPayoff obj = payoff;
			if (obj != null)
			{
				ctlWhatIfPlanner.ResetPayoffChart<ctlComparisonPayoff>(obj, 'ǚ', 'Ʈ');
			}
		}

		/// <summary>
		/// The selected strategy's expiry date is cleared even when the working strategy turns out
		/// to be null or disposed.
		/// </summary>
		public virtual void ClearSelectedStrategy()
		{
			ClearExpiryDateForSelectedStrategy();
			StrategyContext currentWorkingStrategy = CurrentWorkingStrategy;
			if (currentWorkingStrategy == null || IxroLio.Chain.Resources.ctlWhatIfPlanner.IsContextDisposed<StrategyContext>(currentWorkingStrategy, 273, 296))
			{
				return;
			}
			IxroLio.Chain.Properties.Resources.ClearWhatIfTrades<StrategyContext>(currentWorkingStrategy, '¼', 179);
			// Options left without trades after the what-if trades are cleared are removed.
			currentWorkingStrategy.RemoveUnusedOptions();
			m_fullRedrawRequired = true;
		}

		/// <summary>
		/// Returns early without setting m_fullRedrawRequired when the list is null; otherwise the
		/// flag is set even if every entry was skipped.
		/// </summary>
		public virtual void ClearAllStrategies()
		{
			ClearExpiryDatesAllStrategies();
			if (m_workingStrategies == null)
			{
				return;
			}
			foreach (StrategyContext workingStrategy in m_workingStrategies)
			{
				if (workingStrategy == null || IxroLio.Chain.Resources.ctlWhatIfPlanner.IsContextDisposed<StrategyContext>(workingStrategy, 269, 308))
				{
					continue;
				}
				IxroLio.Chain.Properties.Resources.ClearWhatIfTrades<StrategyContext>(workingStrategy, 'ʞ', 657);
				CtlSimpleChain.TryRemoveUnusedOptions<StrategyContext>(workingStrategy, 723, 'ʡ');
			}
			m_fullRedrawRequired = true;
		}

		/// <summary>
		/// When m_workingStrategies is null it returns before stopping real-time data; the finally
		/// block still pops the debug entry.
		/// </summary>
		public void SuspendStrategies()
		{
			try
			{
				PushDebug(ctlQuickComparison.DecodeString(966056794, null, 3));
				if (m_workingStrategies == null)
				{
					return;
				}
				foreach (StrategyContext workingStrategy in m_workingStrategies)
				{
					if (workingStrategy != null)
					{
						ChainHelpers.SetSuspended<StrategyContext>(workingStrategy, true, 25, 114);
					}
				}
				chain.StopRealTime();
				if (m_detachedChain != null)
				{
					m_detachedChain.chain.StopRealTime();
				}
			}
			finally
			{
				PopDebug();
			}
		}

		/// <summary>
		/// A new task object is built with IsSaving false; with no strategy it returns before any
		/// task starts.
		/// </summary>
		protected virtual void INT_ReloadWorkingStrategies()
		{
			ComparisonSaveTask saveTask = new ComparisonSaveTask();
			saveTask.Owner = this;
			saveTask.IsSaving = false;
			try
			{
				ComparisonSaveState saveState = new ComparisonSaveState();
				saveState.TaskState = saveTask;
				PushDebug(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287121, null, 5));
				if (strategy == null)
				{
					return;
				}
				// Each reload run gets its own locker object, separate from m_locker.
				saveState.Locker = new object();
				// SaveComparisonBody runs through RunTask, and SaveComparisonTask runs as its
				// continuation once that task ends.
				frmQuickComparison.RunTask<Action>(new Action(saveState.SaveComparisonBody), 347, 295).ContinueWith(new Action<Task>(saveState.TaskState.SaveComparisonTask));
			}
			finally
			{
				PopDebug();
			}
		}

		/// <summary>
		/// If the lock is not taken, it logs and returns before the try block, so the cursor, wait
		/// panel and m_autoSize are left unchanged.
		/// </summary>
		protected virtual void AfterReloadWorkingStrategies()
		{
			bool lockTaken = false;
			if (m_locker != null)
			{
				ctlWhatIfPlanner.TryLockObjectRef<object>(m_locker, ref lockTaken, 679, 644);
			}
			if (!lockTaken)
			{
				IxroLio.Chain.Resources.Images.LogError<object, Logger>(ChainHelpers.GetDefaultLogger(889, 830), CtlSimpleChain.ReadResourceString(null, 5, 193703016), 36, 'M');
				return;
			}
			try
			{
				if (IsDisposed)
				{
					return;
				}
				// Rows are rebuilt before the strategies are handed to the payoff and the
				// comparison form.
				CreateStrategiesRows();
				WhatIfSettings.SetPayoffStrategy<StrategyContext, AbstractPartControl>(payoff, strategy, 733, 'ʹ');
				payoff.WorkingStrategies = m_workingStrategies;
				if (comparisonForm != null)
				{
					comparisonForm.WorkingStrategies = m_workingStrategies;
				}
				// Setting the property to the stored index applies the current selection to the
				// rebuilt rows.
				CurrentStrategyIndex = m_currentStrategyIndex;
				m_needReload = false;
				// m_autoSuspend is cleared before SuspendStrategies runs, so an automatic suspend
				// happens only once per request.
				if (m_autoSuspend)
				{
					m_autoSuspend = false;
					SuspendStrategies();
				}
			}
			catch (Exception ex)
			{
				IxroLio.Chain.Resources.ctlComparison.LogError<Logger, Exception>(ChainHelpers.GetDefaultLogger(467, 404), ex, 774, '̞');
			}
			finally
			{
				if (m_locker != null & lockTaken)
				{
					Monitor.Exit(m_locker);
				}
				// Runs on success, on a logged exception and on the disposed early return.
				this.Cursor = Cursors.Default;
				panelEx1.BringToFront();
				pnlWait.Visible = false;
				m_autoSize = true;
			}
		}
	}
}
