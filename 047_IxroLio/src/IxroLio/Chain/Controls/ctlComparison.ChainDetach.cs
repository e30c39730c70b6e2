/*
 * Opens the comparison chain in its own window, or brings the open one forward, and copies this
 * control's chain settings and working strategy into it. It also relays the detached chain's
 * layout and filter events to the handlers in chainResources and turns prices typed into a chain
 * into strategy updates. The single detached form is kept in m_detachedChain and cleared when it
 * closes, so the next DetachChain call builds a new one. Calls from a non-GUI thread are
 * marshalled through a capture object.
 */
using elbeRen;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using System;
using System.Threading;
using System.Windows.Forms;
using zalneBex;

namespace IxroLio.Chain.Controls
{
	public partial class ctlComparison : IxroLio.UI.AbstractPartControl
	{
		/// <summary>
		/// Returns the detached form, or null when this control is disposed or being disposed;
		/// PopDebug runs on every exit path.
		/// </summary>
		public virtual Forms.FrmExtendedChain DetachChain()
		{
			Forms.FrmExtendedChain ret = null;

			// Carries the result out of the marshalled call, because the delegate passed to Invoke
			// returns nothing.
			DetachChainCapture ses = new DetachChainCapture
			{
				Owner = this
			};
			try
			{
				PushDebug();

				if (IsDisposed || Disposing)
					return null;

				// Invoke blocks until CaptureDetachedChain has run on the GUI thread, so
				// DetachedChain2 can be read right after it; clearing it first stops an earlier
				// result from being returned.
				if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
				{
					ses.DetachedChain2 = null;
					Invoke((MethodInvoker)ses.CaptureDetachedChain);
					ret = ses.DetachedChain2;
				}
				else if (m_detachedChain != null)
				{
					m_detachedChain.BringToFront();
					m_detachedChain.Focus();

					ret = m_detachedChain;
				}
				else
				{
					// Every handler is attached before Show, so the new window reports adds,
					// quantities, colours and market requests to this control from the start.
					m_detachedChain = new IxroLio.Chain.Forms.FrmExtendedChain();
					m_detachedChain.FormClosed += OnDetachedChainFormClosed;

					m_detachedChain.chain.OnAddOption += Chain_OnAddOption;
					m_detachedChain.chain.OnSetOptionQuantity += Chain_OnSetOptionQuantity;

					m_detachedChain.chain.DefaultLayout = ctlChain.ChainInitialLayout.COMPARISON;
					m_detachedChain.chain.ControlMode = ctlChain.ChainControlMode.Comparison;

					m_detachedChain.chain.OnLegColorChanged += Chain_OnLegColorChanged;
					m_detachedChain.chain.OnFinalizeRealMarketRequest += new EventHandler(Chain_OnFinalizeRealMarketRequest);

					m_detachedChain.chain.BookAvailable = false;

					// initialize this new instance like this one!
					m_detachedChain.chain.NumExpiries = chain.NumExpiries;
					m_detachedChain.chain.NumStrikesFromATM = chain.NumStrikesFromATM;
					m_detachedChain.chain.SelectedExpiry = chain.SelectedExpiry;

					// copy custom filter expiries and strikes
					m_detachedChain.chain.SetCustomFilterExpiries(chain.GetCustomFilterExpiries());
					m_detachedChain.chain.SetCustomFilterStrikes(chain.GetCustomFilterStrikes());

					// This overrides the COMPARISON default set above and is the value in place
					// when SetLayout applies this chain's current layout.
					m_detachedChain.chain.DefaultLayout = ctlChain.ChainInitialLayout.EXTENDED_COMPARISON;

					m_detachedChain.chain.OnFiltersChanged += new EventHandler(Chain_OnFiltersChanged);
					m_detachedChain.chain.OnLayoutChanged += new EventHandler(OnLayoutChangedRelay);
					m_detachedChain.chain.SetLayout(chain.GetCurrentChainLayout(), true);

					// Without a working strategy the detached chain keeps its default edit state
					// and gets no strategy or colours.
					StrategyContext working = CurrentWorkingStrategy;
					if (working != null)
					{
						m_detachedChain.chain.CanEdit = true;
						m_detachedChain.chain.StrikeColors = CurrentStrategyColors;
						m_detachedChain.chain.Strategy = working;
					}

					m_detachedChain.Show();

					// Fired after Show, so subscribers get a form that is already visible.
					FireOnChainDetach(m_detachedChain);

					ret = m_detachedChain;
				}
			}
			finally
			{
				PopDebug();
			}

			return ret;
		}

		private void OnLayoutChangedRelay(object c, EventArgs e)
		{
			try
			{
				PushDebug();
				chainResources.CollapseHandler?.Invoke(c, e);
			}
			finally
			{
				PopDebug();
			}
		}

		protected virtual void Chain_OnFiltersChanged(object sender, EventArgs e)
		{
			try
			{
				PushDebug();
				chainResources.ExpandHandler?.Invoke(sender, e);
			}
			finally
			{
				PopDebug();
			}
		}

		protected void OnDetachedChainFormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				PushDebug();
				// Raised with the closing form before the field is cleared; clearing it makes the
				// next DetachChain create a fresh window instead of reusing a closed one.
				LayoutChangedHandler?.Invoke(m_detachedChain, EventArgs.Empty);

				m_detachedChain = null;
			}
			finally
			{
				PopDebug();
			}
		}

		protected void Chain_OnSetOptionPrice(object sender, OnOptionChainSetOptionPriceEventArgs e)
		{
			try
			{
				if (e == null)
					return;

				// Stays false on every early return, so an invalid price or missing option is left
				// to other handlers.
				e.Handled = false;

				Option father = e.Option;
				if (father == null)
					return;

				if (!calneVo.Extensions.IsValidPrice(e.Price))
					return;

				// Uses an empty root when no main underlying or symbol is set.
				string root = strategy?.UserDefinedMainUnderlying?.Symbol?.Identifier ?? string.Empty;

				ChainColumns column = e.Column;
				if (column == ChainColumns.ASK || column == ChainColumns.BID ||
					column == ChainColumns.ASK1 || column == ChainColumns.BID1)
				{
					// A zero price clears that option in the main and each working strategy, skips
					// recalculation and leaves Handled false.
					if (e.Price < double.Epsilon)
					{
						strategy?.FireOnOptionSetZero(root, father.Series, father.Strike, father.ExpiryDate, father.Symbol?.TradingClass);
						foreach (StrategyContext working in m_workingStrategies)
						{
							working?.FireOnOptionSetZero(root, father.Series, father.Strike, father.ExpiryDate, father.Symbol?.TradingClass);
						}
						return;
					}

					Nullable<double> ask = null;
					Nullable<double> bid = null;

					// Only one side is set. For example, BID1 at 1.25 gives ask null and bid 1.25.
					if (column == ChainColumns.ASK || column == ChainColumns.ASK1)
						ask = e.Price;
					else
						bid = e.Price;

					// Forward the pricing to our proxied strategies
					strategy?.FireOnOptionSetPrices(root, father.Series, father.Strike, father.ExpiryDate, father.Symbol?.TradingClass, ask, bid, null);

					foreach (StrategyContext working in m_workingStrategies)
					{
						working?.FireOnOptionSetPrices(root, father.Series, father.Strike, father.ExpiryDate, father.Symbol?.TradingClass, ask, bid, null);
					}

					// Recalculation starts once, after all strategies have the new price.
					StartRecalculateStrategies();
					e.Handled = true;
				}
				else if (column == ChainColumns.VOLATILITY || column == ChainColumns.VOLATILITY1)
				{
					// A zero entry removes the theoretical volatility offset and counts as
					// handled.
					if (e.Price < double.Epsilon)
					{
						strategy?.ClearOptionVolatilityTheoreticalOffset(root, father.Series, father.Strike, father.ExpiryDate, father.TradingClass);
						foreach (StrategyContext working in m_workingStrategies)
						{
							working?.ClearOptionVolatilityTheoreticalOffset(root, father.Series, father.Strike, father.ExpiryDate, father.TradingClass);
						}
						e.Handled = true;
						return;
					}

					double minVolatility = double.NaN;
					double maxVolatility = double.NaN;
					double historicalVolatility = double.NaN;
					double volatility = 0d;

					Underlying underlying = strategy?.UserDefinedMainUnderlying;
					// The search is bounded around historical volatility, for example 0.20 gives
					// 0.066 to 0.60. Otherwise the bounds come from the option's own volatility
					// and the historical value stays NaN.
					if (underlying != null && calneVo.Extensions.IsValidPrice(underlying.HistoricalVolatility))
					{
						historicalVolatility = underlying.HistoricalVolatility;
						maxVolatility = historicalVolatility * 3d;
						minVolatility = historicalVolatility * 0.33;
					}
					else
					{
						minVolatility = father.Volatility * 0.33;
						maxVolatility = father.Volatility * 3d;
					}

					// Works on a copy that the using block disposes; if there is no copy,
					// volatility stays 0.
					using (OptionCalc calc = father.GetCalcObjectCopy())
					{
						if (calc != null)
							volatility = calc.CalculateVolatility(e.Price, false, father.PriceDecimalDigits + 1, minVolatility, maxVolatility, historicalVolatility);
					}

					OnOptionChainSetOptionVolatilityEventArgs args = new OnOptionChainSetOptionVolatilityEventArgs
					{
						Option = father,
						Volatility = volatility
					};
					// The result is routed through the volatility handler, and its Handled flag
					// becomes this event's result.
					Chain_OnSetOptionVolatility(chain, args);
					e.Handled = args.Handled;
				}
			}
			catch (Exception ex)
			{
				// Any failure is logged and reported as unhandled.
				Logger.Iceberg.Error(ex);
				if (e != null)
					e.Handled = false;
			}
		}
	}
}
