/*
 * Wraps single property reads and writes on WinForms and DotNetBar controls and styles, plus the
 * predefined-theme lookup, luminance and colour creation, each behind a two-key check. The XOR of
 * the two key arguments minus a per-method constant must be zero, or for three methods it picks
 * which property to touch. When the check fails, setters do nothing and getters return null, 0 or
 * the default Color. The methods are static, share no state and need no order of calls.
 */
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace App.Forms
{
    internal sealed partial class MainForm
    {
        internal sealed partial class ControlStyler2
        {
            [SecuritySafeCritical]
            internal static MetroColorGeneratorParameters[] GetPredefinedThemes(short keyA, short keyB)
            {
                // The keys must XOR to 15. For example, keyA 10 and keyB 5 give 10^5 = 15, so the
                // predefined theme array is returned. Any other pair yields null, so callers must
                // be ready for a null array.
                if ((keyA ^ keyB) - 15 != 0)
                    return null;
                return MetroColorGeneratorParameters.GetAllPredefinedThemes();
            }

            [SecuritySafeCritical]
            internal static void SetControlLocation<T0>(T0 control, Point location, char keyA, int keyB) where T0 : Control
            {
                // The keys must XOR to 41, otherwise the location is left unchanged without any
                // signal to the caller.
                if ((keyB ^ keyA) - 41 != 0)
                    return;
                control.Location = location;
            }

            [SecuritySafeCritical]
            internal static void SetControlNameAndText<T0, T1>(T0 control, T1 value, short keyA, char keyB) where T0 : Control where T1 : class
            {
                switch ((keyA ^ keyB) - 92)
                {
                    case 0:
                        control.Name = (string)(object)value;
                        break;
                    case 1:
                        control.Text = (string)(object)value;
                        break;
                }
            }

            [SecuritySafeCritical]
            internal static void SetControlSize<T0>(T0 control, Size size, int keyA, char keyB) where T0 : Control
            {
                // The keys must XOR to 124 before the size is applied.
                if ((keyA ^ keyB) - 124 != 0)
                    return;
                control.Size = size;
            }

            [SecuritySafeCritical]
            internal static int GetColorLuminance(Color color, char keyA, char keyB)
            {
                // On a mismatch this returns 0 instead of calling calneVo.Extensions.Luminance.
                if ((keyB ^ keyA) - 87 != 0)
                    return 0;
                return calneVo.Extensions.Luminance(color);
            }

            [SecuritySafeCritical]
            internal static Color CreateColor(int red, int green, int blue, short keyA, char keyB)
            {
                // On a mismatch this returns default(Color), which is Color.Empty and not black.
                // Color.FromArgb throws ArgumentException for any component outside 0 to 255.
                if ((keyB ^ keyA) - 40 != 0)
                    return default(Color);
                return Color.FromArgb(red, green, blue);
            }

            [SecuritySafeCritical]
            internal static ElementStyle GetBackgroundStyle<T0>(T0 control, char keyA, int keyB) where T0 : VisualControlBase
            {
                // The keys must XOR to 70, otherwise null is returned in place of the style.
                if ((keyB ^ keyA) - 70 != 0)
                    return null;
                return control.BackgroundStyle;
            }

            [SecuritySafeCritical]
            internal static ListView.ListViewItemCollection GetListViewItems<T0>(T0 listView, char keyA, short keyB) where T0 : ListView
            {
                // The keys must XOR to 42, otherwise null is returned in place of the item
                // collection.
                if ((keyA ^ keyB) - 42 != 0)
                    return null;
                return listView.Items;
            }

            [SecuritySafeCritical]
            internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType buttonType, char keyA, char keyB) where T0 : SuperGridControl
            {
                // The keys must XOR to 102 before the expand button type is set.
                if ((keyA ^ keyB) - 102 != 0)
                    return;
                grid.ExpandButtonType = buttonType;
            }

            [SecuritySafeCritical]
            internal static ColorEx GetItemColor<T0>(T0 style, char keyA, int keyB) where T0 : ItemStyle
            {
                // Offsets 0, 1 and 2 read BackColor1, BorderColor and ForeColor. For example, keyA
                // '9' (57) with keyB 2 gives 57^2 = 59, then 59 - 57 = 2, so ForeColor is
                // returned. Any other offset returns null.
                switch ((keyA ^ keyB) - 57)
                {
                    case 0:
                        return style.BackColor1;
                    case 1:
                        return style.BorderColor;
                    case 2:
                        return style.ForeColor;
                    default:
                        return null;
                }
            }

            [SecuritySafeCritical]
            internal static void SetBorderType<T0>(T0 style, eBorderType borderType, short keyA, short keyB) where T0 : ItemStyle
            {
                // The keys must XOR to 51 before the border type is set.
                if ((keyA ^ keyB) - 51 != 0)
                    return;
                style.Border = borderType;
            }

            [SecuritySafeCritical]
            internal static SuperTabCloseBox GetCloseBox<T0>(T0 controlBox, int keyA, short keyB) where T0 : SuperTabControlBox
            {
                // The keys must XOR to 9, otherwise null is returned.
                if ((keyA ^ keyB) - 9 != 0)
                    return null;
                return controlBox.CloseBox;
            }

            [SecuritySafeCritical]
            internal static void SetSuperTabStyle<T0>(T0 tabControl, eSuperTabStyle tabStyle, char keyA, int keyB) where T0 : SuperTabControl
            {
                // The keys must XOR to 124, the same constant SetControlSize uses, though the two
                // checks are independent.
                if ((keyB ^ keyA) - 124 != 0)
                    return;
                tabControl.TabStyle = tabStyle;
            }

            [SecuritySafeCritical]
            internal static void SetTabStop<T0>(T0 splitter, bool tabStop, char keyA, char keyB) where T0 : System.Windows.Forms.Splitter
            {
                // The keys must XOR to 65 before TabStop is set.
                if ((keyB ^ keyA) - 65 != 0)
                    return;
                splitter.TabStop = tabStop;
            }

            [SecuritySafeCritical]
            internal static void SetAutoScroll<T0>(T0 control, bool autoScroll, char keyA, int keyB) where T0 : ScrollableControl
            {
                // The keys must XOR to 127 before AutoScroll is set.
                if ((keyB ^ keyA) - 127 != 0)
                    return;
                control.AutoScroll = autoScroll;
            }

            [SecuritySafeCritical]
            internal static void SetAutoScrollMinSize<T0>(T0 control, Size minSize, int keyA, char keyB) where T0 : ScrollableControl
            {
                // The keys must XOR to 46 before the minimum scroll size is set.
                if ((keyA ^ keyB) - 46 != 0)
                    return;
                control.AutoScrollMinSize = minSize;
            }

            [SecuritySafeCritical]
            internal static void SetColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, char keyA, char keyB) where T0 : PanelControl
            {
                // The keys must XOR to 59 before the colour scheme style is set.
                if ((keyB ^ keyA) - 59 != 0)
                    return;
                panel.ColorSchemeStyle = style;
            }

            [SecuritySafeCritical]
            internal static void SetTextAlignment<T0>(T0 style, eStyleTextAlignment alignment, short keyA, int keyB) where T0 : ElementStyle
            {
                // An offset of 0 sets TextAlignment and 1 sets TextLineAlignment, both from the
                // same enum value. Any other offset changes nothing.
                switch ((keyB ^ keyA) - 68)
                {
                    case 0:
                        style.TextAlignment = alignment;
                        break;
                    case 1:
                        style.TextLineAlignment = alignment;
                        break;
                }
            }
        }
    }
}
