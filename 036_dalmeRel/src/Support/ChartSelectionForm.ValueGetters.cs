/*
 * Thin static wrappers that each read or set one member of a chart-selection UI object and hand
 * back the result unchanged, such as a button's checked state, a grid column's header, a price
 * control's symbol or price, or a watchlist item's money-management and micro-chart data. None of
 * them keeps state or needs calls in a set order. Two nested classes are plain field holders with
 * no behavior: one for a dialog's controls, one for the objects used while painting a grid cell.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using lorreRia;
using beeUI;

namespace Support
{
    internal sealed partial class ChartSelectionForm : MetroForm
    {
        [System.Security.SecuritySafeCritical]
        internal static bool IsButtonChecked<T0>(T0 button, short unused1, short unused2) where T0 : ButtonX
        {
            return button.Checked;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetColumnHeaderText<T0>(T0 column, char unused1, short unused2) where T0 : GridColumn
        {
            return column.HeaderText;
        }

        /// <summary>
        /// Uses Color's == operator, which compares the ARGB value together with known-color and
        /// name state, so a named color and an unnamed color with the same ARGB count as different
        /// here.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool ColorsDiffer(Color first, Color second, char unused1, int unused2)
        {
            return first != second;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsCheckBoxChecked<T0>(T0 checkBox, short unused1, int unused2) where T0 : CheckBoxX
        {
            return checkBox.Checked;
        }

        [System.Security.SecuritySafeCritical]
        internal static SymbolSelection GetSymbolSelection<T0>(T0 priceControl, char unused1, short unused2) where T0 : TextBoxPriceControl
        {
            return priceControl.Symbol;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetCurrentPrice<T0>(T0 priceControl, short unused1, char unused2) where T0 : TextBoxPriceControl
        {
            return priceControl.CurrentValue;
        }

        /// <summary>
        /// The Rectangle struct arrives by ref, so it is read in place rather than copied; Left is
        /// the same value as X.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int GetRectangleLeft(ref Rectangle rectangle, char unused1, int unused2)
        {
            return rectangle.Left;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetExpandOnTitleClick<T0>(T0 panel, bool value, int unused1, int unused2) where T0 : ExpandablePanel
        {
            panel.ExpandOnTitleClick = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static WatchlistMoneyManagement GetMoneyManagement<T0>(T0 item, short unused1, int unused2) where T0 : WatchlistItem
        {
            return item.MoneyManagement;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetMicroChartData<T0>(T0 item, char unused1, char unused2) where T0 : WatchlistItem
        {
            return item.MicroChartDataString;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetRangeBarsNumReds<T0>(T0 rangeBars, int unused1, int unused2) where T0 : WatchlistRangeBars
        {
            return rangeBars.RangeBarsNumReds;
        }

        /// <summary>
        /// The as cast returns null rather than throwing when the entry at index is not a GridRow,
        /// so callers must check for null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static GridRow GetVirtualRow<T0>(T0 rows, int index, char unused1, int unused2) where T0 : GridVirtualRows
        {
            return rows[index] as GridRow;
        }

        /// <summary>
        /// Activator.CreateInstance picks the public constructor whose parameters match args; it
        /// throws MissingMethodException when none matches, and a null args array selects the
        /// parameterless constructor.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static object CreateTypeInstance<T0>(T0 type, object[] args, char unused1, int unused2) where T0 : Type
        {
            return Activator.CreateInstance(type, args);
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetPriceHtml<T0>(T0 item, double price, short unused1, char unused2) where T0 : WatchlistItem
        {
            return item.GetPriceHTMLString(price);
        }

        /// <summary>
        /// The as cast yields null when SelectedRows does not implement IEnumerable, so a caller
        /// looping over the result must check for null first.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static IEnumerable GetSelectedRows<T0>(T0 panel, char unused1, short unused2) where T0 : GridPanel
        {
            return panel.SelectedRows as IEnumerable;
        }

        /// <summary>
        /// T0 is only constrained to a reference type, so a non-string argument fails the string
        /// cast with InvalidCastException; a null path returns null. Only the last extension is
        /// removed, for example "charts/daily.v2.xml" gives "daily.v2".
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string GetFileBaseName<T0>(T0 path, char unused1, short unused2) where T0 : class
        {
            return Path.GetFileNameWithoutExtension((string)(object)path);
        }

        /// <summary>
        /// Keeps a dialog's layout panel, labels, button, content panel, numeric input and click
        /// handler together, so they can be passed around as one reference.
        /// </summary>
        internal sealed class DialogControls
        {
            internal System.EventHandler<System.EventArgs> ClickHandler;
            internal beeUI.beeTableLayoutPanel TableLayout;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label DescriptionLabel;
            internal DevComponents.DotNetBar.ButtonX ActionButton;
            internal DevComponents.DotNetBar.PanelEx ContentPanel;
            internal beeUI.beeDoubleInput ValueInput;
        }

        /// <summary>
        /// Holds the cell being painted with its optional number, flag, text format and three
        /// brushes, so a paint routine receives them as one object.
        /// </summary>
        internal sealed class GridPaintState
        {
            internal DevComponents.DotNetBar.SuperGrid.GridCell Cell;
            internal double? OptionalValue;
            internal bool Flagged;
            internal System.Drawing.StringFormat Format;
            internal System.Drawing.SolidBrush TextBrush;
            internal System.Drawing.SolidBrush FillBrush;
            internal System.Drawing.SolidBrush LineBrush;
        }
    }
}
