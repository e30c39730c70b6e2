/*
 * Styling and highlight helpers for the grid cells of the chain preview. ApplyCellStyle takes only
 * background colors and picks black or white text from their brightness. ApplyStyleColors takes
 * text colors as given and writes them into eight cell states. Both set a solid fill by giving
 * Color1 and Color2 the same color. RefreshRow switches highlighting on or off for the call and
 * put last-price cells of one row.
 */
#region Using Directives

using System.Drawing;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

#endregion Using Directives

namespace IxroLio.UI.Controls
{
    public partial class ctlChainPreview : AbstractPartControl
    {
        /// <summary>
        /// Weighted luminance in the range 0 to 255, using integer division. For pure red (255,0,0)
        /// the sum is 76245, so the result is 76. The largest sum is 255000, which is far from int
        /// overflow.
        /// </summary>
        private static int GetBrightness(Color color)
        {
            return (color.R * 299 + color.G * 587 + color.B * 114) / 1000;
        }

        /// <summary>
        /// A null cell is ignored. Non-selected states inherit from Default and selected states
        /// inherit from Selected.
        /// </summary>
        private static void ApplyCellStyle(GridCell cell, Color backColor,
          Color selectedBackColor)
        {
            if (cell == null)
                return;

            // A result of 128 or above gives black text. For example, gray (128,128,128) gets
            // black text and gray (127,127,127) gets white text.
            Color textColor = GetBrightness(backColor) > 127 ? Color.Black : Color.White;
            Color selectedTextColor = GetBrightness(selectedBackColor) > 127 ? Color.Black : Color.White;

            cell.CellStyles.Default.Background.Color1 = backColor;
            cell.CellStyles.Default.Background.Color2 = backColor;
            cell.CellStyles.Default.TextColor = textColor;

            // These copies must come after the Default assignments above, or the other states
            // would receive the old colors.
            CopyCellStyle(cell.CellStyles.Default, cell.CellStyles.Empty);
            CopyCellStyle(cell.CellStyles.Default, cell.CellStyles.MouseOver);
            CopyCellStyle(cell.CellStyles.Default, cell.CellStyles.NotSelectable);
            CopyCellStyle(cell.CellStyles.Default, cell.CellStyles.ReadOnly);
            CopyCellStyle(cell.CellStyles.Default, cell.CellStyles.ReadOnlyMouseOver);

            cell.CellStyles.Selected.Background.Color1 = selectedBackColor;
            cell.CellStyles.Selected.Background.Color2 = selectedBackColor;
            cell.CellStyles.Selected.TextColor = selectedTextColor;

            // Selected must be filled before it is copied here. The copies include
            // SelectedMouseOver, so hovering over a selected cell keeps the selection colors.
            CopyCellStyle(cell.CellStyles.Selected, cell.CellStyles.ReadOnlySelected);
            CopyCellStyle(cell.CellStyles.Selected, cell.CellStyles.ReadOnlySelectedMouseOver);
            CopyCellStyle(cell.CellStyles.Selected, cell.CellStyles.SelectedMouseOver);
        }

        /// <summary>
        /// Unlike ApplyCellStyle, this leaves the Empty and NotSelectable states unchanged.
        /// </summary>
        private static void ApplyStyleColors(GridCell cell, Color backColor,
          Color textColor, Color selectedBackColor,
          Color selectedTextColor)
        {
            if (cell == null)
                return;

            cell.CellStyles.Default.Background.Color1 = backColor;
            cell.CellStyles.Default.Background.Color2 = backColor;
            cell.CellStyles.Default.TextColor = textColor;

            cell.CellStyles.MouseOver.Background.Color1 = backColor;
            cell.CellStyles.MouseOver.Background.Color2 = backColor;
            cell.CellStyles.MouseOver.TextColor = textColor;

            cell.CellStyles.ReadOnly.Background.Color1 = backColor;
            cell.CellStyles.ReadOnly.Background.Color2 = backColor;
            cell.CellStyles.ReadOnly.TextColor = textColor;

            cell.CellStyles.ReadOnlyMouseOver.Background.Color1 = backColor;
            cell.CellStyles.ReadOnlyMouseOver.Background.Color2 = backColor;
            cell.CellStyles.ReadOnlyMouseOver.TextColor = textColor;

            cell.CellStyles.Selected.Background.Color1 = selectedBackColor;
            cell.CellStyles.Selected.Background.Color2 = selectedBackColor;
            cell.CellStyles.Selected.TextColor = selectedTextColor;

            cell.CellStyles.SelectedMouseOver.Background.Color1 = selectedBackColor;
            cell.CellStyles.SelectedMouseOver.Background.Color2 = selectedBackColor;
            cell.CellStyles.SelectedMouseOver.TextColor = selectedTextColor;

            cell.CellStyles.ReadOnlySelected.Background.Color1 = selectedBackColor;
            cell.CellStyles.ReadOnlySelected.Background.Color2 = selectedBackColor;
            cell.CellStyles.ReadOnlySelected.TextColor = selectedTextColor;

            cell.CellStyles.ReadOnlySelectedMouseOver.Background.Color1 = selectedBackColor;
            cell.CellStyles.ReadOnlySelectedMouseOver.Background.Color2 = selectedBackColor;
            cell.CellStyles.ReadOnlySelectedMouseOver.TextColor = selectedTextColor;
        }

        /// <summary>
        /// Only the two background colors and the text color are copied, and other style settings
        /// in target keep their values. If either style is null, nothing is copied.
        /// </summary>
        private static void CopyCellStyle(CellVisualStyle source, CellVisualStyle target)
        {
            if (source == null || target == null)
                return;

            target.Background.Color1 = source.Background.Color1;
            target.Background.Color2 = source.Background.Color2;
            target.TextColor = source.TextColor;
        }

        /// <summary>
        /// The calls and puts flags choose which sides change, and the other side keeps its current
        /// EnableHighlight. A null row does nothing.
        /// </summary>
        private void RefreshRow(GridRow row, bool highlight, bool calls, bool puts)
        {
            if (row == null)
                return;

            if (calls)
            {
                // The as-cast gives null when the cell is missing or is not a PriceGridCell, and
                // that cell is then skipped.
                PriceGridCell callCell = superGrid.GetCell(row, ChainColumn.CallLast) as PriceGridCell;
                if (callCell != null)
                    callCell.EnableHighlight = highlight;
            }

            if (puts)
            {
                PriceGridCell putCell = superGrid.GetCell(row, ChainColumn.PutLast) as PriceGridCell;
                if (putCell != null)
                    putCell.EnableHighlight = highlight;
            }
        }
    }
}
