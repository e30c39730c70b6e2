/*
 * Builds the comparison control's static color tables and holds small helper classes that carry
 * state into callbacks and background work. The main save path starts in
 * ComparisonSaveState.SaveComparisonBody. It takes the owner's lock and saves the main strategy to
 * a temporary file. It then builds four working strategies from that file in parallel through
 * WorkingStrategyInitializer. Afterwards ComparisonSaveTask posts a reload message, but only when
 * the shared IsSaving flag shows the lock was taken. The other helpers dispose a held strategy,
 * recalculate strategies for an expiry, copy a downloaded option chain into the working
 * strategies, or apply a custom expiry filter.
 */
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using IxroLio.UI.Forms.Chain;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace IxroLio.Chain.Controls
{
	public partial class ctlComparison : AbstractPartControl
	{
		static ctlComparison()
		{
			ColorPalette = new Color[4]
			{
				Color.LimeGreen,
				Color.Gold,
				Color.FromArgb(255, 223, 127),
				Color.RoyalBlue
			};
			SecondaryColors = new Color[4]
			{
				Color.LightYellow,
				Color.OrangeRed,
				Color.AntiqueWhite,
				Color.IndianRed
			};
			ChartFillColors = new Color[4]
			{
				Color.LimeGreen,
				Color.Orchid,
				Color.OrangeRed,
				Color.FromArgb(255, 131, 129, 131)
			};
			AccentColors2 = new Color[4]
			{
				Color.LimeGreen,
				Color.LightBlue,
				Color.DarkRed,
				Color.Black
			};
			AccentColors = new Color[4]
			{
				Color.OrangeRed,
				Color.Black,
				Color.OrangeRed,
				Color.Black
			};
			// ColorGroups holds references to the same four arrays, not copies, so changing an
			// element of one of them also changes what ColorGroups returns.
			ColorGroups = new Color[4][]
			{
				SecondaryColors,
				ChartFillColors,
				AccentColors2,
				AccentColors
			};
		}

		private void OnDetachChainRequested(object sender, EventArgs e)
		{
			DetachChain();
		}

		private void ApplyMixedViewColumns(object sender, EventArgs e)
		{
			CtlStrategyMixedLegs mixedLegs = sender as CtlStrategyMixedLegs;
			if (mixedLegs == null || mixedLegs.Strategy == null || mixedLegs.Strategy.MixedViewColumns == null)
			{
				return;
			}
			if (m_workingStrategies == null)
			{
				return;
			}
			foreach (StrategyContext workingStrategy in m_workingStrategies)
			{
				if (workingStrategy != null && !object.ReferenceEquals(workingStrategy, mixedLegs.Strategy))
				{
					// Each target gets its own new list, so later edits to the sender's columns do
					// not carry over. The sender's strategy is skipped by reference.
					workingStrategy.MixedViewColumns = new List<Security.Properties>(mixedLegs.Strategy.MixedViewColumns);
				}
			}
		}

		private void OnClearWorkingStrategies()
		{
			ClearWorkingStrategies(false);
		}

		private void RedrawLegsPayoff()
		{
			// PostMessage queues the message and returns at once, so the redraw runs later when
			// the window handles the message, not inside this call.
			PostMessage(HWND, WM_LEGS_PAYOFF_REDRAW, IntPtr.Zero, IntPtr.Zero);
		}

		private void AutoSizeGrid()
		{
			PostMessage(HWND, WM_GRID_AUTOSIZE, IntPtr.Zero, IntPtr.Zero);
		}

		private void RedrawStrategiesGrid2()
		{
			PostMessage(HWND, WM_REDRAW_STRATEGIES_GRID, IntPtr.Zero, IntPtr.Zero);
		}

		private sealed class StrategyHolder
		{
			public StrategyContext Strategy2;

			/// <summary>
			/// Despite its name, this only disposes the held strategy, so Strategy2 must be set
			/// before it is called.
			/// </summary>
			internal void ApplyStrategyRefresh()
			{
				Strategy2.Dispose();
			}
		}

		private sealed class ComparisonSaveTask
		{
			public ctlComparison Owner;

			public bool IsSaving;

			internal void SaveComparisonTask(Task task)
			{
				try
				{
					Owner.PushDebug("");
					// IsSaving is true only if SaveComparisonBody acquired the lock. No reload
					// message is posted after a failed or skipped save, or once the control is
					// disposed.
					if (!IsSaving || Owner.IsDisposed)
					{
						return;
					}
					PostMessage(Owner.HWND, WM_AFTER_RELOAD_WORKING_STRATEGIES, IntPtr.Zero, IntPtr.Zero);
				}
				finally
				{
					Owner.PopDebug();
				}
			}
		}

		private sealed class ComparisonSaveState
		{
			public object Locker;

			public ComparisonSaveTask TaskState;

			internal void SaveComparisonBody()
			{
				WorkingStrategyInitializer initializer = null;
				bool globalHedgeEnable = false;
				ctlComparison owner = TaskState.Owner;
				try
				{
					initializer = new WorkingStrategyInitializer();
					initializer.SaveState = this;
					owner.PushDebug("");
					if (owner.m_locker != null)
					{
						// This overload sets IsSaving to true only once the lock is held. If
						// m_locker is null, the flag keeps its prior value (false by default), and
						// the body logs and returns.
						Monitor.Enter(owner.m_locker, ref TaskState.IsSaving);
					}
					if (!TaskState.IsSaving)
					{
						Logger.Main.Error("");
						return;
					}
					// Comparison mode is switched on and global hedging off before saving, so the
					// saved file carries these settings. The inner finally restores both.
					owner.strategy.IsComparison = true;
					globalHedgeEnable = owner.strategy.Settings.GlobalHedgeEnable;
					owner.strategy.Settings.GlobalHedgeEnable = false;
					initializer.FileName = string.Empty;
					try
					{
						// GetTempFileName creates an empty file. It is deleted here so SaveToFile
						// writes to a fresh path.
						initializer.FileName = Path.GetTempFileName();
						if (string.IsNullOrEmpty(initializer.FileName))
						{
							return;
						}
						if (File.Exists(initializer.FileName))
						{
							File.Delete(initializer.FileName);
						}
						owner.strategy.SaveToFile(initializer.FileName, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
						// Runs indices 0 to 3, each loading a working strategy from the same
						// temporary file, and blocks until all four finish.
						Parallel.For(0, 4, initializer.InitWorkingStrategy2);
					}
					finally
					{
						// Removes the temporary file even if saving or loading failed.
						if (!string.IsNullOrEmpty(initializer.FileName) && File.Exists(initializer.FileName))
						{
							File.Delete(initializer.FileName);
						}
						if (owner.strategy != null)
						{
							owner.strategy.IsComparison = false;
							owner.strategy.Settings.GlobalHedgeEnable = globalHedgeEnable;
						}
					}
				}
				finally
				{
					// The non-short-circuit & evaluates both sides, but Exit is reached only when
					// the lock was actually acquired.
					if (owner.m_locker != null & TaskState.IsSaving)
					{
						Monitor.Exit(owner.m_locker);
					}
					owner.PopDebug();
				}
			}
		}

		private sealed class WorkingStrategyInitializer
		{
			public string FileName;

			public ComparisonSaveState SaveState;

			internal void InitWorkingStrategy2(int index)
			{
				SaveState.TaskState.Owner.InitWorkingStrategy(FileName, index, SaveState.TaskState.Owner.m_autoSuspend, SaveState.Locker);
			}
		}

		private sealed class ComparisonStrategyHolder
		{
			public StrategyContext Strategy3;

			internal void RefreshStrategy()
			{
				Strategy3.Dispose();
			}
		}

		private sealed class RecalculationContext
		{
			public DateTime ExpiryDate;

			internal void RecalculateStrategy(StrategyContext context)
			{
				if (context != null)
				{
					// Null entries are skipped, and every strategy is calculated with the default
					// calculation mode.
					context.Calculate(ExpiryDate, default(StrategyCalculationMode));
				}
			}
		}

		private sealed class ChainDownloadContext
		{
			public ctlComparison Owner;

			public Underlying Underlying;

			internal void RefreshChainStrategies()
			{
				if (Owner.IsDisposed || Owner.Disposing)
				{
					return;
				}
				if (Owner.strategy == null)
				{
					return;
				}
				Underlying mainUnderlying = Owner.strategy.MainUnderlying;
				// Ignores downloads for an underlying that is no longer the main strategy's
				// underlying.
				if (mainUnderlying == null || !object.ReferenceEquals(mainUnderlying, Underlying))
				{
					return;
				}
				if (Underlying.OptionsChain == null)
				{
					return;
				}
				foreach (StrategyContext workingStrategy in Owner.m_workingStrategies)
				{
					if (workingStrategy == null || workingStrategy.IsDisposed)
					{
						continue;
					}
					Underlying workingUnderlying = workingStrategy.FindUnderlying(Underlying.Symbol.Identifier);
					if (workingUnderlying != null)
					{
						// Each working strategy receives its own OptionChain built from the
						// downloaded one, rather than sharing a single instance.
						workingUnderlying.SetOptionsChain(new OptionChain(Underlying.OptionsChain));
					}
				}
				Owner.chain.RedrawChainGridAfterDownloadComplete();
			}
		}

		private sealed class CustomFilterExpiriesHandler
		{
			public ctlComparison Owner;

			public FrmCustomFilterExpiries ExpiriesForm;

			internal void OnExpiriesFiltered(object sender, EventArgs e)
			{
				// A null Result skips filtering; the form is closed either way. Otherwise the
				// filter goes to the chain, the detached chain and the comparison form, and then
				// recalculation starts.
				if (ExpiriesForm.Result != null)
				{
					Owner.chain.SetCustomFilterExpiries(ExpiriesForm.Result);
					FrmExtendedChain detachedChain = Owner.m_detachedChain;
					if (detachedChain != null)
					{
						detachedChain.chain.SetCustomFilterExpiries(ExpiriesForm.Result);
					}
					if (Owner.comparisonForm != null)
					{
						Owner.comparisonForm.CustomFilterExpiries = ExpiriesForm.Result;
					}
					Owner.StartRecalculateStrategies();
				}
				ExpiriesForm.Close();
			}
		}

		private sealed partial class CustomFilterStrikesContext
		{
			public ctlComparison Owner;

			public frmCustomFilterStrikes Form;
		}
	}
}
