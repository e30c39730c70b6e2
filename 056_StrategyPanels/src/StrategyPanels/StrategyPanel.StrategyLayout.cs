/*
 * Saves and restores the column layouts of the strategy properties, legs, chain, trades and order
 * manager views through one StrategyLayout object. GetStrategyLayout fills the sections in that
 * fixed order and returns the partly filled layout as soon as a section list or its source is
 * null. ApplyStrategyLayout pushes each non-empty section back to its view and then refreshes the
 * data panel.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Strategies;
using galdaLio.Trades;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.UI;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;

namespace StrategyPanels
{
	internal sealed partial class StrategyPanel : AbstractPartControl
	{
		private StrategyLayout GetStrategyLayout()
		{
			try
			{
				StrategyLayout e = new StrategyLayout(true, false);
				// Each early return skips every later section, so those keep whatever the
				// constructor put in them.
				if (e.StrategyProperties == null)
				{
					return e;
				}
				List<StrategyContext.Properties> strategyColumns = PropertiesPanel.GetColumnsLayout();
				if (strategyColumns == null)
				{
					return e;
				}
				e.StrategyProperties.Clear();
				foreach (StrategyContext.Properties current in strategyColumns)
				{
					e.StrategyProperties.Add((int)current);
				}
				if (e.LegsProperties == null)
				{
					return e;
				}
				List<Security.Properties> legsColumns = IxroLio.Strategy.Properties.Resources.GetMixedLegs<CtlStrategyDataCompound>(DataPanel, 915, 897).GetColumnsLayout();
				if (legsColumns == null)
				{
					return e;
				}
				e.LegsProperties.Clear();
				foreach (Security.Properties current2 in legsColumns)
				{
					e.LegsProperties.Add((int)current2);
				}
				if (e.ChainProperies == null)
				{
					return e;
				}
				// If there is no chain control, or it gives no layout, the default chain columns
				// are used instead.
				List<int> chainColumns = ChainControl?.GetCurrentChainLayout();
				if (chainColumns == null)
				{
					chainColumns = ctlChain.GetDefaultColumnsLayout();
				}
				if (chainColumns == null)
				{
					return e;
				}
				e.ChainProperies.Clear();
				e.ChainProperies.AddRange(chainColumns);
				if (e.TradesProperties == null)
				{
					return e;
				}
				CtlStrategyTrades trades = IxroLio.Strategy.Resources.Forms.frmStrategySettings.GetStrategyTrades<CtlStrategyDataCompound>(DataPanel, 1014, 957);
				List<int> tradesColumns = trades?.GetCurrentLayout();
				// Without a trades control or layout, the strategy's saved TradeViewColumns are
				// used, cast to int. If there are none, the list stays empty, so TradesProperties
				// is cleared and the order manager section is still read.
				if (tradesColumns == null)
				{
					tradesColumns = new List<int>();
					if (strategy != null && strategy.TradeViewColumns != null && strategy.TradeViewColumns.Count > 0)
					{
						foreach (Trade.Properties column in strategy.TradeViewColumns)
						{
							tradesColumns.Add((int)column);
						}
					}
				}
				e.TradesProperties.Clear();
				e.TradesProperties.AddRange(tradesColumns);
				if (e.OrderManagerProperties == null)
				{
					return e;
				}
				List<int> orderManagerColumns = DataPanel.OrderManagerLayout;
				if (orderManagerColumns == null)
				{
					return e;
				}
				e.OrderManagerProperties.Clear();
				e.OrderManagerProperties.AddRange(orderManagerColumns);
				return e;
			}
			catch (Exception ex)
			{
				// Any exception yields null, which ApplyStrategyLayout ignores.
				IxroLio.Strategy.Resources.ctlGeneral.GetIcebergLogger('Ģ', 329).Error(ex);
				return null;
			}
		}

		private void ApplyStrategyLayout(StrategyLayout e)
		{
			try
			{
				if (e == null)
				{
					return;
				}
				// Null or empty sections are skipped, so that view keeps its current columns
				// instead of being cleared.
				if (e.StrategyProperties != null && e.StrategyProperties.Count > 0)
				{
					PropertiesPanel.SetColumnsLayout(e.StrategyProperties);
				}
				if (e.LegsProperties != null && e.LegsProperties.Count > 0)
				{
					IxroLio.Strategy.Properties.Resources.GetMixedLegs<CtlStrategyDataCompound>(DataPanel, 143, 157).SetColumnsLayout(e.LegsProperties);
				}
				if (ChainControl != null && e.ChainProperies != null && e.ChainProperies.Count > 0)
				{
					ChainControl.SetLayout(e.ChainProperies, true);
				}
				if (e.TradesProperties != null && e.TradesProperties.Count > 0)
				{
					// Storing the columns on the strategy lets GetStrategyLayout fall back to them
					// when no trades control exists.
					if (strategy != null)
					{
						List<Trade.Properties> obj = new List<Trade.Properties>();
						foreach (int tradesProperty in e.TradesProperties)
						{
							obj.Add((Trade.Properties)tradesProperty);
						}
						strategy.TradeViewColumns = obj;
					}
					IxroLio.Strategy.Resources.Forms.frmStrategySettings.GetStrategyTrades<CtlStrategyDataCompound>(DataPanel, 755, 696)?.SetColumnsLayout(e.TradesProperties);
				}
				if (DataPanel.OrderManagerLayout != null && e.OrderManagerProperties != null && e.OrderManagerProperties.Count > 0)
				{
					// The panel's own list is changed in place, so anything holding a reference to
					// it sees the new order.
					DataPanel.OrderManagerLayout.Clear();
					DataPanel.OrderManagerLayout.AddRange(e.OrderManagerProperties);
				}
				// The refresh runs after all sections are set, even when every section was
				// skipped.
				IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.RefreshLayout<CtlStrategyDataCompound>(DataPanel, 904, 946);
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}
	}
}
