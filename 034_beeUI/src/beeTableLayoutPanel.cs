/*
 * Maps a point in client coordinates to the table cell under it by rebuilding row and column edges
 * from the style collections. Auto-size rows and columns each get an even share of the client
 * area, and percent ones split what absolute and auto-size leave. Edges are summed until one
 * passes the point, and any exception returns cell (0, 0).
 */
using System.Windows.Forms;

namespace beeUI
{
    public partial class beeTableLayoutPanel : TableLayoutPanel
    {
        public beeTableLayoutPanel()
        {
            // Double buffering makes the panel paint from an off-screen buffer, reducing flicker
            // when cells redraw.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Rows and columns are resolved independently, and a coordinate past the last edge leaves
        /// that index at 0, the same as a point in the first cell.
        /// </summary>
        public TableLayoutPanelCellPosition GetCellPositionFromPoint(System.Drawing.Point location)
        {
            try
            {
                TableLayoutPanelCellPosition position = new TableLayoutPanelCellPosition(0, 0);
                var clientArea = this.ClientSize;

                // Integer division: a 410-pixel-wide client with 4 columns gives 102, not 102.5,
                // and this share is used as the size of every auto-size row or column.
                var cellSize = new System.Drawing.SizeF(
                    clientArea.Width / this.ColumnCount,
                    clientArea.Height / this.RowCount);


                float totalHeight = 0, rowHeight;
                SizeType style;

                // Percent rows and columns share the space left after absolute and auto-sized ones.
                float percentHeight = clientArea.Height, percentWidth = clientArea.Width;
                // Bounded by the style count so missing styles are skipped here, while the loops
                // below index styles up to RowCount and ColumnCount.
                for (var row = 0; row < this.RowCount && row < this.RowStyles.Count; row++)
                {
                    if (this.RowStyles[row].SizeType == SizeType.Absolute) percentHeight -= this.RowStyles[row].Height;
                    else if (this.RowStyles[row].SizeType == SizeType.AutoSize) percentHeight -= cellSize.Height;
                }
                for (var column = 0; column < this.ColumnCount && column < this.ColumnStyles.Count; column++)
                {
                    if (this.ColumnStyles[column].SizeType == SizeType.Absolute) percentWidth -= this.ColumnStyles[column].Width;
                    else if (this.ColumnStyles[column].SizeType == SizeType.AutoSize) percentWidth -= cellSize.Width;
                }
                for (var row = 0; row < this.RowCount; row++)
                {
                    style = this.RowStyles[row].SizeType;
                    rowHeight = this.RowStyles[row].Height;

                    switch (style)
                    {
                        case SizeType.Absolute:
                            totalHeight += rowHeight;
                            break;
                        case SizeType.AutoSize:
                            totalHeight += cellSize.Height;
                            break;
                        case SizeType.Percent:
                            // Percent is read as a share of the height left for percent rows, e.g.
                            // 25 of 400 adds 100.
                            totalHeight += ((rowHeight / 100) * percentHeight);
                            break;
                    }

                    // Truncating to int turns an edge at 99.7 into 99, so Y = 99 falls to the next
                    // row.
                    if ((int)totalHeight > location.Y)
                    {
                        position.Row = row;
                        break;
                    }
                }

                //checking columns     
                float totalWidth = 0, colWidth;

                for (var column = 0; column < this.ColumnCount; column++)
                {
                    style = this.ColumnStyles[column].SizeType;
                    colWidth = this.ColumnStyles[column].Width;

                    switch (style)
                    {
                        case SizeType.Absolute:
                            totalWidth += colWidth;
                            break;
                        case SizeType.AutoSize:
                            totalWidth += cellSize.Width;
                            break;
                        case SizeType.Percent:
                            totalWidth += ((colWidth / 100) * percentWidth);
                            break;
                    }

                    if ((int)totalWidth > location.X)
                    {
                        position.Column = column;
                        break;
                    }
                }

                return position;
            }
            catch
            {
                // Reached on a zero RowCount or ColumnCount dividing by zero, or a style index
                // beyond its collection, so the result looks the same as a hit on the first cell.
                return new TableLayoutPanelCellPosition(0,0);
            }
        }
    }
}
