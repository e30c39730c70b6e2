/*
 * Static helpers on the grid panel that set or read properties of WinForms, DotNetBar and beeUI
 * controls, convert a value to double, compare dates and shift dates. Each helper XORs its two key
 * arguments and subtracts a per-method constant: a zero result, or for multi-way helpers a small
 * case index, performs the operation, while any other result does nothing or returns a fixed
 * fallback. The helpers share no state and need no call order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SecuritiesGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        [System.Security.SecuritySafeCritical]
        internal static void SetControlText<T0, T1>(T0 target, T1 value, short keyA, int keyB) where T0 : System.Windows.Forms.Control where T1 : class
        {
            // Runs only when the keys XOR to 126, e.g. keyA 0 with keyB 126. The cast through
            // object throws InvalidCastException unless value is a string or null.
            if ((keyB ^ keyA) - 126 == 0)
            {
                target.Text = (string)(object)value;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBackColorSchemePart<T0>(T0 target, DevComponents.DotNetBar.eColorSchemePart value, int keyA, int keyB) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            // Only equal keys XOR to zero, so e.g. 5 and 5 apply the part and any unequal pair
            // leaves it unchanged.
            if ((keyB ^ keyA) == 0)
            {
                target.BackColorSchemePart = value;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDropDownStyle<T0>(T0 target, System.Windows.Forms.ComboBoxStyle value, char keyA, char keyB) where T0 : System.Windows.Forms.ComboBox
        {
            // The char keys are promoted to int before the XOR, so any pair whose codes XOR to 89
            // applies the style.
            if ((keyA ^ keyB) - 89 == 0)
            {
                target.DropDownStyle = value;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetComboBoxExStyle<T0>(T0 target, DevComponents.DotNetBar.eDotNetBarStyle value, short keyA, short keyB) where T0 : DevComponents.DotNetBar.Controls.ComboBoxEx
        {
            if ((keyA ^ keyB) - 80 == 0)
            {
                target.Style = value;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyGridPanelOptions<T0>(T0 target, bool value, short keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            // The XOR minus 22 picks one property: XOR 22 sets EnableFiltering, 23
            // FilterIgnoreMatchCase, 24 AllowRowResize; any other result changes nothing.
            switch ((keyA ^ keyB) - 22)
            {
                case 0:
                    target.EnableFiltering = value;
                    break;
                case 1:
                    target.FilterIgnoreMatchCase = value;
                    break;
                case 2:
                    target.AllowRowResize = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static double ToDoubleValue<T0>(T0 value, short keyA, short keyB)
        {
            // Keys XORing to 32 convert the value; otherwise the fixed constant below is returned,
            // which a caller cannot tell apart from a converted value equal to it.
            if ((keyB ^ keyA) - 32 == 0)
            {
                return calneVo.Extensions.ConvertToDouble(value);
            }
            return 0.29752060088686777;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool CompareDates(System.DateTime first, System.DateTime second, char keyA, int keyB)
        {
            // XOR 91 tests equality, 92 inequality; any other key pair returns false whatever the
            // dates are.
            switch ((keyB ^ keyA) - 91)
            {
                case 0:
                    return first == second;
                case 1:
                    return first != second;
                default:
                    return false;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsControlDisposed<T0>(T0 control, short keyA, int keyB) where T0 : System.Windows.Forms.Control
        {
            // On a key mismatch this reports false, i.e. not disposed, regardless of the control's
            // real state.
            if ((keyB ^ keyA) - 33 == 0)
            {
                return control.IsDisposed;
            }
            return false;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ColorEx GetItemBackColor<T0>(T0 style, short keyA, short keyB) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            object color = null;
            // Only keys XORing to 1 read BackColor1; otherwise color stays null, and the as-cast
            // also yields null for a non-ColorEx value.
            if ((keyB ^ keyA) - 1 == 0)
            {
                color = style.BackColor1;
            }
            return color as DevComponents.DotNetBar.ColorEx;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetBorderStyle<T0>(T0 textBox, int keyA, char keyB) where T0 : DevComponents.DotNetBar.Controls.TextBoxX
        {
            object border = null;
            // Keys XORing to 36 read Border; on a mismatch the cast of null returns null.
            if ((keyB ^ keyA) - 36 == 0)
            {
                border = textBox.Border;
            }
            return (DevComponents.DotNetBar.ElementStyle)border;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPreventEnterBeep<T0>(T0 textBox, bool value, int keyA, int keyB) where T0 : DevComponents.DotNetBar.Controls.TextBoxX
        {
            // Keys XORing to 108 set the flag; other pairs leave it as it was.
            if ((keyA ^ keyB) - 108 == 0)
            {
                textBox.PreventEnterBeep = value;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void ConfigureDoubleInput<T0>(T0 input, bool value, int keyA, char keyB) where T0 : beeUI.beeDoubleInput
        {
            // XOR 62 sets AutoSetDisplayFormat and 63 sets AutoSetIncrement; any other result
            // changes neither.
            switch ((keyA ^ keyB) - 62)
            {
                case 0:
                    input.AutoSetDisplayFormat = value;
                    break;
                case 1:
                    input.AutoSetIncrement = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 control, char keyA, int keyB) where T0 : DevComponents.Editors.VisualControlBase
        {
            object background = null;
            // Keys XORing to 83 read BackgroundStyle; otherwise null is returned.
            if ((keyA ^ keyB) - 83 == 0)
            {
                background = control.BackgroundStyle;
            }
            return background as DevComponents.DotNetBar.ElementStyle;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.Form GetMainForm(char keyA, char keyB)
        {
            System.Windows.Forms.ContainerControl mainForm = null;
            // Keys XORing to 24 read the global main form; on a mismatch null is returned.
            if ((keyA ^ keyB) - 24 == 0)
            {
                mainForm = beeUI.Globals.MainFormInstance;
            }
            // The cast throws InvalidCastException if the global holds a ContainerControl that is
            // not a Form.
            return (System.Windows.Forms.Form)(object)mainForm;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetRectangleLeft(ref System.Drawing.Rectangle rectangle, short keyA, char keyB)
        {
            // The rectangle is passed by ref but only read; a key mismatch returns 2 instead of
            // its Left.
            if ((keyB ^ keyA) - 95 == 0)
            {
                return rectangle.Left;
            }
            return 2;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.DateTime AddTimeUnits(ref System.DateTime date, double amount, short keyA, short keyB)
        {
            // XOR 16 adds seconds and 17 adds hours; any other pair returns default(DateTime),
            // i.e. DateTime.MinValue. The ref date is not modified, since the Add methods return a
            // new value, and a result outside DateTime's range throws ArgumentOutOfRangeException.
            switch ((keyA ^ keyB) - 16)
            {
                case 0:
                    return date.AddSeconds(amount);
                case 1:
                    return date.AddHours(amount);
                default:
                    return default(System.DateTime);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static System.DateTime AddTimeSpan(ref System.DateTime date, System.TimeSpan span, char keyA, int keyB)
        {
            // Keys XORing to 39 add the span; otherwise DateTime.MinValue comes back, and an
            // out-of-range sum throws ArgumentOutOfRangeException.
            if ((keyB ^ keyA) - 39 == 0)
            {
                return date.Add(span);
            }
            return default(System.DateTime);
        }
    }
}
