/*
 * Reads and writes the chain grid's selection state and turns a target quantity into a trade.
 * Expiry selections come from the Tag of top-level rows and strike prices from the Tag of their
 * child rows, and both lists are returned sorted. ApplyExpirySelections replaces the stored expiry
 * selections only when it is given a non-empty list. AddOptionTrade adds a trade for the gap
 * between the target quantity and a value read from the option, picks the limit-price kind from
 * the option's profit/loss price setting, then reconnects the option and flags its strategy for
 * recalculation.
 */
using System;
using System.Collections.Generic;
using galdaLio;
using galdaLio.Options;
using galdaLio.Trades;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Resources;

namespace OptionChainGrid
{
	internal sealed partial class OptionChainGridControl : IxroLio.UI.AbstractPartControl
	{
		/// <summary>
		/// Only top-level rows whose Tag is an expiry selection are collected, and other rows are
		/// skipped; the order after Sort comes from the selection type's own comparison.
		/// </summary>
		public List<OptionChainTradingClassExpirySelection> GetSelectedExpirations()
		{
			List<OptionChainTradingClassExpirySelection> selections = new List<OptionChainTradingClassExpirySelection>();
			foreach (GridElement element in gridHost.superGrid.PrimaryGrid.Rows)
			{
				if (element is GridRow row)
				{
					if (row.Tag != null)
					{
						OptionChainTradingClassExpirySelection selection = row.Tag as OptionChainTradingClassExpirySelection;
						if (selection != null)
						{
							selections.Add(selection);
						}
					}
				}
			}

			selections.Sort();

			return selections;
		}

		public List<double> GetDistinctPrices()
		{
			List<double> strikes = new List<double>();
			foreach (GridElement element in gridHost.superGrid.PrimaryGrid.Rows)
			{
				if (element is GridRow row)
				{
					// Strikes come from the child rows of every top-level row; a non-null Tag that
					// is not a boxed double throws on the cast.
					foreach (GridElement child in row.Rows)
					{
						if (child is GridRow strikeRow && strikeRow.Tag != null)
						{
							double num = (double)strikeRow.Tag;
							// A strike listed under several expiries, such as 100 under two of
							// them, appears once in the result.
							if (!strikes.Contains(num))
							{
								strikes.Add(num);
							}
						}
					}
				}
			}

			strikes.Sort();

			return strikes;
		}


		#region Public Instance Methods
		public void ApplyExpirySelections(List<OptionChainTradingClassExpirySelection> nextExpClasses)
		{
			// A null or empty list leaves the current selections unchanged, so this method cannot
			// clear them.
			if (nextExpClasses == null || nextExpClasses.Count <= 0)
			{
				return;
			}
			ExpirySelections = nextExpClasses;
		}
		#endregion



        private static void AddOptionTrade(Option opt, double targetQuantity)
        {
            if (opt == null)
            {
                return;
            }

            FrmMissingUnderlyingPrice.ClearBasketTrades<Security>(opt, 959, 975);

            // If both the target and the option's read value are zero, the option is hidden and no
            // trade is added.
            if (Math.Abs(targetQuantity) < double.Epsilon
                && Math.Abs(ctlQuickComparison.GetSecurityValue<Security>(opt, 793, 839)) < double.Epsilon)
            {
                HideOption(opt);
                return;
            }

            // For example, a target of 5 against a read value of 3 gives a trade of 2; a
            // difference of zero adds nothing.
            double quantity = targetQuantity - ctlQuickComparison.GetSecurityValue<Security>(opt, 634, 548);
            if (Math.Abs(quantity) < double.Epsilon)
            {
                return;
            }

            // The price stays 0 unless a Custom limit is chosen, and a setting that matches no
            // case keeps MARKET.
            double price = 0.0;
            TradeLimitPrice limitPrice = TradeLimitPrice.MARKET;
            switch (IxroLio.Chain.Resources.ctlComparison.GetProfitLossPriceType<Security>(opt, 584, 559))
            {
                case ProfitLossPrice.THEORETICAL:
                    limitPrice = TradeLimitPrice.Custom;
                    price = WhatIfSettings.GetLimitPrice<Security>(opt, 1023, 958);
                    break;
                case ProfitLossPrice.Model:
                    limitPrice = TradeLimitPrice.Custom;
                    price = WhatIfSettings.GetLimitPrice<Security>(opt, 189, 253);
                    break;
                case ProfitLossPrice.Current:
                    limitPrice = TradeLimitPrice.Custom;
                    price = ctlQuickComparison.GetSecurityValue<Security>(opt, 104, 53);
                    break;
                case ProfitLossPrice.MEDIAN:
                    limitPrice = TradeLimitPrice.SPLIT;
                    break;
                case ProfitLossPrice.LAST:
                    limitPrice = TradeLimitPrice.Last;
                    break;
                case ProfitLossPrice.BID:
                    limitPrice = TradeLimitPrice.Bid;
                    break;
                case ProfitLossPrice.MARKET:
                    limitPrice = TradeLimitPrice.MARKET;
                    break;
                default:
                    break;
            }

            opt.AddTrade(quantity, limitPrice, price, OrderSource.MANUAL);
            ReconnectSecurity(opt);
            // The recalculation flag is set only when the option belongs to a strategy.
            if (opt.Strategy == null)
            {
                return;
            }
            opt.Strategy.ImmediateRecalc = true;
        }
	}
}
