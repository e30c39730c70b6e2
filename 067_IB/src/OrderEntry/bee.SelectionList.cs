/*
 * Loads a symbol selection into the panel on the UI thread, and offers small generic static
 * helpers that each read or set one member of a grid, panel, style, stream, chart-data or database
 * object. Callers can reach those members through the helpers without naming the concrete type.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;

using renlaVel;
using calneVo;
using IBApi;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Data.SQLite;

using System.Security.Policy;
using DevComponents.DotNetBar.Metro.Symbols;
using System.Data.Common;
using SymbolManagerConnector2;
using beeUI;
using beeSettings;
using UpdateStatus = renlaVel.UpdateStatus;
using DataFeed;

namespace OrderEntry
{
    internal sealed partial class SymbolSelectionPanel : UserControl
    {
        /// <summary>
        /// Passing null does nothing, so callers need not check for null before calling.
        /// </summary>
        private void _showSelection(SymbolSelection selection)
        {
            if (selection == null)
            {
                return;
            }

            // Invoke runs LoadSelection on the thread that owns this control's handle and blocks
            // the caller until it finishes, so controls are never touched from a background
            // thread.
            Invoke((MethodInvoker)delegate { LoadSelection(selection); });
        }

        internal static double GetTickPrice<T0>(T0 tick, char key1, short key2) where T0 : HistoricalTickLast
        {
            return tick.Price;
        }

        internal static void PruneExpiredOptions<T0>(T0 chain, short key1, short key2) where T0 : OptionChain
        {
            chain.RemoveExpiredOptions();
        }

        internal static void ClearParameters<T0>(T0 parameters, int key1, int key2) where T0 : DbParameterCollection
        {
            parameters.Clear();
        }

        internal static long GetTickCount<T0>(T0 bar, char key1, char key2) where T0 : BarInterface
        {
            return bar.TickCount;
        }

        internal static bool CanSeekStream<T0>(T0 stream, short key1, short key2) where T0 : Stream
        {
            return stream.CanSeek;
        }

        internal static void SetCanvasColor<T0>(T0 panel, Color color, char key1, int key2) where T0 : PanelControl
        {
            panel.CanvasColor = color;
        }

        internal static void SelectTab<T0, T1>(T0 tabControl, T1 tab, int key1, int key2) where T0 : SuperTabControl where T1 : SuperTabItem
        {
            tabControl.SelectedTab = tab;
        }

        internal static DevComponents.DotNetBar.ElementStyle GetElementStyle<T0>(T0 panel, char key1, char key2) where T0 : PanelControl
        {
            return panel.Style;
        }

        internal static void SetBackColor2Part<T0>(T0 style, eColorSchemePart part, short key1, char key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BackColor2SchemePart = part;
        }

        /// <summary>
        /// Background and border get the same scheme part, so a single call recolours both
        /// together.
        /// </summary>
        internal static void SetColorSchemePart<T0>(T0 style, eColorSchemePart part, char key1, char key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BackColorSchemePart = part;
            style.BorderColorSchemePart = part;
        }

        /// <summary>
        /// The argument passes through object to a string cast, so any T0 other than string throws
        /// InvalidCastException. On failure double.TryParse sets result to 0 and returns false. It
        /// parses with the current culture, so "1,5" can parse differently by locale.
        /// </summary>
        internal static bool TryParseDouble<T0>(T0 text, ref double result, int key1, char key2) where T0 : class
        {
            return double.TryParse((string)(object)text, out result);
        }

        internal static int GetFirstIndex<T0>(T0 elements, char key1, int key2) where T0 : SelectedElements
        {
            return elements.FirstIndex;
        }

        /// <summary>
        /// The same object-to-string cast applies here, so a non-string key throws before the grid
        /// is changed.
        /// </summary>
        internal static void SetLicenseKey<T0, T1>(T1 grid, T0 licenseKey, short key1, short key2) where T0 : class where T1 : SuperGridControl
        {
            grid.LicenseKey = (string)(object)licenseKey;
        }

        internal static GridColumnHeader GetColumnHeader<T0>(T0 panel, short key1, short key2) where T0 : GridPanel
        {
            return panel.ColumnHeader;
        }

        /// <summary>
        /// Height is a float, matching the grid's row style property.
        /// </summary>
        internal static void SetRowHeight<T0>(T0 rowStyle, float height, short key1, int key2) where T0 : RowStyle
        {
            rowStyle.Height = height;
        }

        internal static int CountDecimalDigits(double value, short key1, int key2)
        {
            return calneVo.Extensions.GetDecimalDigits(value);
        }

        /// <summary>
        /// The handler is added with +=, so two calls with the same handler make it run twice on
        /// each KeyUp.
        /// </summary>
        internal static void AddKeyUpHandler<T1>(T1 control, KeyEventHandler handler, short key1, int key2) where T1 : Control
        {
            control.KeyUp += handler;
        }

        /// <summary>
        /// As with KeyUp, each call adds another subscription, and nothing here removes one.
        /// </summary>
        internal static void AddExpandedChangedHandler<T1>(T1 panel, ExpandChangeEventHandler handler, short key1, int key2) where T1 : ExpandablePanel
        {
            panel.ExpandedChanged += handler;
        }
    }
}
