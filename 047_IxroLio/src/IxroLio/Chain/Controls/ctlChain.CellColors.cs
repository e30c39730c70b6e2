/*
 * Colors the cells of the chain grid. ApplyRowColors picks a background pair from the sign of the
 * position: long, short, or, when flat, in-the-money versus the rest. It then hands that pair to
 * SetSelectionColors, which writes it into the eight cell style states. SetCellStyleColors writes
 * backgrounds and text colors into the same eight states, and it does so on every call. All three
 * methods return at once on a null cell.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : IxroLio.UI.AbstractPartControl
    {

        private System.ComponentModel.IContainer components = null;


        private OnStrategyChangedDelegate strategyChangedHandler = null;
        private System.EventHandler layoutChangedHandler = null;
        private OnGetDownloadStatusDelegate downloadStatusHandler = null;

        /// <summary>
        /// Only the sign of position matters here, not its size. Colors come from the static
        /// beeUI.beeSuperGrid palette.
        /// </summary>
        private static void ApplyRowColors(GridCell cell, double position, ChainMoneyness moneyness, galdaLio.Options.ChainColumns column)
        {
            if (cell == null)
                return;

            Color backColor = Color.FromArgb(90, 90, 90);
            Color selectedBackColor = Color.FromArgb(80, 80, 80);

            // Math.Sign gives 1, -1 or 0. For example, 3.5 gives 1 and the long colors, and -0.2
            // gives -1 and the short colors. A NaN position makes Math.Sign throw
            // ArithmeticException.
            switch (Math.Sign(position))
            {
                case 1:
                    backColor = beeUI.beeSuperGrid.BackgroundLongPositionColor;
                    selectedBackColor = beeUI.beeSuperGrid.BackgroundSelectLongPositionColor;
                    break;
                case -1:
                    backColor = beeUI.beeSuperGrid.BackgroundShortPositionColor;
                    selectedBackColor = beeUI.beeSuperGrid.BackgroundSelectShortPositionColor;
                    break;
                case 0:
                    // Moneyness only counts for a flat position. Every ChainMoneyness value other
                    // than InTheMoney gets the OTM colors.
                    if (moneyness == ChainMoneyness.InTheMoney)
                    {
                        backColor = beeUI.beeSuperGrid.ITM_BackColor;
                        selectedBackColor = beeUI.beeSuperGrid.ITM_SelectedBackColor;
                    }
                    else
                    {
                        backColor = beeUI.beeSuperGrid.OTM_BackColor;
                        selectedBackColor = beeUI.beeSuperGrid.OTM_SelectedBackColor;
                    }
                    break;
            }

            // Only backgrounds change here, so text colors already set on the cell stay as they
            // were.
            SetSelectionColors(cell, backColor, selectedBackColor);
        }

        /// <summary>
        /// The four unselected states (Default, MouseOver, ReadOnly, ReadOnlyMouseOver) get
        /// backColor and textColor. The four Selected variants get selectedBackColor and
        /// selectedTextColor. Mouse-over therefore never changes how a cell looks.
        /// </summary>
        private static void SetCellStyleColors(GridCell cell, Color backColor, Color textColor, Color selectedBackColor, Color selectedTextColor)
        {
            if (cell == null)
                return;

            // Color1 and Color2 are set to the same value, so the background fills with one solid
            // color rather than a two-color blend.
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
        /// This writes the same state split as SetCellStyleColors, but only for backgrounds, and it
        /// may skip the work entirely.
        /// </summary>
        private static void SetSelectionColors(GridCell cell, Color backColor, Color selectedBackColor)
        {
            if (cell == null)
                return;

            // Only Default's Color1 is checked. If it already equals backColor, the method assumes
            // every other state is current and writes nothing. So a call that changes only
            // selectedBackColor leaves the selected states unchanged.
            if (cell.CellStyles.Default.Background.Color1 == backColor)
                return;

            cell.CellStyles.Default.Background.Color1 = backColor;
            cell.CellStyles.Default.Background.Color2 = backColor;

            cell.CellStyles.MouseOver.Background.Color1 = backColor;
            cell.CellStyles.MouseOver.Background.Color2 = backColor;

            cell.CellStyles.ReadOnly.Background.Color1 = backColor;
            cell.CellStyles.ReadOnly.Background.Color2 = backColor;

            cell.CellStyles.ReadOnlyMouseOver.Background.Color1 = backColor;
            cell.CellStyles.ReadOnlyMouseOver.Background.Color2 = backColor;

            // From here the four selected states, read-only or not, take the selected background.
            cell.CellStyles.Selected.Background.Color1 = selectedBackColor;
            cell.CellStyles.Selected.Background.Color2 = selectedBackColor;

            cell.CellStyles.SelectedMouseOver.Background.Color1 = selectedBackColor;
            cell.CellStyles.SelectedMouseOver.Background.Color2 = selectedBackColor;

            cell.CellStyles.ReadOnlySelected.Background.Color1 = selectedBackColor;
            cell.CellStyles.ReadOnlySelected.Background.Color2 = selectedBackColor;

            cell.CellStyles.ReadOnlySelectedMouseOver.Background.Color1 = selectedBackColor;
            cell.CellStyles.ReadOnlySelectedMouseOver.Background.Color2 = selectedBackColor;
        }
    }
}
