/*
 * Validates an edit in the option chain grid and, if the edit passes every check, raises
 * ComparisonRequested for the edited option. The edit is rejected unless it sits in a nested row
 * whose Tag holds the strike and whose parent row is tagged, its column carries a
 * GenericColumnTag, a strategy exists and there are at least four strategy contexts. For call and
 * put leg columns the cell's option is swapped for one found in the matching context by trading
 * class, series, strike and expiry. Then the cell is recorded in cellIndexes, and the editor value
 * is parsed to a double.
 */
using calneVo;
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using Option = galdaLio.Options.Option;

namespace OptionChainGrid;

internal sealed partial class OptionChainGridControl : AbstractPartControl
{
    /// <summary>
    /// Every guard returns silently, so a rejected edit raises no event and reports nothing.
    /// </summary>
    private void HandleGridEdit(object sender, GridEditEventArgs e)
    {
        if (e == null)
        {
            return;
        }

        if (e.GridCell == null)
        {
            return;
        }

        var gridRow = e.GridCell.GridRow;
        if (gridRow == null || gridRow.Tag == null)
        {
            return;
        }

        if (e.GridCell.GridColumn == null)
        {
            return;
        }

        if (strategy == null)
        {
            return;
        }

        // The leg cases below index contexts 0 to 3, so fewer than four would throw there.
        if (strategyContexts == null || strategyContexts.Count < 4)
        {
            return;
        }

        // Rows directly under the primary grid are skipped; only nested rows, whose parent is a
        // GridRow, get through.
        if (gridRow.Parent == gridHost.superGrid.PrimaryGrid)
        {
            return;
        }

        if (gridRow.Parent == null)
        {
            return;
        }

        // This is an unboxing cast, so the row Tag must be a boxed double or it throws
        // InvalidCastException.
        var strike = (double)gridRow.Tag;
        var parentRow = gridRow.Parent as GridRow;
        if (parentRow == null || parentRow.Tag == null)
        {
            return;
        }

        if (!(e.GridCell.GridColumn.Tag is GenericColumnTag tag))
        {
            return;
        }

        // Leg number N uses context N minus one, e.g. PutLeg3 looks in strategyContexts[2] with
        // the PUT series; any other column keeps the cell's own option.
        var columnId = (ColumnId)tag.columnID;
        var option = e.GridCell.Tag as Option;
        switch (columnId)
        {
            case ColumnId.CallLeg1:
                if (option != null)
                {
                    option = FindOptionForSeries(strategyContexts[0], option.TradingClass, OptionSeries.CALL, strike,
                        option.ExpiryDate);
                }

                break;
            case ColumnId.CallLeg2:
                if (option != null)
                {
                    option = FindOptionForSeries(strategyContexts[1], option.TradingClass, OptionSeries.CALL, strike,
                        option.ExpiryDate);
                }

                break;
            case ColumnId.CallLeg3:
                if (option != null)
                {
                    option = FindOptionForSeries(strategyContexts[2], option.TradingClass, OptionSeries.CALL, strike,
                        option.ExpiryDate);
                }

                break;
            case ColumnId.CallLeg4:
                if (option != null)
                {
                    option = FindOptionForSeries(strategyContexts[3], option.TradingClass, OptionSeries.CALL, strike,
                        option.ExpiryDate);
                }

                break;
            case ColumnId.PutLeg1:
                if (option != null)
                {
                    option = FindOptionForSeries(strategyContexts[0], option.TradingClass, OptionSeries.PUT, strike,
                        option.ExpiryDate);
                }

                break;
            case ColumnId.PutLeg2:
                if (option != null)
                {
                    option = FindOptionForSeries(strategyContexts[1], option.TradingClass, OptionSeries.PUT, strike,
                        option.ExpiryDate);
                }

                break;
            case ColumnId.PutLeg3:
                if (option != null)
                {
                    option = FindOptionForSeries(strategyContexts[2], option.TradingClass, OptionSeries.PUT, strike,
                        option.ExpiryDate);
                }

                break;
            case ColumnId.PutLeg4:
                if (option != null)
                {
                    option = FindOptionForSeries(strategyContexts[3], option.TradingClass, OptionSeries.PUT, strike,
                        option.ExpiryDate);
                }

                break;
        }

        // The lookup result is checked here too, as well as a cell with no option tag.
        if (option == null)
        {
            return;
        }

        // A new cell is stored with 0; an existing one has its value replaced by its row's hash
        // code.
        cellIndexes.AddOrUpdate(e.GridCell, 0, (cell, hash) => cell.GridRow.GetHashCode());
        var elementValue = 0.0;
        try
        {
            // A conversion exception or a NaN result abandons the edit before the event is raised.
            elementValue = e.EditControl.EditorValue.ConvertToDouble();
            if (double.IsNaN(elementValue))
            {
                return;
            }
        }
        catch
        {
            return;
        }

        // Copying the delegate to a local keeps it from turning null between the check and the
        // call.
        var handler = ComparisonRequested;
        if (handler == null)
        {
            return;
        }

        // RemoveOptionEntry is not run here; it is handed to subscribers as a callback that
        // captures e, option and the parsed value.
        handler.Invoke(option, () => RemoveOptionEntry(e, option, elementValue));
    }
}
