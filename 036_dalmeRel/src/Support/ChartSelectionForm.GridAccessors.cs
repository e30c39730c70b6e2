/*
 * Static generic wrappers that each forward one property read, property write or call on a grid,
 * chart selection, symbol selection, editor, delegate or struct value, but only when the two
 * trailing key arguments XOR to a constant fixed per method. On a mismatch, getters return a
 * per-method fallback (null, false, true, 0, 12 or a fixed double) and setters do nothing, so
 * callers must supply the matching pair. The methods share no state and need no call order.
 */
namespace Support
{
    using System;
    using System.Drawing;
    using lorreRia;
    using DataFeed;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.Editors;

    internal sealed partial class ChartSelectionForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        [System.Security.SecuritySafeCritical]
        internal static GridItemsCollection GetContainerRows<T0>(T0 container, short keyA, short keyB) where T0 : GridContainer
        {
            // For example, keys 32 and 5 XOR to 37 and the rows collection is returned; any other
            // pair gives null rather than an exception.
            if ((keyA ^ keyB) != 37)
            {
                return null;
            }

            return container.Rows;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool AreChartSelectionsEqual<T0, T1>(T1 first, T0 second, char keyA, int keyB) where T0 : ChartSelection where T1 : ChartSelection
        {
            if ((keyB ^ keyA) != 102)
            {
                return false;
            }

            return first == second;
        }

        [System.Security.SecuritySafeCritical]
        internal static double ComputeOrderAmount<T0>(T0 selection, double first, double second, int keyA, short keyB) where T0 : SymbolSelection
        {
            if ((keyA ^ keyB) != 51)
            {
                // A mismatched pair yields this fixed nonzero value instead of a computed order
                // amount, so a zero check by the caller cannot detect the mismatch.
                return 0.9834601479376393;
            }

            return selection.GetOrderAmount(first, second);
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetSymbolNameOrSector<T0>(T0 selection, short keyA, char keyB) where T0 : SymbolSelection
        {
            // Subtracting 78 makes the XOR result pick the member: 78 returns Name, 79 returns
            // Sector, and any other value returns null.
            switch ((keyB ^ keyA) - 78)
            {
                case 0:
                    return selection.Name;
                case 1:
                    return selection.Sector;
                default:
                    return null;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static GridCell GetCellAtColumn<T0, T1>(T1 cells, T0 column, char keyA, int keyB) where T0 : GridColumn where T1 : GridCellCollection
        {
            if ((keyB ^ keyA) != 21)
            {
                return null;
            }

            // The as cast also yields null when the entry indexed by the column is not a GridCell,
            // so null can come from either the key check or the lookup.
            return cells[column] as GridCell;
        }

        [System.Security.SecuritySafeCritical]
        internal static object GetElementTag<T0>(T0 element, int keyA, char keyB) where T0 : GridElement
        {
            if ((keyA ^ keyB) != 21)
            {
                return null;
            }

            return element.Tag;
        }

        [System.Security.SecuritySafeCritical]
        internal static GridRow GetCellRow<T0>(T0 cell, short keyA, int keyB) where T0 : GridCell
        {
            if ((keyA ^ keyB) != 8)
            {
                return null;
            }

            return cell.GridRow;
        }

        [System.Security.SecuritySafeCritical]
        internal static GridCell GetEditedCell<T0>(T0 args, short keyA, short keyB) where T0 : GridEditEventArgs
        {
            if ((keyA ^ keyB) != 22)
            {
                return null;
            }

            return args.GridCell;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyColumnAutoSizeMode<T0>(T0 panel, ColumnAutoSizeMode mode, int keyA, char keyB) where T0 : GridPanel
        {
            // When the XOR is not 117 the panel is left untouched and nothing signals that the
            // write was skipped.
            if ((keyA ^ keyB) == 117)
            {
                panel.ColumnAutoSizeMode = mode;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, short keyA, int keyB) where T0 : GridPanel
        {
            if ((keyB ^ keyA) != 35)
            {
                return null;
            }

            return panel.GroupByRow;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsElementVisible<T0>(T0 element, short keyA, int keyB) where T0 : GridElement
        {
            // Unlike most accessors here, a mismatched pair falls back to true, so the element is
            // reported as visible.
            if ((keyB ^ keyA) != 81)
            {
                return true;
            }

            return element.Visible;
        }

        [System.Security.SecuritySafeCritical]
        internal static Delegate RemoveDelegate<T0, T1>(T1 source, T0 value, int keyA, char keyB) where T0 : Delegate where T1 : Delegate
        {
            if ((keyB ^ keyA) != 86)
            {
                return null;
            }

            // Delegates are immutable, so the caller must store the returned delegate;
            // Delegate.Remove returns null once the invocation list becomes empty and returns
            // source unchanged when value is not in it.
            return Delegate.Remove(source, value);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetSizeExtent(ref Size size, int keyA, char keyB)
        {
            // XOR 6 returns Width, 7 returns Height, and any other result returns 0; the ref
            // parameter is only read.
            switch ((keyB ^ keyA) - 6)
            {
                case 0:
                    return size.Width;
                case 1:
                    return size.Height;
                default:
                    return 0;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetIncrement<T0>(T0 input, double increment, char keyA, int keyB) where T0 : DoubleInput
        {
            if ((keyB ^ keyA) == 87)
            {
                // The increment is written only when the XOR is 87; otherwise the input keeps its
                // current step.
                input.Increment = increment;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsRangeBarUp(ref RangeBarStatus status, char keyA, int keyB)
        {
            if ((keyA ^ keyB) != 93)
            {
                return false;
            }

            // The struct is passed by ref and only read; a mismatched pair returns false, which
            // looks the same as a bar that is not up.
            return status.IsUp;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetColumnMetric<T0>(T0 column, int keyA, int keyB) where T0 : GridColumn
        {
            // XOR 121 returns Width, 122 returns DisplayIndex, and any other value returns 12,
            // which could be mistaken for a real width or index.
            switch ((keyB ^ keyA) - 121)
            {
                case 0:
                    return column.Width;
                case 1:
                    return column.DisplayIndex;
                default:
                    return 12;
            }
        }
    }
}
