/*
 * Formats numeric book values into labels, colours them by highlight status, and signals the
 * control's window to repaint. StyleLabel and StyleLevelLabel each store the raw value in the
 * label's Tag, build the display text, and then apply the same red, green or neutral scheme. That
 * scheme goes either onto the parent Panel's background or onto the text colour alone. StyleLabel
 * also shrinks the font of long text until it fits the label width, while StyleLevelLabel picks a
 * text format from its flags and the current symbol selection. RequestGridRepaint invalidates the
 * order grid and posts message 1036 to the window handle, and PostTickUpdate sends message 1037
 * when its tick list is not null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using beeBook;
using beeBook.GuiInt;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace App.Trading
{
    internal sealed partial class BookFeedControl : CtlBaseBook
    {
        /// <summary>
        /// Does nothing when no symbol is selected or the label is null, and stops once the label's
        /// parent is not a Panel, because the background highlight is painted on that Panel.
        /// </summary>
        internal void StyleLabel(Label label, double valueBTC, BookHighlightStatus book_highlight_status, bool highlightBackground)
        {
            if (this.SymbolSelection == null)
                return;

            if (label == null)
                return;

            label.SuspendLayout();
            // Tag keeps the unformatted number next to the displayed text.
            label.Tag = valueBTC;

            Panel panelColorHighlighter = label.Parent as Panel;
            if (panelColorHighlighter == null)
                return;

            string str = valueBTC.ToCurrencyText("0.########").RemoveMultipleSpaces();

            // With background highlighting, Minus gives a dark red panel (192,0,0) and Plus a
            // green one (0,192,0), both with white text. Any other status clears the panel and
            // uses the header's text colour.
            if (highlightBackground)
            {
                switch (book_highlight_status)
                {
                    case BookHighlightStatus.Minus:
                        panelColorHighlighter.BackColor = Color.FromArgb(192, 0, 0);
                        label.ForeColor = Color.White;
                        break;
                    case BookHighlightStatus.Plus:
                        panelColorHighlighter.BackColor = Color.FromArgb(0, 192, 0);
                        label.ForeColor = Color.White;
                        break;
                    default:
                        panelColorHighlighter.BackColor = Color.Transparent;
                        label.ForeColor = this.HeaderPanel.Style.ForeColor.Color;
                        break;
                }
            }
            else
            {
                // Without background highlighting only the text colour changes, and the Panel's
                // BackColor keeps whatever an earlier call set.
                if (book_highlight_status == BookHighlightStatus.Minus)
                    label.ForeColor = Color.FromArgb(192, 0, 0);
                else if (book_highlight_status == BookHighlightStatus.Plus)
                    label.ForeColor = Color.FromArgb(0, 192, 0);
                else
                    label.ForeColor = this.HeaderPanel.Style.ForeColor.Color;
            }

            label.Text = str;

            // Text of 10 characters or fewer always gets the default font, so no measuring is
            // done.
            if (str.Length > 10)
            {
                float num = m_defaultLabelFont.Size;
                // The loop steps down by 0.5 pt from the default size until the text measures
                // narrower than the client width. For example, with a 9 pt default and nothing
                // fitting, sizes 9 down to 5 are measured, then 4.5 ends the loop unmeasured and
                // becomes the final size.
                while (true)
                {
                    // Each trial font exists only for measuring and is disposed at the end of the
                    // using block.
                    using (Font font = new Font(m_defaultLabelFont.Name, num, FontStyle.Regular, GraphicsUnit.Point, (byte)0))
                    {
                        if (TextRenderer.MeasureText(str, font).Width < label.ClientSize.Width)
                            break;

                        num -= 0.5f;
                        if (num < 5f)
                            break;
                    }
                }

                // When no shrinking happened, the shared default font object is reused instead of
                // a new one being created.
                if (Math.Abs(num - m_defaultLabelFont.Size) < float.Epsilon)
                    label.Font = m_defaultLabelFont;
                else
                    label.Font = new Font(m_defaultLabelFont.Name, num, FontStyle.Regular);
            }
            else
            {
                label.Font = m_defaultLabelFont;
            }

            label.ResumeLayout();
        }

        // label как LabelX е от библиотеката DevComponents.DotNetBar
        internal void StyleLevelLabel(DevComponents.DotNetBar.LabelX label, double valueBTC, bool mode, BookHighlightStatus book_highlight_status, bool highlightBackground, bool isEquiSummaryLabel)
        {
            // Unlike StyleLabel, this method still formats and colours the label when no symbol is
            // selected.
            if (label == null)
                return;

            label.SuspendLayout();
            label.Tag = valueBTC;

            Panel panelColorHighlighter = label.Parent as Panel;
            if (panelColorHighlighter == null)
                return;

            string labelText = string.Empty;

            // In mode true, the value is shown as currency text. The selection's CurrencySymbol is
            // used unless the connector's currency table has an entry for the selection's
            // CurrencyID, whose Symbol then wins. With no selection, an empty currency string is
            // passed.
            if (mode)
            {
                string currency = string.Empty;
                if (this.SymbolSelection != null)
                {
                    currency = this.SymbolSelection.CurrencySymbol;
                    int currencyID = this.SymbolSelection.CurrencyID;

                    SymbolManagerConnector.CurrencyDescription currencyDescription;
                    if (!SymbolManagerConnector.Connection.currencies.TryGetValue(currencyID, out currencyDescription))
                        currencyDescription = null;

                    if (currencyDescription != null)
                        currency = currencyDescription.Symbol;
                }

                labelText = valueBTC.ToCurrencyText(currency).RemoveMultipleSpaces();
            }
            else if (!isEquiSummaryLabel)
            {
                labelText = valueBTC.ToString().RemoveMultipleSpaces();
            }
            else if (this.SymbolSelection != null)
            {
                labelText = this.SymbolSelection.FormatPrice(valueBTC);
            }
            else
            {
                // When there is no selection, an empty CurrencyCode falls back to the plain
                // ToString text.
                if (String.IsNullOrEmpty(this.CurrencyCode))
                {
                    labelText = valueBTC.ToString().RemoveMultipleSpaces();
                }
                else
                {
                    string plainText = valueBTC.ToString().RemoveMultipleSpaces();
                    string formattedText = valueBTC.ToString(this.CurrencyCode).RemoveMultipleSpaces();
                    // Keeps whichever of the plain and CurrencyCode-formatted texts is shorter,
                    // and the plain one on a tie.
                    labelText = plainText.Length > formattedText.Length ? formattedText : plainText;
                }

                labelText = string.Format("{0}", labelText);
            }

            // This is the same colour scheme that StyleLabel applies.
            if (highlightBackground)
            {
                switch (book_highlight_status)
                {
                    case BookHighlightStatus.Minus:
                        panelColorHighlighter.BackColor = Color.FromArgb(192, 0, 0);
                        label.ForeColor = Color.White;
                        break;
                    case BookHighlightStatus.Plus:
                        panelColorHighlighter.BackColor = Color.FromArgb(0, 192, 0);
                        label.ForeColor = Color.White;
                        break;
                    default:
                        panelColorHighlighter.BackColor = Color.Transparent;
                        label.ForeColor = this.HeaderPanel.Style.ForeColor.Color;
                        break;
                }
            }
            else
            {
                if (book_highlight_status == BookHighlightStatus.Minus)
                    label.ForeColor = Color.FromArgb(192, 0, 0);
                else if (book_highlight_status == BookHighlightStatus.Plus)
                    label.ForeColor = Color.FromArgb(0, 192, 0);
                else
                    label.ForeColor = this.HeaderPanel.Style.ForeColor.Color;
            }

            label.Text = labelText;
            label.ResumeLayout();
        }

        protected void RequestGridRepaint(System.Collections.Generic.List<Tick> ticks)
        {
            // Marks the grid for re-render and then posts message 1036 to the control's window.
            // The tick list is not read here.
            this.OrderGrid.PrimaryGrid.InvalidateRender();
            beeUI.UIExtensions.PostMessage(this.WindowHandle, 1036u, IntPtr.Zero, IntPtr.Zero);
        }

        private void PostTickUpdate(System.Collections.Generic.List<Tick> ticks)
        {
            // A null tick list sends nothing. Any other list, even an empty one, sends message
            // 1037.
            if (ticks == null)
                return;
            beeUI.UIExtensions.SendMessage(this.WindowHandle, 1037u, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
