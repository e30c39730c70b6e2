/*
 * Formats a number into a label on the book form and colors the label, and sometimes its parent
 * panel, by a BookHighlightStatus; it also queues grid refresh messages to the form's window.
 * FormatLabel handles a plain Label: it formats the value as currency and, for text longer than
 * ten characters, shrinks the font until the text fits. ApplyStatusStyle handles a LabelX and
 * picks one of several text formats before wrapping the result in a resource format string. Both
 * methods suspend layout, put the raw number in Tag and go on only when the label's parent is a
 * Panel. PostRefresh invalidates the grid before posting its message, while SendRefresh posts a
 * different message and only for a non-null list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeBook;
using beeBookDX;
using calneVo;
using beeHistoricalData;
using beeUI;
using renlaVel;
using DataFeed;
using DataFeedUI;
using WebSocketSharp;
using Fendetix.Properties;
using DevComponents.Editors;
using SymbolManagerConnector;
using DevComponents.DotNetBar.Controls;
using RestSharp;
using Newtonsoft.Json;
using System.Web;
using Fendetix.Resources;

namespace App.Trading
{
    internal sealed partial class ApiExplorerForm : CtlBaseBook
    {
        internal void FormatLabel(Label label, double value, BookHighlightStatus status, bool highlight)
        {
            // Nothing is changed unless the book symbol returned for this form is a
            // TradingSessionSelection.
            if (!(OrderAmountRequest.GetBookSymbol<CtlBaseBook>(this, 563, 631) is TradingSessionSelection))
            {
                return;
            }

            if (label is null)
            {
                return;
            }

            label.SuspendLayout();
            // Tag keeps the unformatted double, so the number stays readable after the text has
            // been formatted.
            label.Tag = value;
            Panel panel = label.Parent as Panel;
            if (panel is null)
            {
                return;
            }

            string format = ControlHelper.DecodeString(7, 6, null, 706866089);
            string text = HistoryParametersControl.NormalizeString<string>(global::Fendetix.Resources.Fendetix.FormatCurrency<string>(value, format, '\u02AB', 705), 721, 679);

            // With highlight on, both the panel and the label get status colors: red 192 for
            // Negative, green 192 for Positive, and otherwise a transparent panel and a label
            // color from ContentPanel's style.
            if (highlight)
            {
                if (status == BookHighlightStatus.Negative)
                {
                    ScopeMarkerAttribute.SetControlColors<Control>(panel, Color.FromArgb(192, 0, 0), 887, 852);
                    ScopeMarkerAttribute.SetControlColors<Control>(label, LoginPanel.PickStatusColor(515, 581), 243, 215);
                }
                else if (status == BookHighlightStatus.Positive)
                {
                    ScopeMarkerAttribute.SetControlColors<Control>(panel, Color.FromArgb(0, 192, 0), 561, 530);
                    ScopeMarkerAttribute.SetControlColors<Control>(label, LoginPanel.PickStatusColor(252, 186), 143, 171);
                }
                else
                {
                    ScopeMarkerAttribute.SetControlColors<Control>(panel, Color.Transparent, 728, 763);
                    ScopeMarkerAttribute.SetControlColors<Control>(label, SymbolMapper2.GetBackColor<DevComponents.DotNetBar.ItemStyle>(ContentPanel.Style, 21, 'k').Color, 860, 888);
                }

                label.Text = text;
            }
            else
            {
                // Without highlight, only the label is recolored and the panel is left as it is.
                if (status == BookHighlightStatus.Negative)
                {
                    ScopeMarkerAttribute.SetControlColors<Control>(label, Color.FromArgb(192, 0, 0), 361, 333);
                }
                else if (status == BookHighlightStatus.Positive)
                {
                    ScopeMarkerAttribute.SetControlColors<Control>(label, Color.FromArgb(0, 192, 0), 366, 330);
                }
                else
                {
                    label.ForeColor = SymbolMapper2.GetBackColor<DevComponents.DotNetBar.ItemStyle>(ContentPanel.Style, 667, '\u02E5').Color;
                }

                label.Text = text;
            }

            // Only text longer than ten characters is measured; anything shorter gets the default
            // font back, which undoes any shrink from an earlier call.
            if (text.Length > 10)
            {
                float size = m_defaultLabelFont.Size;
                // The loop starts at the default size and drops 0.5 point each pass until the text
                // is narrower than the label's client area. With a default of 9 and text that
                // first fits at 8, it measures 9 and 8.5 and stops at 8. The size check comes
                // after the decrement, so text that never fits ends at 4.5 without being measured
                // at that size.
                while (true)
                {
                    // This font is only for measuring and is disposed at the end of each pass.
                    using (Font font = new Font(ControlHelper.DecodeString(1, 1, null, 706864077), size, FontStyle.Regular, GraphicsUnit.Point, 0))
                    {
                        if (TextRenderer.MeasureText(text, font).Width < label.ClientSize.Width)
                        {
                            break;
                        }

                        size -= 0.5f;
                        if (size < 5f)
                        {
                            break;
                        }
                    }
                }

                // If no shrinking happened, the shared default font is reused rather than creating
                // an equal new Font.
                if (Math.Abs(size - m_defaultLabelFont.Size) < float.Epsilon)
                {
                    label.Font = m_defaultLabelFont;
                }
                else
                {
                    label.Font = new Font(ControlHelper.DecodeString(6, 5, null, 706864073), size, FontStyle.Regular);
                }
            }
            else
            {
                label.Font = m_defaultLabelFont;
            }

            label.ResumeLayout();
        }

        internal void ApplyStatusStyle(LabelX label, double value, bool useCurrency, BookHighlightStatus status, bool highlight, bool useCaptionFormat)
        {
            if (label is null)
            {
                return;
            }

            label.SuspendLayout();
            label.Tag = value;
            Panel panel = label.Parent as Panel;
            if (panel is null)
            {
                return;
            }

            // The text is chosen in order: currency when useCurrency is set, then plain ToString
            // when useCaptionFormat is off, then price HTML, plain text when Caption is empty, and
            // otherwise the shorter of the plain and Caption-formatted strings.
            string text = string.Empty;

            if (useCurrency)
            {
                // The symbol starts as a resource string and is replaced only when
                // AreSelectionsEqual returns true for the book symbol.
                string symbol = LoginPanel.DecodeResourceString(285622591, typeof(FendetixBookControl.ConnectState), 4);

                if (ControlHelper.AreSelectionsEqual<SymbolSelection, SymbolSelection>(OrderAmountRequest.GetBookSymbol<CtlBaseBook>(this, 829, 889), null, 175, '\u00C0'))
                {
                    symbol = LoginPanel.GetCurrencySymbol<SymbolSelection>(OrderAmountRequest.GetBookSymbol<CtlBaseBook>(this, 232, 172), 956, 919);
                    int currencyId = TradingSessionSelection.GetOrdersQuantityCurrencyId<SymbolSelection>(OrderAmountRequest.GetBookSymbol<CtlBaseBook>(this, 13, 73), 951, '\u039D');

                    SymbolManagerConnector.CurrencyDescription currency;
                    // A currency id that is missing from Connection.currencies leaves the symbol
                    // from GetCurrencySymbol in place.
                    if (!SymbolManagerConnector.Connection.currencies.TryGetValue(currencyId, out currency))
                    {
                        currency = null;
                    }

                    if (currency != null)
                    {
                        symbol = currency.Symbol;
                    }
                }

                text = HistoryParametersControl.NormalizeString<string>(global::Fendetix.Resources.Fendetix.FormatCurrency<string>(value, symbol, '\u0384', 1006), 608, 534);
            }
            else if (!useCaptionFormat)
            {
                text = HistoryParametersControl.NormalizeString<string>(value.ToString(), 444, 458);
            }
            else if (ControlHelper.AreSelectionsEqual<SymbolSelection, SymbolSelection>(OrderAmountRequest.GetBookSymbol<CtlBaseBook>(this, 107, 47), null, 924, '\u03F3'))
            {
                text = OptionChainForm.GetPriceHtml<SymbolSelection>(OrderAmountRequest.GetBookSymbol<CtlBaseBook>(this, 195, 135), value, '\u02F6', '\u029B');
            }
            else if (KeyValueGridControl.IsEmptyText<string>(Caption, 494, 388))
            {
                text = HistoryParametersControl.NormalizeString<string>(value.ToString(), 399, 505);
            }
            else
            {
                string plain = HistoryParametersControl.NormalizeString<string>(value.ToString(), 356, 274);
                string formatted = HistoryParametersControl.NormalizeString<string>(value.ToString(Caption), 974, 952);
                // Equal lengths keep the plain text. If normalization leaves the strings
                // unchanged, 1234.5678 with Caption "0.00" gives "1234.57" against "1234.5678", so
                // the formatted text wins.
                text = plain.Length > formatted.Length ? formatted : plain;
            }

            // Every branch ends here: the chosen text becomes the argument of a format string
            // loaded from resources.
            text = LoginPanel.FormatString<object, string>(LoginPanel.DecodeResourceString(285622598, typeof(global::Fendetix.SessionSetHeartbeatRequestParams), 1), text, '\u03BB', 987);

            // With highlight on, the panel takes the status color and the label turns white. In
            // the neutral case the panel becomes transparent and the label takes ContentPanel's
            // foreground color.
            if (highlight)
            {
                if (status == BookHighlightStatus.Negative)
                {
                    panel.BackColor = Color.FromArgb(192, 0, 0);
                    label.ForeColor = Color.White;
                }
                else if (status == BookHighlightStatus.Positive)
                {
                    panel.BackColor = Color.FromArgb(0, 192, 0);
                    label.ForeColor = Color.White;
                }
                else
                {
                    panel.BackColor = Color.Transparent;
                    label.ForeColor = ContentPanel.Style.ForeColor.Color;
                }

                label.Text = text;
            }
            else
            {
                // Without highlight, the status color goes to the label text and the panel keeps
                // whatever color it had before.
                if (status == BookHighlightStatus.Negative)
                {
                    label.ForeColor = Color.FromArgb(192, 0, 0);
                }
                else if (status == BookHighlightStatus.Positive)
                {
                    label.ForeColor = Color.FromArgb(0, 192, 0);
                }
                else
                {
                    label.ForeColor = ContentPanel.Style.ForeColor.Color;
                }

                label.Text = text;
            }

            label.ResumeLayout();
        }

        #region Support methods

        protected void PostRefresh(List<Tick> ticks)
        {
            // The primary grid is invalidated before message 1036 is posted to WindowHandle; the
            // tick list is not read.
            OptionChainForm.InvalidateElement<GridElement>(Grid.PrimaryGrid, '\u0300', '\u0344');
            UIExtensions.PostMessage(WindowHandle, 1036u, IntPtr.Zero, IntPtr.Zero);
        }

        private void SendRefresh(List<Tick> ticks)
        {
            // A null list posts nothing. For any other list, message 1037 is posted whatever its
            // contents, even when it is empty.
            if (ticks is null)
            {
                return;
            }

            KeyValueGridControl.PostWindowMessage(WindowHandle, 1037u, IntPtr.Zero, IntPtr.Zero, '\u011E', '\u0106');
        }

        #endregion
    }
}
