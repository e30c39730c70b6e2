/*
 * Handles the comparison control's custom window messages and manages its list of four
 * working-strategy slots, which m_locker guards when it is set. Each message code runs one UI
 * action on the thread that owns the window. Clearing detaches the old strategies and refills the
 * list with empty slots. Reloading shows a wait panel and hands the work to
 * INT_ReloadWorkingStrategies. Reloading the selected strategy saves the current strategy to bytes
 * and rebuilds its slot from them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Chain.Properties;

namespace IxroLio.Chain.Controls
{
	public partial class ctlComparison : AbstractPartControl
	{
		/// <summary>
		/// Codes 1025 to 1032 are in the WM_USER range, and each one calls a single action; any
		/// other message goes to the base handler.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case 1025:
					AfterReloadWorkingStrategies();
					return;
				case 1026:
					SetCurrentStrategyIndex((int)m.WParam);
					return;
				case 1027:
					legs.Refresh();
					payoff.Refresh();
					return;
				case 1028:
					grdStrategies.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.Font = Font;
					return;
				case 1029:
					OpenQuickComparison();
					return;
				case 1030:
					{
						// Set(null) returns the pending slot index and context; when it returns
						// null, no strategy change is applied.
						Tuple<int, StrategyContext> obj = m_dataChangeWorkingStrategy.Set(null);
						if (obj != null)
						{
							ChangeWorkingStrategy(obj.Item1, obj.Item2);
						}
						return;
					}
				case 1031:
					RecalculateStrategies();
					return;
				case 1032:
					RedrawStrategiesGrid();
					return;
			}
			base.WndProc(ref m);
		}

		protected virtual void ClearWorkingStrategies(bool recursive = true)
		{
			bool lockTaken = false;
			try
			{
				PushDebug("QuickComparison.ReloadWorkingStrategies");
				if (m_locker != null)
				{
					// The wait is at most 2000 ms. On a timeout with recursive set, the clear is
					// scheduled again after RECALCULATE_DELAY; otherwise only an error is logged
					// and the list stays as it was.
					Monitor.TryEnter(m_locker, 2000, ref lockTaken);
					if (!lockTaken)
					{
						if (recursive)
						{
							DelayedActionsController.Schedule(DateTime.Now.AddMilliseconds(RECALCULATE_DELAY), OnClearWorkingStrategies);
						}
						else
						{
							Logger.Iceberg.Error(CtlSimpleChain.ReadResourceString(null, 1, 193703140));
						}
						return;
					}
				}
				if (m_workingStrategies == null)
				{
					m_workingStrategies = new List<StrategyContext>();
				}
				else
				{
					// The loop runs over a copy so the live list can be emptied first. Each
					// strategy that still exists is suspended and unhooked from both calculation
					// events, so it no longer calls back into this control, and a refresh through
					// its holder is scheduled 1 ms later.
					List<StrategyContext> list = new List<StrategyContext>(m_workingStrategies);
					m_workingStrategies.Clear();
					foreach (StrategyContext strategyContext in list)
					{
						StrategyHolder holder = new StrategyHolder();
						holder.Strategy2 = strategyContext;
						if (holder.Strategy2 == null || holder.Strategy2.IsDisposed)
						{
							continue;
						}
						holder.Strategy2.Suspended = true;
						holder.Strategy2.OnFullCalculate -= Str_OnFullCalculate;
						holder.Strategy2.OnFastCalculate -= Str_OnFastCalculate;
						DelayedActionsController.Schedule(DateTime.Now.AddMilliseconds(1.0), holder.ApplyStrategyRefresh);
					}
					list.Clear();
				}
				// Leaves exactly four null slots, the count that the index checks elsewhere rely
				// on.
				int num = 0;
				while (num < 4)
				{
					m_workingStrategies.Add(null);
					num++;
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				if (m_locker != null && lockTaken)
				{
					Monitor.Exit(m_locker);
				}
				PopDebug();
			}
		}

		public virtual void ReloadWorkingStrategies()
		{
			try
			{
				PushDebug("QuickComparison.ReloadWorkingStrategies");
				lblWait.Text = Settings.Default.LoadStrategies;
				pnlWait.Visible = true;
				pnlWait.BringToFront();
				// Refresh paints at once, so the wait panel shows before the blocking load starts.
				Cursor = Cursors.WaitCursor;
				Invalidate();
				Refresh();
				try
				{
					INT_ReloadWorkingStrategies();
				}
				catch (Exception ex)
				{
					Exception ex2 = ex;
					Logger.Iceberg.Error(Settings.Default.StrategyLoadingError, ex2);
					// On failure, the panel keeps showing and its label shows the error text
					// instead.
					lblWait.Text = Settings.Default.StrategyLoadingErrorMessage + ex2.ExtendedMessage(-1);
				}
			}
			finally
			{
				PopDebug();
			}
		}

		public virtual void ReloadSelectedStrategy()
		{
			object obj = null;
			bool lockTaken = false;
			try
			{
				PushDebug("QuickComparison.ReloadWorkingStrategies");
				if (m_locker != null)
				{
					Monitor.Enter(m_locker, ref lockTaken);
					if (!lockTaken)
					{
						Logger.Iceberg.Error(CtlSimpleChain.ReadResourceString(null, 7, 193702957));
						return;
					}
				}
				// Stops when there is no current strategy or the index is outside 0 to 3.
				if (strategy == null || m_currentStrategyIndex < 0 || m_currentStrategyIndex >= 4)
				{
					return;
				}
				try
				{
					PushDebug(WhatIfSettings.DecodeString(12L, 1052198006, 4));
					obj = strategy.SaveToStream(StrategyContext.DEFAULT_SAVE_VERIFY);
				}
				finally
				{
					PopDebug();
				}
				// Goes on only if saving gave a byte list and all four slots exist.
				if (!(obj is List<byte>) || m_workingStrategies == null || m_workingStrategies.Count < 4)
				{
					return;
				}
				InitWorkingStrategy((List<byte>)obj, m_currentStrategyIndex, m_autoSuspend, null);
				try
				{
					PushDebug(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182285852, null, 7));
					StrategyContext strategyContext = m_workingStrategies[m_currentStrategyIndex];
					if (strategyContext == null)
					{
						return;
					}
					// The grid row for slot n is row n + 1, so its tag now points at the rebuilt
					// context.
					grdStrategies.PrimaryGrid.Rows[m_currentStrategyIndex + 1].Tag = strategyContext;
					if (comparisonForm != null)
					{
						comparisonForm.WorkingStrategies = m_workingStrategies;
					}
				}
				finally
				{
					PopDebug();
				}
				CurrentStrategyIndex = m_currentStrategyIndex;
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				// Releases the lock only if it was taken; this PopDebug matches the first
				// PushDebug.
				if (m_locker != null && lockTaken)
				{
					Monitor.Exit(m_locker);
				}
				PopDebug();
			}
		}
	}
}
