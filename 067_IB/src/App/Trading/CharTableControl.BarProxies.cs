/*
 * Static pass-through helpers that each perform one operation on their first arguments. The
 * operations cover date arithmetic, numeric conversion and rounding, reading a data reader column,
 * loading an assembly from bytes, and setting or reading properties of orders, bars, Windows Forms
 * controls and DotNetBar controls. Each method body is a single statement that forwards to the
 * member it wraps, so results and exceptions are those of that member. The helpers hold no state
 * and need no particular call order. Generic constraints let callers pass any subclass of the
 * wrapped type.
 */
namespace App.Trading
{
    using System;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Reflection;
    using System.Security;
    using System.Windows.Forms;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.Editors;
    using IBApi;

    internal sealed partial class CharTableControl : UserControl
    {
        /// <summary>
        /// date is passed by reference but never reassigned; the shifted value comes back as a new
        /// DateTime, so 10:00:00 plus 1500 gives 10:00:01.5.
        /// </summary>
        [SecuritySafeCritical]
        internal static DateTime AddMillisecondsTo(ref DateTime date, double milliseconds, int key1, int key2)
        {
            return date.AddMilliseconds(milliseconds);
        }

        /// <summary>
        /// The explicit decimal cast drops the fraction toward zero, so 2.9 gives 2 and -2.9 gives
        /// -2; a value outside the long range throws OverflowException.
        /// </summary>
        [SecuritySafeCritical]
        internal static long ConvertToLong(decimal value, short key1, short key2)
        {
            return (long)value;
        }

        [SecuritySafeCritical]
        internal static int GetClientId<T>(T execution, short key1, char key2) where T : Execution
        {
            return execution.ClientId;
        }

        /// <summary>
        /// Min(7, 3) gives 3, and equal inputs return that shared value.
        /// </summary>
        [SecuritySafeCritical]
        internal static int ComputeMinimum(int first, int second, int key1, char key2)
        {
            return Math.Min(first, second);
        }

        [SecuritySafeCritical]
        internal static void SetBarClose<T>(T bar, double close, short key1, int key2) where T : BarInterface
        {
            bar.Close = close;
        }

        /// <summary>
        /// Rounds toward positive infinity, so 2.1 gives 3 and -2.1 gives -2.
        /// </summary>
        [SecuritySafeCritical]
        internal static double CeilingValue(double value, int key1, int key2)
        {
            return Math.Ceiling(value);
        }

        /// <summary>
        /// reason is routed through object and then cast to string, so a non-string instance throws
        /// InvalidCastException, while null is stored as null.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetRejectedReason<T0, T1>(T1 order, T0 reason, short key1, short key2) where T0 : class where T1 : RealMarketOrder
        {
            order.RejectedReason = (string)(object)reason;
        }

        [SecuritySafeCritical]
        internal static long ReadInt64<T>(T reader, int ordinal, char key1, short key2) where T : DbDataReader
        {
            return reader.GetInt64(ordinal);
        }

        [SecuritySafeCritical]
        internal static void SetBorderBottom<T0>(T0 style, eStyleBorderType border, short key1, char key2) where T0 : ElementStyle
        {
            style.BorderBottom = border;
        }

        [SecuritySafeCritical]
        internal static void SetBorderColorScheme<T0>(T0 style, eColorSchemePart part, short key1, char key2) where T0 : ElementStyle
        {
            style.BorderColorSchemePart = part;
        }

        /// <summary>
        /// The as cast yields null instead of throwing when ControlBox is not a SuperTabControlBox,
        /// so callers must check the result.
        /// </summary>
        [SecuritySafeCritical]
        internal static SuperTabControlBox GetControlBox<T>(T tabControl, short key1, short key2) where T : SuperTabControl
        {
            return tabControl.ControlBox as SuperTabControlBox;
        }

        /// <summary>
        /// Loads an assembly image from memory, with an optional symbol image, under the given
        /// security context, without reading a file from disk.
        /// </summary>
        [SecuritySafeCritical]
        internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource securityContextSource, short key1, int key2)
        {
            return Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
        }

        /// <summary>
        /// Setting Cancel to true tells the code that raised the cancelable event to abandon the
        /// pending action.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetCancel<T>(T args, bool cancel, int key1, short key2) where T : CancelEventArgs
        {
            args.Cancel = cancel;
        }

        [SecuritySafeCritical]
        internal static void SetContextMenuStrip<T0, T1>(T0 control, T1 menu, int key1, char key2) where T0 : Control where T1 : ContextMenuStrip
        {
            control.ContextMenuStrip = menu;
        }

        [SecuritySafeCritical]
        internal static TableLayoutColumnStyleCollection GetColumnStyles<T>(T panel, char key1, char key2) where T : TableLayoutPanel
        {
            return panel.ColumnStyles;
        }

        /// <summary>
        /// The same as-cast pattern applies here: the result is null when TitleStyle is not an
        /// ItemStyle.
        /// </summary>
        [SecuritySafeCritical]
        internal static ItemStyle GetTitleStyle<T>(T panel, char key1, short key2) where T : ExpandablePanel
        {
            return panel.TitleStyle as ItemStyle;
        }

        [SecuritySafeCritical]
        internal static void SetReadOnly<T0>(T0 textBox, bool readOnly, char key1, int key2) where T0 : TextBoxBase
        {
            textBox.ReadOnly = readOnly;
        }

        [SecuritySafeCritical]
        internal static void SetVisible<T>(T settings, bool visible, short key1, char key2) where T : InputButtonSettings
        {
            settings.Visible = visible;
        }
    }
}
