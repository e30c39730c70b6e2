/*
 * Event handlers for the book control that fill the order price and quantity inputs and keep the
 * profit-and-loss price mode in step with its context menu. Prices come from a control's Tag, the
 * last tick, the open position's average price or, for market orders, the current bid and ask, and
 * each price is passed on through SetPriceValue. Quantities come from the portfolio label or from
 * callers through SetOrderQuantity. The mode handlers change ProfitLossPriceType and then call
 * UpdatePortfolio, while the menu-opening handler reads that same property to set the check marks.
 */
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace beeBookDX
{
    public partial class ctlBook : CtlBaseBook
    {
        #region Event Handlers

        /// <summary>
        /// Takes the price from the sender's Tag when the sender is a control with one. A missing
        /// Tag, a failed conversion, NaN, zero or a negative value falls back to CurrentTickLast.
        /// For example, a Tag of "0" gives 0, which is below Epsilon, so the last tick price is
        /// used.
        /// </summary>
        void UpdateLastPriceDisplay(object e, EventArgs g)
        {
            double v = double.NaN;
            try
            {
                if (e is Control control && control.Tag != null)
                    v = Convert.ToDouble(control.Tag);
            }
            catch
            {
                // A Tag that cannot be converted is treated the same as a missing one, so the
                // fallback below still applies.
                v = double.NaN;
            }

            switch (v)
            {
                case var _ when double.IsNaN(v) || v < double.Epsilon:
                    v = CurrentTickLast.Value;
                    break;
            }

            SetPriceValue(v);
        }
        /// <summary>
        /// Does nothing unless a data feed is found, a symbol is selected and the open position has
        /// a positive average price. Otherwise the price comes from GetRealAveragePrice for the
        /// selected symbol.
        /// </summary>
        void RefreshAveragePrice(object e, EventArgs g)
        {
            if (ButtonStyle.FindDataFeed(this, 'ͽ', 770) == null)
                return;
            if (SymbolSelection == null)
                return;

            OpenPosition position = m_openPosition.Value;
            if (position == null || position.AveragePrice < double.Epsilon)
                return;

            SetPriceValue(position.GetRealAveragePrice(SymbolSelection));
        }
        /// <summary>
        /// Copies the portfolio label's Tag into the quantity box only while that box is enabled.
        /// NaN is skipped, conversion errors are swallowed, and the sign is kept as it is, unlike
        /// SetOrderQuantity.
        /// </summary>
        void ApplyPortfolioQuantity(object e, EventArgs g)
        {
            if (!txtQuantity.Enabled)
                return;
            if (lblPortfolioQty.Tag == null)
                return;

            try
            {
                double m = Convert.ToDouble(lblPortfolioQty.Tag);
                if (double.IsNaN(m))
                    return;

                ButtonColorsPair.GetMainLogger(311, 266).Debug("ApplyPortfolioQuantity " + m.ToString());
                txtQuantity.Value = m;
            }
            catch { }
        }
        /// <summary>
        /// For market orders, a bid or ask counts as usable only when it is not NaN and is above
        /// Epsilon. With ask 10.2 and bid 10.0 the result is the midpoint 10.1. With only the ask
        /// usable the ask is returned; otherwise the bid is returned as it stands. Every other
        /// order type uses the price box.
        /// </summary>
        protected virtual double GetEffectiveOrderPrice()
        {
            double px;
            try
            {
                if (cmbOrderType.SelectedItem != null && (OrderType)cmbOrderType.SelectedItem == OrderType.MARKET)
                {
                    double ask = CurrentTickAsk.Value;
                    double bid = CurrentTickBid.Value;
                    bool askValid = !double.IsNaN(ask) && ask > double.Epsilon;
                    bool bidValid = !double.IsNaN(bid) && bid > double.Epsilon;

                    if (askValid && bidValid)
                        px = (ask + bid) * .5;
                    else if (askValid)
                        px = ask;
                    else
                        px = bid;
                }
                else
                {
                    px = GetOrderPrice();
                }
            }
            catch
            {
                // Any exception while casting the selected order type or reading the ticks also
                // falls back to the price box value.
                px = GetOrderPrice();
            }

            return px;
        }
        /// <summary>
        /// Virtual hooks, so derived books can read the price and quantity from somewhere other
        /// than the two input boxes.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected virtual double GetOrderPrice()
        {
            return txtPrice.CurrentValue;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected virtual double GetOrderQuantity()
        {
            return txtQuantity.Value;
        }
        public override void SetWarningVisibility(bool v)
        {
            bidPanel.Visible = v;
        }
        /// <summary>
        /// When no data feed is found, the null-conditional call means no quote request is sent.
        /// </summary>
        protected virtual void BtnQuoteRequest_Click(object sender, EventArgs e)
        {
            ButtonStyle.FindDataFeed(this, 'ρ', 958)?.QuoteRequest(SymbolSelection);
        }
        /// <summary>
        /// All five items are cleared first, so exactly one ends up checked for each of the five
        /// handled modes. Any other value leaves none checked.
        /// </summary>
        void OnPriceTypeMenuOpening(object e, CancelEventArgs g)
        {
            ButtonStyleToken.EditMenuItem.Checked = false;
            defaultPriceMenuItem.Checked = false;
            cancelMenuItem.Checked = false;
            ButtonStyleToken.DeleteMenuItem.Checked = false;
            ButtonStyleToken.CopyMenuItem.Checked = false;

            switch (ProfitLossPriceType)
            {
                case ProfitLossPrice.MARKET:
                    defaultPriceMenuItem.Checked = true;
                    break;
                case ProfitLossPrice.LAST:
                    ButtonStyleToken.EditMenuItem.Checked = true;
                    break;
                case ProfitLossPrice.BID:
                    cancelMenuItem.Checked = true;
                    break;
                case ProfitLossPrice.ASK:
                    ButtonStyleToken.DeleteMenuItem.Checked = true;
                    break;
                case ProfitLossPrice.MEDIAN:
                    ButtonStyleToken.CopyMenuItem.Checked = true;
                    break;
            }
        }
        /// <summary>
        /// Each mode handler assigns its mode and refreshes the portfolio only when the mode
        /// actually changes, so picking the current mode does nothing. This one selects BID.
        /// </summary>
        void OnAverageModeSelected(object e, EventArgs g)
        {
            switch (ProfitLossPriceType)
            {
                case var v when v != ProfitLossPrice.BID:
                    ProfitLossPriceType = ProfitLossPrice.BID;
                    UpdatePortfolio();
                    break;
            }
        }
        void OnMidModeSelected(object e, EventArgs g)
        {
            switch (ProfitLossPriceType)
            {
                case var v when v != ProfitLossPrice.MARKET:
                    ProfitLossPriceType = ProfitLossPrice.MARKET;
                    UpdatePortfolio();
                    break;
            }
        }
        void OnLastModeSelected(object e, EventArgs g)
        {
            switch (ProfitLossPriceType)
            {
                case var v when v != ProfitLossPrice.LAST:
                    ProfitLossPriceType = ProfitLossPrice.LAST;
                    UpdatePortfolio();
                    break;
            }
        }
        void OnAskModeSelected(object e, EventArgs g)
        {
            switch (ProfitLossPriceType)
            {
                case var v when v != ProfitLossPrice.ASK:
                    ProfitLossPriceType = ProfitLossPrice.ASK;
                    UpdatePortfolio();
                    break;
            }
        }
        /// <summary>
        /// This handler selects MEDIAN.
        /// </summary>
        void OnBidModeSelected(object e, EventArgs g)
        {
            switch (ProfitLossPriceType)
            {
                case var v when v != ProfitLossPrice.MEDIAN:
                    ProfitLossPriceType = ProfitLossPrice.MEDIAN;
                    UpdatePortfolio();
                    break;
            }
        }
        void ShowPriceTypeMenu(object e, EventArgs g)
        {
            // Control.MousePosition is in screen coordinates, which is what Show expects, so the
            // menu opens at the cursor.
            ButtonStyleToken.RowContextMenu.Show(Control.MousePosition);
        }
        void OnOpenOrderClick(object e, EventArgs g)
        {
            FireOpenOrderManager();
        }
        /// <summary>
        /// Raises the selection change only for a ComboItem selection, when a data feed exists, and
        /// when the feed's comparison of the current and new realtime symbols is non-zero, that is,
        /// when they differ.
        /// </summary>
        protected virtual void CmbStrumento_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboItem g = cmbStrumento.SelectedItem as ComboItem;
            if (g == null) return;

            SymbolSelection selected = g.Value as SymbolSelection;
            SymbolSelection v = m_symbolSelection.Value;

            var feed = ButtonStyle.FindDataFeed(this, '̔', 875);
            if (feed == null) return;

            if (feed.CompareRealtimeSymbols(v, selected) == 0) return;

            FireComboSelectionChanged(selected);
        }
        /// <summary>
        /// Stores the target, logs it and colours the label by its sign. NaN fails all three
        /// comparisons and so also reaches the Neutral branch.
        /// </summary>
        public override void SetTargetQuantity(double qty)
        {
            m_targetQty = qty;
            ButtonColorsPair.GetMainLogger(35, 30).Debug($"SetTargetQuantity {qty}");

            BookHighlightStatus status;
            if (qty > 0)
                status = BookHighlightStatus.Positive;
            else if (qty < 0)
                status = BookHighlightStatus.Negative;
            else if (qty == 0)
                status = BookHighlightStatus.Neutral;
            else
                status = BookHighlightStatus.Neutral;

            UpdateLabel(lblTargetQty, qty, false, status, false, false);
        }
        /// <summary>
        /// Only the absolute value is shown, so -5 is displayed as 5. The display format and order
        /// amount are refreshed after the value is set so that both reflect it.
        /// </summary>
        public override void SetOrderQuantity(double qty)
        {
            txtQuantity.Value = Math.Abs(qty);
            txtQuantity.SetDisplayFormat();
            UpdateOrderAmount();
        }
        /// <summary>
        /// The ticks and seconds inputs are enabled only while the toggle is checked. The text
        /// colour is black on a background whose luminance is above 127 and white otherwise.
        /// </summary>
        void ApplySmartMoveStyle(object e, EventArgs g)
        {
            txtSmartMoveTicks.Enabled = chkSmartMove.Checked;
            txtSmartMoveSeconds.Enabled = chkSmartMove.Checked;

            chkSmartMove.ColorTable = eButtonColor.Flat;

            var parameters = StyleManager.MetroColorGeneratorParameters;
            if (chkSmartMove.Checked)
                chkSmartMove.BackColor = parameters.BaseColor.Inverse();
            else
                chkSmartMove.BackColor = parameters.CanvasColor;

            chkSmartMove.ForeColor = chkSmartMove.BackColor.Luminance() > 127 ? Color.Black : Color.White;
            chkSmartMove.TextColor = chkSmartMove.ForeColor;
            // Invalidate marks the control for repaint, and Update then paints it at once instead
            // of waiting for the message loop.
            chkSmartMove.Invalidate();

            chkSmartMove.Update();
        }
        #endregion
    }
}
