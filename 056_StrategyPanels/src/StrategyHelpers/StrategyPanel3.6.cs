/*
 * Captures and restores the column layouts of the panel's grids (strategy properties, legs, chain,
 * trades, order manager) as integer lists held in a StrategyLayout. ReadStrategyLayout fills a new
 * StrategyLayout one section at a time. ApplyStrategyLayout pushes each non-empty section back to
 * its control and then refreshes the host. Both methods log exceptions; a failed read returns
 * null, which ApplyStrategyLayout treats as a no-op.
 */
using System;
using System.Collections.Generic;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Forms.Securities;
using IxroLio.Strategy.Forms.Strategy;
using zalneBex;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Strategies;
using galdaLio.Trades;

namespace StrategyHelpers
{
	internal sealed partial class StrategyPanel3 : IxroLio.UI.AbstractPartControl
	{
		/// <summary>
		/// Sections are read in the order strategy, legs, chain, trades, order manager. A null
		/// section list, or a null strategy, legs or order manager source, ends the read there, so
		/// the sections after it keep what the constructor gave them.
		/// </summary>
		private StrategyLayout ReadStrategyLayout()
		{
			try
			{
				StrategyLayout strategyLayout = new StrategyLayout(true, false);
				if (strategyLayout.StrategyProperties == null)
				{
					return strategyLayout;
				}

				// The `as` cast yields null for any other runtime type, which ends the read before
				// this section is cleared.
				List<StrategyContext.Properties> uiGridLayoutStrategyProperties = PropertiesPanel.GetColumnsLayout() as List<StrategyContext.Properties>;
				if (uiGridLayoutStrategyProperties == null)
				{
					return strategyLayout;
				}

				strategyLayout.StrategyProperties.Clear();
				foreach (var columnProperties in uiGridLayoutStrategyProperties)
				{
					// Enum values are stored as ints; ApplyStrategyLayout casts the trade columns
					// back to their enum.
					strategyLayout.StrategyProperties.Add((int)columnProperties);
				}

				if (strategyLayout.LegsProperties == null)
				{
					return strategyLayout;
				}

				List<Security.Properties> legsLayout = (List<Security.Properties>)SecurityPickerDialog.GetMixedLegs(StrategyDataControl, '\u0267', 580).GetColumnsLayout();
				if (legsLayout == null)
				{
					return strategyLayout;
				}

				strategyLayout.LegsProperties.Clear();
				foreach (var legProperties in legsLayout)
				{
					strategyLayout.LegsProperties.Add((int)legProperties);
				}

				if (strategyLayout.ChainProperies == null)
				{
					return strategyLayout;
				}

				// With no ChainControl, or a layout that is not a List<int>, the default chain
				// columns are used; if that also fails, the chain section is left as constructed
				// and the read goes on.
				object chainLayout = ChainControl?.GetCurrentChainLayout();
				if (!(chainLayout is List<int>))
				{
					chainLayout = ctlChain.GetDefaultColumnsLayout();
				}

				List<int> chainColumns = chainLayout as List<int>;
				if (chainColumns != null)
				{
					strategyLayout.ChainProperies.Clear();
					strategyLayout.ChainProperies.AddRange(chainColumns);
				}

				if (strategyLayout.TradesProperties == null)
				{
					return strategyLayout;
				}

				// Without a trades control or layout, the strategy's TradeViewColumns are used
				// instead; if neither exists, the trades section ends up empty rather than
				// untouched.
				List<int> tradesLayout = (List<int>)FrmAddOTCVanilla.GetTradesControl(StrategyDataControl, 135, 143)?.GetCurrentLayout();
				if (tradesLayout == null)
				{
					tradesLayout = new List<int>();
					if (strategy != null && strategy.TradeViewColumns != null && strategy.TradeViewColumns.Count > 0)
					{
						foreach (var tradeProperties in strategy.TradeViewColumns)
						{
							tradesLayout.Add((int)tradeProperties);
						}
					}
				}

				strategyLayout.TradesProperties.Clear();
				strategyLayout.TradesProperties.AddRange(tradesLayout);

				if (strategyLayout.OrderManagerProperties == null)
				{
					return strategyLayout;
				}

				List<int> orderManagerLayout = (List<int>)StrategyDataControl.OrderManagerLayout;
				if (orderManagerLayout == null)
				{
					return strategyLayout;
				}

				strategyLayout.OrderManagerProperties.Clear();
				strategyLayout.OrderManagerProperties.AddRange(orderManagerLayout);

				return strategyLayout;
			}
			catch (Exception ex)
			{
				// Any exception discards the partly built layout.
				FrmAccountMismatch.GetLogger('\u0320', 860).Error(ex);
				return null;
			}
		}

		/// <summary>
		/// Null or empty sections are skipped, so they leave the control's current columns as they
		/// are.
		/// </summary>
		private void ApplyStrategyLayout(StrategyLayout e)
		{
			try
			{
				if (e == null)
				{
					return;
				}

				if (e.StrategyProperties != null && e.StrategyProperties.Count > 0)
				{
					PropertiesPanel.SetColumnsLayout(e.StrategyProperties);
				}

				if (e.LegsProperties != null && e.LegsProperties.Count > 0)
				{
					SecurityPickerDialog.GetMixedLegs(StrategyDataControl, '\u03FE', 989).SetColumnsLayout(e.LegsProperties);
				}

				if (ChainControl != null && e.ChainProperies != null && e.ChainProperies.Count > 0)
				{
					ChainControl.SetLayout(e.ChainProperies, true);
				}

				if (e.TradesProperties != null && e.TradesProperties.Count > 0)
				{
					if (strategy != null)
					{
						List<Trade.Properties> tradeViewColumns = new List<Trade.Properties>();
						foreach (var tradeProperties in e.TradesProperties)
						{
							tradeViewColumns.Add((Trade.Properties)tradeProperties);
						}

						strategy.TradeViewColumns = tradeViewColumns;
					}

					IxroLio.UI.Controls.Parts.CtlStrategyTrades tradesControl = FrmAddOTCVanilla.GetTradesControl(StrategyDataControl, 302, 294);
					if (tradesControl != null)
					{
						tradesControl.SetColumnsLayout(e.TradesProperties);
					}
				}

				// The order manager list is updated in place and only when it already exists.
				if (StrategyDataControl.OrderManagerLayout != null && e.OrderManagerProperties != null && e.OrderManagerProperties.Count > 0)
				{
					StrategyDataControl.OrderManagerLayout.Clear();
					StrategyDataControl.OrderManagerLayout.AddRange(e.OrderManagerProperties);
				}

				// The refresh runs only after every section is applied; an exception earlier skips
				// it.
				Host.RefreshControl(StrategyDataControl, '\u01E6', '\u01AA');
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}
	}
}
