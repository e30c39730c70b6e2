/*
 * Handles the order book's context menu and a few of its controls. Opening the menu marks which
 * price currently feeds profit and loss, and each menu handler switches ProfitLoss to its own
 * price and redraws the portfolio only when the choice changes. The instrument combo passes on a
 * new symbol only when it differs from the current selection. The smart-move checkbox turns its
 * two inputs on or off and recolors itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace Fendetix
{
    public partial class CtlFutureDOM : CtlBaseBook
    {
        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            // All five items are cleared first so that only the one matching ProfitLoss ends up
            // checked; a value outside the listed cases leaves every item unchecked.
            clearMenuItem.Checked = false;
            columnMap.CurrentPriceItem.Checked = false;
            columnMap.BidItem.Checked = false;
            columnMap.DealItem.Checked = false;
            columnMap.PreviousDayItem.Checked = false;
            switch (ProfitLoss)
            {
            case ProfitLossPrice.CurrentPrice:
                columnMap.CurrentPriceItem.Checked = true;
                return;
            case ProfitLossPrice.Ask:
                // The Ask setting is shown by clearMenuItem rather than by an item in columnMap.
                clearMenuItem.Checked = true;
                return;
            case ProfitLossPrice.Bid:
                columnMap.BidItem.Checked = true;
                return;
            case ProfitLossPrice.Deal:
                columnMap.DealItem.Checked = true;
                return;
            case ProfitLossPrice.PreviousDay:
                columnMap.PreviousDayItem.Checked = true;
                break;
            default:
                return;
            }
        }

        private void OnStatusRefresh(object sender, EventArgs e)
        {
            // Returning early when the price is already selected skips a redundant
            // UpdatePortfolioDisplay; the next four handlers follow the same pattern for their own
            // price.
            if (ProfitLoss == ProfitLossPrice.Bid)
            {
                return;
            }
            ProfitLoss = ProfitLossPrice.Bid;
            UpdatePortfolioDisplay();
        }

        private void OnBookRefresh(object sender, EventArgs e)
        {
            if (ProfitLoss == ProfitLossPrice.CurrentPrice)
            {
                return;
            }
            ProfitLoss = ProfitLossPrice.CurrentPrice;
            UpdatePortfolioDisplay();
        }

        private void OnPriceCheck(object sender, EventArgs e)
        {
            if (ProfitLoss == ProfitLossPrice.Ask)
            {
                return;
            }
            ProfitLoss = ProfitLossPrice.Ask;
            UpdatePortfolioDisplay();
        }

        private void OnVolumeUpdate(object sender, EventArgs e)
        {
            if (ProfitLoss == ProfitLossPrice.Deal)
            {
                return;
            }
            ProfitLoss = ProfitLossPrice.Deal;
            UpdatePortfolioDisplay();
        }

        private void OnOrderStateCheck(object sender, EventArgs e)
        {
            if (ProfitLoss == ProfitLossPrice.PreviousDay)
            {
                return;
            }
            ProfitLoss = ProfitLossPrice.PreviousDay;
            UpdatePortfolioDisplay();
        }

        private void OnMenuButtonClick(object sender, EventArgs e)
        {
            // Opens the grid menu at the cursor's screen position.
            gridContextMenu.Show(MousePosition);
        }

        private void OnOpenOrderClick(object sender, EventArgs e)
        {
            FireOpenOrderManager();
        }

        protected virtual void CmbStrumento_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboItem comboItem = cmbStrumento.SelectedItem as ComboItem;
            if (comboItem == null)
            {
                return;
            }
            // A combo value that is not a SymbolSelection becomes null here and is still passed to
            // the comparison.
            SymbolSelection symbolSelection = comboItem.Value as SymbolSelection;
            SymbolSelection value = m_symbolSelection.Value;
            // Without a SymbolManager the two selections cannot be compared, so no change is
            // raised.
            if (SymbolManager == null)
            {
                return;
            }
            // A result of zero means the chosen symbol matches m_symbolSelection, so picking the
            // current instrument again raises no event.
            if (SymbolManager.CompareRealtimeSymbols(value, symbolSelection) == 0)
            {
                return;
            }
            FireComboSelectionChanged(symbolSelection);
        }

        private void ApplyColorScheme(object sender, EventArgs e)
        {
            // The ticks and seconds boxes can be edited only while smart move is checked.
            txtSmartMoveTicks.Enabled = chkSmartMove.Checked;
            txtSmartMoveSeconds.Enabled = chkSmartMove.Checked;
            chkSmartMove.ColorTable = eButtonColor.BlueOrb;
            MetroColorGeneratorParameters colors;
            if (!chkSmartMove.Checked)
            {
                colors = StyleManager.MetroColorGeneratorParameters;
                chkSmartMove.BackColor = colors.CanvasColor;
            }
            else
            {
                colors = StyleManager.MetroColorGeneratorParameters;
                // When checked, the box is highlighted with the inverse of the Metro base color;
                // when unchecked, it takes the canvas color instead.
                chkSmartMove.BackColor = colors.BaseColor.Inverse();
            }
            // Text is black on light backgrounds and white on dark ones, e.g. a luminance of 200
            // gives black and 90 gives white.
            chkSmartMove.ForeColor = chkSmartMove.BackColor.Luminance() > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;
            chkSmartMove.TextColor = chkSmartMove.ForeColor;
            // Invalidate followed by Update forces an immediate repaint with the new colors.
            chkSmartMove.Invalidate();
            chkSmartMove.Update();
        }
    }
}
