/*
 * Thin generic wrappers that set or read one property or collection on list views, DotNetBar
 * grids, panels, tab controls, element styles, table layouts, application settings and types. Each
 * member takes two extra integral arguments and acts only when their bitwise XOR equals a constant
 * fixed in that member. Otherwise a setter does nothing, and a getter returns null or its check
 * argument. The two element-style setters instead subtract a base constant from the XOR and switch
 * on the result to pick which property gets the value. No member keeps state, so calls can come in
 * any order.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Forms
{
    internal sealed partial class MainForm : MetroForm
    {
        internal sealed partial class ControlStyler
        {
            /// <summary>
            /// Sets the list view's display mode only when key XOR check is 69. For example, key
            /// 'A' (65) with check 4 gives 65^4 = 69, so the view is applied.
            /// </summary>
            [SecuritySafeCritical]
            internal static void ApplyListViewMode<TListView>(TListView listView, View view, char key, int check) where TListView : ListView
            {
                if ((key ^ check) - 69 == 0)
                    listView.View = view;
            }

            [SecuritySafeCritical]
            internal static void ApplySuperGridLicense<TGrid, TKey>(TGrid grid, TKey licenseKey, char key, char check) where TGrid : SuperGridControl where TKey : class
            {
                // The license key goes through object to string, so a non-string reference throws
                // InvalidCastException, while null is stored as null.
                if ((key ^ check) - 19 == 0)
                    grid.LicenseKey = (string)(object)licenseKey;
            }

            /// <summary>
            /// Returns the grid's primary panel only when key XOR check is 85, and null otherwise,
            /// so callers must handle a null result.
            /// </summary>
            [SecuritySafeCritical]
            internal static GridPanel GetPrimaryGridPanel<TGrid>(TGrid grid, short key, short check) where TGrid : SuperGridControl
            {
                if ((key ^ check) - 85 == 0)
                    return grid.PrimaryGrid;
                return null;
            }

            [SecuritySafeCritical]
            internal static void ApplyPanelColorScheme<TPanel>(TPanel panel, eDotNetBarStyle style, int check, char key) where TPanel : PanelEx
            {
                // The panel's color scheme changes only for an XOR of 42.
                if ((key ^ check) - 42 == 0)
                    panel.ColorSchemeStyle = style;
            }

            [SecuritySafeCritical]
            internal static ItemStyle GetPanelItemStyle<TPanel>(TPanel panel, short key, short check) where TPanel : PanelEx
            {
                // The operands are XORed in the opposite order here, which gives the same result
                // because XOR is commutative.
                if ((check ^ key) - 82 == 0)
                    return panel.Style;
                return null;
            }

            [SecuritySafeCritical]
            internal static void ApplyItemGradientAngle<TStyle>(TStyle style, int angle, short check, short key) where TStyle : ItemStyle
            {
                // Sets the item style's gradient angle only for an XOR of 8.
                if ((key ^ check) - 8 == 0)
                    style.GradientAngle = angle;
            }

            [SecuritySafeCritical]
            internal static SuperTabControlBox GetSuperTabControlBox<TTabControl>(TTabControl tabControl, char key, short check) where TTabControl : SuperTabControl
            {
                if ((key ^ check) - 85 == 0)
                    return tabControl.ControlBox;
                return null;
            }

            [SecuritySafeCritical]
            internal static void ApplyItemName<TItem, TName>(TItem item, TName name, int key, short check) where TItem : BaseItem where TName : class
            {
                // As with the license key, the name is cast through object to string, so a
                // non-string argument throws.
                if ((key ^ check) - 118 == 0)
                    item.Name = (string)(object)name;
            }

            [SecuritySafeCritical]
            internal static SuperTabMenuBox GetSuperTabMenuBox<TControlBox>(TControlBox controlBox, char key, char check) where TControlBox : SuperTabControlBox
            {
                // The 'as' cast also gives null when MenuBox is not a SuperTabMenuBox, so a null
                // result can come from either the gate or the type.
                if ((key ^ check) - 102 == 0)
                    return controlBox.MenuBox as SuperTabMenuBox;
                return null;
            }

            [SecuritySafeCritical]
            internal static void AddSubItems<TCollection>(TCollection subItems, BaseItem[] items, char key, int check) where TCollection : SubItemsCollection
            {
                // Adds the whole array in one AddRange call, and only when the XOR is 118.
                if ((check ^ key) - 118 == 0)
                    subItems.AddRange(items);
            }

            [SecuritySafeCritical]
            internal static void ApplySelectedTabIndex<TTabControl>(TTabControl tabControl, int index, short key, int check) where TTabControl : SuperTabControl
            {
                // Changes the selected tab only for an XOR of 19.
                if ((check ^ key) - 19 == 0)
                    tabControl.SelectedTabIndex = index;
            }

            [SecuritySafeCritical]
            internal static void ApplyElementStyleWidths<TStyle>(TStyle style, int value, char key, char selector) where TStyle : ElementStyle
            {
                // A result of 0 through 5 selects gradient angle, bottom, left, right or top
                // border width, or corner diameter. Any other result, including a negative one,
                // leaves the style unchanged. For example, key 'D' (68) with selector 1 gives 69,
                // minus 68 is 1, so BorderBottomWidth is set.
                switch ((key ^ selector) - 68)
                {
                    case 0:
                        style.BackColorGradientAngle = value;
                        break;
                    case 1:
                        style.BorderBottomWidth = value;
                        break;
                    case 2:
                        style.BorderLeftWidth = value;
                        break;
                    case 3:
                        style.BorderRightWidth = value;
                        break;
                    case 4:
                        style.BorderTopWidth = value;
                        break;
                    case 5:
                        style.CornerDiameter = value;
                        break;
                }
            }

            [SecuritySafeCritical]
            internal static void ApplyElementBorders<TStyle>(TStyle style, eStyleBorderType border, short key, int selector) where TStyle : ElementStyle
            {
                // Cases 0 to 3 set the bottom, left, right or top border. XOR can also lower the
                // value: 119^2 = 117 gives -2, so nothing is set. Key 116 with selector 3 gives
                // 119, which is case 0.
                switch ((key ^ selector) - 119)
                {
                    case 0:
                        style.BorderBottom = border;
                        break;
                    case 1:
                        style.BorderLeft = border;
                        break;
                    case 2:
                        style.BorderRight = border;
                        break;
                    case 3:
                        style.BorderTop = border;
                        break;
                }
            }

            [SecuritySafeCritical]
            internal static int AddColumnStyle<TStyle, TCollection>(TCollection columnStyles, TStyle columnStyle, short key, int check) where TStyle : ColumnStyle where TCollection : TableLayoutColumnStyleCollection
            {
                // Returns the index from Add when the gate passes, and otherwise returns the check
                // argument unchanged.
                if ((key ^ check) - 49 == 0)
                    return columnStyles.Add(columnStyle);
                return check;
            }

            [SecuritySafeCritical]
            internal static int AddRowStyle<TCollection, TStyle>(TCollection rowStyles, TStyle rowStyle, char key, int check) where TCollection : TableLayoutRowStyleCollection where TStyle : RowStyle
            {
                // Same pattern as the column version, gated on an XOR of 46.
                if ((key ^ check) - 46 == 0)
                    return rowStyles.Add(rowStyle);
                return check;
            }
        }

        internal sealed partial class DictionaryHelpers
        {
            /// <summary>
            /// Returns SettingsBase.Synchronized applied to the settings when the XOR is 24, and
            /// null otherwise.
            /// </summary>
            [SecuritySafeCritical]
            internal static SettingsBase GetSynchronizedSettings<TSettings>(TSettings settings, char key, char check) where TSettings : SettingsBase
            {
                if ((key ^ check) - 24 == 0)
                    return SettingsBase.Synchronized(settings);
                return null;
            }

            /// <summary>
            /// Returns the assembly that defines the type when the XOR is 89, and null otherwise.
            /// </summary>
            [SecuritySafeCritical]
            internal static Assembly GetTypeAssembly<TType>(TType type, char key, char check) where TType : Type
            {
                if ((check ^ key) - 89 == 0)
                    return type.Assembly;
                return null;
            }
        }
    }
}
