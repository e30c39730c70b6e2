/*
 * Formats and colours order-book labels and writes market-depth values into rows of the book grid.
 * StyleBookLabel chooses the label text, colours the label (and for the first level its parent
 * panel) by highlight status, then shrinks the font until long text fits. FillDepthRow reads a
 * size and two prices from one depth item and stores them in one side's cells of a row, and
 * ClearDepthRow zeroes those same cells. Both row methods return without change for a negative or
 * out-of-range row index.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using beeBook.Resources;
using beeUI;
using calneVo;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using static beeBook.Resources.beeBook;

namespace beeBook
{
    public partial class ctlBook2 : UserControl
    {
        void StyleBookLabel(Label c, double p, bool highlight, CtlBaseBook.BookHighlightStatus bookHighlightStatus, bool isFirstLevel)
        {
            string s;
            // A null label returns before any layout is suspended.
            if (c == null)
                return;
            c.SuspendLayout();


            Panel parentBackground = c.Parent as Panel;
            if (parentBackground == null)
                return;

            s = string.Empty;

            // A highlighted value with a chart source is formatted by ButtonStyle.FormatAmount;
            // otherwise the shorter of two invariant-culture renderings is used.
            if (highlight && bookView.ChartSource != null)
            {
                s = ButtonStyle.FormatAmount(bookView.ChartSource, p, '˲', '˘').Trim();
            }
            else
            {
                string s1 = p.ToString(CultureInfo.InvariantCulture).Trim();
                string s2 = p.ToString(FormatString, CultureInfo.InvariantCulture).Trim();

                // For example, if p is 1.5 and FormatString renders it as "1.50", s1 "1.5" is
                // shorter and is kept; on equal lengths s1 is also kept.
                if (s1.Length > s2.Length)
                    s = s2;
                else
                    s = s1;
            }

            //
            // Highlight the cell if someone is selling or bidding at this level.
            //
            if (isFirstLevel)
            {
                // Only first-level rows colour the parent panel background as well as the label.
                switch (bookHighlightStatus)
                {
                    case CtlBaseBook.BookHighlightStatus.Negative:
                        SetColors(parentBackground, Color.FromArgb(192, 0, 0), 'Ð', 215);
                        SetColors(c, ChooseColor('\\', '\u000C'), 'ɛ', 595);
                        break;
                    case CtlBaseBook.BookHighlightStatus.Positive:
                        SetColors(parentBackground, Color.FromArgb(0, 192, 0), 'ʗ', 656);
                        SetColors(c, ChooseColor('ʗ', 'ˇ'), '{', 115);
                        break;
                    default:
                        SetColors(parentBackground, ControlAccessors.GetColorByIndex(73, 'F'), 'Ȫ', 557);
                        SetColors(c, ControlAccessors.GetStyleColor(gridPanel.Style, '\u0088', 129).Color, 'µ', 189);
                        break;
                }
            }
            else
            {
                // Deeper levels change only the label's foreground, falling back to the grid
                // panel's fore colour when the status is neither Negative nor Positive.
                if (bookHighlightStatus == CtlBaseBook.BookHighlightStatus.Negative)
                    SetColors(c, Color.FromArgb(192, 0, 0), 'ʏ', 647);
                else if (bookHighlightStatus == CtlBaseBook.BookHighlightStatus.Positive)
                    SetColors(c, Color.FromArgb(0, 192, 0), 'ɩ', 609);
                else
                    c.ForeColor = gridPanel.Style.ForeColor.Color;
            }

            c.Text = s;

            // Text of eight characters or fewer always uses HeaderFont unchanged.
            if (c.Text.Length > 8)
            {
                float fontSize = HeaderFont.Size;

                // Resize the font
                Size targetSize = c.ClientSize;
                // Steps the size down by half a point from HeaderFont's size until the measured
                // width is below the label's client width, or stops once the size drops under 5;
                // starting at 9 with text that first fits at 8, it measures 9, 8.5 and 8. Each
                // test font is disposed by the using block.
                while (true)
                {
                    using (Font testFont = new Font(ControlAccessors.puH("䂷䘱䇘⁾㼃桯畨牞央中"), fontSize, FontStyle.Regular, GraphicsUnit.Point, 0))
                    {
                        Size textSize = TextRenderer.MeasureText(s, testFont);
                        if (textSize.Width < targetSize.Width)
                            break;
                        fontSize -= .5f;
                        if (fontSize < 5)
                            break;
                    }
                }

                // When no reduction happened, the shared HeaderFont is reused instead of creating
                // another Font.
                if (Math.Abs(fontSize - HeaderFont.Size) < float.Epsilon)
                    c.Font = HeaderFont;
                else
                    c.Font = new Font(ControlAccessors.puH("䂷䘱䇘⁾㼃栯畨慫㌟"), fontSize);
            }
            else
                c.Font = HeaderFont;


            c.ResumeLayout();
        }

        /// <summary>
        /// Set the content in an individual row cell for one side of the book.
        /// </summary>
        private void FillDepthRow(MarketDepthItem mde, int ddeRow, MarketDepthSide side)
        {
            int i_mSize;
            double d_bid;
            double d_ask;

            if (bookView.ChartSource == null)
                return;

            if (mde == null)
                return;

            if (ddeRow < 0)
                return;

            // Indexes past the existing rows are ignored; no rows are added here.
            if (bookView.DataGrid.PrimaryGrid.Rows.Count <= ddeRow)
                return;

            GridRow row = bookView.DataGrid.PrimaryGrid.Rows[ddeRow] as GridRow;
            if (row == null)
                return;

            // The locals need values before being passed by ref; ReadDepthValues then fills size
            // and both prices.
            i_mSize = 0;
            d_bid = 0;
            d_ask = 0;
            ButtonStyle.ReadDepthValues(mde, ref i_mSize, ref d_bid, ref d_ask, 'ʐ', 762);

            switch (side)
            {
                case MarketDepthSide.Ask:
                    // Price cells are written only when the value passes its check, so a rejected
                    // price leaves the previous cell value in place, while the size cell is always
                    // overwritten.
                    if (bookView.ChartSource.IsValidPrice(d_ask)) row.Cells[HighlightColumn].Value = d_ask;
                    if (ButtonStyle.ControlHelpers.IsInvalidPrice(d_bid, 'ǡ', 'Ƭ')) row.Cells[bookView.AskColumn].Value = d_bid;
                    row.Cells[bookView.VolumeColumn].Value = i_mSize;
                    break;
                // Any side other than Ask is written to the bid-side columns.
                default:
                    if (bookView.ChartSource.IsValidPrice(d_ask)) row.Cells[BidColumn].Value = d_ask;
                    if (calneVo.Extensions.IsValidPrice(d_bid)) row.Cells[PriceColumn].Value = d_bid;
                    row.Cells[bookView.SymbolColumn].Value = i_mSize;
                    break;
            }
        }

        /// <summary>
        /// Resets the cells of one side of a row.
        /// </summary>
        private void ClearDepthRow(int ddeRow, MarketDepthSide side)
        {
            if (ddeRow < 0)
                return;

            if (bookView.DataGrid.PrimaryGrid.Rows.Count <= ddeRow)
                return;

            // The row is null when the item is not a GridRow, which each assignment below checks;
            // sides other than Ask and Bid leave the row untouched.
            GridRow row = bookView.DataGrid.PrimaryGrid.Rows[ddeRow] as GridRow;
            switch (side)
            {
                case MarketDepthSide.Ask:
                    if (row is GridRow) row.Cells[HighlightColumn].Value = 0;
                    if (row is GridRow) row.Cells[bookView.VolumeColumn].Value = 0;
                    if (row is GridRow) row.Cells[bookView.AskColumn].Value = 0;
                    break;
                case MarketDepthSide.Bid:
                    if (row is GridRow) row.Cells[BidColumn].Value = 0;
                    if (row is GridRow) row.Cells[bookView.SymbolColumn].Value = 0;
                    if (row is GridRow) row.Cells[PriceColumn].Value = 0;
                    break;
            }
        }
    }
}
