/*
 * Colours one grid row and its Name cell by a fixed precedence: a highlighted row gets a white or
 * black background picked from the theme canvas luminance. Otherwise the row and cell are reset to
 * the grid's default cell background, then only the Name cell is painted red for an error, or lime
 * or orange when status is shown. Each branch sets both background colours to the same value and
 * derives the text colour from the new background.
 */
using System;
using System.Drawing;
using calneVo;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Underlyings;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace galdaLio
{
    public partial class Security : IDisposable
    {
        private static void ApplyGridRowStyle(GridRow row, bool highlighted, bool showStatus, bool statusOk, bool hasError)
        {
            // If the row is null, its grid is not a beeSuperGrid, or it has no Name cell, the
            // styles are left untouched.
            if (row == null)
                return;

            var grid = row.SuperGrid as beeSuperGrid;
            if (grid == null)
                return;

            var cell = grid.GetCell(row, (object)Properties.Name) as GridCell;
            if (cell == null)
                return;

            // Highlighting outranks error and status, so those flags are not consulted on this
            // path.
            if (highlighted)
            {
                Color canvasColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
                // Example: a canvas luminance of 200 gives a white background, while 127 or below
                // gives black.
                Color backColor = calneVo.Extensions.Luminance(canvasColor) > 127
                    ? Color.White
                    : Color.Black;

                row.CellStyles.Default.Background.Color1 = backColor;
                row.CellStyles.Default.Background.Color2 = backColor;
                cell.CellStyles.Default.Background.Color1 = backColor;
                cell.CellStyles.Default.Background.Color2 = backColor;
                cell.CellStyles.Default.TextColor = calneVo.Extensions.Inverse(backColor);
                return;
            }

            // Resetting to the grid defaults first clears colours left by an earlier highlight,
            // error or status once those flags turn off.
            var gridStyle = grid.DefaultVisualStyles.CellStyles.Default;

            row.CellStyles.Default.Background.Color1 = gridStyle.Background.Color1;
            row.CellStyles.Default.Background.Color2 = gridStyle.Background.Color2;
            cell.CellStyles.Default.Background.Color1 = gridStyle.Background.Color1;
            cell.CellStyles.Default.Background.Color2 = gridStyle.Background.Color2;
            cell.CellStyles.Default.TextColor = gridStyle.Background.Color1.InverseBW();

            // Error outranks status, so showStatus and statusOk are ignored here.
            if (hasError)
            {
                Color errorColor = Color.IndianRed;
                cell.CellStyles.Default.Background.Color1 = errorColor;
                cell.CellStyles.Default.Background.Color2 = errorColor;
                cell.CellStyles.Default.TextColor = errorColor.InverseBW();
                return;
            }

            // With status hidden, the cell keeps the default colours just set.
            if (!showStatus)
                return;

            Color statusColor = statusOk ? Color.Lime : Color.Orange;
            cell.CellStyles.Default.Background.Color1 = statusColor;
            cell.CellStyles.Default.Background.Color2 = statusColor;
            cell.CellStyles.Default.TextColor = cell.CellStyles.Default.Background.Color1.InverseBW();
        }
    }
}
