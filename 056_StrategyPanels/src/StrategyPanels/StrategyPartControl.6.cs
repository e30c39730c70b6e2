/*
 * Captures the column layouts of the properties panel, legs grid, chain control, trades grid and
 * order manager into one StrategyLayout of integer lists, and pushes such a layout back onto those
 * views. BuildStrategyLayout fills the sections in a fixed order and stops at the first missing
 * piece. ApplyStrategyLayout handles each section on its own and skips any that is null or empty.
 * Both log exceptions instead of throwing them.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Strategies;
using galdaLio.Trades;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;

namespace StrategyPanels
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        #region Strategy Layout

        /// <summary>
        /// An early return leaves every later list as the constructor made it, so a null legs list
        /// also leaves the chain, trades and order manager sections unfilled.
        /// </summary>
        private StrategyLayout BuildStrategyLayout()
        {
            try
            {
                StrategyLayout Layout = new StrategyLayout(true, false);

                if (Layout.StrategyProperties == null)
                    return Layout;

                List<StrategyContext.Properties> columnsLayout = this.PropertiesPanel.GetColumnsLayout();
                if (columnsLayout == null)
                    return Layout;
                // Clearing first makes the captured layout replace the constructor's contents
                // rather than add to them.
                Layout.StrategyProperties.Clear();
                foreach (StrategyContext.Properties property in columnsLayout)
                    Layout.StrategyProperties.Add((int)property);

                if (Layout.LegsProperties == null)
                    return Layout;

                List<Security.Properties> legsColumnsLayout = this.StrategyData.Legs.GetColumnsLayout();
                if (legsColumnsLayout == null)
                    return Layout;
                Layout.LegsProperties.Clear();
                foreach (Security.Properties property in legsColumnsLayout)
                    Layout.LegsProperties.Add((int)property);

                if (Layout.ChainProperies == null)
                    return Layout;

                object obj = this.ChainControl?.GetCurrentChainLayout();
                // A missing ChainControl gives null through the null-conditional call, and null
                // fails the type test, so the chain's default layout is used in that case too.
                if (!(obj is List<int>))
                    obj = (object)IxroLio.Chain.Controls.ctlChain.GetDefaultColumnsLayout();

                List<int> chainColumns = obj as List<int>;
                if (chainColumns == null)
                    return Layout;
                Layout.ChainProperies.Clear();
                Layout.ChainProperies.AddRange(chainColumns);

                if (Layout.TradesProperties == null)
                    return Layout;

                // When there is no trades grid or it gives no layout, the strategy's saved
                // TradeViewColumns are used; if those are also missing or empty, the trades
                // section ends up cleared and empty.
                List<int> intList = this.StrategyData.Trades?.GetCurrentLayout();
                if (intList == null)
                {
                    intList = new List<int>();
                    if (strategy != null && strategy.TradeViewColumns != null && strategy.TradeViewColumns.Count > 0)
                    {
                        foreach (Trade.Properties tradeViewColumn in strategy.TradeViewColumns)
                            intList.Add((int) tradeViewColumn);
                    }
                }
                Layout.TradesProperties.Clear();
                Layout.TradesProperties.AddRange(intList);

                if (Layout.OrderManagerProperties == null)
                    return Layout;

                List<int> orderManagerLayout = this.StrategyData.OrderManagerLayout;
                // Unlike the other sections, a null source does not clear this list, so the
                // constructor's contents stay.
                if (orderManagerLayout != null)
                {
                    Layout.OrderManagerProperties.Clear();
                    Layout.OrderManagerProperties.AddRange(orderManagerLayout);
                }
                return Layout;
            }
            catch (Exception ex)
            {
                // Callers get null rather than a partly filled layout.
                Logger.Iceberg.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// An empty or null section is skipped, so the view's current columns stay in place rather
        /// than being wiped.
        /// </summary>
        private void ApplyStrategyLayout(StrategyLayout Layout)
        {
            try
            {
                if (Layout == null)
                    return;
                if (Layout.StrategyProperties != null && Layout.StrategyProperties.Count > 0)
                    this.PropertiesPanel.SetColumnsLayout(Layout.StrategyProperties);
                if (Layout.LegsProperties != null && Layout.LegsProperties.Count > 0)
                    this.StrategyData.Legs.SetColumnsLayout(Layout.LegsProperties);
                if (this.ChainControl != null && Layout.ChainProperies != null && Layout.ChainProperies.Count > 0)
                    this.ChainControl.SetLayout(Layout.ChainProperies, true);
                if (Layout.TradesProperties != null && Layout.TradesProperties.Count > 0)
                {
                    if (this.strategy != null)
                    {
                        // Writing the columns back to the strategy keeps them for
                        // BuildStrategyLayout's fallback when no trades grid is present.
                        List<Trade.Properties> tradeViewColumns1 = new List<Trade.Properties>();
                        foreach (int tradesPropertie in Layout.TradesProperties)
                            tradeViewColumns1.Add((Trade.Properties) tradesPropertie);
                        this.strategy.TradeViewColumns = tradeViewColumns1;
                    }
                    CtlStrategyTrades ctlStrategyTrades1 = this.StrategyData.Trades;
                    if (ctlStrategyTrades1 != null)
                        ctlStrategyTrades1.SetColumnsLayout(Layout.TradesProperties);
                }
                if (this.StrategyData.OrderManagerLayout != null)
                {
                    if (Layout.OrderManagerProperties != null && Layout.OrderManagerProperties.Count > 0)
                    {
                        // The list is refilled in place, so other holders of the same list object
                        // see the new order.
                        this.StrategyData.OrderManagerLayout.Clear();
                        this.StrategyData.OrderManagerLayout.AddRange(Layout.OrderManagerProperties);
                    }
                    // Fires whenever the list exists, even when no order manager columns were
                    // copied.
                    this.StrategyData.NotifyLayoutChanged();
                }
            }
            catch (Exception ex)
            {
                // Sections applied before the failure remain applied.
                Logger.Iceberg.Error(ex);
            }
        }

        #endregion
    }
}
