/*
 * Routes order status notifications from a data feed into this security's trade list, and adds
 * helpers to clear, reset and copy trades and to open a depth-of-market window. An incoming order
 * passes a chain of filters: it must be a single order with a symbol, with a nonzero fill when a
 * symbol is set, optionally owned by this strategy or security, and for the same symbol and a
 * compatible account. It then either updates the trade that already has its ID or, when filled,
 * partial or created, becomes a new trade. Each accepted change calls Calculate. The shared
 * m_trades list is created lazily by SetAllTradesAsPending and is null-checked by the other trade
 * helpers.
 */
using System;

namespace galdaLio
{
    public partial class Security : System.IDisposable
    {
        #region Events

        /// <summary>
        /// Order status notification.
        /// </summary>
        protected virtual void OnOrderStatusNotification(DataFeed.IDataFeed sender, DataFeed.RealMarketOrder order)
        {
            Trades.Trade trade = null;

            try
            {
                // Only SingleRealMarketOrder instances are handled; any other RealMarketOrder type
                // casts to null and is dropped here.
                DataFeed.SingleRealMarketOrder single = order as DataFeed.SingleRealMarketOrder;

                if (single == null || single.Symbol == null)
                    return;

                // When a symbol is set, an order whose filled quantity or filled price is within
                // double.Epsilon of zero is ignored.
                if (m_symbol != null && (Math.Abs(Underlyings.UnderlyingCurrencyCross.GetFilledQuantity<DataFeed.RealMarketOrder>(single, 768, 864)) < double.Epsilon || Math.Abs(Strategies.EquityChartTemplate.GetFilledPrice<DataFeed.RealMarketOrder>(single, 639, 539)) < double.Epsilon))
                    return;

                if (m_strategy != null)
                {
                    // With ProcessOrdersOnlyFromThisStrategy set, the Tag decides ownership: a
                    // tuple whose strategy context has this strategy's ID, or a Security with this
                    // ID; any other tag, including null, rejects the order.
                    if (m_strategy.Settings != null && m_strategy.Settings.ProcessOrdersOnlyFromThisStrategy)
                    {
                        // Only if the order is send from this security
                        if (single.Tag is System.Tuple<Strategies.StrategyContext, System.Collections.Generic.List<Trades.Trade>> tt)
                        {
                            if (tt.Item1 == null)
                                return;

                            if (tt.Item1.ID != m_strategy.ID)
                                return;

                            // If an owned order still has no filled price, one is applied from
                            // GetLimitPrice using a default limit price, zero and the order's
                            // filled quantity.
                            if (Math.Abs(Strategies.EquityChartTemplate.GetFilledPrice<DataFeed.RealMarketOrder>(single, 692, 720)) < double.Epsilon)
                                Loader.WarrantPricingInputs.ApplyFilledPrice<DataFeed.RealMarketOrder>(single, GetLimitPrice(default(DataFeed.TradeLimitPrice), 0d, Underlyings.UnderlyingCurrencyCross.GetFilledQuantity<DataFeed.RealMarketOrder>(single, 7, 103)), 621, 'ɥ');
                        }
                        else if (single.Tag is Security whatIf)
                        {
                            if (whatIf.ID != ID)
                                return;
                        }
                        else return;
                    }
                }

                // For a matching symbol the trade list must exist, because FindTrade and AddTrade
                // below are called on it with no further null check.
                if (Options.FX.FXOptionFendetixBlackScholesCallCrypto.CompareSymbols(m_symbol, single.Symbol, 676, 'ʬ') == 0 && m_trades == null)
                {
                    zalneBex.Logger.Iceberg.Error("Trade list is not initialized.");
                    return;
                }

                zalneBex.Logger.Iceberg.Debug("Order status notification: " + single?.ToString());

                // Orders for a different symbol are ignored. The account check runs for the
                // matching symbol. An empty account on either side is accepted.
                if (Options.FX.FXOptionFendetixBlackScholesCallCrypto.CompareSymbols(m_symbol, single.Symbol, 214, 'Ñ') != 0)
                    return;
                else
                {
                    string orderAccount = m_datafeed.GetAccountString(single.Request.BrokerParameters);
                    string symbolAccount = m_datafeed.GetAccountString(m_symbol.BrokerOrderParameters);

                    if (orderAccount != symbolAccount && !string.IsNullOrEmpty(orderAccount) && !string.IsNullOrEmpty(symbolAccount))
                    {
                        zalneBex.Logger.Iceberg.Debug(string.Format("Order account {0} differs from security account {1}", orderAccount, symbolAccount));
                        return;
                    }
                }

                // The strategy name is stamped before the trade is looked up or created, so a
                // trade built from this order sees it.
                if (string.IsNullOrEmpty(single.StrategyName) && m_strategy != null)
                    single.StrategyName = m_strategy.Name;

                // Process the order
                trade = m_trades.FindTrade(single.ID);

                // An order whose ID already belongs to a trade is forwarded to that trade and
                // recalculated, so repeated notifications never create a second trade.
                if (trade != null)
                {
                    zalneBex.Logger.Iceberg.Debug("Order update for existing trade.");
                    trade.OnOrderStatusNotification(sender, single, null, null);
                    Calculate();
                    return;
                }

                zalneBex.Logger.Iceberg.Debug("Order update for: " + Name);

                // Unknown orders start a trade only for Filled, Partial or Created; other statuses
                // are dropped. The trade is added and Calculate runs before FireOnAddTrade, so
                // listeners see updated values.
                if (single.Status == global::DataFeed.OrderStatus.Filled || single.Status == global::DataFeed.OrderStatus.Partial || single.Status == global::DataFeed.OrderStatus.Created)
                {
                    trade = CreateTradeFromOrderStatusNotification(single);
                    m_trades.AddTrade(trade);
                    Calculate();
                    FireOnAddTrade(trade);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and not rethrown, so it does not reach the data feed
                // that raised the notification.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Create a trade from currently pending order.
        /// </summary>
        /// <param name="order">Order to attach to.</param>
        /// <returns>Trade.</returns>
        protected virtual Trades.Trade CreateTradeFromOrderStatusNotification(DataFeed.SingleRealMarketOrder order)
        {
	        // Virtual so a derived security can return its own trade type; the base binds the new
	        // trade to this security and the order.
	        return new Trades.Trade(this, order);
		}

		#endregion
		#region Public trade

        /// <summary>
        /// Remove all the pending trades.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public void RemoveAllBasketTrades()
        {
			// Does nothing when no trade list exists; otherwise removes the pending trades.
			if(m_trades != null)
				m_trades.RemoveAllPendingTrades();
		}

		/// <summary>
		/// Remove all the what if trades.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public void RemoveAllWhatIfTrades()
		{
			if (m_trades != null)
				m_trades.RemoveAllWhatIfTrades();
		}

		/// <summary>
		/// Set all the pending trades as pending.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public virtual void SetAllTradesAsPending()
        {
			// Unlike the removal helpers, this creates the list when missing, so m_trades is
			// non-null after the call.
			if(m_trades == null)
				m_trades = new Trades.TradeList(this);

            m_trades.ResetFills();
		}

        /// <summary>
        /// Copy all the trade to the list.
        /// </summary>
        /// <returns></returns>
		public virtual System.Collections.Generic.List<Trades.Trade> GetAllTrades()
        {
	        // A new list is returned, so callers can change it without touching m_trades; it is
	        // empty when no list exists or when Trades is not an IList of Trade.
	        var ret = new System.Collections.Generic.List<Trades.Trade>();

	        if (m_trades == null) return ret;
	        
	        var trd = m_trades.Trades;
	                
            if (trd is System.Collections.Generic.IList<Trades.Trade> c)
				ret.AddRange(c);

			return ret;
		}

		#endregion
		#region Public DOM methods

		/// <summary>
		/// Create the DOM.
		/// </summary>
		/// <param name="startupPosition">Where is it positioned at startup.</param>
		/// <returns>Created form.</returns>
		public virtual DataFeed.FrmBaseDOM CreateDOM(System.Windows.Forms.FormStartPosition startupPosition)
        {
			System.Collections.Generic.HashSet<string> al;
			System.Collections.Generic.HashSet<string> cl;

			// An account mismatch fires FireOnAccountMismatch with the sets filled by
			// CheckSecurityAccounts and returns null before any window is created.
			if (m_strategy != null)
            {
                if (!m_strategy.CheckSecurityAccounts(this, out al, out cl))
                {
                    m_strategy.FireOnAccountMismatch(this, al, cl);
                    return null;
                }
            }

            if (this.DataFeed == null)
                return null;

            // Only an Options.Option with an underlying yields a symbol here; for other securities
            // null is passed to SetChartSymbol.
            DataFeed.SymbolSelection underlyingSymbol = (this as Options.Option)?.Underlying?.Symbol;

            // The view is cached in domView. FormClosing is subscribed only for a view that was
            // not reused, since subscribing again would add a second handler.
            if (domView == null)
            {
                bool reused = false;

                domView = WhatIf.WhatIfPlanElement.CreateBookView(Symbol, Last, ref reused, '\u009D', 160);

                if (domView == null)
                    return null;

                if (!reused)
                    domView.FormClosing += HandleFormClosing;

                Options.FX.FXOptionCallWindowBarrierUpOut.SetChartSymbol<DataFeed.SymbolSelection, DataFeed.FrmBaseDOM>(domView, underlyingSymbol, 507, 472);
            }
            else
            {
                // An existing view is moved to the current Symbol and Last instead of being
                // recreated.
                Options.FX.FXOptionCallWindowBarrierUpOut.SetChartSymbol<DataFeed.SymbolSelection, DataFeed.FrmBaseDOM>(domView, underlyingSymbol, 265, 298);
                domView.ChangeSymbolSelection(Symbol, Last, true);
            }

            // New or reused, every call resets border color, request tag and start position, then
            // shows the window and brings it to the front.
            domView.BorderColor = LegColor;

			// Requested tag is this instance
            domView.RequestTag = this;
            domView.StartPosition = startupPosition;
            domView.Show();
            domView.BringToFront();

			return domView;
		}

		#endregion
	}
}
