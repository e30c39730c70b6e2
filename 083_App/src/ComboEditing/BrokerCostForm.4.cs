/*
 * Rebuilds strings from a shared character table and caches each one by slot, and supplies small
 * generic helpers that each read or set one property on a WinForms, DotNetBar or domain object.
 * DecodeString finds a record in CharTable, works out its length from a header, unmasks the
 * characters in reverse order using CharCache as a rotating key, and stores the result in
 * StringCache. Later calls that resolve to the same slot return the cached string without
 * rebuilding it. The helpers never read their token arguments.
 */
using System.Security;
using System.Text;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;

namespace ComboEditing
{
    internal sealed partial class BrokerCostForm : MetroForm
    {
        internal static string DecodeString(int key, long unused, int seed)
        {
            // The long argument is never read; only key and seed choose where the record starts.
            int index = seed ^ 1351609007 ^ key;
            char[] data = (char[])CharTable;
            int slot = data[index];
            // The slot comes from the first and third characters of the record, so it must fall
            // within StringCache's bounds.
            slot = data[index + 2] ^ slot;

            string cached = ((string[])StringCache)[slot];
            if (cached != null)
                return cached;

            char[] keyChars = (char[])CharCache;
            char mask = data[index];
            int header = data[index + 1] ^ mask;
            int position = index + 3;
            // The length uses the low five bits and bits six to fifteen shifted down one; for
            // example, header 0x45 gives 5 + 32 = 37.
            int length = header & 31 | (header & 0xFFC0) >> 1;
            // Bit five flags a longer string: the next masked character supplies fifteen more low
            // bits, and position moves past it.
            if ((header & 32) != 0)
                length = length << 15 | data[position++] ^ mask;

            StringBuilder builder = new StringBuilder();
            for (int i = 1; i <= length; i++)
            {
                // When i is 1, the character read is data[position + length - 1], so the string is
                // rebuilt from the end of the record.
                builder.Append((char)(mask ^ data[position + length - i] ^
                                      keyChars[(i + position + 17) % keyChars.Length]));
            }

            string result = builder.ToString();
            ((string[])StringCache)[slot] = result;
            return result;
        }

        [SecuritySafeCritical]
        internal static RowStyle GetRowStyle<T>(T rowStyles, int index, short token1, int token2)
            where T : TableLayoutRowStyleCollection
        {
            // Returns null if the entry is not a RowStyle.
            return rowStyles[index] as RowStyle;
        }

        [SecuritySafeCritical]
        internal static void SetColumnCount<T>(T tableLayoutPanel, int columnCount, int token1, short token2)
            where T : TableLayoutPanel
        {
            tableLayoutPanel.ColumnCount = columnCount;
        }

        [SecuritySafeCritical]
        internal static GridCell GetActiveCell<T>(T gridCellActivatedEventArgs, int token1, char token2)
            where T : GridCellActivatedEventArgs
        {
            return gridCellActivatedEventArgs.NewActiveCell as GridCell;
        }

        [SecuritySafeCritical]
        internal static void SetMetroColorParameters(MetroColorGeneratorParameters parameters, int token1, char token2)
        {
            // The parameters go to the static StyleManager property, not to this form alone.
            StyleManager.MetroColorGeneratorParameters = parameters;
        }

        [SecuritySafeCritical]
        internal static int GetSecurityId<T>(T gridRowExt, short token1, int token2)
            where T : GridRowExt
        {
            return gridRowExt.SecurityID;
        }

        [SecuritySafeCritical]
        internal static ElementStyle GetFooterStyle<T>(T wizard, int token1, int token2)
            where T : Wizard
        {
            return wizard.FooterStyle as ElementStyle;
        }

        [SecuritySafeCritical]
        internal static ElementStyle GetBackgroundStyle<T>(T control, int token1, char token2)
            where T : BaseItemControl
        {
            // This is a direct cast, so an incompatible style throws instead of giving null as the
            // other helpers do.
            return (ElementStyle)control.BackgroundStyle;
        }

        [SecuritySafeCritical]
        internal static double GetBrokerValue<T>(T brokerCosts, char token1, char token2)
            where T : BrokerCosts
        {
            return brokerCosts.Value;
        }

        [SecuritySafeCritical]
        internal static ExpressionColors GetExpressionColors<T>(T superGridControl, char token1, short token2)
            where T : SuperGridControl
        {
            return superGridControl.FilterExprColors as ExpressionColors;
        }
    }
}
