using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using zalneBex;

// Proxy classes and members the symbol grid panel (SymbolGridPanel), its editor (SymbolEditor) and its
// store (SymbolStore) name and no file holds, written from their calls and from the same statements in
// the built versions of those classes (SymbolCache, OrderEntryPanel, QuoteSnapshot, OrderRecord); the
// trailing arguments are obfuscation and are ignored. The string tables their decoders read are not in
// the source: the decoders return no text. The nested types named only as typeof() keys of those
// decoders are written empty.

namespace SymbolGrid
{
    internal static class SelectionHolder
    {
        internal static string DecodeString(int key, int index, object table) => string.Empty;

        internal static void PumpMessages(int key1, int key2) => Application.DoEvents();

        internal static IEnumerable GetSelectedRows(GridPanel panel, int key1, char key2) => panel.GetSelectedRows();

        // Switches on its keys as LineSplitter.RefreshComboBox does: the designer's two calls put the grid
        // over the five columns (23) and the two rows (24) above the buttons.
        internal static void ApplyCellSpan(TableLayoutPanel layout, Control control, int span, char key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 23:
                    layout.SetColumnSpan(control, span);
                    break;
                case 24:
                    layout.SetRowSpan(control, span);
                    break;
            }
        }

        internal static void SetFilterCancelled<T>(T args, bool cancel, int key1, int key2) where T : GridFilterHelpOpeningEventArgs => args.Cancel = cancel;

        internal static object SplitText(string text, char[] separators, StringSplitOptions options, int key1, char key2) => text.Split(separators, options);
    }

    internal static partial class DelegateHelper
    {
        internal static string GetString(int key1, int key2, int index, int salt) => string.Empty;

        internal static Color GetCanvasColor(int key1, char key2) => SystemColors.Control;

        internal static Assembly GetExecutingAssembly(int key1, char key2) => Assembly.GetExecutingAssembly();
    }

    internal static class EventRaiser
    {
        internal static bool IsFilterEnabled(GridColumn column, int key1, int key2) => column.IsFilteringEnabled;

        internal static void ApplyColor(Control control, Color color, int key1, int key2) => control.BackColor = color;

        // Unpinned proxy (the designer's background colours): transparent, so the panel's own colour shows.
        internal static Color GetColor(int key1, int key2) => Color.Transparent;

        internal static float Absolute(float value, char key1, int key2) => Math.Abs(value);

        internal static T NormalizeText<T>(T text, int key1, int key2) where T : class => (T)(object)((string)(object)text).Trim();

        internal static void GetCellStyle<T>(T args, int key1, int key2) where T : GridGetCellStyleEventArgs => UnderlyingGrid.GetCellStyle(args);
    }

    internal static class EventArgsHelper
    {
        internal static string GetString(int index, Type key, int salt) => string.Empty;

        internal static string ResolveString(int index, Type key, int salt) => string.Empty;

        internal static string Ⴐ(int index, Type key, int salt) => string.Empty;

        internal static bool IsNaN(double value, int key1, char key2) => double.IsNaN(value);

        internal static bool DatesMatch(DateTime first, DateTime second, char key1, int key2) => first == second;

        internal static void ApplyGridText(Control grid, string text, char key1, int key2) => grid.Text = text;

        internal static T GetDirectoryName<T>(T path, char key1, int key2) where T : class => (T)(object)Path.GetDirectoryName((string)(object)path);
    }

    internal sealed partial class ValueTriple
    {
        internal static string GetCellText(beeUI.beeSuperGrid grid, GridRow row, object column, char key1, int key2) => grid.GetStringCell(row, column);

        internal static object GetFilterValue(GridColumn column, int key1, int key2) => column.FilterValue;

        internal static bool AreDifferent(decimal first, decimal second, int key1, char key2) => first != second;

        internal static bool CompareStrings<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
            => string.Equals(first as string, second as string);

        // As the built version of the store reads it (SymbolCache.GetCustomFuturesData: OrderRecord.GetUserDbFilter); the
        // queue's request (AsyncLogger, 87) ends its line as CallQueue's twin does (MarginSummary.GetNewLine).
        internal static object GetUserDataPath(int key1, int key2) => (key1 ^ key2) == 87 ? Environment.NewLine : Connection.GetUserDBFilter();

        internal static bool GetBoolValue(calneVo.ThreadSafeBool flag, int key1, int key2) => flag.Value;
    }

    internal sealed partial class SymbolGridPanel
    {
        internal static string FormatMessage<T0, T1>(T0 format, T1 arg, char key1, char key2) where T0 : class
            => string.Format((string)(object)format, arg);

        private static DateTime GetDate(ref DateTime value, int key1, char key2) => value.Date;

        private static void ShowMessage(FrmSymbolsCreation form, string message, int key1, int key2) => form.SetMessage(message);

        private static void ReportProgress(FrmSymbolsCreation form, int total, int completed, int key1, int key2) => form.NotifyProgress(total, completed);
    }

    internal sealed partial class SymbolEditor
    {
        internal static void FormatGridCell<T>(T args, char key1, int key2) where T : GridGetCellFormattedValueEventArgs => UnderlyingGrid.GetCellFormattedValue(args);

        // As the built store reads the securities (SymbolCache.RefreshSymbolCache: QuoteSnapshot.PreloadSymbolSecurities).
        internal static void PreloadSecurities(MySqlConnection connection, string first, string second, string third, char key1, int key2)
            => UnderlyingGrid.PreloadSecurities(connection, first, second, third);
    }

    internal sealed partial class LiquiditySummary
    {
        internal static Logger SelectLogger(int key1, int key2) => Logger.DFObbeno;

        internal static string CombinePath<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
            => Path.Combine(first as string, second as string);

        internal static double ReadDoubleValue(MySqlDataReader reader, int ordinal, int key1, int key2) => reader.GetDouble(ordinal);
    }

    internal static partial class CellWriter
    {
        internal static void SetCancel<T>(T args, bool cancel, char key1, int key2) where T : GridFilterPopupLoadEventArgs => args.Cancel = cancel;

        // As the built store reads the defaults (SymbolCache.RefreshSymbolCache: LineSplitter.LoadDefaults).
        internal static void ApplySetting<T0, T1>(T0 connection, bool canHaveOptions, T1 optionsTable, char key1, int key2) where T1 : class
            => UnderlyingGrid.ReadDefaultValues((MySqlConnection)(object)connection, canHaveOptions, optionsTable as string);
    }

    internal static partial class CollectionChecks
    {
        internal static string DecodeText(int key1, int key2, int index, int salt) => string.Empty;
    }

    internal static partial class StringSearch
    {
        internal static object NormalizeText(string text, int key1, int key2) => text.Trim();
    }

    internal sealed partial class SymbolSelectionForm
    {
        internal sealed class DelegateCache { }
        internal sealed class ShowOnlyPredefinedSetter { }
        internal sealed class MultiSelectSetter { }
    }

    internal static partial class SymbolStore
    {
        internal sealed class AmountHolder { }
    }

    internal sealed partial class FeedBridge
    {
        internal sealed partial class SelectionHolder { }
    }

    internal sealed class ValueFormat { }
}

internal static partial class Bootstrap
{
    internal sealed class Loader { }

    // The resource hook the store's type initializer runs (QuoteSnapshot's runs Obbeno.Properties.Resources.Ⴀ).
    internal static void Initialize() => Obbeno.Properties.Resources.Ⴀ();

    internal static string Ⴐ(int index, Type key, int salt) => string.Empty;

    internal static string GetText(int index, Type key, int salt) => string.Empty;
}

internal sealed class ReflectedTypeHolder { }

namespace Obbeno
{
    public partial class Obbeno
    {
        internal sealed class ObbenoResource { }
        internal sealed class ReadingFormat { }
    }
}

namespace Obbeno.Properties
{
    internal static partial class Resources
    {
        internal static void SetSymbolName(SymbolSelection selection, string name, int key1, int key2) => selection.Name = name;

        internal static void SetSelectionName(SymbolSelection selection, string name, int key1, int key2) => selection.Name = name;

        internal static void SetRowSelected(GridRow row, bool selected, char key1, int key2) => row.IsSelected = selected;

        internal static void SetExpandButtonType(SuperGridControl grid, ExpandButtonType type, char key1, char key2) => grid.PrimaryGrid.ExpandButtonType = type;

        internal static double Absolute(double value, int key1, char key2) => Math.Abs(value);

        internal static Type GetObjectType<T>(T value, int key1, int key2) => value.GetType();

        // As the built store does on a forced refresh (SymbolCache.RefreshSymbolCache: OrderRecord.ReadSharedConnectionData).
        internal static void PrepareConnection(MySqlConnection connection, int key1, int key2)
            => SymbolGrid.OrderRecord.ReadSharedConnectionData(connection, '\0', 0);
    }
}

namespace Obbeno.Resources
{
    internal static partial class Obbeno
    {
        internal static string GetString(int index, int key1, char key2, int salt) => string.Empty;

        internal static string GetText(int index, int key1, char key2, int salt) => string.Empty;

        internal static string DecodeText(int index, int key1, char key2, int salt) => string.Empty;

        internal static string GetNoRowsText() => string.Empty;

        internal static string TitleFormat() => string.Empty;

        // The store's three list entries (SymbolStore.Hosts, the selection dialog's market list) are
        // read from the hidden table too: three entries with no text.
        internal static string GetPrimaryHost() => string.Empty;

        internal static string GetSecondaryHost() => string.Empty;

        internal static string GetTertiaryHost() => string.Empty;

        internal static string GetMissingSymbolMessage() => string.Empty;

        internal static string GetMissingSymbolTitle() => string.Empty;

        internal static double ToDouble<T>(T value, int key1, int key2) => Convert.ToDouble(value);

        internal static IFormatProvider GetNumberFormat(char key1, int key2) => NumberFormatInfo.InvariantInfo;

        // As QuoteSnapshot.ToString reads the same provider (CellWriter.GetInvariantCulture).
        internal static IFormatProvider ႭႣ(char key1, int key2) => SymbolGrid.CellWriter.GetInvariantCulture(key1, (char)key2);

        internal static bool Exists<T>(T path, char key1, char key2) where T : class => File.Exists(path as string);

        internal static void Pause(int milliseconds, int key1, char key2) => Thread.Sleep(milliseconds);
    }

    internal static partial class Errors
    {
        internal static void SetVisible(Control control, bool visible, int key1, int key2) => control.Visible = visible;
    }
}
