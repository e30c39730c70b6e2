/*
 * Supplies cell values and display text for a virtual grid of time-and-sales rows, sizes that grid
 * to a number of depth levels, formats price text, and styles a book label's text, colors and
 * font. HandleGetCellValue reads each cell from the TimeAndSalesItem held in the row's Tag, and
 * HandleGetCellFormattedValue then reformats only the PriceColumn2 cells. UpdateGridHeight stores
 * the clamped level count in MaxDepthLevel before sizing the grid from it. ApplyLabelStyle builds
 * the label text first, then sets colors, then shrinks the font until long text fits the label.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Trading
{
    internal sealed partial class ApiExplorerForm : CtlBaseBook
    {
        /****************************** methods ******************************/
        private void HandleGetCellValue(object sender, GridGetCellValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            // Rows whose Tag is not a TimeAndSalesItem leave e.Value untouched, so the grid shows
            // whatever default it has.
            TimeAndSalesItem item = e.GridCell.GridRow.Tag as TimeAndSalesItem;
            if (item == null)
                return;

            if (e.GridCell.GridColumn == this.TimeColumn)
            {
                e.Value = item.Time.ToString("TIME_FORMAT");
            }
            else if (e.GridCell.GridColumn == this.priceColumn)
            {
                e.Value = item.Price;
            }
            else if (e.GridCell.GridColumn == this.PriceColumn2)
            {
                // PriceColumn2 shows the item's Volume, which HandleGetCellFormattedValue later
                // renders with eight decimals.
                e.Value = item.Volume;
            }
            else if (e.GridCell.GridColumn == this.DirectionColumn)
            {
                e.Value = item.DirectionImage;
            }
        }

        void HandleGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e != null &&
                e.GridCell != null &&
                e.GridCell.GridColumn != null &&
                e.GridCell.GridRow != null &&
                e.GridCell.Value != null &&
                e.GridCell.GridColumn == this.PriceColumn2)
            {
                double v = e.GridCell.Value.ConvertToDouble();
                // A NaN result leaves FormattedValue unset, so the grid keeps its default text for
                // that cell.
                if (!double.IsNaN(v))
                {
                    // Invariant culture keeps the text independent of the user's locale, so 1234.5
                    // becomes 1,234.50000000.
                    e.FormattedValue = v.ToString("N8", CultureInfo.InvariantCulture);
                }
            }
        }

        protected void UpdateGridHeight(int v)
        {
            // Zero or negative counts are raised to one level, so the grid always has at least one
            // row.
            if (v < 1)
                v = 1;
            MaxDepthLevel = v;
            int DOMSize = this.Grid.PrimaryGrid.ColumnHeader.RowHeight;
            DOMSize += this.Grid.PrimaryGrid.DefaultRowHeight * MaxDepthLevel;
            // Height is the header plus one default-height row per level plus four pixels, so with
            // a 20-pixel header, 18-pixel rows and v = 5 it is 20 + 90 + 4 = 114.
            this.Grid.Height = DOMSize + 4;
            Grid.PrimaryGrid.VirtualRowCount = 0;
            Grid.PrimaryGrid.VirtualRowCount = v;
        }

        private string FormatPriceText(decimal v)
        {
            // When rightCheck is checked the raw decimal is shown in invariant culture instead of
            // the symbol's HTML price string.
            if (AmountOptions.rightCheck.Checked)
                return v.ToString(CultureInfo.InvariantCulture);

            SymbolSelection selection = SelectedSymbol.Value;
            // Without a selected symbol it falls back to the same invariant text.
            return selection != null ? selection.GetHTMLPriceString((double)v) : v.ToString(CultureInfo.InvariantCulture);
        }

        #region CtlBook UI methods & events

        internal void ApplyLabelStyle(Label label, double value, bool setBackgroundColor, BookHighlightStatus highlightStatus, bool serverIndicatorRequested, bool clickButtonRequested)
        {
            if (label == null)
                return;

            label.SuspendLayout();
            // Tag keeps the raw value whatever text is finally shown.
            label.Tag = value;

            if (!(label.Parent is System.Windows.Forms.Panel parent))
                return;

            string labelText = string.Empty;

            if (setBackgroundColor)
            {
                string currencySymbol = "DEFAULT_CURRENCY_SYMBOL";
                // The symbol selection's CurrencySymbol replaces the literal default, and a
                // currency found under OrdersQuantityCurrencyID replaces that in turn.
                if (SymbolSelection != null)
                {
                    currencySymbol = SymbolSelection.CurrencySymbol;
                    SymbolManagerConnector.Connection.currencies.TryGetValue(SymbolSelection.OrdersQuantityCurrencyID, out SymbolManagerConnector.CurrencyDescription cd);
                    if (cd != null)
                        currencySymbol = cd.Symbol;
                }

                labelText = global::Fendetix.Resources.Fendetix.FormatCurrency(value, currencySymbol, '\0', 0).Normalize();
            }

            // This text replaces any currency text built above.
            if (clickButtonRequested)
            {
                if (string.IsNullOrEmpty(Caption))
                {
                    labelText = value.ToString().Normalize();
                }
                else
                {
                    string plainText = value.ToString().Normalize();
                    string formattedText = value.ToString(Caption).Normalize();
                    // The shorter of the plain and Caption-formatted strings wins, with ties
                    // keeping the plain one; 1.23456 with a Caption of "0.00" shows "1.23".
                    labelText = plainText.Length > formattedText.Length ? formattedText : plainText;
                }
            }

            // The server indicator branch sets only background colors and the other branch only
            // ForeColor, so the properties a call does not set keep their earlier values.
            if (serverIndicatorRequested)
            {
                switch (highlightStatus)
                {
                    case BookHighlightStatus.Negative:
                        parent.BackColor = Color.FromArgb(192, 0, 0);
                        label.BackColor = LoginPanel.PickStatusColor(0, 0);
                        break;
                    case BookHighlightStatus.Positive:
                        parent.BackColor = Color.FromArgb(0, 192, 0);
                        label.BackColor = LoginPanel.PickStatusColor(0, 0);
                        break;
                    default:
                        parent.BackColor = Color.Transparent;
                        label.BackColor = ContentPanel.Style.BackColor.Color;
                        break;
                }
            }
            else
            {
                switch (highlightStatus)
                {
                    case BookHighlightStatus.Positive:
                        label.ForeColor = Color.FromArgb(0, 192, 0);
                        break;
                    case BookHighlightStatus.Negative:
                        label.ForeColor = Color.FromArgb(192, 0, 0);
                        break;
                    default:
                        label.ForeColor = ContentPanel.Style.ForeColor.Color;
                        break;
                }
            }

            label.Text = labelText;

            // Text of ten characters or fewer uses the default font without measuring.
            if (labelText.Length <= 10)
            {
                label.Font = CtlBaseBook.m_defaultLabelFont;
            }
            else
            {
                // Use the width of the actual string to determine the appropriate font size for display.
                float fontSize = m_defaultLabelFont.Size;
                // Each pass measures the text at the current size and shrinks it by half a point
                // until it fits or drops below 5, so the loop can end at a size just under 5 that
                // was never measured.
                while (true)
                {
                    using (var font = new Font("Verdana", fontSize, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))))
                    {
                        if (TextRenderer.MeasureText(labelText, font).Width < label.ClientSize.Width)
                            break;
                        // If the string doesn't fit, reduce the font size and try again.
                        fontSize -= .5f;
                        if (fontSize < 5)
                            break;
                    }
                }

                // An unchanged size means the first measurement fit, so the shared default font is
                // reused instead of creating a new one.
                if (Math.Abs(fontSize - m_defaultLabelFont.Size) < float.Epsilon)
                    label.Font = m_defaultLabelFont;
                else
                    label.Font = new Font("Verdana", fontSize, FontStyle.Regular);
            }
            label.ResumeLayout();
        }
        #endregion CtlBook UI methods & events
    }
}
