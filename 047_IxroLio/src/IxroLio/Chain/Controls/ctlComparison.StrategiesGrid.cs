/*
 * Keeps a comparison grid of strategies in step with the selected strategy index. The grid's first
 * row holds the reference strategy and the next four hold working strategies, each row tagged with
 * its StrategyContext. The click handlers look up a row's tagged strategy in m_workingStrategies,
 * set CurrentStrategyIndex and raise onSelectComparisonStrategy only when the index changes.
 * Columns should be built before rows, because rows add cells against the grid's current columns.
 * Every method wraps its work in PushDebug with PopDebug in a finally block.
 */
using System;
using System.Drawing;
using zalneBex;

namespace IxroLio.Chain.Controls
{
    public partial class ctlComparison : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// A header click on the reference strategy's row clears the selection to -1. A header
        /// click on a working strategy's row selects that strategy's index. Rows with any other
        /// tag, or a null working list, change nothing.
        /// </summary>
        protected void GrdStrategies_RowHeaderClick(object sender, DevComponents.DotNetBar.SuperGrid.GridRowHeaderClickEventArgs e)
        {
            try
            {
                PushDebug(WhatIfSettings.Ⴍ(7L, 1052198021, 4));

                if (e.GridRow?.Tag is galdaLio.Strategies.StrategyContext strategyContext && m_workingStrategies != null)
                {
                    if (strategyContext == strategy)
                    {
                        // Both the index and the event are left alone when nothing is selected, so
                        // listeners get no repeated -1 notifications.
                        if (m_currentStrategyIndex != -1)
                        {
                            CurrentStrategyIndex = -1;
                            onSelectComparisonStrategy?.Invoke(this, -1);
                        }
                    }
                    else if (m_workingStrategies.Contains(strategyContext))
                    {
                        // The Contains check above guarantees IndexOf never returns -1 here.
                        // IndexOf gives the first matching position.
                        int strategyIndex = m_workingStrategies.IndexOf(strategyContext);
                        if (m_currentStrategyIndex != strategyIndex)
                        {
                            CurrentStrategyIndex = strategyIndex;
                            onSelectComparisonStrategy?.Invoke(this, strategyIndex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failure never escapes the grid's event
                // dispatch.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                PopDebug();
            }
        }
        protected void GrdStrategies_RowClick(object sender, DevComponents.DotNetBar.SuperGrid.GridRowClickEventArgs e)
        {
            try
            {
                PushDebug(IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215177147, 8));

                // Unlike the header click, a row click on the reference strategy's row never
                // resets the selection.
                if (e.GridRow?.Tag is galdaLio.Strategies.StrategyContext strategyContext && m_workingStrategies != null && strategyContext != strategy)
                {
                    // Poiché nella collection delle strategie da gestire potrebbe non esserci la strategia che fa parte
                  // di questo elemento, controlliamo l'esistenza dello stesso e non effettuiamo alcunché se la strategia non fa parte delle strategie gestite :
                    if (m_workingStrategies.Contains(strategyContext))
                    {
                        int strategyIndex = m_workingStrategies.IndexOf(strategyContext);
                        if (m_currentStrategyIndex != strategyIndex)
                        {
                            CurrentStrategyIndex = strategyIndex;
                            onSelectComparisonStrategy?.Invoke(this, strategyIndex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                PopDebug();
            }
        }

        protected int GrdStrategiesGetIdealHeight()
        {
            int Height;
            try
            {
                PushDebug(IxroLio.Chain.Forms.frmQuickComparison.Ⴜ(null, 18, 5, 1264984961));
                // For example, a 24-high header and five rows at 20 each give 24 + 5 × 20 = 124.
                // With no horizontal scrollbar and the 2 added below, that becomes 126.
                Height = this.grdStrategies.PrimaryGrid.ColumnHeader.RowHeight + this.grdStrategies.PrimaryGrid.Rows.Count * this.grdStrategies.PrimaryGrid.DefaultRowHeight;
                if (grdStrategies.HScrollBar.Visible)
                {
                    Height += System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
                }
                Height += 2;
            }
            finally
            {
                // There is no catch, so an exception reaches the caller after PopDebug runs.
                PopDebug();
            }
            return Height;
        }

        protected void CreateStrategiesColumns()
        {
            try
            {
                PushDebug(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286051, null, 7));
                // Clearing first keeps repeated calls from piling up duplicate columns.
                this.grdStrategies.PrimaryGrid.Columns.Clear();
                galdaLio.Strategies.StrategyContext.CreateGridColumns(this.grdStrategies.PrimaryGrid, null);
                beeUI.GridStyle.AutoSizeColumns(this.grdStrategies.PrimaryGrid, this.Font);
            }
            finally
            {
                PopDebug();
            }
        }

        protected void CreateStrategiesRows()
        {
            DevComponents.DotNetBar.SuperGrid.GridRow row;
            try
            {
                PushDebug(CtlSimpleChain.ReadResourceString(null, 7, 193702734));
                this.grdStrategies.PrimaryGrid.Rows.Clear();

                row = new DevComponents.DotNetBar.SuperGrid.GridRow();
                // The reference row is tagged with strategy and cannot be selected. The click
                // handlers use that tag to recognise it.
                row.Tag = strategy;
                row.RowHeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287692, null, 6);
                row.AllowSelection = false;
                OptionChainGrid.PropertyGridCell.AddRowCells(row, this.grdStrategies.PrimaryGrid, '\u0380', 994);
                this.grdStrategies.PrimaryGrid.Rows.Add(row);

                // m_workingStrategies must hold at least four entries. Any entries beyond the
                // fourth get no row.
                for (int strategyIndex = 0; (strategyIndex < 4); strategyIndex++)
                {
                    row = new DevComponents.DotNetBar.SuperGrid.GridRow();
                    OptionChainGrid.PropertyGridCell.AddRowCells(row, this.grdStrategies.PrimaryGrid, 'ɰ', 530);
                    row.Tag = m_workingStrategies[strategyIndex];
                    row.RowHeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182285961, null, 3) + (strategyIndex + 1).ToString();
                    // The style Tag keeps the zero-based index, while the header text shows it
                    // one-based; index 0 gets the suffix 1.
                    row.RowStyles.Default.Tag = strategyIndex;
                    this.grdStrategies.PrimaryGrid.Rows.Add(row);
                }

                // AutoSizeGrid is queued through DelayedActions with 1500 instead of running at
                // once.
                calneVo.DelayedActions.AddAction(1500, new System.Action(AutoSizeGrid));
            }
            finally
            {
                PopDebug();
            }
        }
    }
}
