/*
 * Holds one price bar (open, high, low, close, volume and a name) and a set of static helpers.
 * Each helper is a single line that reads or sets one property of a WinForms or DotNetBar control,
 * grid object or event argument, or passes its arguments to a library call such as Path.Combine,
 * Math.Min or a logger. The helpers share no state, so they can be called in any order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using zalneBex;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace UiHelpers
{
    internal sealed class PriceBar
    {
        /// <summary>
        /// The five numeric fields start at 0.0 and are public with no checks, so callers must fill
        /// them before use.
        /// </summary>
        public double Open;

        public double High;

        public double Low;

        public double Close;

        public double Volume;

        /// <summary>
        /// Starts as an empty string rather than null, so string calls on an unset bar don't throw.
        /// </summary>
        public string Name = string.Empty;

        /// <summary>
        /// The result depends only on the control's Visible property.
        /// </summary>
        internal static bool IsControlReady<T>(T control, short key1, short key2) where T : Control
        {
            return control.Visible;
        }

        internal static object GetSelectedItem<T>(T comboBox, char key1, char key2) where T : ComboBox
        {
            return comboBox.SelectedItem;
        }

        internal static void SetFormattingEnabled<T>(T listControl, bool enabled, short key1, char key2) where T : ListControl
        {
            listControl.FormattingEnabled = enabled;
        }

        internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T>(T itemControl, int key1, short key2) where T : BaseItemControl
        {
            return itemControl.BackgroundStyle;
        }

        internal static void SetTextColor<T>(T button, Color color, char key1, int key2) where T : ButtonX
        {
            button.TextColor = color;
        }

        internal static Control GetParentControl<T>(T control, int key1, char key2) where T : Control
        {
            return control.Parent;
        }

        /// <summary>
        /// T0 is only constrained to class, so the cast throws InvalidCastException at run time
        /// unless styleClass is a string or null.
        /// </summary>
        internal static void SetStyleClass<T0, T1>(T1 style, T0 styleClass, short key1, short key2) where T0 : class where T1 : DevComponents.DotNetBar.ElementStyle
        {
            style.Class = (string)(object)styleClass;
        }

        internal static void SetPanelColors<T>(T panel, Color color, int key1, int key2) where T : PanelEx
        {
            panel.CanvasColor = color;
        }

        /// <summary>
        /// Returns the assembly that contains this code, not the caller's.
        /// </summary>
        internal static Assembly GetCurrentAssembly(int key1, int key2)
        {
            return Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// The as cast gives null instead of throwing when MenuBox is not a SuperTabMenuBox.
        /// </summary>
        internal static SuperTabMenuBox GetMenuBox<T>(T controlBox, char key1, int key2) where T : SuperTabControlBox
        {
            return controlBox.MenuBox as SuperTabMenuBox;
        }

        internal static void SetFilterPopupCancel<T>(T args, bool cancel, int key1, short key2) where T : GridFilterPopupLoadEventArgs
        {
            args.Cancel = cancel;
        }

        internal static void SetReadOnly<T>(T container, bool readOnly, int key1, char key2) where T : GridContainer
        {
            container.ReadOnly = readOnly;
        }

        internal static FilterColumnHeaderVisualStyles GetFilterColumnHeaderStyles<T>(T styles, char key1, short key2) where T : DefaultVisualStyles
        {
            // Gives null if FilterColumnHeaderStyles is not a FilterColumnHeaderVisualStyles.
            return styles.FilterColumnHeaderStyles as FilterColumnHeaderVisualStyles;
        }

        internal static void SetControlEnabled<T>(T control, bool enabled, char key1, int key2) where T : Control
        {
            control.Enabled = enabled;
        }

        internal static void SetAutoSizeMode<T>(T column, DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode mode, int key1, char key2) where T : GridColumn
        {
            column.AutoSizeMode = mode;
        }

        /// <summary>
        /// IndexOf returns the zero-based first match or -1 if the character is absent; for example
        /// "a,b" with ',' gives 1. A non-string text throws on the cast.
        /// </summary>
        internal static int FindCharIndex<T>(T text, char value, int key1, short key2) where T : class
        {
            return ((string)(object)text).IndexOf(value);
        }

        /// <summary>
        /// For example, 7 and -3 give -3.
        /// </summary>
        internal static int GetMinimum(int first, int second, char key1, int key2)
        {
            return Math.Min(first, second);
        }

        internal static void SetSymbolSelection<T0, T1>(T1 marketDepth, T0 selection, int key1, short key2) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.MarketDepth
        {
            marketDepth.SymbolSelection = (DataFeed.SymbolSelection)selection;
        }

        /// <summary>
        /// Always writes at error level, boxing the message to object.
        /// </summary>
        internal static void LogMessage<T0, T1>(T1 logger, T0 message, int key1, short key2) where T1 : Logger
        {
            logger.Error((object)message);
        }

        /// <summary>
        /// Taking the rectangle by ref avoids copying the struct; only its Width and Height come
        /// back.
        /// </summary>
        internal static Size GetRectangleSize(ref Rectangle rectangle, short key1, char key2)
        {
            return rectangle.Size;
        }

        internal static object InvokeDelegate<T0, T1>(T0 control, T1 method, short key1, short key2) where T0 : Control where T1 : Delegate
        {
            // Control.Invoke runs the delegate synchronously on the control's UI thread and
            // returns its result; no arguments are passed, so the delegate must take none.
            return control.Invoke((Delegate)method);
        }

        internal static string CombinePaths<T0, T1>(T1 first, T0 second, short key1, int key2) where T0 : class where T1 : class
        {
            // If second is a rooted path, Path.Combine returns second alone; otherwise "data" and
            // "a.csv" give "data\a.csv" on Windows.
            return Path.Combine((string)(object)first, (string)(object)second);
        }
    }
}
