/*
 * Each static helper here forwards one call to the framework or a control library (number parsing,
 * reading a date part, setting or reading a control or grid property, adding to or clearing a
 * collection, reading attributes) only when the XOR of its last two arguments, minus a constant
 * fixed per method, is zero. When that check fails, the helper returns a fixed fallback value or
 * does nothing. The helpers share no state and can be called in any order.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

namespace SecuritiesGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// If key XOR salt is not 5, this returns true without parsing, so result keeps whatever
        /// the caller passed in. Otherwise, casting through object lets a class-typed argument
        /// reach double.TryParse, and that cast throws InvalidCastException if text is not a
        /// string.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool TryParseDouble<T0, T1>(T0 text, NumberStyles styles, T1 provider, ref double result, char key, short salt)
            where T0 : class
            where T1 : IFormatProvider
        {
            if ((key ^ salt) - 5 != 0)
                return true;
            return double.TryParse((string)(object)text, styles, provider, out result);
        }

        /// <summary>
        /// The switch subtracts 4 from key XOR salt. For example, key 6 with salt 2 gives 4 and
        /// returns the year, key 6 with salt 3 gives 5 and returns the month, and every other pair
        /// returns 0.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int ExtractDatePart(ref DateTime date, short key, int salt)
        {
            switch ((key ^ salt) - 4)
            {
                case 0:
                    return date.Year;
                case 1:
                    return date.Month;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The account is assigned only when key XOR salt equals 52; any other pair leaves the
        /// parameters unchanged without any error.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetAccountString<T0, T1>(T0 parameters, T1 account, short key, char salt)
            where T0 : BrokerOrderParameters
            where T1 : class
        {
            if ((key ^ salt) - 52 == 0)
                parameters.AccountString = (string)(object)account;
        }

        /// <summary>
        /// When the check fails, first comes back unchanged, even if second is larger.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int ComputeMaximum(int first, int second, short key, char salt)
        {
            if ((key ^ salt) - 1 == 0)
                return Math.Max(first, second);
            return first;
        }

        /// <summary>
        /// XOR gives the same result in either order, so writing salt ^ key here matches the key ^
        /// salt check used elsewhere.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void ClearParameters<T0>(T0 parameters, short key, char salt)
            where T0 : DbParameterCollection
        {
            if ((salt ^ key) - 60 == 0)
                parameters.Clear();
        }

        /// <summary>
        /// Unlike the double parser above, a failed check returns false.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool TryParseLong<T0, T1>(T1 text, NumberStyles styles, T0 provider, ref long result, short key, short salt)
            where T0 : IFormatProvider
            where T1 : class
        {
            if ((key ^ salt) - 81 != 0)
                return false;
            return long.TryParse((string)(object)text, styles, provider, out result);
        }

        /// <summary>
        /// A failed check adds nothing and returns 5, which callers cannot tell apart from a real
        /// row index of 5.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int AddRowStyle<T0, T1>(T0 styles, T1 style, char key, char salt)
            where T0 : TableLayoutRowStyleCollection
            where T1 : RowStyle
        {
            if ((key ^ salt) - 73 == 0)
                return styles.Add(style);
            return 5;
        }

        /// <summary>
        /// A failed check returns false, the same value a collapsed panel gives.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsExpanded<T0>(T0 panel, char key, char salt) where T0 : ExpandablePanel
        {
            if ((salt ^ key) - 107 == 0)
                return panel.Expanded;
            return false;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetValueChangedTrigger<T0>(T0 input, eTriggerType trigger, char key, short salt) where T0 : NumericInputBase
        {
            if ((key ^ salt) - 53 == 0)
                input.ValueChangedTrigger = trigger;
        }

        /// <summary>
        /// A failed check returns 2 instead of the control's height.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int GetControlHeight<T0>(T0 control, short key, short salt) where T0 : Control
        {
            if ((key ^ salt) - 67 == 0)
                return control.Height;
            return 2;
        }

        /// <summary>
        /// A failed check returns null rather than an empty array, so callers must check for null
        /// before reading the result.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static object[] GetAttributes<T0, T1>(T0 member, T1 attributeType, bool inherit, short key, char salt)
            where T0 : MemberInfo
            where T1 : Type
        {
            if ((key ^ salt) - 22 == 0)
                return member.GetCustomAttributes(attributeType, inherit);
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetVerticalLinePattern<T0>(T0 style, LinePattern pattern, short key, short salt)
            where T0 : GridPanelVisualStyle
        {
            if ((salt ^ key) - 108 == 0)
                style.VerticalLinePattern = pattern;
        }

        /// <summary>
        /// A failed check returns null instead of the panel's header.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static GridColumnHeader GetColumnHeader<T0>(T0 panel, int key, char salt) where T0 : GridPanel
        {
            if ((key ^ salt) - 118 == 0)
                return panel.ColumnHeader;
            return null;
        }

        /// <summary>
        /// The label changes only when key XOR salt equals 87.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetAutoEllipsis<T0>(T0 label, bool autoEllipsis, char key, char salt)
            where T0 : Label
        {
            if ((key ^ salt) - 87 == 0)
                label.AutoEllipsis = autoEllipsis;
        }
    }
}
