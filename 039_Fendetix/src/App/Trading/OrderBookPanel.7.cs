/*
 * Fills grid cells and labels for an order book panel. A virtual-mode SuperGrid of
 * TimeAndSalesItem rows gets its cell values and price text from two event callbacks.
 * RefreshRowCount sizes the orders grid to a number of depth levels. FormatPrice and
 * ApplyLabelStyle turn numbers into text using the current SymbolSelection, and ApplyLabelStyle
 * also colors the label and panel by highlight status and shrinks the font for long text.
 */
namespace App.Trading
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using DataFeed;
    using DevComponents.DotNetBar.SuperGrid;
    using SymbolManagerConnector;
    using beeUI;

    internal sealed partial class OrderBookPanel : CtlBaseBook
    {
        /// <summary>
        /// Each guard returns without setting e.Value when the event, cell, row, column or
        /// TimeAndSalesItem data item is missing. The column is matched by reference against the
        /// known column objects, and any other column gets no value.
        /// </summary>
        private void GetCellValue(object sender, GridGetCellValueEventArgs e)
        {
            if (e == null)
                return;
            GridCell cell = e.GridCell;
            if (cell == null)
                return;
            if (cell.GridRow == null)
                return;
            if (cell.GridColumn == null)
                return;
            TimeAndSalesItem item = cell.GridRow.DataItem as TimeAndSalesItem;
            if (item == null)
                return;
            // No format provider is passed, so the time uses the current culture with the format
            // string from ChannelNameBuilder.
            if (cell.GridColumn == BookData.TimeColumn)
                e.Value = item.Time.ToString(ChannelNameBuilder.GetString(29, 940226729, 0));
            else if (cell.GridColumn == BookData.PriceColumn)
                e.Value = item.Price;
            else if (cell.GridColumn == priceColumn)
                e.Value = item.Volume;
            else if (cell.GridColumn == sizeColumn)
                e.Value = item.DirectionImage;
        }

        /// <summary>
        /// Only priceColumn cells are reformatted. Other columns, null values and values that
        /// convert to NaN keep the grid's default text.
        /// </summary>
        private void FormatCellValue2(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null)
                return;
            GridCell cell = e.GridCell;
            if (cell == null)
                return;
            GridColumn column = cell.GridColumn;
            if (column == null)
                return;
            if (cell.GridRow == null)
                return;
            if (cell.Value == null)
                return;
            if (column != priceColumn)
                return;
            double number = calneVo.Extensions.ConvertToDouble(cell.Value);
            if (double.IsNaN(number))
                return;
            // The invariant culture keeps the decimal separator the same whatever the user's
            // locale.
            e.FormattedValue = number.ToString(ChannelNameBuilder.GetString(24, 940227799, 7), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Clamps the count to at least one, so 0 becomes 1, and stores it in DepthLevels. The
        /// minimum height is the header row height plus 4 plus one default row height per level,
        /// and the minimum width is fixed at 287.
        /// </summary>
        protected void RefreshRowCount(int rows)
        {
            if (rows < 1)
                rows = 1;
            DepthLevels = rows;
            int num = OrdersGrid.PrimaryGrid.ColumnHeader.RowHeight + 4;
            num += HelperMethods.GetDefaultRowHeight(OrdersGrid.PrimaryGrid, 'ŉ', 377) * DepthLevels;
            OrdersGrid.MinimumSize = new Size(287, num);
            // Zeroing the count first means the assignment of rows is always a change from the
            // previous value, even when rows equals the old count.
            OrdersGrid.PrimaryGrid.VirtualRowCount = 0;
            OrdersGrid.PrimaryGrid.VirtualRowCount = rows;
            // The message is posted rather than sent, so its handler runs later from the window's
            // message loop, after this method has returned.
            UIExtensions.PostMessage(WindowHandle, 1028u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Without a SymbolSelection in SelectionLock this falls back to a fixed format string and
        /// provider. Otherwise it delegates to the selection's HTML price string, converting the
        /// decimal to double.
        /// </summary>
        private string FormatPrice(decimal price)
        {
            SymbolSelection selection = SelectionLock.Value as SymbolSelection;
            if (selection == null)
                return price.ToString(ChannelNameBuilder.GetString(8, 940227797, 5), ChannelNameFormatter.GetFormatProvider('̜', 894));
            return selection.GetHTMLPriceString((double)price);
        }

        /// <summary>
        /// Stores the raw value in Tag, builds the text by one of three branches, colors the label
        /// or its panel by status, then fits the font for long text. It returns early when the
        /// label is null or its parent is not a Panel.
        /// </summary>
        internal void ApplyLabelStyle(Label label, double value, bool isCurrency, BookHighlightStatus status, bool highlightBackground, bool useFormat)
        {
            if (label == null)
                return;
            label.SuspendLayout();
            label.Tag = value;
            Panel panel = label.Parent as Panel;
            if (panel == null)
                return;

            string text = string.Empty;
            // The quote currency's symbol is used when the checkbox is checked and the id is
            // non-negative and found in Connection.currencies. Otherwise the selection's currency
            // symbol is used, replaced by the base currency's symbol when that id is found. With
            // no selection the default string from ChannelNameBuilder is kept.
            if (isCurrency)
            {
                string currency = ChannelNameBuilder.GetString(2, 940226722, 4);
                SymbolSelection selection = Fendetix.Resources.Fendetix.GetSelection(this, 975, 1021);
                if (selection != null)
                {
                    CurrencyDescription description;
                    int quoteCurrency = EmbeddedAssemblyResolver.ResourceAssemblyLoader.GetQuoteCurrency(selection, 947, 'υ');
                    if (BookData.CurrencyCheckBox.Checked
                        && quoteCurrency >= 0
                        && Connection.currencies.TryGetValue(quoteCurrency, out description)
                        && description != null)
                    {
                        currency = description.Symbol;
                    }
                    else
                    {
                        currency = ProgressForm.GetCurrencySymbol(selection, 521, 619);
                        int baseCurrency = ChannelNameFormatter.GetBaseCurrency(selection, 295, 316);
                        if (Connection.currencies.TryGetValue(baseCurrency, out description) && description != null)
                            currency = description.Symbol;
                    }
                }
                text = OptionSelectionWindow.CleanText(HelperMethods.ToCurrencyText(value, currency, 578, 603), 'ũ', 310);
            }
            else if (useFormat && !string.IsNullOrEmpty(Caption))
            {
                string plain = OptionSelectionWindow.CleanText(value.ToString(), '¦', 249);
                string formatted = OptionSelectionWindow.CleanText(value.ToString(Caption), 'Y', 6);
                // Takes the shorter of the plain and Caption-formatted text, and a tie keeps the
                // plain text. For example, plain "12.3456" (7 chars) against formatted "12.35" (5
                // chars) gives "12.35".
                text = plain.Length > formatted.Length ? formatted : plain;
            }
            else
            {
                text = OptionSelectionWindow.CleanText(value.ToString(), 'ĭ', 370);
            }

            // With highlightBackground, the panel turns red for Down and green for Up. Without it
            // only the label's fore color changes and the panel keeps its color.
            if (highlightBackground)
            {
                switch (status)
                {
                    case BookHighlightStatus.Down:
                        panel.BackColor = Color.FromArgb(192, 0, 0);
                        label.ForeColor = ColorComparer.GetTextColor(249, '\u009D');
                        break;
                    case BookHighlightStatus.Up:
                        panel.BackColor = Color.FromArgb(0, 192, 0);
                        label.ForeColor = ColorComparer.GetTextColor(75, '/');
                        break;
                    default:
                        panel.BackColor = ControlEventBinder.GetDefaultBackColor('̽', 'ͬ');
                        label.ForeColor = HeaderPanel.Style.ForeColor.Color;
                        break;
                }
            }
            else
            {
                if (status == BookHighlightStatus.Down)
                    label.ForeColor = Color.FromArgb(192, 0, 0);
                else if (status == BookHighlightStatus.Up)
                    label.ForeColor = Color.FromArgb(0, 192, 0);
                else
                    label.ForeColor = HeaderPanel.Style.ForeColor.Color;
            }
            label.Text = text;

            // Only text longer than 10 characters is fitted. Shorter text always gets the default
            // font back.
            if (text.Length > 10)
            {
                float size = m_defaultLabelFont.Size;
                // Lowers the size by 0.5 point until the text is narrower than the label's client
                // width or the size falls below 5. Starting at 9, it measures 9, 8.5 and so on
                // down to 5, and ends at 4.5 if nothing fits.
                while (true)
                {
                    using (Font font = new Font(Fendetix.Resources.beeBook.GetString(7, 21, 126855308), size, FontStyle.Regular, GraphicsUnit.Point, 0))
                    {
                        Size measured = TextRenderer.MeasureText(text, font);
                        if (measured.Width < label.ClientSize.Width)
                            break;
                        size -= 0.5f;
                        if (size < 5f)
                            break;
                    }
                }
                // If the starting size already fit, the shared default font is reused instead of
                // creating a new one.
                if (Math.Abs(size - m_defaultLabelFont.Size) < float.Epsilon)
                    label.Font = m_defaultLabelFont;
                else
                    label.Font = new Font(Fendetix.Resources.beeBook.GetString(1, 17, 126855306), size, FontStyle.Regular);
            }
            else
            {
                label.Font = m_defaultLabelFont;
            }
            label.ResumeLayout();
        }
    }
}
