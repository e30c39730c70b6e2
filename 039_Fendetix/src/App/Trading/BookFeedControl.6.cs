/*
 * Supplies cell values and display text for a virtual SuperGrid of time-and-sales rows and
 * restyles book labels. The grid events read the TimeAndSalesItem stored in each row's Tag and map
 * each column to one field of it. ApplyLabelStyle builds a label's text, colours it from a
 * highlight status, and shrinks its font until long text fits. ResizeGrid sets the shared
 * DecimalPlaces value and the grid height, and uses that value as the virtual row count.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;

namespace App.Trading
{
    internal sealed partial class BookFeedControl : CtlBaseBook
    {
        private void OnGetCellValue(object sender, GridGetCellValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            // Rows carry their data in Tag; rows with no TimeAndSalesItem there are left blank.
            TimeAndSalesItem item = e.GridCell.GridRow.Tag as TimeAndSalesItem;
            if (item == null)
                return;

            if (e.GridCell.GridColumn == OptionsPanel.firstColumn)
            {
                e.Value = item.Time.ToString("");
            }
            else if (e.GridCell.GridColumn == OptionsPanel.secondColumn)
            {
                e.Value = item.Price;
            }
            else if (e.GridCell.GridColumn == priceColumn)
            {
                e.Value = item.Volume;
            }
            else if (e.GridCell.GridColumn == OptionsPanel.thirdColumn)
            {
                e.Value = item.DirectionImage;
            }
        }

        private void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null || e.GridCell.Value == null)
                return;

            // Only the priceColumn cells are reformatted, as whole numbers with invariant
            // separators, so 12345.6 shows as "12,346".
            if (e.GridCell.GridColumn == priceColumn)
            {
                var volume = e.GridCell.Value.ConvertToDouble();
                // When the conversion gives NaN, FormattedValue is left unset and the grid keeps
                // its own text.
                if (!double.IsNaN(volume))
                    e.FormattedValue = volume.ToString("N0", CultureInfo.InvariantCulture);
            }
        }

        protected void ResizeGrid(int value)
        {
            // Values below 1 are raised to 1, so the grid always has at least one row.
            if (value < 1)
                value = 1;

            DecimalPlaces = value;
            int height = OrderGrid.PrimaryGrid.ColumnHeader.RowHeight;
            // Height is header plus one default row per line, plus 4; a 24-pixel header, 20-pixel
            // rows and value 5 give 24 + 100 + 4 = 128.
            height += OrderGrid.PrimaryGrid.DefaultRowHeight * DecimalPlaces;

            OrderGrid.Height = height + 4;
            // Resetting to zero first means the next assignment is a change even when the row
            // count is unchanged.
            OrderGrid.PrimaryGrid.VirtualRowCount = 0;
            OrderGrid.PrimaryGrid.VirtualRowCount = value;
        }

        private string FormatPrice(decimal price)
        {
            // A checked box gives plain whole numbers in the current culture. Otherwise the shared
            // symbol selection formats the price, with invariant whole numbers when there is no
            // selection.
            if (OptionsPanel.enableCheckBox.Checked)
                return price.ToString("N0", NumberFormatInfo.CurrentInfo);

            SymbolSelection selection = SharedSelection.Value;
            return selection == null ? price.ToString("N0", CultureInfo.InvariantCulture) : selection.GetHTMLPriceString((double)price);
        }

        internal void ApplyLabelStyle(Label label, double value, bool withCurrency, BookHighlightStatus status, bool highlightBackground, bool useFormat)
        {
            if (label == null)
            {
                return;
            }

            label.SuspendLayout();
            // The raw value is kept in Tag, separate from the formatted text.
            label.Tag = value;

            Panel panel = label.Parent as Panel;

            if (panel == null)
            {
                return;
            }

            string text = string.Empty;

            if (withCurrency)
            {
                string currency = "";
                // The symbol's own currency text is used unless the connection's currency table
                // has an entry for the symbol's currency id, whose Symbol then takes precedence.
                if (Symbol != null)
                {
                    currency = ProgressForm.GetCurrencySymbol(Symbol, 749, 655);

                    int currencyId = ChannelNameFormatter.GetCurrencyId(Symbol, 112, 107);
                    CurrencyDescription description;
                    if (!Connection.currencies.TryGetValue(currencyId, out description))
                        description = null;

                    if (description != null)
                        currency = description.Symbol;
                }

                text = OptionSelectionWindow.NormalizeText(HelperMethods.ToCurrencyText(value, currency, 243, 234), '͞', 769);
            }
            else if (useFormat && !string.IsNullOrEmpty(CurrencyCode))
            {
                string plain = OptionSelectionWindow.NormalizeText(value.ToString(), 'ǹ', 422);
                string formatted = OptionSelectionWindow.NormalizeText(value.ToString(CurrencyCode), 'ò', 173);
                // The shorter of the plain and CurrencyCode-formatted text wins, and a tie keeps
                // the plain text, so "1234.5678" against "1,234.57" shows "1,234.57".
                text = plain.Length > formatted.Length ? formatted : plain;
            }
            else
            {
                text = OptionSelectionWindow.NormalizeText(value.ToString(), 'ϡ', 958);
            }

            // With background highlighting, the panel turns red or green and the label gets a
            // contrasting foreground. Without it, only the label's text is coloured.
            if (highlightBackground)
            {
                switch (status)
                {
                    case BookHighlightStatus.Down:
                        panel.BackColor = Color.FromArgb(192, 0, 0);
                        label.ForeColor = ColorComparer.GetColor(53, 'Q');
                        break;
                    case BookHighlightStatus.Up:
                        panel.BackColor = Color.FromArgb(0, 192, 0);
                        label.ForeColor = ColorComparer.GetColor(358, 'Ă');
                        break;
                    default:
                        panel.BackColor = ControlEventBinder.GetDefaultBackColor('̜', '͍');
                        label.ForeColor = HeaderPanel.Style.ForeColor.Color;
                        break;
                }
            }
            else
            {
                switch (status)
                {
                    case BookHighlightStatus.Down:
                        label.ForeColor = Color.FromArgb(192, 0, 0);
                        break;
                    case BookHighlightStatus.Up:
                        label.ForeColor = Color.FromArgb(0, 192, 0);
                        break;
                    default:
                        label.ForeColor = HeaderPanel.Style.ForeColor.Color;
                        break;
                }
            }

            label.Text = text;

            // Text over 10 characters is measured at decreasing sizes, 0.5 point per step, until
            // it fits the label's client width. The loop stops once the size falls below 5, so the
            // final size can be 4.5.
            if (text.Length > 10)
            {
                float size = m_defaultLabelFont.Size;
                while (true)
                {
                    using (Font font = new Font("", size, FontStyle.Regular, GraphicsUnit.Point, 0))
                    {
                        if (TextRenderer.MeasureText(text, font).Width < label.ClientSize.Width)
                            break;

                        size -= 0.5f;
                        if (size < 5f)
                            break;
                    }
                }

                // If no shrinking happened, the shared default font is reused instead of a new
                // one.
                if (Math.Abs(size - m_defaultLabelFont.Size) < float.Epsilon)
                    label.Font = m_defaultLabelFont;
                else
                    label.Font = new Font("", size, FontStyle.Regular);
            }
            else
            {
                label.Font = m_defaultLabelFont;
            }

            label.ResumeLayout();
        }
    }
}
