/*
 * Feeds cell values to a virtual trade-list grid, formats its volume text, and styles the book's
 * value labels. SupplyCellValue reads the TimeAndSalesItem tagged on each row and hands the grid
 * one raw value per column. FormatCellValue2 then turns the raw volume into display text.
 * SetRowCount sizes the grid for a row count and rebuilds its virtual rows. ApplyLabelStyle writes
 * a number into a label with currency or caption formatting, status colors and a font shrunk to
 * fit.
 */
namespace App.Trading
{
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar.SuperGrid;
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    internal sealed partial class FendetixBookControl : CtlBaseBook
    {
        /// <summary>
        /// Grid callback that asks for one cell's value at a time. A missing cell, row or column
        /// leaves e.Value unset, and so does a column that matches none of the branches below.
        /// </summary>
        private void SupplyCellValue(object sender, GridGetCellValueEventArgs e)
        {
            if (e == null || e.GridCell == null)
            {
                return;
            }

            if (e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
            {
                return;
            }

            // A row whose tag is not a TimeAndSalesItem, including an untagged row, stays blank.
            TimeAndSalesItem item = ControlHelper.GetElementTag<GridElement>(e.GridCell.GridRow, 'Ʒ', 'Ƙ') as TimeAndSalesItem;
            if (item == null)
            {
                return;
            }

            GridColumn column = e.GridCell.GridColumn;
            if (column == PriceColumn)
            {
                e.Value = item.Price;
            }
            else if (column == gridColumn3)
            {
                // The time column is filled from gridColumn3, so the column objects
                // do not match their names. Keep this mapping in step with FormatCellValue2.
                e.Value = item.Time.ToString(LoginPanel.DecodeResourceStringWithForm(788258976, null, null, 3));
            }
            else if (column == gridColumn2)
            {
                // Volume is passed as the raw number; FormatCellValue2 builds its display text
                // when the grid asks for it.
                e.Value = item.Volume;
            }
            else if (column == sizeColumn)
            {
                e.Value = item.DirectionImage;
            }
        }

        /// <summary>
        /// Only the volume column (gridColumn2) gets a custom format. Other columns,
        /// null values and values that convert to NaN keep the grid's default text.
        /// </summary>
        private void FormatCellValue2(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null)
            {
                return;
            }

            GridColumn column = e.GridCell.GridColumn;
            if (column == null || e.GridCell.GridRow == null || e.GridCell.Value == null)
            {
                return;
            }

            if (column != gridColumn2)
            {
                return;
            }

            double volume = calneVo.Extensions.ConvertToDouble(e.GridCell.Value);
            if (double.IsNaN(volume))
            {
                return;
            }

            // Uses the invariant culture, so the decimal separator does not follow the user's
            // locale.
            e.FormattedValue = volume.ToString(LoginPanel.DecodeResourceString(285622804, typeof(Fendetix.SubscriptionDecoder), 2), CultureInfo.InvariantCulture);
        }

        protected void SetRowCount(int count)
        {
            // Counts below 1 are raised to 1, so the grid always keeps room for at least one row.
            if (count < 1)
            {
                count = 1;
            }

            Precision = count;
            // Height is the header height, plus one row metric per row, plus 4 pixels. For
            // example, a 20-pixel header, an 18-pixel metric and 5 rows give 20 + 90 + 4 = 114.
            int height = ((SuperGridControl)OrderGrid).PrimaryGrid.ColumnHeader.RowHeight;
            height += ChartOrderPanel.GetGridMetric(((SuperGridControl)OrderGrid).PrimaryGrid, 'ʍ', 751) * Precision;
            // After the height is set, VirtualRowCount is cleared to 0 and then set to the count.
            // This makes the grid drop its current virtual rows even when the count is unchanged,
            // and SupplyCellValue is asked for their values again.
            OrderGrid.Height = height + 4;
            ((SuperGridControl)OrderGrid).PrimaryGrid.VirtualRowCount = 0;
            ((SuperGridControl)OrderGrid).PrimaryGrid.VirtualRowCount = count;
            UIExtensions.PostMessage(WindowHandle, 1028u, IntPtr.Zero, IntPtr.Zero);
        }

        private string FormatPrice(decimal price)
        {
            // With a selected symbol, the price is cast to double and rendered by the symbol's
            // HTML price string. Without one, it falls back to a fixed format and culture.
            SymbolSelection symbolSelection = SelectedSymbol.Value;
            if (symbolSelection == null)
            {
                return price.ToString(LoginPanel.DecodeResourceString(285622806, typeof(Fendetix.EmptyRequestParams), 0), KeyValueGridControl.GetCulture(429, 456));
            }

            return symbolSelection.GetHTMLPriceString((double)price);
        }

        /// <summary>
        /// Writes value into label. showCurrency adds a currency, useCaptionFormat tries Caption as
        /// a numeric format, and colorBackground moves the status color from the text to the
        /// backgrounds.
        /// </summary>
        internal void ApplyLabelStyle(Label label, double value, bool showCurrency, BookHighlightStatus status, bool colorBackground, bool useCaptionFormat)
        {
            if (label == null)
            {
                return;
            }

            label.SuspendLayout();
            // Tag is stored before the parent check, so a label outside a Panel still gets its Tag
            // updated but keeps its old text, colors and font.
            label.Tag = value;
            Panel panel = label.Parent as Panel;
            if (panel == null)
            {
                return;
            }

            string text = string.Empty;
            if (showCurrency)
            {
                string currency = LoginPanel.DecodeResourceString(285622589, typeof(SymbolBuilder), 6);
                SymbolSelection symbol = OrderAmountRequest.GetBookSymbol<CtlBaseBook>(this, 25, 93);
                if (symbol != null)
                {
                    SymbolManagerConnector.CurrencyDescription quoteCurrency;
                    // The quote currency is used when AutoScrollCheck is checked and the symbol's
                    // quote currency id is non-negative and known to the connection. Otherwise the
                    // symbol's own currency symbol is used, replaced by the orders-quantity
                    // currency when that id is known.
                    if (AutoScrollCheck.Checked
                        && SymbolMapper2.GetQuoteCurrencyId(symbol, 'ʼ', 733) >= 0
                        && SymbolManagerConnector.Connection.currencies.TryGetValue(SymbolMapper2.GetQuoteCurrencyId(symbol, '§', 198), out quoteCurrency)
                        && quoteCurrency != null)
                    {
                        currency = quoteCurrency.Symbol;
                    }
                    else
                    {
                        currency = LoginPanel.GetCurrencySymbol(symbol, 123, 80);
                        SymbolManagerConnector.CurrencyDescription ordersCurrency;
                        if (SymbolManagerConnector.Connection.currencies.TryGetValue(TradingSessionSelection.GetOrdersQuantityCurrencyId(symbol, 26, '0'), out ordersCurrency)
                            && ordersCurrency != null)
                        {
                            currency = ordersCurrency.Symbol;
                        }
                    }
                }

                text = HistoryParametersControl.NormalizeString(Fendetix.Resources.Fendetix.FormatCurrency(value, currency, '\\', 54), 32, 86);
            }
            else if (useCaptionFormat && !KeyValueGridControl.IsEmptyText(Caption, 368, 282))
            {
                string plainText = HistoryParametersControl.NormalizeString(value.ToString(), 468, 418);
                string formattedText = HistoryParametersControl.NormalizeString(value.ToString(Caption), 449, 439);
                // Keeps the shorter text, and the plain one on a tie. With Caption "0.00",
                // 1.23456789 becomes "1.23" (shorter than "1.23456789"), while 2 stays "2" rather
                // than "2.00".
                text = plainText.Length > formattedText.Length ? formattedText : plainText;
            }
            else
            {
                text = HistoryParametersControl.NormalizeString(value.ToString(), 873, 799);
            }

            // Background mode sets only the back colors and text mode sets only the fore color, so
            // the other color keeps whatever an earlier call left.
            if (colorBackground)
            {
                switch (status)
                {
                    case BookHighlightStatus.Negative:
                        panel.BackColor = Color.FromArgb(192, 0, 0);
                        label.BackColor = LoginPanel.PickStatusColor(351, 281);
                        break;
                    case BookHighlightStatus.Positive:
                        panel.BackColor = Color.FromArgb(0, 192, 0);
                        label.BackColor = LoginPanel.PickStatusColor(861, 795);
                        break;
                    default:
                        panel.BackColor = Color.Transparent;
                        label.BackColor = ContentPanel.Style.BackColor.Color;
                        break;
                }
            }
            else
            {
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
            }

            label.Text = text;
            // Text of more than 10 characters is measured starting at the default size and shrunk
            // in 0.5-point steps until it is narrower than the label's client area.
            if (text.Length > 10)
            {
                float fontSize = CtlBaseBook.m_defaultLabelFont.Size;
                while (true)
                {
                    using (Font font = new Font(ControlHelper.DecodeString(12, 4, null, 706864072), fontSize, FontStyle.Regular, GraphicsUnit.Point, 0))
                    {
                        Size size = TextRenderer.MeasureText(text, font);
                        if (size.Width < label.ClientSize.Width)
                        {
                            break;
                        }

                        fontSize -= 0.5f;
                        // The loop also stops once the size drops below 5. From a default of 9,
                        // the sizes 9 through 5.0 are measured, and 4.5 is kept without being
                        // measured.
                        if (fontSize < 5f)
                        {
                            break;
                        }
                    }
                }

                // An unchanged size means the first measurement fit, so the shared default font is
                // reused instead of creating a new one.
                if (Math.Abs(fontSize - CtlBaseBook.m_defaultLabelFont.Size) < float.Epsilon)
                {
                    label.Font = CtlBaseBook.m_defaultLabelFont;
                }
                else
                {
                    label.Font = new Font(ControlHelper.DecodeString(2, 4, null, 706864072), fontSize, FontStyle.Regular);
                }
            }
            else
            {
                // Text of 10 characters or fewer always returns to the default font, undoing any
                // earlier shrink.
                label.Font = CtlBaseBook.m_defaultLabelFont;
            }

            label.ResumeLayout();
        }
    }
}
