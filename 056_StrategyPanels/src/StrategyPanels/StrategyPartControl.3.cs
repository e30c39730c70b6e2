/*
 * Hosts a strategy part control that sizes its panels, forwards events from child controls through
 * stored handlers, writes chain filter choices into the strategy's chain settings, and adds
 * options and option trades to the current strategy. Most members return early when there is no
 * strategy, no chain settings or no chain control, so calls made before these are set do nothing.
 * Chain views are refreshed from the selected underlying, both when a new underlying is set and
 * when a refresh is requested.
 */
namespace StrategyPanels
{
	internal sealed partial class StrategyPartControl : IxroLio.UI.AbstractPartControl
	{
		protected override void INT_AutoSize()
		{
			int num = default(int);
			System.Drawing.Size clientSize = default(System.Drawing.Size);
			int num2 = default(int);
			// Automatic sizing is switched off first, and the whole resize runs between
			// SuspendLayout and ResumeLayout so the panels are laid out once, at the end.
			base.m_autoSize = false;
			base.SuspendLayout();
			if (this.eventSlots.IsCollapsed)
			{
				num = this.PropertiesPanel.GetIdealWidth();
				this.PropertiesPanel.Width = num;
				// The center panel is sized from the top panel's width before that width changes
				// below, so it follows the previous layout.
				num = (int)System.Math.Round((this.eventSlots.TopPanel.Width - this.eventSlots.TopSplitter.Width) * 0.5);
				this.eventSlots.CenterPanel.Width = num;
				clientSize = base.ClientSize;
				// Half of the client width minus the splitter, for example (800 - 4) * 0.5 = 398;
				// Math.Round rounds a .5 result to the even integer.
				num2 = (int)System.Math.Round((clientSize.Width - this.eventSlots.BottomSplitter.Width) * 0.5);
				this.eventSlots.TopPanel.Width = num2;
			}
			else
			{
				num = (int)System.Math.Round((this.eventSlots.TopPanel.Width - this.eventSlots.TopSplitter.Width) * 0.5);
				this.eventSlots.CenterPanel.Width = num;
				num2 = this.PropertiesPanel.GetIdealHeight();
				this.PropertiesPanel.Height = num2;
				clientSize = base.ClientSize;
				// Height left after the properties panel and splitter, split by splitRatio; for
				// example (600 - 100 - 4) * 0.5 = 248.
				num2 = (int)System.Math.Round((clientSize.Height - num2 - this.eventSlots.BottomSplitter.Height) * this.splitRatio);
				this.eventSlots.TopPanel.Height = num2;
			}
			base.ResumeLayout();
		}

		public void RefreshBasket()
		{
			object e = default(object);
			// Skips the redraw once the control is being torn down or has no strategy.
			if (IsDisposed || Disposing || strategy == null)
			{
				return;
			}
			try
			{
				IxroLio.Strategy.Controls.Views.ctlTrades.RedrawPart<IxroLio.UI.AbstractPartControl>(Basket, 430, 407);
			}
			catch (System.Exception ex)
			{
				// Errors from the redraw are logged and not rethrown, so a failed basket redraw
				// does not reach the caller.
				e = ex;
				zalneBex.Logger.Iceberg.Error(e as System.Exception);
			}
		}

		public void SetUnderlying(galdaLio.Underlyings.Underlying underlying)
		{
			object current = default(object);
			if (eventSlots.ExpandHandler != null)
			{
				// BeginInvoke queues AttachFilterHandlers on the UI thread, so it runs after this
				// method returns, not before the steps below.
				BeginInvoke(new System.Windows.Forms.MethodInvoker(AttachFilterHandlers));
			}
			current = StrategyData.GetSelectedUnderlying();
			// The chain views are refreshed only when the selected value is not an underlying or
			// is the same reference as the one passed in.
			if (!(current is galdaLio.Underlyings.Underlying) || current == underlying)
			{
				if (ChainControl != null)
				{
					TradesPanel.ApplyChainData<IxroLio.Chain.Controls.ctlChain, galdaLio.Underlyings.Underlying, DataFeed.OptionChain>(ChainControl, underlying, IxroLio.Strategy.Controls.Views.ctlPayoff.GetOptionChain<galdaLio.Underlyings.Underlying>(underlying, 'Ȫ', 618), true, 132, '¸');
				}
				if (SimpleChainControl != null)
				{
					SimpleChainControl.FullRedraw();
				}
			}
			if (IsReady)
			{
				// IsReady is cleared before loading positions, so a later call does not reload
				// until the flag is set again.
				IsReady = false;
				LoadOpenPositions(false, null);
			}
		}

		public galdaLio.Options.Option AddOption(galdaLio.Underlyings.Underlying underlying, string symbol, DataFeed.OptionSeries series, double strike, System.DateTime expiry)
		{
			galdaLio.Security s = default(galdaLio.Security);
			if (strategy == null)
			{
				return null;
			}
			if (underlying == null)
			{
				return null;
			}
			// No option is added when the underlying has no symbol selection.
			if (StrategySettingsPanel2.GetSymbolSelection<galdaLio.Security>(underlying, 341, 'Ĺ') == null)
			{
				return null;
			}
			s = strategy.AddOption(IxroLio.Strategy.Controls.Basket.ctlBasket.GetSelectionSymbol<DataFeed.SymbolSelection>(StrategySettingsPanel2.GetSymbolSelection<galdaLio.Security>(underlying, 256, 'Ŭ'), 70, 'w'), symbol, series, strike, expiry, true, false);
			// The explicit cast throws if the strategy returns a security that is not an option; a
			// null result passes through as null.
			return (galdaLio.Options.Option)s;
		}

		public System.Collections.Generic.List<galdaLio.Trades.Trade> AddOptionTrade(galdaLio.Options.Option option, double quantity)
		{
			double amount = default(double);
			double s = default(double);
			DataFeed.TradeLimitPrice tradelimitPrice = default(DataFeed.TradeLimitPrice);
			DataFeed.ProfitLossPrice profitlossPrice = default(DataFeed.ProfitLossPrice);
			if (option == null)
			{
				return null;
			}
			if (GetTrades<galdaLio.Security>(option, '̨', 882) == null)
			{
				return null;
			}
			if (strategy == null)
			{
				return null;
			}
			CollectionHelper.UpdateTrades<galdaLio.Trades.TradeList>(GetTrades<galdaLio.Security>(option, 'ʑ', 715), 659, 'ʰ');
			// The trade size is the target quantity minus the current average position, so the
			// trade moves the position to the target; for example a target of 5 with a position of
			// 3 gives a trade of 2.
			amount = quantity - ComputeAveragePosition<galdaLio.Trades.TradeList>(GetTrades<galdaLio.Security>(option, '\u001D', 71), 718, 667);
			// A change smaller than double.Epsilon counts as no trade and always returns null.
			if (System.Math.Abs(amount) < double.Epsilon)
			{
				if (IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.IsExpired<galdaLio.Options.Option>(option, 383, 351))
				{
					return null;
				}
				// A recalculation is requested only for an option that is not expired and has no
				// open or closed trades.
				if (UnderlyingSelector.GetTradeCount<galdaLio.Trades.TradeList>(GetTrades<galdaLio.Security>(option, '˶', 684), 718, 754) + IxroLio.Strategy.Resources.ctlStrategyLegs.GetClosedTradeCount<galdaLio.Trades.TradeList>(GetTrades<galdaLio.Security>(option, 'Φ', 1020), 467, 401) < 1)
				{
					StrategyHelpers.RequestRecalc<galdaLio.Strategies.StrategyContext>(strategy, true, 'ű', 338);
				}
				return null;
			}
			s = 0d;
			// Defaults to a market order with price 0, which also applies to any price kind the
			// switch does not list.
			tradelimitPrice = DataFeed.TradeLimitPrice.MARKET;
			profitlossPrice = IxroLio.Strategy.Controls.Equity.ctlEquityChart.GetProfitLossPrice<galdaLio.Security>(option, 'Ǥ', 411);
			switch (profitlossPrice)
			{
			// Bid, ask and last become limit orders at that quote; mid, haircut midpoint and
			// theoretical pass their own order type with price 0.
			case DataFeed.ProfitLossPrice.BID:
				tradelimitPrice = DataFeed.TradeLimitPrice.LIMIT_PRICE;
				s = option.Bid;
				break;
			case DataFeed.ProfitLossPrice.ASK:
				tradelimitPrice = DataFeed.TradeLimitPrice.LIMIT_PRICE;
				s = option.Ask;
				break;
			case DataFeed.ProfitLossPrice.Last:
				tradelimitPrice = DataFeed.TradeLimitPrice.LIMIT_PRICE;
				s = option.Last;
				break;
			case DataFeed.ProfitLossPrice.Mid:
				tradelimitPrice = DataFeed.TradeLimitPrice.Mid;
				break;
			case DataFeed.ProfitLossPrice.HaircutedMidpoint:
				tradelimitPrice = DataFeed.TradeLimitPrice.HaircutedMidpoint;
				break;
			case DataFeed.ProfitLossPrice.Theoretical:
				tradelimitPrice = DataFeed.TradeLimitPrice.Theoretical;
				break;
			case DataFeed.ProfitLossPrice.Other:
				tradelimitPrice = DataFeed.TradeLimitPrice.MARKET;
				break;
			}
			System.Collections.Generic.List<galdaLio.Trades.Trade> result = option.AddTrade(amount, tradelimitPrice, s, galdaLio.Trades.OrderSource.MANUAL);
			// Setting ImmediateRecalc after the trade is added marks the strategy to recalculate.
			strategy.ImmediateRecalc = true;
			return result;
		}

		private void SetCustomExpiries(object sender, System.Collections.Generic.List<DataFeed.OptionChainTradingClassExpirySelection> expiries)
		{
			if (strategy == null)
			{
				return;
			}
			// The chain settings are fetched twice, once to test for null and once to assign; the
			// same pattern holds in the three setters below.
			if (IxroLio.Strategy.Controls.Views.ctlPayoff.GetChainSettings<galdaLio.Strategies.StrategyContext>(strategy, 'ǅ', 'ǆ') == null)
			{
				return;
			}
			IxroLio.Strategy.Controls.Views.ctlPayoff.GetChainSettings<galdaLio.Strategies.StrategyContext>(strategy, 'ǭ', 'Ǯ').CustomExpiries = expiries;
		}

		private void SetCustomStrikes(object sender, System.Collections.Generic.List<double> strikes)
		{
			if (strategy == null)
			{
				return;
			}
			if (IxroLio.Strategy.Controls.Views.ctlPayoff.GetChainSettings<galdaLio.Strategies.StrategyContext>(strategy, 'Ǻ', 'ǹ') == null)
			{
				return;
			}
			IxroLio.Strategy.Controls.Views.ctlPayoff.GetChainSettings<galdaLio.Strategies.StrategyContext>(strategy, '̤', '̧').CustomStrikes = strikes;
		}

		private void SetNumExpiries(object sender, int count)
		{
			if (strategy == null)
			{
				return;
			}
			if (IxroLio.Strategy.Controls.Views.ctlPayoff.GetChainSettings<galdaLio.Strategies.StrategyContext>(strategy, '´', '·') == null)
			{
				return;
			}
			IxroLio.Strategy.Controls.Views.ctlPayoff.GetChainSettings<galdaLio.Strategies.StrategyContext>(strategy, 'ɀ', 'Ƀ').NumExpiries = count;
		}

		private void SetNumStrikes(object sender, int count)
		{
			if (strategy == null)
			{
				return;
			}
			if (IxroLio.Strategy.Controls.Views.ctlPayoff.GetChainSettings<galdaLio.Strategies.StrategyContext>(strategy, 'ϵ', '϶') == null)
			{
				return;
			}
			IxroLio.Strategy.Controls.Views.ctlPayoff.GetChainSettings<galdaLio.Strategies.StrategyContext>(strategy, 'Ǡ', 'ǣ').NumStrikes = count;
		}

		private void NotifyFilterChanged(object sender, bool changed)
		{
			// Only a real change is forwarded, and the event is raised with this control as sender
			// and empty arguments.
			if (!changed)
			{
				return;
			}
			// Copying the handler to a local means an unsubscribe between the null test and the
			// call cannot cause a null call.
			System.EventHandler eventHandler = eventSlots.ExpandHandler;
			if (eventHandler != null)
			{
				eventHandler(this, System.EventArgs.Empty);
			}
		}

		private void RaisePriceChanged(object sender, System.EventArgs e)
		{
			// Passes the original sender and arguments on, unlike NotifyFilterChanged and
			// RaiseLayoutChanged.
			System.EventHandler eventHandler = priceChangedHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		private void RaiseSettingsChanged(object sender, System.EventArgs e)
		{
			// Forwards through ResizeHandler.
			System.EventHandler handler = eventSlots.ResizeHandler;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		private void RaiseFiltersChanged(object sender, System.EventArgs e)
		{
			// Forwards through DockHandler.
			System.EventHandler eventHandler = eventSlots.DockHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		private void RefreshChain(object sender, System.EventArgs e)
		{
			galdaLio.Security underlying = default(galdaLio.Security);
			underlying = StrategyData.GetSelectedUnderlying();
			// Unlike SetUnderlying, nothing is refreshed unless the selected value is an
			// underlying.
			if (!(underlying is galdaLio.Underlyings.Underlying))
			{
				return;
			}
			if (ChainControl != null)
			{
				TradesPanel.ApplyChainData<IxroLio.Chain.Controls.ctlChain, galdaLio.Underlyings.Underlying, DataFeed.OptionChain>(ChainControl, underlying as galdaLio.Underlyings.Underlying, IxroLio.Strategy.Controls.Views.ctlPayoff.GetOptionChain<galdaLio.Underlyings.Underlying>(underlying as galdaLio.Underlyings.Underlying, 'ț', 603), true, 710, '˺');
			}
			SimpleChainControl?.FullRedraw();
		}

		private void RaiseLayoutChanged(object sender, System.EventArgs e)
		{
			// Forwards through CollapseHandler with this control as sender and empty arguments.
			System.EventHandler eventHandler = eventSlots.CollapseHandler;
			if (eventHandler != null)
			{
				eventHandler(this, System.EventArgs.Empty);
			}
		}

		private void RaiseOptionsEvaluator(object sender, elbeRen.OptionCalc calc, int index, int count)
		{
			// Forwards the calculator with its index and count, replacing the sender with this
			// control; nothing happens when no factory is set.
			optionsEvaluatorFactory?.Invoke(this, calc, index, count);
		}

		private void RaiseRedrawRequested(object sender, System.EventArgs e)
		{
			// Forwards through LayoutHandler with the original sender.
			System.EventHandler eventHandler = eventSlots.LayoutHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		private void ImportPositions(object sender, System.EventArgs e)
		{
			// Imports positions into this control.
			IxroLio.Strategy.Classes.ImportPosition.ImportInto<IxroLio.UI.AbstractPartControl>(this, true, 474, 502);
		}

		public galdaLio.Underlyings.Underlying GetUnderlying()
		{
			return StrategyData.GetSelectedUnderlying();
		}

		public void UpdateChain(int count)
		{
			// Without a chain control, UpdateChain, UpdateChainView and RedrawChain all do
			// nothing.
			if (ChainControl == null)
			{
				return;
			}
			ChainControl.NumExpiries = count;
		}

		public void UpdateChainView(int count)
		{
			if (ChainControl == null)
			{
				return;
			}
			IxroLio.Strategy.Resources.ctlTrades_it.SetNumStrikes<IxroLio.Chain.Controls.ctlChain>(ChainControl, count, 1022, 'η');
		}

		public void RedrawChain()
		{
			if (ChainControl != null)
			{
				IxroLio.Strategy.Resources.ctlTrades_it.Redraw<IxroLio.Chain.Controls.ctlChain>(ChainControl, 64, 31);
			}
		}
	}
}
