/*
 * Static generic forwarders that each read, write or invoke one member of a WinForms, DotNetBar or
 * project control, so callers reach these members through a single call shape of target, optional
 * value and two trailing key arguments. Parameters typed only as class are reinterpreted through
 * object casts, so a wrong runtime type fails at the cast, not at compile time.
 * SetGridElementState is the one method whose keys choose what happens.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DataFeed;
using DataFeedUI;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;

namespace beeBook.Resources
{
    internal sealed partial class beeBook
    {
        internal sealed partial class ControlAccessors
        {
            [System.Security.SecuritySafeCritical]
            internal static void SetControlText<T0, T1>(T0 target, T1 value, char key1, int key2) where T0 : Control where T1 : class
            {
                // The double cast means value must be a string or null at runtime; any other
                // reference type throws InvalidCastException here.
                target.Text = (string)(object)value;
            }

            [System.Security.SecuritySafeCritical]
            internal static object GetResourceObject<T0, T1>(T1 manager, T0 name, char key1, short key2) where T0 : class where T1 : ResourceManager
            {
                // name must be a string at runtime; ResourceManager.GetObject returns null when no
                // resource with that name is found for the current UI culture or its fallbacks.
                return manager.GetObject((string)(object)name);
            }

            /// <summary>
            /// target must be an ImageList and value an ImageListStreamer, or the casts throw;
            /// assigning ImageStream replaces the images the list holds.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static void SetImageListStreamer<T0, T1>(T0 target, T1 value, char key1, short key2) where T0 : System.ComponentModel.Component where T1 : class
            {
                ((ImageList)(object)target).ImageStream = (ImageListStreamer)(object)value;
            }

            [System.Security.SecuritySafeCritical]
            internal static void SetButtonSymbolSize<T0>(T0 target, float value, int key1, char key2) where T0 : ButtonItem
            {
                target.SymbolSize = value;
            }

            [System.Security.SecuritySafeCritical]
            internal static bool IsSameText<T0, T1>(T0 first, T1 second, char key1, short key2) where T0 : class where T1 : class
            {
                // Casting both sides to string makes == compare contents ordinally rather than
                // references; two nulls compare equal, and a non-string argument throws.
                return (string)(object)first == (string)(object)second;
            }

            [System.Security.SecuritySafeCritical]
            internal static void CloseForm<T0>(T0 form, short key1, int key2) where T0 : FrmBaseDOM
            {
                form.Close();
            }

            [System.Security.SecuritySafeCritical]
            internal static void SetCurrentValue<T0>(T0 target, double value, short key1, short key2) where T0 : TextBoxPriceControl
            {
                target.CurrentValue = value;
            }

            [System.Security.SecuritySafeCritical]
            internal static Font GetControlFont<T0>(T0 target, short key1, short key2) where T0 : Control
            {
                return target.Font;
            }

            [System.Security.SecuritySafeCritical]
            internal static Color GetControlBackColor<T0>(T0 target, short key1, short key2) where T0 : Control
            {
                return target.BackColor;
            }

            [System.Security.SecuritySafeCritical]
            internal static MetroColorGeneratorParameters GetMetroColorParameters(int key1, int key2)
            {
                // Returns the application-wide StyleManager setting rather than a value tied to
                // one control, so any change made through it affects all metro colouring.
                return StyleManager.MetroColorGeneratorParameters;
            }

            [System.Security.SecuritySafeCritical]
            internal static GridPanel GetPrimaryGrid<T0>(T0 target, short key1, int key2) where T0 : SuperGridControl
            {
                return (GridPanel)target.PrimaryGrid;
            }

            [System.Security.SecuritySafeCritical]
            internal static void SetGridColumnHeaderRowHeight<T0>(T0 target, int value, short key1, char key2) where T0 : GridColumnHeader
            {
                target.RowHeight = value;
            }

            [System.Security.SecuritySafeCritical]
            internal static void SetExpandButtonType<T0>(T0 target, DevComponents.DotNetBar.SuperGrid.ExpandButtonType value, int key1, int key2) where T0 : GridPanel
            {
                ((GridPanel)target).ExpandButtonType = value;
            }

            [System.Security.SecuritySafeCritical]
            internal static void SetGridElementState<T0>(T0 target, bool value, int key1, short key2) where T0 : GridElement
            {
                // The XOR of the keys, less 99, picks the property: key1 100 with key2 0 gives
                // 100, then 1, so AllowSelection is set, while key1 99 with key2 0 gives 0 and
                // sets Visible; any other result leaves target unchanged.
                switch ((key1 ^ key2) - 99)
                {
                    case 0:
                        target.Visible = value;
                        break;
                    case 1:
                        target.AllowSelection = value;
                        break;
                }
            }

            [System.Security.SecuritySafeCritical]
            internal static void SetAutoSetDisplayFormat<T0>(T0 target, bool value, char key1, short key2) where T0 : beeDoubleInput
            {
                target.AutoSetDisplayFormat = value;
            }

            [System.Security.SecuritySafeCritical]
            internal static ComboBox.ObjectCollection GetComboBoxItems<T0>(T0 target, char key1, char key2) where T0 : ComboBoxEx
            {
                // Returns the combo box's live item collection, so adding or removing entries
                // through it changes the list the control shows.
                return target.Items;
            }

            [System.Security.SecuritySafeCritical]
            internal static System.Collections.IEnumerator GetItemEnumerator<T0>(T0 items, short key1, int key2)
            {
                // items is unconstrained, so value types are boxed by the cast; a type that does
                // not implement IEnumerable throws, and the returned enumerator starts before the
                // first element, so callers must call MoveNext before reading Current.
                return ((System.Collections.IEnumerable)items).GetEnumerator();
            }
        }
    }
}
