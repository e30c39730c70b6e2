/*
 * Keeps the book control's displays current. An order-status callback drops every notification
 * that isn't for the currently selected symbol and posts a window message for the rest. Two label
 * updaters turn a number into currency or price text and color the label, or its parent panel, by
 * highlight status; the plain-label version also shrinks the font to fit long text. Small helpers
 * clamp the depth level count and point the depth and time-and-sales grids at fresh data and
 * repaint them. The updaters read the selected symbol, price format and default label font shared
 * across the control.
 */
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using zalneBex;
using beeBookDX.Resources;
using calneVo;

namespace beeBookDX
{
    public partial class ctlBook : CtlBaseBook
    {
        /// <summary>
        /// Only SingleRealMarketOrder notifications are handled; other order kinds return at once.
        /// Both message parameters are zero, so nothing about the order itself is passed on, only
        /// that a matching notification arrived.
        /// </summary>
        protected virtual void OnOrderStatusNotification(IDataFeed sender, RealMarketOrder status)
        {
            if (!(status is SingleRealMarketOrder order))
                return;
            // The current selection is read once, so every check below compares against the same
            // value.
            var selection = m_symbolSelection.Value;
            var symbol = order.Symbol;
            // The request's symbol selection replaces the order's symbol only when the order's
            // symbol is non-null. An order with a null symbol is dropped below even if its request
            // names a symbol.
            if (symbol != null && order.Request != null && order.Request.SymbolSelection != null)
                symbol = order.Request.SymbolSelection;

            if (symbol == null)
                return;

            if (selection == null)
                return;

            // A notification for any symbol other than the one the book shows posts nothing.
            if (symbol != selection)
                return;

            UIExtensions.PostMessage(HWND, WM_UPDATE_PENDING_QTY, IntPtr.Zero, IntPtr.Zero);
        }

        #region -	Protected methods	-

        /// <summary>
        /// Values below 1 are clamped, so 0 or -3 become 1; the stored level count and the grid's
        /// row count always end up equal.
        /// </summary>
        protected virtual void SetBookLevels(int value)
        {
            if (value < 1)
                value = 1;

            m_levels = value;
            m_pricesGrid.NumRows = value;
        }

        /// <summary>
        /// Tag receives the raw value before the parent check, so it is updated even when the label
        /// has no Panel parent and nothing else changes. Early returns inside the try still reach
        /// the finally, so layout is always resumed.
        /// </summary>
        protected virtual void UpdateLabel(Label label, double value, bool isCurrency, BookHighlightStatus status, bool highlightBackground, bool isPrice)
        {
            if (label == null)
                return;

            #region -	update label	-
            label.SuspendLayout();

            try
            {
                #region -	find highlight panel	-
                label.Tag = value;

                var panel = label.Parent as Panel;
                if (panel == null)
                    return;
                #endregion -	find highlight panel	-

                #region -	culture	-
                string text = string.Empty;
                if (isCurrency)
                {
                    #region currency description	-
                    var symbol = string.Empty;
                    if (SymbolSelection != null)
                    {
                        symbol = SymbolSelection.Currency;
                        var currencyId = SymbolSelection.OrdersQuantityCurrencyID;
                        // A currency found in the connection's table replaces the selection's own
                        // Currency text; a missing or null entry keeps it.
                        if (SymbolManagerConnector.Connection.currencies.TryGetValue(currencyId, out var currencyInfo) && currencyInfo != null)
                            symbol = currencyInfo.Symbol;
                    }
                    // With no symbol the leading space is trimmed away, so an empty symbol and
                    // 12.5 give "12.5".
                    text = $"{symbol} {value}".Trim();
                    #endregion currency description	-
                }
                else
                {
                    #region price	-
                    if (isPrice && !string.IsNullOrEmpty(m_priceFormat))
                    {
                        var realPrice = value.ToString().Trim();
                        var roundedPrice = value.ToString(m_priceFormat).Trim();
                        // The shorter string wins, and equal lengths keep the unformatted one.
                        // With format "0.00", 1.23456 becomes "1.23", but 1.5 stays "1.5" because
                        // "1.50" is longer.
                        text = realPrice.Length > roundedPrice.Length ? roundedPrice : realPrice;
                    }
                    else
                    {
                        text = value.ToString().Trim();
                    }
                    #endregion price	-
                }
                #endregion -	culture	-

                #region -	highlight panel	-
                // In background mode the panel carries the color and the text turns white.
                // Otherwise only the text color changes, and the panel's background is left as it
                // was.
                if (highlightBackground)
                {
                    #region internal panel status	-
                    switch (status)
                    {
                        case BookHighlightStatus.Negative:
                            panel.BackColor = Color.FromArgb(192, 0, 0);
                            label.ForeColor = Color.White;
                            break;
                        case BookHighlightStatus.Positive:
                            panel.BackColor = Color.FromArgb(0, 192, 0);
                            label.ForeColor = Color.White;
                            break;
                        default:
                            panel.BackColor = Color.Transparent;
                            label.ForeColor = panelEx1.Style.ForeColor.Color;
                            break;
                    }
                    #endregion internal panel status	-
                }
                else
                {
                    if (status == BookHighlightStatus.Negative)
                        label.ForeColor = Color.FromArgb(192, 0, 0);
                    else if (status == BookHighlightStatus.Positive)
                        label.ForeColor = Color.FromArgb(0, 192, 0);
                    else
                        label.ForeColor = panelEx1.Style.ForeColor.Color;
                }
                #endregion -	highlight panel	-

                #region -	set text	-
                label.Text = text;
                #endregion -	set text	-

                #region -	font	-
                // Only text longer than 10 characters is fitted. Shorter text falls through to the
                // default font, which also undoes a font shrunk on an earlier call.
                if (text.Length > 10)
                {
                    #region -	fit text to size	-
                    var font = m_defaultLabelFont.Size;

                    // Steps down by 0.5 points from the default size until the measured width is
                    // less than the label's client width. The loop also stops once the size drops
                    // below 5, so it can end at 4.5, a size that was never measured.
                    while (true)
                    {
                        // Each trial font is disposed after measuring; only the final size is
                        // created again for the label.
                        using (var tmp = new Font(m_defaultLabelFont.FontFamily, font))
                        {
                            var textSize = TextRenderer.MeasureText(text, tmp);
                            var labelSize = label.ClientSize;

                            if (textSize.Width < labelSize.Width)
                                break;

                            font -= 0.5f;

                            if (font < 5f)
                                break;
                        }
                    }

                    // When no shrinking happened, the shared default font is reused instead of
                    // allocating an equal new one.
                    if (Math.Abs(font - m_defaultLabelFont.Size) < Single.Epsilon)
                        label.Font = m_defaultLabelFont;
                    else
                        label.Font = new Font(m_defaultLabelFont.FontFamily, font);

                    // Returning here skips the default-font assignment below; the finally still
                    // resumes layout.
                    return;
                    #endregion -	fit text to size	-
                }

                label.Font = m_defaultLabelFont;
                #endregion -	font	-
            }
            finally
            {
                label.ResumeLayout();
            }
            #endregion -	update label	-
        }

        /// <summary>
        /// Same flow as the Label overload, with two differences. With a symbol selected, prices
        /// come from the selection's own GetPriceString. The font is never fitted or reset, so it
        /// keeps whatever it had.
        /// </summary>
        protected virtual void UpdateLabel(DevComponents.DotNetBar.LabelX label, double value, bool isCurrency, BookHighlightStatus status, bool highlightBackground, bool isPrice)
        {
            if (label == null)
                return;

            #region -	update label	-
            label.SuspendLayout();

            try
            {
                #region -	find highlight panel	-
                label.Tag = value;

                var panel = label.Parent as Panel;
                if (panel == null)
                    return;
                #endregion -	find highlight panel	-

                #region -	culture	-
                string text = string.Empty;
                if (isCurrency)
                {
                    #region -	currency description	-
                    var symbol = string.Empty;
                    if (SymbolSelection != null)
                    {
                        symbol = SymbolSelection.Currency;
                        var currencyId = SymbolSelection.OrdersQuantityCurrencyID;
                        if (SymbolManagerConnector.Connection.currencies.TryGetValue(currencyId, out var currencyInfo) && currencyInfo != null)
                            symbol = currencyInfo.Symbol;
                    }
                    text = $"{symbol} {value}".Trim();
                    #endregion -	currency description	-
                }
                else
                {
                    #region -	price	-
                    if (isPrice)
                    {
                        if (SymbolSelection != null)
                        {
                            // The selection's formatter takes precedence over m_priceFormat
                            // whenever a symbol is selected.
                            text = SymbolSelection.GetPriceString(value);
                        }
                        else if (string.IsNullOrEmpty(m_priceFormat))
                        {
                            text = value.ToString().Trim();
                        }
                        else
                        {
                            // Without a selection this matches the Label overload: the shorter of
                            // the default and the formatted text is shown.
                            var realPrice = value.ToString().Trim();
                            var roundedPrice = value.ToString(m_priceFormat).Trim();
                            text = realPrice.Length > roundedPrice.Length ? roundedPrice : realPrice;
                        }
                    }
                    else
                    {
                        text = value.ToString().Trim();
                    }
                    #endregion -	price	-
                }

                text = string.Format("{0}", text);
                #endregion -	culture	-

                #region -	highlight panel	-
                if (highlightBackground)
                {
                    #region -	internal panel status	-
                    switch (status)
                    {
                        case BookHighlightStatus.Negative:
                            panel.BackColor = Color.FromArgb(192, 0, 0);
                            label.ForeColor = Color.White;
                            break;
                        case BookHighlightStatus.Positive:
                            panel.BackColor = Color.FromArgb(0, 192, 0);
                            label.ForeColor = Color.White;
                            break;
                        default:
                            panel.BackColor = Color.Transparent;
                            label.ForeColor = panelEx1.Style.ForeColor.Color;
                            break;
                    }
                    #endregion -	internal panel status	-
                }
                else
                {
                    if (status == BookHighlightStatus.Negative)
                        label.ForeColor = Color.FromArgb(192, 0, 0);
                    else if (status == BookHighlightStatus.Positive)
                        label.ForeColor = Color.FromArgb(0, 192, 0);
                    else
                        label.ForeColor = panelEx1.Style.ForeColor.Color;
                }
                #endregion -	highlight panel	-

                #region -	set text	-
                label.Text = text;
                #endregion -	set text	-
            }
            finally
            {
                label.ResumeLayout();
            }
            #endregion -	update label	-
        }

        void RefreshDepthGrid()
        {
            // The grid is pointed at the control's current depth object before it is invalidated,
            // so the repaint reads that data.
            m_pricesGrid.DOMData = m_marketDepth;
            m_pricesGrid.InvalidateAndUpdate();
        }

        void RefreshTimeSales(List<Tick> e)
        {
            // The list's contents are never read here; a null list only skips the repaint.
            if (e != null)
                m_timeSalesGrid.InvalidateAndUpdate();
        }
        #endregion -	Protected methods	-
    }
}
