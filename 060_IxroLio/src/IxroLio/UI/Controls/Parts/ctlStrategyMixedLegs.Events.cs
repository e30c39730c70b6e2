/*
 * Handles the right-click menu and leg removal for a strategy's mixed-legs grid. ShowContextMenu
 * gathers the securities of the selected cells into greeksChart.Securities, takes the row under
 * the mouse as SelectedSecurity, and sets which menu items are visible and enabled from the type,
 * position and tradability of that security. RemoveSelectedLegs later reads that gathered set,
 * falling back to SelectedSecurity when it is empty. It hides options, removes other securities
 * from the strategy, and flags the strategy for a full redraw and recalculation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Resources;
using App.OptionInfo;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace IxroLio.UI.Controls.Parts {
    public partial class CtlStrategyMixedLegs : AbstractPartControl {
        private void ShowContextMenu(object d, MouseEventArgs e) {
            // Only the right button opens the menu; any other button leaves the grid and menu
            // untouched.
            if (e.Button != MouseButtons.Right) return;

            // While grid edits are allowed, a right-click opens the column layout chooser instead,
            // and none of the selection state below is built.
            if (allowGridEdits) {
                ChooseColumnsLayout(null, EventArgs.Empty);
                return;
            }

            ResetState();

            // Each selected cell whose row Tag is a Security is added once, so several selected
            // cells on one row yield a single entry; non-cell elements, rowless cells and other
            // tags are skipped.
            foreach (GridElement element in grid.GetSelectedCells()) {
                GridCell cell = element as GridCell;
                if (cell == null) continue;
                if (cell.GridRow == null) continue;
                Security security = cell.GridRow.Tag as Security;
                if (security == null) continue;
                if (greeksChart.Securities.Contains(security)) continue;
                greeksChart.Securities.Add(security);
            }

            // A cell under the mouse gives its row's Tag, and a bare row gives its own Tag; if
            // neither is hit, SelectedSecurity keeps its earlier value.
            object elementAtMouse = grid.GetElementAt(e.X, e.Y);
            {
                GridCell cell = elementAtMouse as GridCell;
                if (cell != null && cell.GridRow != null) {
                    base.SelectedSecurity = cell.GridRow.Tag as Security;
                } else {
                    GridRow row = elementAtMouse as GridRow;
                    if (row != null) {
                        base.SelectedSecurity = row.Tag as Security;
                    }
                }
            }

            Underlying underlying = base.SelectedSecurity as Underlying;
            Option option = base.SelectedSecurity as Option;
            UnderlyingFuture future = base.SelectedSecurity as UnderlyingFuture;
            UnderlyingForward forward = base.SelectedSecurity as UnderlyingForward;
            DateTime settlement = StrategyContexts.GetSettlementDate(strategy, 83, '\u0007');

            // A MinValue settlement falls back to today; MaxValue asks ResolveSettlement, and a
            // result of 1970 from that call also falls back to today.
            if (settlement == DateTime.MinValue) {
                settlement = DateTime.Today;
            } else if (settlement == DateTime.MaxValue) {
                if (IxroLio.UI.Forms.Securities.frmSetSettlement.ResolveSettlement(ref settlement, 'Ȓ', 605) == 1970) {
                    settlement = DateTime.Today;
                }
            }

            // Only an option can offer the settlement-change item; every other security leaves it
            // false.
            bool canChangeSettlement = option != null ? ctlPortfolioHistoryDataInfoPanel.CanChangeSettlementOn(option, settlement, 'ƴ', 'ƻ') : false;
            bool showChain = false;

            // The chain item shows for an underlying that is not a forward, and when it is a
            // future only if GetFutureChain finds no chain for it.
            if (underlying != null && forward == null) {
                if (future == null || StrategyContexts.GetFutureChain(future, 251, 248) == null) {
                    showChain = true;
                }
            }

            greeksChart.MenuItemQuinary.Visible = (underlying != null);
            greeksChart.MenuItemPrimary.Visible = (underlying != null && IxroLio.UI.Resources.frmCustomFilterStrikes.GetSymbolSelection(underlying, 'ʴ', 'ʭ') != null && IxroLio.UI.Resources.frmCustomFilterStrikes.GetSymbolSelection(underlying, 'ǚ', 'ǃ').CanHaveHistoricalChart);
            chainMenuItem.Visible = showChain;
            // History is offered for an underlying not already loading whose daily bars are
            // missing or fewer than 3; for example, 2 bars shows the item and 3 hides it.
            historyMenuItem.Visible = (underlying != null && !IxroLio.UI.Forms.Securities.frmSetSettlement.IsHistoryLoading(underlying, 777, '̑') && (CtlDailyRealizedGeneric.GetDailyBars(underlying, 931, 'ς') == null || IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.GetBarCount(CtlDailyRealizedGeneric.GetDailyBars(underlying, 210, '³'), 347, 349) < 3));
            exportMenuItem.Visible = (option != null);

            detailsMenuItem.Visible = false;
            copyMenuItem.Visible = false;

            greeksChart.MenuItemQuaternary.Visible = canChangeSettlement;
            greeksChart.MenuItemTertiary.Visible = false;

            // canOrder decides whether buy, sell, columns and close are visible, while CanTrade
            // separately decides whether buy and sell are enabled.
            bool canOrder = false;
            if (base.SelectedSecurity != null) {
                canOrder = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.IsOrderable(base.SelectedSecurity, 48, 'J');
            }

            bool hasPosition = false;
            if (base.SelectedSecurity != null) {
                hasPosition = IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.GetPosition(base.SelectedSecurity, 963, 928) != 0d;
                buyMenuItem.Enabled = base.SelectedSecurity.CanTrade;
                sellMenuItem.Enabled = base.SelectedSecurity.CanTrade;
            } else {
                buyMenuItem.Enabled = false;
                sellMenuItem.Enabled = false;
            }

            buyMenuItem.Visible = canOrder;
            columnsMenuItem.Visible = canOrder;
            // Close also needs a nonzero position, so a flat security shows buy and sell but not
            // close.
            closeMenuItem.Visible = canOrder && hasPosition;
            sellMenuItem.Visible = canOrder;

            // Exercise is for long options (quantity above zero) and assign for short ones, both
            // needing a tradable underlying; a zero quantity shows neither.
            exerciseMenuItem.Visible = (option != null && option.Quantity > 0d && option.Underlying != null && option.Underlying.CanTrade);
            assignMenuItem.Visible = (option != null && option.Quantity < 0d && option.Underlying != null && option.Underlying.CanTrade);

            greeksChart.MenuSeparator.Visible = (buyMenuItem.Visible || sellMenuItem.Visible || exerciseMenuItem.Visible || assignMenuItem != null);

            // The menu opens at the screen cursor position rather than at the grid coordinates in
            // e.
            contextMenu.Show(Cursor.Position);
        }

        private void RemoveSelectedLegs(object d, EventArgs e) {
            if (strategy == null) return;

            Security selected = base.SelectedSecurity;

            // The set is copied before ResetState, so the removal below works from what the
            // context menu gathered.
            List<Security> securities = new List<Security>(greeksChart.Securities);
            ResetState();

            // With no gathered set, only the SelectedSecurity captured before the reset is
            // removed.
            if (securities.Count <= 0) {
                if (selected == null) return;

                // The strategy's own underlying cannot be removed; a dialog explains this and
                // nothing changes.
                if (selected == CtlStrategyMixedLegsSnapshot.GetStrategyUnderlying(strategy, 671, '˸')) {
                    SymbolDetailsPanel.ShowTaskDialog<string, IWin32Window, string>("Can only remove instruments from this strategy!!", "Mixed legs", true, null, 559, 'Ȫ');
                    return;
                }

                if (selected.Trades != null) selected.Trades.Clear();

                // Options stop real-time updates and are hidden rather than removed, while any
                // other security is removed from the strategy.
                Option selectedOption = selected as Option;
                if (selectedOption != null) {
                    selectedOption.StopRealTime(true);
                    selectedOption.Hidden = true;
                } else {
                    strategy.RemoveSecurity(selected, true);
                }

                // These flags make the grid redraw fully and the strategy recalculate at once
                // after the removal.
                m_fullRedrawRequired = true;
                strategy.Changed = true;
                strategy.ImmediateRecalc = true;
                return;
            }

            // If any gathered security is the strategy's underlying, the whole removal stops
            // before anything has been changed.
            foreach (Security security in securities) {
                if (security == null) continue;
                if (security != CtlStrategyMixedLegsSnapshot.GetStrategyUnderlying(strategy, 979, 'δ')) continue;
                SymbolDetailsPanel.ShowTaskDialog<string, IWin32Window, string>("Can only remove instruments from this strategy!!", "Mixed legs", true, null, 222, 'Û');
                return;
            }

            // Removing as many securities as the grid has rows asks for confirmation, and removal
            // goes ahead only when the dialog returns 100.
            if (securities.Count == grid.PrimaryGrid.Rows.Count) {
                if (IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ShowQuestion<string, string, string, string, IWin32Window, string>("Do you want to remove all instruments?", "Mixed legs", new string[] { "Ok", "Cancel" }, null, ChainLookup.GetConstant(1936992501, 10L, 6), ChainLookup.GetConstant(1936992503, 12L, 4), false, ChainLookup.GetConstant(1936992500, 9L, 7), 655, 691) != 100) return;
            }

            foreach (Security security in securities) {
                if (security.Trades != null) security.Trades.Clear();

                Option option = security as Option;
                if (option != null) {
                    option.StopRealTime(true);
                    option.Hidden = true;
                } else {
                    strategy.RemoveSecurity(security, true);
                }
            }

            // The flags are set once after all the removals rather than once per security.
            m_fullRedrawRequired = true;
            strategy.Changed = true;
            strategy.ImmediateRecalc = true;
        }
    }
}
