/*
 * Captures and restores the column layouts of the panel's five views: the strategy properties
 * grid, the legs grid, the option chain, the trades list and the order manager. BuildLayout reads
 * each view's current column order as integer codes into a new StrategyLayout, section by section.
 * ApplyLayout writes a StrategyLayout's lists back to the same views. The integer codes
 * BuildLayout produces are the ones ApplyLayout casts back, so the two work as a pair. Both log
 * and swallow exceptions, and BuildLayout then returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using elbeRen;
using galdaLio;
using galdaLio.Trades;
using galdaLio.Misc;
using galdaLio.Analysis;
using zalneBex;

using IxroLio;
using IxroLio.UI;
using IxroLio.Chain.Controls;
using IxroLio.StrategyEvolution;
using IxroLio.UI.Controls.Parts;
using IxroLio.Strategy.UI;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Resources.Forms;

namespace StrategyPanels
{
    internal sealed partial class PositionImportControl : AbstractPartControl
    {
        #region BuildLayout

        /// <summary>
        /// Sections are filled in a fixed order, and the method returns as soon as a section's
        /// target list or source layout is null. A missing legs layout, for example, leaves the
        /// chain, trades and order manager lists unfilled in the returned layout.
        /// </summary>
        private StrategyLayout BuildLayout()
        {
            try
            {
                var sl = new StrategyLayout(true, false);

                #region Strategy

                if (sl.StrategyProperties == null)
                    return sl;

                var strategyGrid = PropertiesPanel.GetColumnsLayout();
                if (strategyGrid == null)
                    return sl;

                // Clearing first means the list holds only the grid's columns, rather than
                // appending to anything the new StrategyLayout already contains.
                sl.StrategyProperties.Clear();
                foreach (var c in strategyGrid)
                    sl.StrategyProperties.Add((int)c);

                #endregion

                #region Legs

                if (sl.LegsProperties == null)
                    return sl;

                var grid = StrategyData.Legs.GetColumnsLayout();
                if (grid == null)
                    return sl;

                sl.LegsProperties.Clear();
                foreach (var c in grid)
                    sl.LegsProperties.Add((int)c);

                #endregion

                #region Chain

                if (sl.ChainProperies == null)
                    return sl;

                // The chain control's current layout is preferred. When there is no chain control,
                // or it reports no layout, the default chain columns are used instead.
                var chainLayout = ChainControl?.GetCurrentChainLayout();
                if (chainLayout == null)
                    chainLayout = ctlChain.GetDefaultColumnsLayout();

                if (chainLayout == null)
                    return sl;

                sl.ChainProperies.Clear();
                sl.ChainProperies.AddRange(chainLayout);

                #endregion

                #region Trades

                if (sl.TradesProperties == null)
                    return sl;

                var tradesLayout = frmLoadFromPortfolio.GetTradesControl(StrategyData, 'Đ', 'ţ')?.GetCurrentLayout();
                // Without a trades control layout, the strategy's saved trade view columns are
                // used. If there is no strategy or no saved columns, the list stays empty, so the
                // result's trades list ends up cleared rather than returning early like the other
                // sections.
                if (tradesLayout == null)
                {
                    tradesLayout = new List<int>();
                    if (strategy != null && strategy.TradeViewColumns != null && strategy.TradeViewColumns.Count > 0)
                        foreach (var c in strategy.TradeViewColumns)
                            tradesLayout.Add((int)c);
                }

                sl.TradesProperties.Clear();
                sl.TradesProperties.AddRange(tradesLayout);

                #endregion

                #region OrderManager

                if (sl.OrderManagerProperties == null)
                    return sl;

                var om = StrategyData.OrderManagerLayout;
                if (om == null)
                    return sl;

                sl.OrderManagerProperties.Clear();
                sl.OrderManagerProperties.AddRange(om);

                #endregion

                return sl;
            }
            catch (Exception ex)
            {
                // On any failure the partly built layout is discarded and callers get null.
                ContextHelpers.GetLogger(382, 287).Error(ex);
            }

            return null;
        }

        #endregion

        #region ApplyLayout

        /// <summary>
        /// Each section is applied only when its list is non-null and non-empty, so an empty
        /// section leaves that view's current columns in place.
        /// </summary>
        private void ApplyLayout(StrategyLayout e)
        {
            if (e == null)
                return;

            try
            {
                #region Strategy

                if (e.StrategyProperties != null)
                    if (e.StrategyProperties.Count > 0)
                    PropertiesPanel.SetColumnsLayout(e.StrategyProperties);

                #endregion

                #region Legs

                if (e.LegsProperties != null)
                    if (e.LegsProperties.Count > 0)
                    StrategyData.Legs.SetColumnsLayout(e.LegsProperties);

                #endregion

                #region Chain

                if (ChainControl != null)
                    if (e.ChainProperies != null)
                        if (e.ChainProperies.Count > 0)
                        ChainControl.SetLayout(e.ChainProperies, true);

                #endregion

                #region Trades

                if (e.TradesProperties != null)
                    if (e.TradesProperties.Count > 0)
                    {
                        // The trade columns are stored on the strategy as Trade.Properties values
                        // as well as sent to the trades control. That stored list is what
                        // BuildLayout falls back to when no trades control layout is available.
                        if (strategy != null)
                        {
                            var columns = new List<Trade.Properties>();
                            foreach (var c in e.TradesProperties)
                                columns.Add((Trade.Properties)c);
                            strategy.TradeViewColumns = columns;
                        }

                        frmLoadFromPortfolio.GetTradesControl(StrategyData, 'ǔ', 'Ƨ')?.SetColumnsLayout(e.TradesProperties);
                    }

                #endregion

                #region OrderManager

                // Without an existing order manager layout list there is nothing to refill, so the
                // method stops here. This is the last section, so no other view is skipped.
                if (StrategyData.OrderManagerLayout == null)
                    return;

                if (e.OrderManagerProperties != null)
                    if (e.OrderManagerProperties.Count > 0)
                    {
                        // The existing list is refilled in place rather than replaced, and
                        // RefreshOrderManager runs only after it holds the new columns.
                        StrategyData.OrderManagerLayout.Clear();
                        StrategyData.OrderManagerLayout.AddRange(e.OrderManagerProperties);
                        ImportPosition.RefreshOrderManager(StrategyData, 'ǂ', 'Ɣ');
                    }

                #endregion
            }
            catch (Exception ex)
            {
                // Sections applied before a failure keep their new layout. The later sections are
                // left as they were.
                Logger.Iceberg.Error(ex);
            }
        }

        #endregion
    }
}
