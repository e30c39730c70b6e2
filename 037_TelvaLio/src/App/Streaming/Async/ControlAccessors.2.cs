/*
 * Wraps single property reads and writes, and a few framework calls, in static generic methods for
 * DotNetBar tabs, text boxes, grids and double inputs, WinForms controls and panels, task
 * awaiters, exceptions and rectangles. Each method stands alone and shares no state with the
 * others, so they can be called in any order. Generic parameters are constrained to the type whose
 * member is used. Class-typed parameters are cast through object to string wherever a string is
 * needed.
 */
namespace App.Streaming.Async
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.Editors;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Windows.Forms;

    internal static partial class ControlAccessors
    {
        [SecuritySafeCritical]
        internal static SubItemsCollection GetTabs<T0>(T0 control, int tokenA, int tokenB) where T0 : SuperTabControl
        {
            return control.Tabs;
        }

        [SecuritySafeCritical]
        internal static void SetPreventEnterBeep<T0>(T0 textBox, bool value, char tokenA, char tokenB) where T0 : TextBoxX
        {
            textBox.PreventEnterBeep = value;
        }

        [SecuritySafeCritical]
        internal static void SetLicenseKey<T0, T1>(T0 grid, T1 licenseKey, int tokenA, char tokenB) where T0 : SuperGridControl where T1 : class
        {
            // The cast through object throws InvalidCastException at runtime when licenseKey is
            // not a string, while a null licenseKey passes through as a null string.
            grid.LicenseKey = (string)(object)licenseKey;
        }

        [SecuritySafeCritical]
        internal static bool AreStringsDifferent<T0, T1>(T0 first, T1 second, int tokenA, char tokenB) where T0 : class where T1 : class
        {
            // Both sides are cast to string, so != uses string's value comparison rather than
            // reference identity: "ab" against "ab" gives false, two nulls give false, and null
            // against any string gives true.
            return (string)(object)first != (string)(object)second;
        }

        [SecuritySafeCritical]
        internal static void SetAutoSetIncrement<T0>(T0 input, bool value, char tokenA, int tokenB) where T0 : beeUI.beeDoubleInput
        {
            input.AutoSetIncrement = value;
        }

        [SecuritySafeCritical]
        internal static ElementStyle GetBackgroundStyle<T0>(T0 control, int tokenA, int tokenB) where T0 : VisualControlBase
        {
            return control.BackgroundStyle;
        }

        [SecuritySafeCritical]
        internal static string FormatString<T0, T1>(T0 format, T1 argument, char tokenA, short tokenB) where T0 : class
        {
            // The argument fills only format item {0}, so a format with {1} or higher throws
            // FormatException, and a null format throws ArgumentNullException.
            return string.Format((string)(object)format, argument);
        }

        [SecuritySafeCritical]
        internal static TableLayoutRowStyleCollection GetRowStyles<T0>(T0 panel, int tokenA, short tokenB) where T0 : TableLayoutPanel
        {
            return panel.RowStyles;
        }

        [SecuritySafeCritical]
        internal static void SetPredefinedColor<T0>(T0 tabItem, eTabItemColor color, short tokenA, char tokenB) where T0 : SuperTabItem
        {
            tabItem.PredefinedColor = color;
        }

        [SecuritySafeCritical]
        internal static void SetDock<T0>(T0 control, DockStyle dock, short tokenA, char tokenB) where T0 : Control
        {
            control.Dock = dock;
        }

        [SecuritySafeCritical]
        internal static bool IsAwaiterCompleted(ref TaskAwaiter awaiter, int tokenA, int tokenB)
        {
            // The awaiter is passed by ref, so the caller's own struct is read in place.
            return awaiter.IsCompleted;
        }

        [SecuritySafeCritical]
        internal static string GetExceptionMessage<T0>(T0 exception, int tokenA, int tokenB) where T0 : Exception
        {
            return exception.Message;
        }

        [SecuritySafeCritical]
        internal static int GetRectangleLeft(ref Rectangle rectangle, short tokenA, char tokenB)
        {
            // Left is the rectangle's X coordinate, so a rectangle at (12, 40) gives 12.
            return rectangle.Left;
        }

        [SecuritySafeCritical]
        internal static void SetHorizontalText<T0>(T0 control, bool value, int tokenA, int tokenB) where T0 : SuperTabControl
        {
            control.HorizontalText = value;
        }

        [SecuritySafeCritical]
        internal static DataFeed.SymbolSelection CopySymbolSelection<T0>(T0 selection, short tokenA, char tokenB) where T0 : DataFeed.SymbolSelection
        {
            // CreateCopy's result is held as object and converted with as, so a copy of another
            // type yields null instead of an exception.
            object copy = selection.CreateCopy();
            return copy as DataFeed.SymbolSelection;
        }

        [SecuritySafeCritical]
        internal static Delegate CombineDelegates<T0, T1>(T1 first, T0 second, int tokenA, char tokenB) where T0 : Delegate where T1 : Delegate
        {
            // The first delegate's invocation list runs before the second's in the combined
            // delegate; if either one is null, the other is returned unchanged.
            return Delegate.Combine(first, second);
        }

        [SecuritySafeCritical]
        internal static GridColumnHeader GetColumnHeader<T0>(T0 panel, short tokenA, int tokenB) where T0 : GridPanel
        {
            object header = panel.ColumnHeader;
            // as gives null when the header is not a GridColumnHeader.
            return header as GridColumnHeader;
        }
    }
}
