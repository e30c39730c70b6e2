using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;

// Obfuscator proxies that the symbol grid (OrderEntry.SymbolGridControl) calls, written from its
// calls and the same statements in the grid's other copies (SymbolGrid.SymbolGridPanel.11,
// App.Trading.SymbolGridPanel); the trailing key arguments are ignored.

namespace IB
{
    static partial class SerializationSupport
    {
        internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, int key1, char key2) => parameters.CanvasColor;

        internal static int Luminance(Color color, int key1, char key2) => calneVo.Extensions.Luminance(color);

        /// <summary>Double Enter in the grid chooses every row (App.Trading copy: SelectAllRows).</summary>
        internal static void ProcessGridPanel(GridPanel panel, int key1, char key2) => panel.SelectAll();
    }

    static partial class frmLoginNotice
    {
        internal static Color GetWindow(int key1, char key2) => SystemColors.Window;

        internal static bool Focus<T0>(T0 control, char key1, int key2) where T0 : Control => control.Focus();

        internal static bool IsMissingValue(double value, int key1, int key2) => double.IsNaN(value);

        internal static void FormatCellValue(GridGetCellFormattedValueEventArgs e, char key1, char key2) => UnderlyingGrid.GetCellFormattedValue(e);
    }

    partial class ctlBookSettings
    {
        internal static void SetFont<T0, T1>(T1 grid, T0 font, int key1, char key2) where T0 : class where T1 : Control => grid.Font = font as Font;

        internal static void SetVisible<T0>(T0 element, bool visible, char key1, char key2) where T0 : GridElement => element.Visible = visible;
    }
}

namespace IB.Properties
{
    partial class Resources
    {
        internal static Color GetWindow(char key1, int key2) => SystemColors.Window;

        /// <summary>The grid's columns: the securities columns of the symbol manager.</summary>
        internal static void CreateColumns<T0, T1>(T1 panel, T0 font, int key1, int key2) where T0 : class where T1 : GridPanel =>
            UnderlyingGrid.CreateColumns(panel, font as Font);

        internal static GridElement GetGroupByRow<T0>(T0 panel, int key1, int key2) where T0 : GridPanel => panel.GroupByRow;
    }
}

namespace IB.Resources
{
    // ႠႷ reads one of the obfuscator's encrypted resources, which are not in the source.
    partial class ResourceBatch
    {
        internal static void Ⴍ<T0>(T0 panel, ExpandButtonType type, int key1, char key2) where T0 : GridPanel => panel.ExpandButtonType = type;

        internal static string ႠႷ() => string.Empty;

        internal static GridColumn GetColumnByID<T0, T1, T2>(T0 grid, T2 id, T1 panel, int key1, char key2) where T0 : beeUI.beeSuperGrid where T1 : GridPanel =>
            grid.GetColumnByID(id, panel);
    }
}

namespace OrderEntry
{
    partial class DataFeedSettingsPanel
    {
        internal static MetroColorGeneratorParameters GetMetroColorParameters(int key1, int key2) => StyleManager.MetroColorGeneratorParameters;
    }

    partial class DisclaimerForm
    {
        internal static Color PickHighlightColor(char key1, int key2) => SystemColors.Highlight;
    }

    static partial class GenericHelpers
    {
        internal static void SetExpanded<T0>(T0 container, bool expanded, char key1, int key2) where T0 : GridContainer => container.Expanded = expanded;

        internal static void SetRowHeight<T0>(T0 filter, int rowHeight, int key1, int key2) where T0 : GridFilter => filter.RowHeight = rowHeight;
    }

    partial class ExpirySelectionForm
    {
        internal static void SetShowInsertRow<T0>(T0 panel, bool show, char key1, char key2) where T0 : GridPanel => panel.ShowInsertRow = show;

        internal static string GetAssemblyLocation(Assembly assembly, int key1, char key2) => assembly.Location;

        internal static bool FileExists(string path, int key1, int key2) => File.Exists(path);
    }

    partial class AccountDetailsView
    {
        /// <summary>Key type of the string decoder (the grid's designer).</summary>
        internal sealed class AccountPopulateState { }

        internal static void SetGroupRowHeaderVisibility(GridPanel panel, RowHeaderVisibility visibility, int key1, int key2) => panel.RowHeaderVisibility = visibility;
    }

    partial class ItemGridControl
    {
        internal static void ApplyFilterMatchCase(GridPanel panel, bool ignoreCase, int key1, char key2) => panel.FilterIgnoreMatchCase = ignoreCase;

        internal static void SetFilterCancel(GridFilterPopupOpeningEventArgs e, bool cancel, int key1, int key2) => e.Cancel = cancel;

        internal static string CombinePaths(string path1, string path2, char key1, int key2) => Path.Combine(path1, path2);

        internal static Assembly GetStartupAssembly(int key1, int key2) => Assembly.GetEntryAssembly();
    }

    partial class SymbolSelectionPanel
    {
        /// <summary>A cell value as a number; NaN when it is not one (the grid's filter lets those rows pass).</summary>
        internal static double ToDoubleValue<T0>(T0 value, int key1, int key2)
        {
            try { return Convert.ToDouble(value, CultureInfo.InvariantCulture); }
            catch (Exception) { return double.NaN; }
        }

        internal static void SetFilterCancel(GridFilterHelpOpeningEventArgs e, bool cancel, int key1, int key2) => e.Cancel = cancel;
    }

    static partial class SymbolSelectionFile
    {
        internal static CultureInfo ResolveInvariantCulture(int key1, char key2) => CultureInfo.InvariantCulture;
    }

    partial class MarketOrderForm
    {
        internal static void ApplyGridCellStyle(GridGetCellStyleEventArgs e, int key1, char key2) => UnderlyingGrid.GetCellStyle(e);
    }

    partial class SymbolDetailsPanel
    {
        internal static object GetFilterValue(GridColumn column, int key1, int key2) => column.FilterValue;
    }
}
