/*
 * Formats a numeric value into the text of a book label, colours it according to a
 * BookHighlightStatus, and fits its font to the label's width. StyleLabel always renders the value
 * as currency, taking the symbol from the selected instrument's base currency. StyleBookLabel
 * chooses between currency, price and plain formats from its flags. Both keep the raw value in the
 * label's Tag and pair SuspendLayout with ResumeLayout on every path past the null checks.
 * UpdatePricesGrid invalidates the prices grid and sends WM_PRICES_INVALIDATE_STYLE through
 * UIExtensions.PostMessage to HWND.
 */
using App.Instruments;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using beeBook;
using beeUI;
using DataFeed;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fendetix
{
    public partial class CtlFutureDOM : CtlBaseBook
    {
        #region Painting
        internal virtual void StyleLabel(Label e, double m, BookHighlightStatus v, bool @as)
        {
            // This return happens before SuspendLayout, so nothing needs resuming here.
            if (!(SymbolSelection is SelectionHolder selection) || e is null) return;
            e.SuspendLayout();
            e.Tag = m;
            // The colour branches below set the parent panel's BackColor, so a label outside a
            // Panel only gets its Tag set, and layout is resumed before returning so it is not
            // left suspended.
            if (!(e.Parent is Panel panel))
            {
                e.ResumeLayout();
                return;
            }
            string text = string.Empty;
            string symbol = Resources.Fendetix.GetString(1384494785, 0);
            // An empty or missing base currency falls back to a resource string, and Trim/ToUpper
            // normalise it before the symbol lookup.
            string currency = selection.Mapper?.Instrument?.BaseCurrency;
            if (string.IsNullOrEmpty(currency))
                currency = Resources.Fendetix.GetString(1812384649, 7, 9);
            currency = currency.Trim().ToUpper();

            // Takes the first currency in dictionary order whose Symbol occurs inside the currency
            // string. When none matches, FirstOrDefault yields a default pair with a null Value,
            // the pattern fails, and the resource default symbol is kept.
            if ((SymbolManagerConnector.Connection.currencies.FirstOrDefault(valuePair 
                => currency.Contains(valuePair.Value.Symbol)).Value) is CurrencyDescription val)
                symbol = val.Symbol;
            text = InstrumentMapper.FormatCurrency(m, symbol).Trim();
            // When @as is true, Buy or Sell fills the whole parent panel with green or red and
            // turns the text white. Otherwise only the text colour changes, and the panel
            // background is left as it was.
            if (@as)
            {
                switch (v)
                {
                    case BookHighlightStatus.Sell:
                        panel.BackColor = Color.FromArgb(192, 0, 0);
                        e.ForeColor = Color.White;
                        e.Text = text;
                        break;
                    case BookHighlightStatus.Buy:
                        panel.BackColor = Color.FromArgb(0, 192, 0);
                        e.ForeColor = Color.White;
                        e.Text = text;
                        break;
                    default:
                        panel.BackColor = Color.Transparent;
                        e.ForeColor = panelEx1.Style.ForeColor.Color;
                        e.Text = text;
                        break;
                }
            }
            else
            {
                switch (v)
                {
                    case BookHighlightStatus.Sell:
                        e.ForeColor = Color.FromArgb(192, 0, 0);
                        e.Text = text;
                        break;
                    case BookHighlightStatus.Buy:
                        e.ForeColor = Color.FromArgb(0, 192, 0);
                        e.Text = text;
                        break;
                    default:
                        e.ForeColor = panelEx1.Style.ForeColor.Color;
                        e.Text = text;
                        break;
                }
            }

            // Text of 10 characters or fewer always uses the default font. Longer text starts at
            // the default size and shrinks it in 0.5-point steps until it fits the label's client
            // width.
            if (text.Length > 10)
            {
                float size = m_defaultLabelFont.Size;
                while (true)
                {
                    Font font = new Font(Resources.Fendetix.COMIC_FONT, size,
                        FontStyle.Regular, GraphicsUnit.Point, 0);
                    try
                    {
                        Size textSize = TextRenderer.MeasureText(text, font);
                        if (textSize.Width < e.ClientSize.Width)
                            break;
                        size -= 0.5f;
                        // Example: starting at 10 points with text that never fits, the sizes 10,
                        // 9.5 … 5.0 are measured in turn. The last step lowers size to 4.5, which
                        // is below 5, so the loop stops and 4.5 is used without being measured.
                        if (size < 5.0)
                            break;
                    }
                    finally
                    {
                        if (font != null)
                            font.Dispose();
                    }
                }
                // The size is unchanged only when the first measurement already fitted, so the
                // shared default font is reused instead of allocating a new one.
                if (Math.Abs(size - m_defaultLabelFont.Size) < float.Epsilon)
                    e.Font = m_defaultLabelFont;
                else
                    e.Font = new Font(Resources.Fendetix.TIMES_FONT, size, FontStyle.Regular);
            }
            else
                e.Font = m_defaultLabelFont;
            e.ResumeLayout();
        }
        internal virtual void StyleBookLabel(LabelX e, double m, bool v, BookHighlightStatus @as, bool by, bool @do)
        {
            if (e is null) return;
            e.SuspendLayout();
            e.Tag = m;
            if (!(e.Parent is Panel panel))
            {
                e.ResumeLayout();
                return;
            }
            string text = string.Empty;
            // v selects currency formatting, which takes priority over @do's price formatting.
            // When neither is set, m.ToString() is used.
            if (v)
            {
                string cStr = Resources.Fendetix.BOLD_FONT;
                if (SymbolSelection != null)
                {
                    cStr = SymbolSelection.Currency;
                    // A symbol found under CurrencyID overrides SymbolSelection.Currency, and
                    // BOLD_FONT is used only when no selection exists.
                    if (SymbolManagerConnector.Connection.currencies.TryGetValue(SymbolSelection.CurrencyID, out CurrencyDescription symbolDescription)
                        && symbolDescription != null)
                        cStr = symbolDescription.Symbol;
                }
                text = InstrumentMapper.FormatCurrency(m, cStr).Trim();
            }
            else if (@do)
            {
                if (SymbolSelection != null)
                    text = SymbolSelection.FormatPrice(m);
                else if (string.IsNullOrEmpty(m_priceFormat))
                    text = m.ToString().Trim();
                else
                {
                    string plain = m.ToString().Trim();
                    string formatted = m.ToString(m_priceFormat).Trim();
                    // Keeps whichever of the plain and m_priceFormat strings is shorter. On a tie
                    // the plain one wins, for example 1.5 against a formatted 1.50 gives 1.5.
                    text = plain.Length > formatted.Length ? formatted : plain;
                }
            }
            else
                text = m.ToString().Trim();
            // Every branch's text passes through this resource format string before it is
            // displayed.
            text = string.Format(Resources.Fendetix.GetString(1384494790, 3), text);

            if (by)
            {
                switch (@as)
                {
                    case BookHighlightStatus.Sell:
                        panel.BackColor = Color.FromArgb(192, 0, 0);
                        e.ForeColor = Color.White;
                        e.Text = text;
                        break;
                    case BookHighlightStatus.Buy:
                        panel.BackColor = Color.FromArgb(0, 192, 0);
                        e.ForeColor = Color.White;
                        e.Text = text;
                        break;
                    default:
                        panel.BackColor = Color.Transparent;
                        e.ForeColor = panelEx1.Style.ForeColor.Color;
                        e.Text = text;
                        break;
                }
            }
            else
            {
                switch (@as)
                {
                    case BookHighlightStatus.Sell:
                        e.ForeColor = Color.FromArgb(192, 0, 0);
                        e.Text = text;
                        break;
                    case BookHighlightStatus.Buy:
                        e.ForeColor = Color.FromArgb(0, 192, 0);
                        e.Text = text;
                        break;
                    default:
                        e.ForeColor = panelEx1.Style.ForeColor.Color;
                        e.Text = text;
                        break;
                }
            }
            e.ResumeLayout();
        }
        #endregion Painting
        protected virtual void UpdatePricesGrid(List<Tick> ticks)
        {
            // Only the render is invalidated here, and the ticks argument is not read. The style
            // refresh is handed off as a message to HWND with zero parameters.
            grdPrices2.PrimaryGrid.InvalidateRender();
            beeUI.UIExtensions.PostMessage(HWND, WM_PRICES_INVALIDATE_STYLE, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
