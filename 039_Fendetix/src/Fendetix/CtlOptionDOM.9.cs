/*
 * Renders order-book price labels: StyleLabel and StyleLabelX turn a number into a label's text,
 * keep the raw number in the label's Tag, and color the label by the direction of the last change.
 * UpdatePricesGrid asks the prices grid to redraw. Ask-side labels are highlighted through a red
 * or green background on their parent panel with white text, while other labels only change their
 * text color. StyleLabel also shrinks its font when the text is long. Both styling methods need
 * the label to sit directly in a Panel, and they do no styling otherwise.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DevComponents.DotNetBar;

using SymbolManagerConnector;

using DataFeed;

using beeUI;
using App.Instruments;

#endregion

namespace Fendetix
{
    public partial class CtlOptionDOM : CtlBaseBook
    {
        /// <summary>
        /// The body is a lambda that is invoked at once, so each return ends the method early and
        /// its bool result is discarded. Nothing is styled unless the current selection is an
        /// InstrumentSymbol, the label is non-null and its parent is a Panel.
        /// </summary>
        internal virtual void StyleLabel(Label label, double price, DataFeed.CtlBaseBook.BookHighlightStatus changeStatus, bool isAsk)
        => (new Func<bool>((() =>
        {
            if (!(this.SymbolSelection is InstrumentSymbol))
                return default;

            if (label == null)
                return default;

            label.SuspendLayout();
            // Tag keeps the unformatted price. It is set before the parent check, so it is stored
            // even when no styling follows.
            label.Tag = price;

            var panel = label.Parent as Panel;
            if (panel == null)
                return default;

            string text = string.Empty;
            text = (price.ToString($"{m_priceFormat}")).Trim();

            // Ask labels show a change through the parent panel's background. Bid labels show it
            // through text color only and leave the panel untouched.
            if (isAsk)
            {
                switch (changeStatus)
                {
                    case DataFeed.CtlBaseBook.BookHighlightStatus.Decrease:
                        {
                            panel.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
                            label.ForeColor = System.Drawing.Color.White;
                            break;
                        }
                    case DataFeed.CtlBaseBook.BookHighlightStatus.Increase:
                        {
                            panel.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
                            label.ForeColor = System.Drawing.Color.White;
                            break;
                        }
                    // Any status other than Decrease or Increase clears the highlight back to a
                    // transparent panel and the container's normal text color.
                    default:
                        {
                            panel.BackColor = System.Drawing.Color.Transparent;
                            label.ForeColor = this.panelEx1.Style.ForeColor.Color;
                            break;
                        }
                }
            }
            else
            {
                if (changeStatus == DataFeed.CtlBaseBook.BookHighlightStatus.Decrease)
                {
                    label.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
                }
                else if (changeStatus == DataFeed.CtlBaseBook.BookHighlightStatus.Increase)
                {
                    label.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
                }
                else
                {
                    label.ForeColor = this.panelEx1.Style.ForeColor.Color;
                }
            }
            label.Text = text;

            // Only text longer than 10 characters is fitted to the label; shorter text always gets
            // the default font.
            if (text.Length > 10)
            {
                Size textSize;

                float fontSize = m_defaultLabelFont.Size;

                // Steps the size down by 0.5 pt from the default until the measured width is less
                // than the label's client width or the size drops under 5. Example: with a default
                // of 9, if 9 and 8.5 are too wide and 8 fits, the loop ends at 8. If 5 still
                // doesn't fit, the size steps to 4.5 and the loop stops there.
                while (true)
                {
                    using (var font = new Font(nameof(Fendetix), fontSize, FontStyle.Regular, GraphicsUnit.Point, 0))
                    {
                        textSize = TextRenderer.MeasureText(text, font);

                        if (textSize.Width < label.ClientSize.Width)
                            break;

                        fontSize -= 0.5f;

                        if (fontSize < 5f)
                            break;
                    }
                }

                // When no step was taken, the shared default font object is reused instead of
                // creating a new one.
                if (Math.Abs(fontSize - m_defaultLabelFont.Size) < float.Epsilon)
                {
                    label.Font = m_defaultLabelFont;
                }
                else
                {
                    label.Font = new Font(nameof(Fendetix), fontSize, FontStyle.Regular);
                }
            }
            else
            {
                label.Font = m_defaultLabelFont;
            }

            label.ResumeLayout();

            return default;
        })))();

        /// <summary>
        /// Styles a LabelX. isPrice formats with the symbol's price format, prefixed by the target
        /// currency's Symbol when that currency is known; buttonBid uses the symbol's own
        /// formatting; anything else uses the plain ToString.
        /// </summary>
        internal virtual void StyleLabelX(
            LabelX label,
            double value,
            bool isPrice,
            DataFeed.CtlBaseBook.BookHighlightStatus changeStatus,
            bool buttonAsk,
            bool buttonBid
        )
        => (new Func<bool>((() =>
        {
            // Uses the same immediately invoked lambda as StyleLabel, but it does not require the
            // selection to be an InstrumentSymbol.
            if (label == null)
                return default;
            label.SuspendLayout();
            label.Tag = value;
            var panel = label.Parent as Panel;
            if (panel == null)
                return default;

            string text = string.Empty;

            if (isPrice)
            {
                // m_priceFormat is the fallback when no symbol is selected; a selected symbol's
                // PriceFormat replaces it.
                string format = m_priceFormat;
                string currencySymbol = string.Empty;
                if (this.SymbolSelection != null)
                {
                    format = this.SymbolSelection.PriceFormat;
                    var targetCurrencyKey = (int) this.SymbolSelection.TargetCurrency;
                    CurrencyDescription targetCurrency;

                    // The currency table is keyed by the integer value of TargetCurrency, and a
                    // missing entry leaves the prefix empty.
                    if (!SymbolManagerConnector.Connection.currencies.TryGetValue(targetCurrencyKey, out targetCurrency))
                        targetCurrency = null;
                    if (targetCurrency != null)
                        currencySymbol = targetCurrency.Symbol;
                }
                text = (currencySymbol + value.ToString(format)).Trim();
            }
            else if (buttonBid)
            {
                if (this.SymbolSelection != null)
                {
                    text = this.SymbolSelection.FormatPrice(value);
                }
                else if (string.IsNullOrEmpty(this.m_priceFormat))
                {
                    text = value.ToString().Trim();
                }
                else
                {
                    string plainText = value.ToString().Trim();
                    string formattedText = value.ToString($"{this.m_priceFormat}").Trim();
                    // Keeps whichever rendering is longer, so the format cannot drop digits. With
                    // format "0.00", 1.23456 gives "1.23456" rather than "1.23".
                    text = plainText.Length > formattedText.Length ? plainText : formattedText;
                }
            }
            else
            {
                text = value.ToString().Trim();
            }
            // Every value, whatever branch formatted it, ends with exactly one trailing space
            // after trimming.
            text = $"{text} ";

            // Coloring works as in StyleLabel: buttonAsk puts the highlight on the panel
            // background, and otherwise only the text color changes.
            if (buttonAsk)
            {
                switch (changeStatus)
                {
                    case DataFeed.CtlBaseBook.BookHighlightStatus.Decrease:
                        {
                            panel.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
                            label.ForeColor = System.Drawing.Color.White;
                            break;
                        }
                    case DataFeed.CtlBaseBook.BookHighlightStatus.Increase:
                        {
                            panel.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
                            label.ForeColor = System.Drawing.Color.White;
                            break;
                        }
                    default:
                        {
                            panel.BackColor = System.Drawing.Color.Transparent;
                            label.ForeColor = this.panelEx1.Style.ForeColor.Color;
                            break;
                        }
                }
            }
            else
            {
                if (changeStatus == DataFeed.CtlBaseBook.BookHighlightStatus.Decrease)
                {
                    label.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
                }
                else if (changeStatus == DataFeed.CtlBaseBook.BookHighlightStatus.Increase)
                {
                    label.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
                }
                else
                {
                    label.ForeColor = this.panelEx1.Style.ForeColor.Color;
                }
            }
            // Unlike StyleLabel, this method never resizes the font, so long text keeps the
            // label's current font.
            label.Text = text;
            label.ResumeLayout();

            return default;
        })))();

        protected virtual void UpdatePricesGrid(List<Tick> ticks)
        {
            // Marks the primary grid for redraw, then posts WM_PRICES_INVALIDATE_STYLE to the
            // control's window. The style refresh therefore runs later from the message queue
            // rather than inside this call.
            grdPrices2.PrimaryGrid.InvalidateRender();
            UIExtensions.PostMessage(WindowHandle, WM_PRICES_INVALIDATE_STYLE, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
