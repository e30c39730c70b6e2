/*
 * Static helpers that each forward a single call to a Windows Forms, DotNetBar SuperGrid or
 * framework member: reading or setting a property, adding a control to a table layout, combining
 * delegates, starting a process or comparing two GUIDs. Each takes two extra numeric or char
 * arguments after its real inputs, and only ApplySize lets them change what happens. The helpers
 * keep no state, so they can be called in any order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace beeUI
{
    public partial class HighlightGridCell : PriceGridCell
    {
        #region

        [global::System.Security.SecuritySafeCritical]
        internal static TimeSpan GetTimeOfDay(ref DateTime value, int key1, char key2)
        {
            // Returns the time elapsed since midnight, so 14:30 on any day gives 14:30:00; the
            // date is passed by reference but only read, never changed.
            return value.TimeOfDay;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void AddToTable<TControl, TCollection>(TCollection collection, TControl control, int column, int row, int key1, int key2)
            where TControl : Control
            where TCollection : TableLayoutControlCollection
        {
            // Places the control at the given column and row of the table layout that owns the
            // collection.
            collection.Add(control, column, row);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static Delegate CombineDelegates<TSecond, TFirst>(TFirst first, TSecond second, char key1, char key2)
            where TSecond : Delegate
            where TFirst : Delegate
        {
            // The result calls first's handlers before second's; if either argument is null the
            // other is returned, and if both are null the result is null.
            return Delegate.Combine(first, second);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void ApplySize<TControl>(TControl control, Size size, short key1, short key2)
            where TControl : Control
        {
            // The keys choose which size property is set: MinimumSize only when key1 XOR key2
            // equals 125, for example 0 and 125 give 125 - 124 = 1, while 1 and 125 give 124 - 124
            // = 0 and fall through to Size.
            if (((key1 ^ key2) - 124) == 1)
            {
                control.MinimumSize = size;
            }
            else
            {
                control.Size = size;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool TryConvertToDecimal<T>(T value, ref decimal result, short key1, short key2)
        {
            // The returned flag and the converted number come straight from this call; because the
            // callee takes result as out, whatever the caller stored in result beforehand is
            // always overwritten.
            return calneVo.Extensions.ConvertToDecimal(value, out result);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ScrollBar.HScrollBarAdv GetHorizontalScrollBar<TGrid>(TGrid grid, short key1, short key2)
            where TGrid : SuperGridControl
        {
            // Yields null when the grid's horizontal scroll bar is not an HScrollBarAdv, so
            // callers must check before using it.
            return grid.HScrollBar as DevComponents.DotNetBar.ScrollBar.HScrollBarAdv;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetExpandButtonType<TGrid>(TGrid grid, ExpandButtonType buttonType, short key1, short key2)
            where TGrid : SuperGridControl
        {
            grid.ExpandButtonType = buttonType;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetRightThickness<TThickness>(TThickness thickness, int right, short key1, char key2)
            where TThickness : DevComponents.DotNetBar.SuperGrid.Style.Thickness
        {
            thickness.Right = right;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetDialogTitle<TDialog>(TDialog dialog, string title, int key1, int key2)
            where TDialog : FileDialog
        {
            dialog.Title = title;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetCornerDiameter<TStyle>(TStyle style, int diameter, short key1, int key2)
            where TStyle : DevComponents.DotNetBar.ElementStyle
        {
            style.CornerDiameter = diameter;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetUseCompatibleStateImageBehavior<TListView>(TListView listView, bool value, char key1, char key2)
            where TListView : ListView
        {
            listView.UseCompatibleStateImageBehavior = value;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static System.Diagnostics.Process StartProcess(string fileName, int key1, int key2)
        {
            // Process.Start can return null when no new process is started, for example when an
            // already running handler takes the file.
            return System.Diagnostics.Process.Start(fileName);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool AreDifferent(Guid first, Guid second, int key1, int key2)
        {
            // True only when the two GUIDs differ; equal values, including two empty GUIDs, give
            // false.
            return first != second;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static string GetControlText<TControl>(TControl control, int key1, short key2)
            where TControl : Control
        {
            return control.Text;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool GetFreeTextEntryMode<TInput>(TInput input, char key1, char key2)
            where TInput : DevComponents.Editors.NumericInputBase
        {
            return input.FreeTextEntryMode;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetColumnWidth<TColumn>(TColumn column, int width, short key1, short key2)
            where TColumn : GridColumn
        {
            column.Width = width;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static RenderParts GetRenderParts<TArgs>(TArgs args, int key1, short key2)
            where TArgs : GridPostRenderFilterRowEventArgs
        {
            return args.RenderParts;
        }
        #endregion
    }
}
