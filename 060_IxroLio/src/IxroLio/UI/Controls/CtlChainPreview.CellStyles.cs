/*
 * Sets per-state colors on SuperGrid cells and switches price highlighting on or off for rows of
 * the chain preview grid. ApplyCellStyleColors picks text colors from the luminance of the given
 * backgrounds, writes the Default and Selected styles, and then mirrors them into the related
 * state styles through CopyCellStyle. ApplyStateColors instead takes explicit text colors and
 * writes each listed state directly. UpdateRowCells looks up the cells in two fixed columns of a
 * row and sets their highlight flag. Each method returns without change when its cell, style or
 * row argument is null.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.UI.Controls.Parts;
using IxroLio.UI.Forms.Securities;
using IxroLio.UI.Resources;
using beeUI;
namespace IxroLio.UI.Controls
{
    public sealed partial class CtlChainPreview : AbstractPartControl
    {
        #region ─── Cell style helpers ─────────────────────────────────────────
        private static void ApplyCellStyleColors(GridCell cell, Color backColor, Color selectedBackColor)
        {
            if (cell == null)
                return;
            // One of two text colors is chosen by whether the luminance that GetColorLuminance
            // reports for backColor is above 127. The selected text color below is chosen the same
            // way from selectedBackColor.
            Color textColor = ctlEditUnderlyingOtherSettings.GetColorLuminance(backColor, 132, 226) > 127
                ? CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(52, 's')
                : AbstractPartControl.Ⴅ(751, 660);
            Color selectedTextColor = ctlEditUnderlyingOtherSettings.GetColorLuminance(selectedBackColor, 610, 516) > 127
                ? CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(1005, 'Ϊ')
                : AbstractPartControl.Ⴅ(360, 275);
            // Color1 and Color2 get the same value so the background is a solid fill rather than a
            // gradient.
            cell.CellStyles.Default.Background.Color1 = backColor;
            cell.CellStyles.Default.Background.Color2 = backColor;
            cell.CellStyles.Default.TextColor = textColor;
            // These copies must follow the Default assignments, because CopyCellStyle reads
            // Default's current values. Hover, read-only and not-selectable states then look like
            // the normal state.
            CopyCellStyle(cell.CellStyles.Default, cell.CellStyles.Empty);
            CopyCellStyle(cell.CellStyles.Default, cell.CellStyles.MouseOver);
            CopyCellStyle(cell.CellStyles.Default, cell.CellStyles.NotSelectable);
            CopyCellStyle(cell.CellStyles.Default, cell.CellStyles.ReadOnly);
            CopyCellStyle(cell.CellStyles.Default, cell.CellStyles.ReadOnlyMouseOver);
            cell.CellStyles.Selected.Background.Color1 = selectedBackColor;
            cell.CellStyles.Selected.Background.Color2 = selectedBackColor;
            cell.CellStyles.Selected.TextColor = selectedTextColor;
            // The selected variants take the Selected colors just written, so hovering or
            // read-only does not change a selected cell's look.
            CopyCellStyle(cell.CellStyles.Selected, cell.CellStyles.ReadOnlySelected);
            CopyCellStyle(cell.CellStyles.Selected, cell.CellStyles.ReadOnlySelectedMouseOver);
            CopyCellStyle(cell.CellStyles.Selected, cell.CellStyles.SelectedMouseOver);
        }
        /// <summary>
        /// The caller supplies both text colors here, and the Empty and NotSelectable styles are
        /// left as they were.
        /// </summary>
        private static void ApplyStateColors(GridCell cell, Color backColor, Color textColor, Color selectedBackColor, Color selectedTextColor)
        {
            if (cell == null) return;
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
        /// Only the two background colors and the text color are copied, and any other property of
        /// target keeps its value.
        /// </summary>
        private static void CopyCellStyle(CellVisualStyle source, CellVisualStyle target)
        {
            if (source == null || target == null)
                return;
            target.Background.Color1 = source.Background.Color1;
            target.Background.Color2 = source.Background.Color2;
            target.TextColor = source.TextColor;
        }
        #endregion
        /// <summary>
        /// The same highlight value goes to the call cell in Column3 and the put cell in Column7,
        /// each only when its flag is true. With both flags false, nothing changes.
        /// </summary>
        private void UpdateRowCells(GridRow row, bool highlight, bool updateCall, bool updatePut)
        {
            if (row == null)
                return;
            if (updateCall)
            {
                PriceGridCell callCell = TShortPutExercisePosition.GetCell<GridRow, beeSuperGrid, object>(superGrid, row, ColumnKey.Column3, 831, 780) as PriceGridCell;
                // The as-cast gives null when the lookup returns no cell or a cell that is not a
                // PriceGridCell, and such a cell is skipped.
                if (callCell != null)
                    callCell.EnableHighlight = highlight;
            }
            if (updatePut)
            {
                PriceGridCell putCell = TShortPutExercisePosition.GetCell<GridRow, beeSuperGrid, object>(superGrid, row, ColumnKey.Column7, 51, 0) as PriceGridCell;
                if (putCell != null)
                    putCell.EnableHighlight = highlight;
            }
        }
    }
}
