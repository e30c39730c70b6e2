/*
 * Static helpers for the symbol grid control. DecryptString rebuilds text from a shared character
 * table and caches each result by slot. Each of the other methods performs one property access or
 * call on a grid, style, control, connection or order-parameter object. Several of them take two
 * extra numbers; their XOR, minus a fixed base, selects which operation runs, and any other value
 * takes the default branch. DecryptString needs cachedColumnKeys, cachedFilterKeys and
 * DefaultColumnOrder to hold a char array, a string array and a char array.
 */
using System.Text;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;

namespace UnderlyingSymbols.Ui
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        internal static string DecryptString(byte tag, int keyA, int keyB)
        {
            // The two keys are combined by XOR into the start position of an entry in the
            // character table.
            int offset = keyA ^ 1098435201 ^ keyB;
            char[] columnKeys = (char[])cachedColumnKeys;
            int slot = columnKeys[offset];
            // The cache slot is the XOR of the entry's first and third characters. A repeated call
            // for the same entry therefore returns the stored string instead of rebuilding it.
            slot = columnKeys[offset + 2] ^ slot;

            string[] strings = (string[])cachedFilterKeys;
            string cached = strings[slot];
            if (cached != null)
                return cached;

            char[] order = (char[])DefaultColumnOrder;
            int position = offset;
            StringBuilder builder = new StringBuilder();
            char seed = columnKeys[position];
            // Stored characters are XORed with the entry's first character, which serves as the
            // seed. The header follows the seed, and the text starts three characters past the
            // entry start.
            int header = columnKeys[position + 1] ^ seed;
            position += 3;
            // The length is bits 0-4 plus bits 6-15 shifted down by one. For a header of 69, that
            // is 5 | 32 = 37. When bit 5 is set, one more character adds 15 low bits to the length
            // and moves the text start forward by one.
            int length = header & 31 | (header & 65472) >> 1;
            if ((header & 32) != 0)
                length = length << 15 | columnKeys[position++] ^ seed;

            int orderLength = order.Length;
            // The text is stored reversed, so index 1 reads the last character. Each character is
            // also XORed with a DefaultColumnOrder character, chosen cyclically from the index and
            // position.
            for (int index = 1; index <= length; index++)
                builder.Append((char)(seed ^ columnKeys[position + length - index] ^ order[(index + position + 17) % orderLength]));

            string result = builder.ToString();
            // Storing the result lets later calls for this slot skip the rebuild.
            strings[slot] = result;
            return result;
        }

        [System.Security.SecuritySafeCritical]
        internal static void LoadSharedData<T0>(MySqlConnection connection, short keyA, char keyB)
        {
            SymbolManagerConnector.Connection.ReadSharedData(connection);
        }

        [System.Security.SecuritySafeCritical]
        internal static void PreloadSecurities<T0, T1, T2, T3>(MySqlConnection connection, T1 first, T2 second, T0 third, char keyA, char keyB) where T0 : class where T1 : class where T2 : class
        {
            // The generic arguments are cast to string, so each must be a string or null;
            // otherwise the cast throws InvalidCastException.
            SymbolManagerConnector.UnderlyingGrid.PreloadSecurities(connection, (string)(object)first, (string)(object)second, (string)(object)third);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool FocusIfHandleCreated<T0>(T0 control, char keyA, short keyB) where T0 : Control
        {
            // For example, keyA 10 and keyB 16 XOR to 26, which selects case 0 and returns
            // IsHandleCreated. A result of 27 would try to focus the control instead.
            switch ((keyA ^ keyB) - 26)
            {
                case 0:
                    return control.IsHandleCreated;
                case 1:
                    return control.Focus();
                default:
                    return false;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static SuperTabLinearGradientColorTable GetLinearGradientBackground<T0>(T0 colorTable, int keyA, int keyB) where T0 : SuperTabColorTable
        {
            // Returns null when the background is a different kind of color table.
            return colorTable.Background as SuperTabLinearGradientColorTable;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetServiceIdentifier<T0>(T0 parameters, short keyA, int keyB) where T0 : BrokerOrderParameters
        {
            // The keys' XOR minus 36 selects the account, dossier or MiFID service ID field; any
            // other value returns null.
            switch ((keyB ^ keyA) - 36)
            {
                case 0:
                    return parameters.ZenvirelBondAccountID;
                case 1:
                    return parameters.ZenvirelDossierID;
                case 2:
                    return parameters.ZenvirelMifidServiceID;
                default:
                    return null;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool AreSymbolSelectionsEqual<T0, T1>(T1 first, T0 second, char keyA, char keyB)
            where T0 : SymbolSelection
            where T1 : SymbolSelection
        {
            switch ((keyA ^ keyB) - 22)
            {
                case 0:
                    // Case 0 returns true when the two selections differ, and case 1 returns true
                    // when they are equal. The casts make both comparisons go through the
                    // SymbolSelection type's operators.
                    return (SymbolSelection)first != (SymbolSelection)second;
                case 1:
                    return (SymbolSelection)first == (SymbolSelection)second;
                default:
                    return false;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBackColor2SchemePart<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, short keyA, int keyB) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BackColor2SchemePart = part;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetFilterPopupCancel<T0>(T0 args, bool cancel, char keyA, short keyB) where T0 : GridFilterPopupLoadEventArgs
        {
            args.Cancel = cancel;
        }

        [System.Security.SecuritySafeCritical]
        internal static string NormalizeSymbol<T0>(T0 symbol, short keyA, char keyB) where T0 : class
        {
            switch ((keyA ^ keyB) - 62)
            {
                case 0:
                    // ToUpper without arguments follows the current culture's casing rules. Case 1
                    // trims through the calneVo extension instead.
                    return ((string)(object)symbol).ToUpper();
                case 1:
                    return calneVo.Extensions.TrimExt((string)(object)symbol);
                default:
                    return null;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static GridColumnCollection GetColumns<T0>(T0 panel, int keyA, short keyB) where T0 : GridPanel
        {
            return panel.Columns;
        }

        [System.Security.SecuritySafeCritical]
        internal static ScrollEventArgs GetScrollEventArgs<T0>(T0 args, char keyA, char keyB) where T0 : GridScrollEventArgs
        {
            return args.ScrollEventArgs;
        }

        [System.Security.SecuritySafeCritical]
        internal static Keys GetKeyCode<T0>(T0 args, int keyA, short keyB) where T0 : KeyEventArgs
        {
            return args.KeyCode;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAlignment<T0>(T0 style, System.Drawing.StringAlignment alignment, short keyA, char keyB) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            style.Alignment = alignment;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorderStyle<T0>(T0 panel, System.Windows.Forms.BorderStyle borderStyle, short keyA, short keyB) where T0 : System.Windows.Forms.Panel
        {
            panel.BorderStyle = borderStyle;
        }
    }
}
