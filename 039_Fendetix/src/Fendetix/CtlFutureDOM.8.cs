/*
 * Supplies values for a virtual time-and-sales grid by reading the TimeAndSalesItem stored in each
 * row's Tag and picking a field by comparing the column with the columns held in columnMap. The
 * volume cell's text is then rendered in round-trip invariant form. SetBookLevels sizes the prices
 * grid to fit its header plus one row per level and resets its virtual row count. FormatPriceText
 * and UpdateLabel turn numbers into display text, and UpdateLabel also colors a label or its
 * parent panel by highlight status and shrinks the font so long text fits.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Font = System.Drawing.Font;

namespace Fendetix
{
    public partial class CtlFutureDOM : CtlBaseBook
    {
        /// <summary>
        /// Fills e.Value on demand; rows whose Tag is not a TimeAndSalesItem, and columns that
        /// match none in columnMap, leave the value unset.
        /// </summary>
        private void OnGetCellValue2(object sender, GridGetCellValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            TimeAndSalesItem lvi = e.GridCell.GridRow.Tag as TimeAndSalesItem;
            if (lvi == null)
                return;

            GridColumn column = e.GridCell.GridColumn;

            if (column == columnMap.TimeColumn) //column "Time"
                e.Value = lvi.Time.ToString(@"U");
            else if (column == columnMap.PriceColumn) //column "Price"
                e.Value = lvi.Price;
            else if (column == columnMap.VolumeColumn) //column "Volume"
                e.Value = lvi.Volume;
            else if (column == columnMap.DirectionColumn) //column "Direction"
                e.Value = lvi.Direction;
        }

        private void OnGetCellFormattedValue2(object sender, GridGetCellFormattedValueEventArgs e)
        {
            // Volume stays NaN for every column but the volume column, so those cells, and volumes
            // that convert to NaN, keep their default text.
            double volume = double.NaN;
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null || e.GridCell.Value == null)
                return;

            if (e.GridCell.GridColumn == columnMap.VolumeColumn)
                volume = e.GridCell.Value.ConvertToDouble();

            if (double.IsNaN(volume)) //empty cell
                return;

            // The "R" round-trip format gives a string that parses back to the same double, with
            // no grouping or fixed decimals.
            e.FormattedValue = volume.ToString(@"R", CultureInfo.InvariantCulture);
        }

        protected virtual void SetBookLevels(int value)
        {
            int rowsHeight;
            // Levels below 1 are clamped to 1, so the grid always keeps at least one row.
            if (value < 1) value = 1;

            m_levels = value;
            rowsHeight = grdPrices2.PrimaryGrid.ColumnHeader.RowHeight;
            // For example, a header of 20, a row height of 18 and 5 levels give 110, so the grid
            // height becomes 114.
            rowsHeight += grdPrices2.PrimaryGrid.VirtualRowHeight * m_levels;

            grdPrices2.Height = rowsHeight + 4;

            // Setting the count to 0 first means the count still changes when value equals the
            // previous count.
            grdPrices2.PrimaryGrid.VirtualRowCount = 0;
            grdPrices2.PrimaryGrid.VirtualRowCount = value;

            // The message is posted to this control's own window handle, so it is handled later
            // rather than during this call.
            UIExtensions.PostMessage(HWND, WM_ENTER_PRICES_GRID, IntPtr.Zero, IntPtr.Zero);
        }

        private string FormatPriceText(decimal px)
        {
            string val;
            SymbolSelection selection = m_symbolSelection.Value;

            // With no symbol selection the decimal prints in invariant culture; otherwise it is
            // converted to double for the selection's HTML price string.
            if (selection == null)
                val = px.ToString(CultureInfo.InvariantCulture);
            else
                val = selection.GetHTMLPriceString((double) px);
            return val;
        }

        internal virtual void UpdateLabel(Label lbl, double currValue, bool isCurrency, BookHighlightStatus status, bool highlightBackground, bool usePriceFormat)
        {
            if (lbl == null)
                return;

            lbl.SuspendLayout();
            // The raw value is stored in Tag before the parent check, so it is kept even when the
            // method returns early.
            lbl.Tag = currValue;

            Panel pnl = lbl.Parent as Panel;
            if (!(pnl is Panel)) return;

            string val = string.Empty;

            if (isCurrency)
            {
                // The symbol stays "0" with no selection; a matching entry in the currency table
                // replaces the selection's currency code.
                string symbol = "0";
                if (SymbolSelection != null)
                {
                    symbol = SymbolSelection.Currency;

                    SymbolManagerConnector.CurrencyDescription currencyDescription;
                    if (SymbolManagerConnector.Connection.currencies.TryGetValue(SymbolSelection.CurrencyId, out currencyDescription)
                        && currencyDescription != null)
                        symbol = currencyDescription.Symbol;
                }

                val = currValue.FormatCurrency(symbol).Trim();
            }
            else if (usePriceFormat && !string.IsNullOrEmpty(m_priceFormat))
            {
                string plain = currValue.ToString().Trim();
                string formatted = currValue.ToString(m_priceFormat).Trim();
                // Keeps the shorter text, with plain winning ties; for example, 1.5 with the
                // format "0.00" keeps "1.5" over "1.50".
                val = plain.Length > formatted.Length ? formatted : plain;
            }
            else
                val = currValue.ToString().Trim();

            // Background highlighting colors the panel and turns the text white; otherwise only
            // the text color shows the status.
            if (highlightBackground)
            {
                switch (status)
                {
                    case BookHighlightStatus.Down:
                        pnl.BackColor = Color.FromArgb(192, 0, 0);
                        lbl.ForeColor = Color.White;
                        break;

                    case BookHighlightStatus.Up:
                        pnl.BackColor = Color.FromArgb(0, 192, 0);
                        lbl.ForeColor = Color.White;
                        break;

                    default:
                        pnl.BackColor = Color.Transparent;
                        lbl.ForeColor = panelEx1.Style.ForeColor.Color;
                        break;
                }
            }
            else
            {
                if (status == BookHighlightStatus.Down)
                    lbl.ForeColor = Color.FromArgb(192, 0, 0);
                else if (status == BookHighlightStatus.Up)
                    lbl.ForeColor = Color.FromArgb(0, 192, 0);
                else
                    lbl.ForeColor = panelEx1.Style.ForeColor.Color;
            }

            lbl.Text = val;

            // Only text longer than 10 characters is shrunk, stepping down 0.5 pt from the default
            // size until the measured width fits; if no size fits, the loop ends at 4.5 pt and
            // that size is used.
            if (val.Length > 10)
            {
                float textsize;
                for (textsize = m_defaultLabelFont.Size; textsize >= 5; textsize -= 0.5f)
                {
                    using (Font newFont = new Font(lbl.Font.FontFamily, textsize, FontStyle.Regular, GraphicsUnit.Point, 0))
                        if (TextRenderer.MeasureText(val, newFont).Width < lbl.ClientSize.Width)
                            break;
                }

                // When the default size already fits, the stored default font is reused instead of
                // creating a new one.
                if (Math.Abs(textsize - m_defaultLabelFont.Size) < float.Epsilon)
                    lbl.Font = m_defaultLabelFont;
                else
                    lbl.Font = new Font(lbl.Font.FontFamily, textsize, FontStyle.Regular);
            }
            else
                lbl.Font = m_defaultLabelFont;

            lbl.ResumeLayout();
        }
    }
}
