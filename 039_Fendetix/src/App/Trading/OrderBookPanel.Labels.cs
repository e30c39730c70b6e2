/*
 * Formats prices into order book labels and recolours them and their parent panels to show up or
 * down moves. UpdateLabel adds a currency symbol taken from the contract's base currency and
 * shrinks the font until long text fits the label width. UpdateTitle adds a currency symbol,
 * formats the price or prints it plain, then wraps the text in a format pattern. The two tick
 * methods request a grid repaint and send window messages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using beeUI;

namespace App.Trading
{
    internal sealed partial class OrderBookPanel : CtlBaseBook
    {
        /// <summary>
        /// Stores the price in label.Tag so the shown number can be read back later, and does
        /// nothing unless Symbol is a ContractSelection and the label exists.
        /// </summary>
        internal void UpdateLabel(Label label, double price, BookHighlightStatus status, bool highlight)
        {
            ContractSelection selection = Symbol as ContractSelection;
            if (selection == null)
                return;
            if (label == null)
                return;
            label.SuspendLayout();
            label.Tag = price;
            Panel panel = label.Parent as Panel;
            if (panel == null)
                return;
            string text = string.Empty;
            CurrencyFilter filter = new CurrencyFilter();
            // Fallback symbol, kept only when no entry in the currency table matches.
            string symbol = ChannelNameBuilder.DecryptString(20, 940226721, 7);
            // A missing base currency falls back to a fixed code, so the Trim and ToUpper below
            // never see null.
            filter.Currency = selection.Details?.Instrument?.BaseCurrency;
            if (string.IsNullOrEmpty(filter.Currency))
                filter.Currency = EmbeddedAssemblyResolver.DecryptString(752559033, 5, 12L, typeof(Fendetix.AccountGetSubAccountsRequest));
            filter.Currency = filter.Currency.Trim().ToUpper();
            // The first matching pair wins; FirstOrDefault gives a pair with a null Value when
            // none matches, which the check below catches.
            KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> currency = SymbolManagerConnector.Connection.currencies.FirstOrDefault(filter.MatchesCurrency);
            if (currency.Value != null)
                symbol = currency.Value.Symbol;
            text = price.ToCurrencyText(symbol).Trim();
            // With highlight on, the panel background is filled and the text turns white; with it
            // off, only the text colour changes and the panel background is left as it was.
            if (highlight)
            {
                switch (status)
                {
                    case BookHighlightStatus.Down:
                        panel.BackColor = Color.FromArgb(192, 0, 0);
                        label.ForeColor = Color.White;
                        break;
                    case BookHighlightStatus.Up:
                        panel.BackColor = Color.FromArgb(0, 192, 0);
                        label.ForeColor = Color.White;
                        break;
                    default:
                        panel.BackColor = Color.Transparent;
                        label.ForeColor = HeaderPanel.Style.ForeColor.Color;
                        break;
                }
            }
            else if (status == BookHighlightStatus.Down)
                label.ForeColor = Color.FromArgb(192, 0, 0);
            else if (status == BookHighlightStatus.Up)
                label.ForeColor = Color.FromArgb(0, 192, 0);
            else
                label.ForeColor = HeaderPanel.Style.ForeColor.Color;
            label.Text = text;
            // Texts of 10 characters or fewer always get the default font, which undoes any
            // earlier shrinking.
            if (text.Length > 10)
            {
                float size = m_defaultLabelFont.Size;
                // Tries sizes in 0.5 pt steps down from the default. For example, with a 9 pt
                // default where the text first fits at 8 pt, it tries 9, 8.5 and 8, then stops. If
                // nothing fits, the loop ends at 4.5 pt, a size that was never measured.
                while (true)
                {
                    // Each trial font is disposed at the end of its pass.
                    using (Font font = new Font(Fendetix.Resources.beeBook.DecryptString(3, 17, 126855304), size, FontStyle.Regular, GraphicsUnit.Point, 0))
                    {
                        if (TextRenderer.MeasureText(text, font).Width < label.ClientSize.Width)
                            break;
                        size -= 0.5f;
                        if (size < 5f)
                            break;
                    }
                }
                // If the first measurement fit, the default font object is reused instead of
                // creating an equal new one.
                if (Math.Abs(size - m_defaultLabelFont.Size) < float.Epsilon)
                    label.Font = m_defaultLabelFont;
                else
                    label.Font = new Font(Fendetix.Resources.beeBook.DecryptString(6, 28, 126855309), size, FontStyle.Regular);
            }
            else
                label.Font = m_defaultLabelFont;
            label.ResumeLayout();
        }

        internal void UpdateTitle(DevComponents.DotNetBar.LabelX label, double price, bool showCurrency, BookHighlightStatus status, bool highlight, bool formatPrice)
        {
            if (label == null)
                return;
            label.SuspendLayout();
            label.Tag = price;
            Panel panel = label.Parent as Panel;
            if (panel == null)
                return;
            string text = string.Empty;
            // The currency symbol is chosen in three steps, each later step winning: the fixed
            // default, then Symbol.GetCurrencySymbol, then the currency table entry keyed by
            // Symbol.CurrencyId if there is one.
            if (showCurrency)
            {
                string symbol = ChannelNameBuilder.DecryptString(2, 940226723, 5);
                if (Symbol != null)
                {
                    symbol = Symbol.GetCurrencySymbol();
                    SymbolManagerConnector.CurrencyDescription currency;
                    if (!SymbolManagerConnector.Connection.currencies.TryGetValue(Symbol.CurrencyId, out currency))
                        currency = null;
                    if (currency != null)
                        symbol = currency.Symbol;
                }
                text = price.ToCurrencyText(symbol).Trim();
            }
            else if (formatPrice)
            {
                if (Symbol != null)
                    text = Symbol.FormatPrice(price);
                else if (string.IsNullOrEmpty(Caption))
                    text = price.ToString().Trim();
                else
                {
                    // Caption is used as a numeric format string, and the shorter result is kept;
                    // a tie keeps the plain text. For example, 1.5 with "0.00" gives "1.5" against
                    // "1.50", so "1.5" is kept.
                    string plain = price.ToString().Trim();
                    string formatted = price.ToString(Caption).Trim();
                    text = plain.Length > formatted.Length ? formatted : plain;
                }
            }
            else
                text = price.ToString().Trim();
            // The result becomes argument {0} of a composite format string.
            text = string.Format(ChannelNameBuilder.DecryptString(11, 940226749, 7), text);
            if (highlight)
            {
                switch (status)
                {
                    case BookHighlightStatus.Down:
                        panel.BackColor = Color.FromArgb(192, 0, 0);
                        label.ForeColor = Color.White;
                        break;
                    case BookHighlightStatus.Up:
                        panel.BackColor = Color.FromArgb(0, 192, 0);
                        label.ForeColor = Color.White;
                        break;
                    default:
                        panel.BackColor = Color.Transparent;
                        label.ForeColor = HeaderPanel.Style.ForeColor.Color;
                        break;
                }
            }
            else if (status == BookHighlightStatus.Down)
                label.ForeColor = Color.FromArgb(192, 0, 0);
            else if (status == BookHighlightStatus.Up)
                label.ForeColor = Color.FromArgb(0, 192, 0);
            else
                label.ForeColor = HeaderPanel.Style.ForeColor.Color;
            label.Text = text;
            label.ResumeLayout();
        }

        /// <summary>
        /// Asks the orders grid to redraw, then posts message 1036 with zero parameters.
        /// </summary>
        protected void NotifyTicksChanged(List<Tick> ticks)
        {
            OrdersGrid.PrimaryGrid.InvalidateRender();
            WindowHandle.PostMessage(1036, IntPtr.Zero, IntPtr.Zero);
        }

        private void SendTicksMessage(List<Tick> ticks)
        {
            // With a null list no message is sent; otherwise message 1037 is sent with zero
            // parameters, so the list's contents are not passed along.
            if (ticks == null)
                return;
            WindowHandle.SendMessage(1037, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
