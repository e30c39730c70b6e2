/*
 * Writes and reads an IndicatorSnapshot behind a leading boolean flag, and wraps WinForms,
 * DotNetBar, script and SQLite member accesses behind two-key gates. WriteRecord emits true for a
 * null snapshot, or false followed by snapshot.Save. ReadRecord mirrors this: it returns null when
 * the flag reads true and otherwise calls IndicatorSnapshot.Load, so both must work on the same
 * stream layout. Each gated helper XORs its two keys and acts only when the result equals a fixed
 * constant; the switch-based helpers pick a member by how far the result sits above that constant.
 */
using System.IO;
using System.Security;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace IndicatorSerialization
{
    internal static class RecordSerializer
    {
        public static void WriteRecord(this BinaryWriter writer, IndicatorSnapshot snapshot)
        {
            if (writer == null)
                return;

            if (snapshot == null)
            {
                // A true flag marks an absent snapshot, and no payload follows it, so ReadRecord
                // stops after this flag.
                LookupException.WriteBoolean<BinaryWriter>(writer, true, 'I', ';');
                return;
            }

            LookupException.WriteBoolean<BinaryWriter>(writer, false, '\u008F', '\u00FD');
            // The snapshot writes its own fields after the false flag, and that layout must match
            // what IndicatorSnapshot.Load consumes.
            snapshot.Save(writer);
        }

        public static IndicatorSnapshot ReadRecord(this BinaryReader reader)
        {
            if (reader == null)
                return null;

            // A true flag means WriteRecord stored a null snapshot, so no payload is read.
            if (brameDor.SerializationSupport.ReadBooleanValue<BinaryReader>(reader, '\u032E', '\u0377'))
                return null;

            return IndicatorSnapshot.Load(reader);
        }

        [SecuritySafeCritical]
        static RecordSerializer()
        {
            // Runs once, before the first access to any member of this class, so the resolver is
            // registered ahead of any record reading or writing.
            jallaLix.Resources.Indicators.ScriptedIndicator.RegisterResourceResolver();
        }

        [SecuritySafeCritical]
        internal static byte[] ToByteArray<T0>(T0 stream, short keyA, char keyB)
            where T0 : MemoryStream
        {
            // The array is produced only when keyA XOR keyB equals 82; any other pair yields null.
            if ((keyA ^ keyB) - 82 == 0)
                return stream.ToArray();

            return null;
        }

        [SecuritySafeCritical]
        internal static int GetControlSize<T0>(T0 control, short keyA, short keyB) where T0 : Control
        {
            // The XOR result picks the dimension: 15 gives Width, 16 gives Height, and anything
            // else returns 5. For example, keys 3 and 12 XOR to 15 and select Width.
            switch ((keyB ^ keyA) - 15)
            {
                case 0:
                    return control.Width;
                case 1:
                    return control.Height;
                default:
                    return 5;
            }
        }

        [SecuritySafeCritical]
        internal static GridCellCollection GetGridCells<T0>(T0 row, int keyA, int keyB) where T0 : GridRow
        {
            if ((keyA ^ keyB) - 115 == 0)
                return row.Cells as GridCellCollection;

            return null;
        }

        [SecuritySafeCritical]
        internal static bool ContainsItem<T0, T1>(T1 items, T0 item, char keyA, short keyB)
            where T0 : BaseItem
            where T1 : SubItemsCollection
        {
            // Only an XOR of 47 consults the collection; any other key pair returns true without
            // checking.
            if ((keyB ^ keyA) - 47 == 0)
                return items.Contains(item);

            return true;
        }

        [SecuritySafeCritical]
        internal static void RemoveItem<T0, T1>(T1 items, T0 item, short keyA, char keyB)
            where T0 : BaseItem
            where T1 : SubItemsCollection
        {
            if ((keyB ^ keyA) - 90 == 0)
                items.Remove(item);
        }

        [SecuritySafeCritical]
        internal static void SetDoubleClickBehavior<T0>(T0 bar, DevComponents.DotNetBar.eDoubleClickBarBehavior behavior, char keyA, int keyB)
            where T0 : Bar
        {
            if ((keyB ^ keyA) - 91 == 0)
                bar.DoubleClickBehavior = behavior;
        }

        [SecuritySafeCritical]
        internal static void SetFileFilter<T0, T1>(T1 dialog, T0 filter, short keyA, short keyB)
            where T0 : class
            where T1 : FileDialog
        {
            // The filter is cast through object to string, so a non-string argument throws
            // InvalidCastException when the keys match.
            if ((keyB ^ keyA) - 1 == 0)
                dialog.Filter = (string)(object)filter;
        }

        [SecuritySafeCritical]
        internal static void SetButtonStyle<T0>(T0 button, DevComponents.DotNetBar.eButtonStyle style, int keyA, char keyB)
            where T0 : ButtonItem
        {
            if ((keyA ^ keyB) - 40 == 0)
                button.ButtonStyle = style;
        }

        [SecuritySafeCritical]
        internal static void SetImagePosition<T0>(T0 button, DevComponents.DotNetBar.eImagePosition position, char keyA, char keyB)
            where T0 : ButtonItem
        {
            if ((keyB ^ keyA) - 35 == 0)
                button.ImagePosition = position;
        }

        [SecuritySafeCritical]
        internal static ElementStyle GetElementStyle<T0>(T0 panel, int keyA, short keyB) where T0 : PanelControl
        {
            if ((keyB ^ keyA) - 27 == 0)
                return panel.Style;

            return null;
        }

        [SecuritySafeCritical]
        internal static ElementStyle GetTitleElementStyle<T0>(T0 container, int keyA, int keyB) where T0 : ItemContainer
        {
            if ((keyA ^ keyB) - 41 == 0)
                return container.TitleStyle;

            return null;
        }

        [SecuritySafeCritical]
        internal static void SetDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, char keyA, short keyB)
            where T0 : ComboBox
        {
            if ((keyB ^ keyA) - 96 == 0)
                comboBox.DropDownStyle = style;
        }

        /// <summary>
        /// The rectangle is taken by ref, so the struct is read in place rather than copied. An XOR
        /// of 74 returns its Height, and any other pair returns 5.
        /// </summary>
        [SecuritySafeCritical]
        internal static int GetRectangleHeight(ref System.Drawing.Rectangle rectangle, char keyA, char keyB)
        {
            if ((keyA ^ keyB) - 74 == 0)
                return rectangle.Height;

            return 5;
        }

        [SecuritySafeCritical]
        internal static void SetColorSchemeParts<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, short keyA, char keyB) where T0 : ElementStyle
        {
            // An XOR of 64 sets the background part and 65 sets the border part; other values
            // leave the style unchanged.
            switch ((keyB ^ keyA) - 64)
            {
                case 0:
                    style.BackColorSchemePart = part;
                    break;
                case 1:
                    style.BorderColorSchemePart = part;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetScriptText<T0, T1>(T0 script, T1 text, char keyA, short keyB)
            where T0 : beeScripts.ExpertScript
            where T1 : class
        {
            // XOR values 25, 26 and 27 select Script_Buy, Script_Sell and Description2. The cast
            // to string happens inside the chosen case, so a non-string text fails only when a
            // case matches.
            switch ((keyB ^ keyA) - 25)
            {
                case 0:
                    script.Script_Buy = (string)(object)text;
                    break;
                case 1:
                    script.Script_Sell = (string)(object)text;
                    break;
                case 2:
                    script.Description2 = (string)(object)text;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void ToggleDebugHandler<T0>(T0 callback, char keyA, char keyB)
            where T0 : class
        {
            // This cast runs before the key check, so a callback of another delegate type throws
            // even when the keys select no action.
            var handler = (PrinoTec.EasyScript.Script.OnDebugMultipleLinesDelegate)(object)callback;

            // An XOR of 13 subscribes to the static OnDebugMultipleLines event and 14
            // unsubscribes. Removal only detaches a delegate equal to one added earlier.
            switch ((keyB ^ keyA) - 13)
            {
                case 0:
                    PrinoTec.EasyScript.Script.OnDebugMultipleLines += handler;
                    break;
                case 1:
                    PrinoTec.EasyScript.Script.OnDebugMultipleLines -= handler;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static System.Data.SQLite.SQLiteDataReader ExecuteSqliteReader<T0>(T0 command, short keyA, char keyB)
            where T0 : class
        {
            // An XOR of 126 executes the command as a SQLiteCommand and returns its reader, which
            // the caller must dispose; other pairs return null without executing.
            if ((keyB ^ keyA) - 126 == 0)
                return ((System.Data.SQLite.SQLiteCommand)(object)command).ExecuteReader();

            return null;
        }

        [SecuritySafeCritical]
        internal static void SetTabLayoutType<T0>(T0 tabControl, DevComponents.DotNetBar.eSuperTabLayoutType layoutType, short keyA, char keyB)
            where T0 : SuperTabControl
        {
            if ((keyB ^ keyA) - 72 == 0)
                tabControl.TabLayoutType = layoutType;
        }

        /// <summary>
        /// Groups a selector combo box, its caption label and two buttons with an integer Position;
        /// the class attaches no behavior to these fields.
        /// </summary>
        internal sealed class ControlGroup
        {
            internal int Position;

            internal DevComponents.DotNetBar.Controls.ComboBoxEx Selector;

            internal Label Caption;

            internal ButtonX FirstButton;

            internal ButtonX SecondButton;
        }
    }
}
