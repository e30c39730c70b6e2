/*
 * Shows the open position of a multi-leg symbol in the book's labels and sets the buy and sell
 * button styles from that position. RefreshPositionValues reads the position from state and writes
 * quantity and average price. It then picks a valuation price according to ProfitLossPriceType,
 * asks the symbol for profit/loss and puts the result in titleLabel. UpdateButtonStyles compares
 * the position quantity with the lastPrice value to pick enabled or disabled styles. If either
 * method is called off the UI thread, it posts a window message to HWND and returns without
 * touching any control.
 */
using DataFeed;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
namespace App.Book;
sealed partial class MultiLegBookControl : CtlBaseBook
{
    /// <summary>
    /// Writes value into label as text and colours it by status. With highlightPanel the parent
    /// panel's background is filled; otherwise only the label's foreground colour changes. Tag
    /// always receives the raw value, even when the label has no Panel parent and nothing else is
    /// written.
    /// </summary>
    void ApplyLabelValue(LabelX label, double value, bool useSymbolFormat, BookHighlightStatus status, bool highlightPanel, bool useStateFormat)
    {
        if(label == null)
        {
            return;
        }
        // Every return after this point calls ResumeLayout, so the label's suspend and resume
        // calls stay paired.
        label.SuspendLayout();
        label.Tag = value;
        Panel panel = label.Parent as Panel;
        if(panel == null)
        {
            label.ResumeLayout();
            return;
        }
        string text = string.Empty;
        if(useSymbolFormat)
        {
            // The symbol text stays empty unless the active symbol is a MultiLegSymbol.
            string currencySymbol = string.Empty;
            object symbol = this.ActiveSymbol;
            if(symbol is MultiLegSymbol)
            {
                currencySymbol = (symbol as MultiLegSymbol).CurrencySymbol;
            }
            text = FormatCurrency(value, currencySymbol).Trim();
        }
        else if(useStateFormat)
        {
            // When state.Caption is set, it is tried as a numeric format string, and the longer of
            // the plain and formatted texts is kept. For example, 1.5 with "0.00" gives "1.5" and
            // "1.50", so "1.50" is shown.
            if(string.IsNullOrEmpty(this.state.Caption))
            {
                text = value.ToString().Trim();
            }
            else
            {
                string plainText = value.ToString().Trim();
                string formattedText = value.ToString(this.state.Caption).Trim();
                text = (plainText.Length > formattedText.Length) ? plainText : formattedText;
            }
        }
        else
        {
            text = value.ToString().Trim();
        }
        text = string.Format("{0}", text);
        // Negative and positive fill the panel red or green with white text. Any other status
        // makes the panel transparent and uses askColor, which clears an earlier highlight.
        if(highlightPanel)
        {
            switch(status)
            {
                case BookHighlightStatus.Negative:
                    {
                        panel.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
                        label.ForeColor = System.Drawing.Color.White;
                        break;
                    }
                case BookHighlightStatus.Positive:
                    {
                        panel.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
                        label.ForeColor = System.Drawing.Color.White;
                        break;
                    }
                default:
                    {
                        panel.BackColor = System.Drawing.Color.Transparent;
                        label.ForeColor = askColor;
                        break;
                    }
            }
        }
        else
        {
            if(status == BookHighlightStatus.Negative)
            {
                label.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            }
            else if(status == BookHighlightStatus.Positive)
            {
                label.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            }
            else
            {
                label.ForeColor = askColor;
            }
        }
        label.Text = text;
        label.ResumeLayout();
    }

    /// <summary>
    /// Returns early when the control is disposed, when the call is off the UI thread (posting
    /// message 1036 instead), when there is no feed, or when there is no active symbol.
    /// </summary>
    void RefreshPositionValues()
    {
        if(this.IsDisposed)
        {
            return;
        }
        if(base.InvokeRequired)
        {
            PostMessage(HWND, 1036u, IntPtr.Zero, IntPtr.Zero);
            return;
        }
        object symbol = this.ActiveSymbol;
        if(this.Feed == null)
        {
            return;
        }
        MultiLegSymbol multiLeg = (MultiLegSymbol)symbol;
        if(multiLeg == null)
        {
            return;
        }
        // MidPrice is the fallback valuation price; each case below overwrites it only with a
        // quote that is not NaN.
        double price = MidPrice;
        double profitLoss = double.NaN;
        OpenPosition position = this.state.SafePosition.Value as OpenPosition;
        // A position counts only if it is non-null and its quantity is finite and not zero. The
        // same test is repeated before BidAsk pricing and before profit/loss is computed.
        if(position != null && !double.IsNaN(position.Quantity) && !double.IsInfinity(position.Quantity) && Math.Abs(position.Quantity) > double.Epsilon)
        {
            double quantity = position.Quantity;
            // The sign of the quantity (-1, 0 or 1) is cast straight to a highlight status, so
            // longs and shorts get different colours.
            BookHighlightStatus quantityStatus = (BookHighlightStatus)Math.Sign(quantity);
            FormatPriceLabel(QuantityLabel, quantity, false, quantityStatus, false, false);
            ApplyLabelValue(AveragePriceLabel, position.AveragePrice, false, BookHighlightStatus.Neutral, false, true);
            QuantityLabel.Tag = quantity;
        }
        else
        {
            FormatPriceLabel(QuantityLabel, 0d, false, BookHighlightStatus.Neutral, false, false);
            ApplyLabelValue(AveragePriceLabel, 0d, false, BookHighlightStatus.Neutral, false, true);
            // With no position, profit/loss shows as zero and QuantityLabel.Tag is null. With a
            // position, profitLoss stays NaN until GetProfitLoss sets it below.
            profitLoss = 0d;
            QuantityLabel.Tag = null;
        }
        switch(this.ProfitLossPriceType)
        {
            case ProfitLossPrice.Bid:
                {
                    double bid = this.state.SafeTotal.Value;
                    if(!double.IsNaN(bid))
                    {
                        price = bid;
                    }
                    break;
                }
            case ProfitLossPrice.Ask:
                {
                    double ask = this.state.SafeAverage.Value;
                    if(!double.IsNaN(ask))
                    {
                        price = ask;
                    }
                    break;
                }
            // Both quotes present gives their average: ask 101 and bid 99 give 100. If only one
            // quote is present, that one is used.
            case ProfitLossPrice.Mid:
                {
                    double ask = this.state.SafeAverage.Value;
                    double bid = this.state.SafeTotal.Value;
                    if(!double.IsNaN(ask) && !double.IsNaN(bid))
                    {
                        price = (ask + bid) * 0.5;
                    }
                    else if(!double.IsNaN(ask))
                    {
                        price = ask;
                    }
                    else if(!double.IsNaN(bid))
                    {
                        price = bid;
                    }
                    break;
                }
            // A long position is valued at SafeTotal and a short one at SafeAverage. A flat
            // position keeps MidPrice.
            case ProfitLossPrice.BidAsk:
                {
                    if(position != null && !double.IsNaN(position.Quantity) && !double.IsInfinity(position.Quantity) && Math.Abs(position.Quantity) > double.Epsilon)
                    {
                        double ask = this.state.SafeAverage.Value;
                        double bid = this.state.SafeTotal.Value;
                        if(position.Quantity > 0d && !double.IsNaN(bid))
                        {
                            price = bid;
                        }
                        if(position.Quantity < 0d && !double.IsNaN(ask))
                        {
                            price = ask;
                        }
                    }
                    break;
                }
        }
        // A NaN price is replaced by zero before it is passed to GetProfitLoss.
        if(double.IsNaN(price))
        {
            price = 0d;
        }
        if(position != null && !double.IsNaN(position.Quantity) && !double.IsInfinity(position.Quantity) && Math.Abs(position.Quantity) > double.Epsilon)
        {
            profitLoss = multiLeg.GetProfitLoss(position.AveragePrice, position.Quantity, price);
        }
        BookHighlightStatus profitLossStatus = (BookHighlightStatus)System.Math.Sign(profitLoss);
        FormatPriceLabel(titleLabel, profitLoss, true, profitLossStatus, true, false);
    }

    /// <summary>
    /// Returns when disposed and posts message 1037 when called off the UI thread. With no
    /// lastPrice value, the work passes to UpdateButtonStyles2.
    /// </summary>
    void UpdateButtonStyles()
    {
        if(this.IsDisposed)
        {
            return;
        }
        if(base.InvokeRequired)
        {
            PostMessage(HWND, 1037u, IntPtr.Zero, IntPtr.Zero);
            return;
        }
        if(this.lastPrice.HasValue)
        {
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            // A canvas brightness above 127 selects the Light style variants; otherwise the Dark
            // variants are used.
            int brightness = GetBrightness(parameters.CanvasColor);
            double quantity = 0;
            // A position value that is not an OpenPosition counts as quantity zero.
            object position = this.state.SafePosition.Value;
            if(position is OpenPosition)
            {
                quantity = ((OpenPosition)position).Quantity;
            }
            double trackedQuantity = this.lastPrice.GetValueOrDefault();
            // Equal within epsilon disables both buttons. A lastPrice above the quantity enables
            // only buy: quantity 2 and lastPrice 5 give BuyNormal and SellDisabled. A lastPrice
            // below the quantity enables only sell. A NaN on either side fails all three tests and
            // leaves both styles unchanged.
            if(Math.Abs(quantity - trackedQuantity) < double.Epsilon)
            {
                // The buy style is held in buttonStyle and the sell style in state.Style.
                this.buttonStyle = ((brightness > 127) ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled);
                this.state.Style = ((brightness > 127) ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled);
            }
            else if(trackedQuantity > quantity)
            {
                this.buttonStyle = ((brightness > 127) ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal);
                this.state.Style = ((brightness > 127) ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled);
            }
            else if(trackedQuantity < quantity)
            {
                this.buttonStyle = ((brightness > 127) ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled);
                this.state.Style = ((brightness > 127) ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkNormal);
            }
            // The redraw is requested after both styles are set, whether or not either one
            // changed.
            this.SendRedrawMessage();
        }
        else
        {
            this.UpdateButtonStyles2();
        }
    }
}
