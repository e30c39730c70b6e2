/*
 * Colors option chain grid cells for each of their display states. ColorizeCell is the guarded
 * entry point: it skips null cells and cells with no row, passes the host's colors to
 * ApplyCellStyles, and logs any exception instead of rethrowing it. ApplyCellStyles gives one
 * color pair to the unselected states and another pair to the selected states.
 * SelectPositionColors picks a background by the sign of a position value and the chain moneyness,
 * then passes the pair to ApplyCellColors.
 */
using System;
using System.Drawing;

using zalneBex;

using beeUI;

using DevComponents.DotNetBar.SuperGrid;

using IxroLio.UI;

namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl : AbstractPartControl
    {
        #region Event handlers

        /// <summary>
        /// Because exceptions are caught and only logged, a styling failure leaves the cell in
        /// whatever partial state it reached.
        /// </summary>
        private void ColorizeCell(GridCell c)
        { 
            try
            {
                if (c == null)
                    return;
                if (c.GridRow == null)
                    return;
                // Arguments bind by position: headerColor becomes the normal background,
                // borderColor the normal text, selectionColor the selected background and
                // cellBackColor the selected text.
                ApplyCellStyles(c, gridHost.headerColor, gridHost.borderColor, gridHost.selectionColor,
                        cellBackColor);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Set color cell
        /// </summary>
        private static void ApplyCellStyles(GridCell c, Color color, Color textColor, Color selectBackColor,
                Color selectTextColor)
        {
            if (c == null)
                return;
            //not selected not mouse over
            c.CellStyles.Default.Background.Color1 = color;
            // Color1 and Color2 are the two gradient stops, so giving both the same value keeps
            // the background a flat color; every state below follows this pattern.
            c.CellStyles.Default.Background.Color2 = color;
            c.CellStyles.Default.TextColor = textColor;
            //not selected mouse over
            c.CellStyles.MouseOver.Background.Color1 = color;
            c.CellStyles.MouseOver.Background.Color2 = color;
            c.CellStyles.MouseOver.TextColor = textColor;

            //readonly not selected not mouse over
            c.CellStyles.ReadOnly.Background.Color1 = color;
            c.CellStyles.ReadOnly.Background.Color2 = color;
            c.CellStyles.ReadOnly.TextColor = textColor;
            //readonly not selected mouse over
            c.CellStyles.ReadOnlyMouseOver.Background.Color1 = color;
            c.CellStyles.ReadOnlyMouseOver.Background.Color2 = color;
            c.CellStyles.ReadOnlyMouseOver.TextColor = textColor;
            //selected not mouse over
            c.CellStyles.Selected.Background.Color1 = selectBackColor;
            c.CellStyles.Selected.Background.Color2 = selectBackColor;
            c.CellStyles.Selected.TextColor = selectTextColor;
            //selected mouse over
            c.CellStyles.SelectedMouseOver.Background.Color1 = selectBackColor;
            c.CellStyles.SelectedMouseOver.Background.Color2 = selectBackColor;
            c.CellStyles.SelectedMouseOver.TextColor = selectTextColor;

            //ReadOnlySelected
            c.CellStyles.ReadOnlySelected.Background.Color1 = selectBackColor;
            c.CellStyles.ReadOnlySelected.Background.Color2 = selectBackColor;
            c.CellStyles.ReadOnlySelected.TextColor = selectTextColor;
            //ReadOnlySelectedMouseOver
            c.CellStyles.ReadOnlySelectedMouseOver.Background.Color1 = selectBackColor;
            c.CellStyles.ReadOnlySelectedMouseOver.Background.Color2 = selectBackColor;
            c.CellStyles.ReadOnlySelectedMouseOver.TextColor = selectTextColor;
        }

        private static void SelectPositionColors(GridCell c, double value, IxroLio.Chain.Controls.ChainMoneyness mode)
        {
            if (c == null)
                return;
            Color backColor = Color.FromArgb(90, 90, 90);
            Color selectBackColor = Color.FromArgb(80, 80, 80);
            // A value whose magnitude is below double.Epsilon counts as no position: 0.0 takes
            // this branch, 2.0 is long and -3.0 is short.
            if (Math.Abs(value) < double.Epsilon)
            {
                // Only the enum's default value (zero) selects the OTM colors; every other
                // moneyness value falls through to the ITM colors.
                if (mode == default(IxroLio.Chain.Controls.ChainMoneyness))
                {
                    backColor = beeSuperGrid.OTM_BackColor;
                    selectBackColor = beeSuperGrid.OTM_SelectedBackColor;
                }
                else
                {
                    backColor = beeSuperGrid.ITM_BackColor;
                    selectBackColor = beeSuperGrid.ITM_SelectedBackColor;
                }
            }
            else if (value > 0)
            {
                backColor = beeSuperGrid.BackgroundLongPositionColor;
                selectBackColor = beeSuperGrid.BackgroundSelectLongPositionColor;
            }
            else
            {
                backColor = beeSuperGrid.BackgroundShortPositionColor;
                selectBackColor = beeSuperGrid.BackgroundSelectShortPositionColor;
            }
            // The chosen pair of normal and selected backgrounds is handed on as a unit so the two
            // states stay consistent.
            ApplyCellColors(c, backColor, selectBackColor);
        }

        #endregion
    }
}
