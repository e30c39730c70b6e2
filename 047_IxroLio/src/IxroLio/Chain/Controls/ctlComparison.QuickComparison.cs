/*
 * Handles an option-chain request to change one option's volatility and opens a single
 * quick-comparison window. A volatility change goes to the main strategy and to each working
 * strategy, and then a recalculation starts. A very low value clears the option's offset instead
 * of setting the volatility. The comparison form is kept in one field that its close handler sets
 * back to null, so only one window exists at a time.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Options;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Resources;
using IxroLio.UI;
using OptionChainGrid;
using System.Security.Principal;
using System.Runtime;

namespace IxroLio.Chain.Controls
{
	public partial class ctlComparison : AbstractPartControl
	{
		protected virtual void Chain_OnSetOptionVolatility(object sender, OnOptionChainSetOptionVolatilityEventArgs e)
		{
			try
			{
				if (e == null)
					return;

				// Start unhandled so that each early return below leaves the event unhandled: a
				// missing option, a NaN or infinite value, or a value of 1000 or more.
				e.Handled = false;

				if (e.Option == null)
					return;

				if (double.IsInfinity(e.Volatility))
					return;

				if (double.IsNaN(e.Volatility))
					return;

				// Falls back to an empty symbol when the strategy, its underlying or the selection
				// is null.
				string symbol = null;
				StrategyContext current = strategy;
				if (current != null)
				{
					Underlying underlying = Properties.Resources.GetStrategyUnderlying<StrategyContext>(current, 511, 'Ɔ');
					if (underlying != null)
					{
						SymbolSelection selection = Forms.frmQuickComparison.GetSymbolSelection<Security>(underlying, '˥', 701);
						if (selection != null)
							symbol = Forms.FrmExtendedChain.GetSymbolIdentifier<SymbolSelection>(selection, 684, 'ˡ');
					}
				}

				if (symbol == null)
					symbol = string.Empty;

				// Below 0.2 the option's offset is cleared and nothing else happens: a request of
				// 0.1 sets no volatility and starts no recalculation.
				if (e.Volatility < 0.2)
				{
					if (strategy != null)
						ctlWhatIfPlanner.ClearVolatilityOffset<StrategyContext, string, string>(strategy, symbol, e.Option.Series, e.Option.Strike, e.Option.ExpiryDate, e.Option.TradingClass, 675, 730);

					foreach (StrategyContext s in m_workingStrategies)
					{
						if (s != null)
							ctlWhatIfPlanner.ClearVolatilityOffset<StrategyContext, string, string>(s, symbol, e.Option.Series, e.Option.Strike, e.Option.ExpiryDate, e.Option.TradingClass, 369, 264);
					}

					e.Handled = true;
					return;
				}

				if (e.Volatility >= 1000)
					return;

				// The base is the theoretical quote's volatility minus the offset already applied
				// to this option.
				double vol = WhatIfSettings.GetQuoteVolatility<beeTheoreticals.TheoreticalQuotation>(ctlQuickComparison.GetTheoreticalQuote<Option>(e.Option, 713, 744), 'Ε', 940) - Forms.frmQuickComparison.GetVolatilityOffset<Option>(e.Option, 'ģ', 'Ň');

				if (vol > 0.2 && vol < 1000)
				{
					// For example, a request of 0.35 against a base of 0.30 gives an offset of
					// 0.05. When the base is outside (0.2, 1000), no offset is applied, but the
					// volatility below is still set.
					double offset = e.Volatility - vol;
					if (strategy != null)
						OptionChainGridControl.ApplyVolatilityOffset<StrategyContext, string, string>(strategy, symbol, e.Option.Series, e.Option.Strike, e.Option.ExpiryDate, e.Option.TradingClass, offset, 348, 'ĳ');

					foreach (StrategyContext s in m_workingStrategies)
					{
						if (s != null)
							OptionChainGridControl.ApplyVolatilityOffset<StrategyContext, string, string>(s, symbol, e.Option.Series, e.Option.Strike, e.Option.ExpiryDate, e.Option.TradingClass, offset, 832, '̯');
					}
				}

				if (strategy != null)
					strategy.SetOptionVolatility(symbol, e.Option.Series, e.Option.Strike, e.Option.ExpiryDate, e.Option.TradingClass, e.Volatility);

				foreach (StrategyContext s in m_workingStrategies)
				{
					if (s != null)
						s.SetOptionVolatility(symbol, e.Option.Series, e.Option.Strike, e.Option.ExpiryDate, e.Option.TradingClass, e.Volatility);
				}

				// Runs once, after every strategy has the new value.
				StartRecalculateStrategies();

				e.Handled = true;
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);

				// A failure is logged and reported as unhandled.
				if (e != null)
					e.Handled = false;
			}
		}

		public void OpenQuickComparison()
		{
			try
			{
				PushDebug(this.ToDebug());

				if (IsDisposed)
					return;

				if (CtlSimpleChain.IsControlActive<Control>(this, 976, 970))
					return;

				// Windows Forms controls must only be touched on the thread that created them, so
				// calls from other threads post a message to the window instead.
				if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
				{
					Forms.frmQuickComparison.PostMessage(HWND, WM_OPEN_QUICK_COMPARISON, IntPtr.Zero, IntPtr.Zero, 15, '\u0002');
					return;
				}

				if (comparisonForm != null)
				{
					comparisonForm.BringToFront();

					comparisonForm.Focus();
					return;
				}

				comparisonForm = new Forms.frmQuickComparison();
				comparisonForm.FormClosed += OnComparisonFormClosed;

				// The chain's filter settings are read once, when the form opens.
				comparisonForm.Strategy = strategy;
				comparisonForm.WorkingStrategies = m_workingStrategies;
				comparisonForm.NumExpiries = chain.NumExpiries;
				comparisonForm.NumStrikesFromATM = chain.NumStrikesFromATM;
				comparisonForm.CustomFilterExpiries = chain.GetCustomFilterExpiries();
				comparisonForm.CustomFilterStrikes = chain.GetCustomFilterStrikes();

				comparisonForm.Show();
			}
			finally
			{
				PopDebug();
			}
		}

		private void OnComparisonFormClosed(object sender, FormClosedEventArgs e)
		{
			// Clearing the field lets the next OpenQuickComparison call create a new form rather
			// than focus the closed one.
			comparisonForm = null;
		}

		protected void PushDebug(string text = null)
		{
		}

		protected void PopDebug()
		{
		}
	}
}
