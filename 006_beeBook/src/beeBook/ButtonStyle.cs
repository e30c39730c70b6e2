/*
 * Static helpers that each forward to a single property, method or library call on Windows Forms
 * controls, DotNetBar controls, app-specific book and price controls, strings, enums or TimeSpan
 * values. No helper keeps state, and none calls another, so they can be used in any order. Two of
 * them pick their action from an XOR of two integer arguments rather than from a flag.
 */
namespace beeBook
{
    using calneVo;
    using beeUI;
    using DataFeed;
    using DataFeedUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using System;
    using System.Windows.Forms;

    public partial class ButtonStyle
    {
        [System.Security.SecuritySafeCritical]
        internal static void ApplyDropAndTabSettings<T0>(T0 e, bool m, int v, short @as) where T0 : Control
        {
            // The XOR of @as and v, minus 15, selects the property. For example, v = 5 and @as =
            // 10 give 15, so case 0 sets AllowDrop; an XOR of 16 sets TabStop. Any other result
            // changes nothing.
            switch ((@as ^ v) - 15)
            {
                case 0:
                    e.AllowDrop = m;
                    break;
                case 1:
                    e.TabStop = m;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static Array GetEnumValues<T0>(T0 e, int m, short v) where T0 : Type
        {
            return Enum.GetValues(e);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSelectedIndex<T0>(T0 e, int m, int v, int @as) where T0 : ListControl
        {
            e.SelectedIndex = m;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ConnectControl<T0>(T0 e, int m, char v) where T0 : CtlBaseBook
        {
            e.Connect();
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsConnected<T0>(T0 e, short m, short v) where T0 : CtlBaseBook
        {
            return e.Connected;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ClearGridRows<T0>(T0 e, int m, char v) where T0 : GridContainer
        {
            beeSuperGrid.ClearRowsForContainer(e);
        }

        [System.Security.SecuritySafeCritical]
        internal static int SelectBound(int e, int m, int v, short @as)
        {
            // The XOR of v and @as, minus 121, selects the operation. For example, v = 121 and @as
            // = 0 give case 0, the larger of e and m. v = 120 and @as = 2 give 122, case 1, the
            // smaller. Any other result returns v itself, not a bound.
            switch ((v ^ @as) - 121)
            {
                case 0:
                    return Math.Max(e, m);
                case 1:
                    return Math.Min(e, m);
                default:
                    return v;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsPopupOpen<T0>(T0 e, char m, char v) where T0 : TextBoxPriceControl
        {
            return e.IsPopupVisible;
        }

        [System.Security.SecuritySafeCritical]
        internal static Control GetParentControl<T0>(T0 e, short m, char v) where T0 : Control
        {
            return e.Parent;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetLegCurrencySymbol<T0>(T0 e, int m, short v) where T0 : MultiLegSymbol
        {
            return e.GetCurrencySymbol();
        }

        [System.Security.SecuritySafeCritical]
        internal static string FormatCurrency<T0>(double e, T0 m, char v, char @as) where T0 : class
        {
            // A non-string m reaches ToCurrencyString as null because of the "as" cast.
            return Extensions.ToCurrencyString(e, m as string);
        }

        [System.Security.SecuritySafeCritical]
        internal static string TrimText<T0>(T0 e, int m, short v) where T0 : class
        {
            // e must be a non-null string; anything else makes the cast yield null and the Trim
            // call throw NullReferenceException.
            return (e as string).Trim();
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetTextLength<T0>(T0 e, short m, short v) where T0 : class
        {
            // The same cast rule as TrimText applies, so a null or non-string e throws instead of
            // returning 0.
            return (e as string).Length;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsButtonChecked<T0>(T0 e, int m, short v) where T0 : ButtonX
        {
            return e.Checked;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetEnabledState<T0>(T0 e, bool m, int v, char @as) where T0 : OrderSmartMove
        {
            e.Enabled = m;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetTotalMilliseconds(ref TimeSpan e, char m, short v)
        {
            // The result is fractional, so 1.5 seconds gives 1500.0.
            return e.TotalMilliseconds;
        }

        [System.Security.SecuritySafeCritical]
        internal static object GetSelectedItem<T0>(T0 e, char m, int v) where T0 : ComboBox
        {
            return e.SelectedItem;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetCurrentPrice<T0>(T0 e, char m, short v) where T0 : TextBoxPriceControl
        {
            return e.CurrentValue;
        }
    }
}
