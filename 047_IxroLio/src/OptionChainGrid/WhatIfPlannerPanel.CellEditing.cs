/*
 * Handles an edit to a quantity cell in the grid: the column picks one of four strategies, and the
 * row's symbol is looked up in it as an underlying. The edit is cancelled when that security
 * cannot be traded, or when a negative quantity is entered for one that cannot be shorted. An
 * accepted value is written to the cell, the cell is recorded in the edited-cells map, and the
 * underlying is handed with the context's Apply action to the comparison host callback.
 */
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using galdaLio.Underlyings;
using System;
using beeUI;

namespace OptionChainGrid
{
    internal sealed partial class WhatIfPlannerPanel : AbstractPartControl
    {
        private void HandleGridEdit(object sender, GridEditEventArgs e)
        {
            var context = new EditContext();
            context.owner = this;
            context.editArgs = e;

            if (context.editArgs == null) return;
            if (context.editArgs.GridCell == null) return;
            if (context.editArgs.GridCell.GridColumn == null) return;
            if (context.editArgs.GridCell.GridRow == null) return;

            if (settings.Strategies == null) return;
            // At least four strategies are required because the quantity columns 1 to 4 index
            // Strategies[0] to Strategies[3].
            if (settings.Strategies.Count < 4) return;

            GenericColumnTag colTag = context.editArgs.GridCell.GridColumn.Tag as GenericColumnTag;
            if (colTag == null) return;
            var colKind = (ColumnKind)colTag.columnID;
            string symbol = context.editArgs.GridCell.GridRow.Tag as string;
            // A row without a symbol in its tag cannot be looked up, so the edit is ignored.
            if (WhatIfPlannerForm.IsBlankText(symbol, 606, 'Ȝ')) return;

            context.newValue = 0d;
            context.underlying = null;
            // If the editor value is not a boxed int, the cast throws and the catch returns
            // without setting Cancel.
            try
            {
                switch (colKind)
                {
                    case ColumnKind.Quantity1:
                        context.newValue = (int)context.editArgs.EditControl.EditorValue;
                        context.underlying = FrmExtendedChain.FindSecurityByName(settings.Strategies[0], symbol, 734, 660) as Underlying;
                        break;
                    case ColumnKind.Quantity2:
                        context.newValue = (int)context.editArgs.EditControl.EditorValue;
                        context.underlying = FrmExtendedChain.FindSecurityByName(settings.Strategies[1], symbol, 518, 588) as Underlying;
                        break;
                    case ColumnKind.Quantity3:
                        context.newValue = (int)context.editArgs.EditControl.EditorValue;
                        context.underlying = FrmExtendedChain.FindSecurityByName(settings.Strategies[2], symbol, 835, 777) as Underlying;
                        break;
                    case ColumnKind.Quantity4:
                        context.newValue = (int)context.editArgs.EditControl.EditorValue;
                        context.underlying = FrmExtendedChain.FindSecurityByName(settings.Strategies[3], symbol, 877, 807) as Underlying;
                        break;
                }
            }
            catch
            {
                return;
            }

            // Any column other than the four quantity columns leaves underlying null and returns
            // here without changing the cell.
            if (context.underlying == null) return;

            if (!FrmExtendedChain.CanTradeSecurity(context.underlying, 940, 944))
            {
                context.editArgs.Cancel = true;
                return;
            }

            // Only negative quantities are checked against CanShort, so zero always passes this
            // test.
            if (!context.underlying.CanShort && context.newValue < 0d)
            {
                context.editArgs.Cancel = true;
                return;
            }

            context.editArgs.Cancel = false;
            context.editArgs.GridCell.Value = context.newValue;

            // A new cell is added with 0 and an existing one is updated through the delegate,
            // which is created once and then reused from DelegateCache.
            settings.EditedCells.AddOrUpdate(
                context.editArgs.GridCell,
                0,
                DelegateCache.AdjustCellFunc ?? (DelegateCache.AdjustCellFunc = new Func<GridCell, int, int>(DelegateCache.Instance.AdjustCellValue)));

            Action apply = new Action(context.Apply);
            var callback = comparisonHost;
            // With no host set, the cell value and the edit record are kept, but Apply is never
            // passed on.
            if (callback == null) return;
            callback(context.underlying, apply);
        }
    }
}
