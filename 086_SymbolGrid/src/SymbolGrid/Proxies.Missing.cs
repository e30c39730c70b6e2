using System;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using beeUI;

namespace SymbolGrid
{
    // Proxy classes the symbol grid's files name and no file holds, written from their calls (the
    // trailing arguments are obfuscation and are ignored). The string table DecodeString reads is not in
    // the source: it returns no text.
    internal static class StringTable
    {
        internal static string DecodeString(object table, Type key, int index, int salt) => string.Empty;

        internal static bool GetCheckedValue<T>(T checkBox, int key1, int key2) where T : CheckBoxX => checkBox.Checked;

        internal static void TrySetActiveCell<T>(T panel, GridCell cell, int key1, int key2) where T : GridPanel
        {
            if (cell != null)
                panel.SetActiveCell(cell);
        }
    }

    internal static class LineSplitter
    {
        internal static void LoadDefaults(MySqlConnection connection, bool canHaveOptions, string optionsTable, int key1, char key2)
            => SymbolManagerConnector.UnderlyingGrid.ReadDefaultValues(connection, canHaveOptions, optionsTable);

        internal static void SetIsSelected<T>(T row, bool selected, int key1, char key2) where T : GridContainer => row.IsSelected = selected;

        // Switches on its keys: the calls pin 26 (before a combo is refilled) and 27 (after it).
        internal static void RefreshComboBox<T>(T combo, int key1, int key2) where T : ComboBox
        {
            switch (key1 ^ key2)
            {
                case 26:
                    combo.BeginUpdate();
                    break;
                case 27:
                    combo.EndUpdate();
                    break;
            }
        }
    }

    internal static class Messages
    {
        internal static object ForceMySQLConnection(SymbolManagerConnector.Connection.ForcedDBPermissions permissions, string authorization, long authorizationCheck, int key1, int key2)
            => SymbolManagerConnector.Connection.GetConnection(permissions, authorization, authorizationCheck);
    }

    internal static partial class CellWriter
    {
        // The format provider of a quote's bid and ask text (Obbeno.MyClasses), whose last price the same line formats in
        // the invariant culture.
        internal static IFormatProvider GetInvariantCulture(char key1, char key2) => System.Globalization.CultureInfo.InvariantCulture;

        internal static int SelectRowByValue<TGrid, TRows, TValue>(TGrid grid, TRows rows, TValue value, Enum column, bool caseSensitive, char key1, int key2)
            where TGrid : beeSuperGrid where TRows : GridItemsCollection
            => grid.SearchForGroup(rows, value, column, caseSensitive);
    }

    // Read as the other version of SymbolSelectionForm reads the row (src/SymbolGrid/SymbolSelectionForm.cs:
    // FindRow and ApplyRowVisibility).
    internal static class ArrayOps
    {
        internal static int GetSecurityID<T>(T row, int key1, int key2) where T : SymbolManagerConnector.GridRowExt => row.SecurityID;
    }

    internal static class ComboBoxExtensions
    {
        // The other version reads the row's IsOption, which no file declares or sets: false, its default.
        internal static bool ႥႣ<T>(T row, char key1, int key2) where T : SymbolManagerConnector.GridRowExt => false;
    }

    // The line reader's proxies (ControlHelpers.ReadLines), read as the other version's reader does
    // (OrderFeed.LineSplitter: ASCII, as the session connects with, IndexOf and concatenation).
    internal static class Encoding2
    {
        internal static Encoding GetASCII(char key1, char key2) => Encoding.ASCII;
    }

    internal static partial class CollectionChecks
    {
        internal static string Concat<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
            => string.Concat(first as string, second as string);
    }

    internal static partial class StringSearch
    {
        internal static int IndexOf<T>(T text, char value, char key1, int key2) where T : class => ((string)(object)text).IndexOf(value);
    }
}
