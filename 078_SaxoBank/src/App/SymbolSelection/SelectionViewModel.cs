/*
 * Holds the state of a symbol selection dialog and adds a set of static one-line helpers. The
 * selected index, page index, title, limit, offset and multi-select flag are stored in a
 * FrmSymbolSelection.SelectionData instance. The label and page size are kept in fields of the
 * view model itself. Each static helper passes its arguments to a single WinForms, DevComponents,
 * SQLite, threading or DataFeed member and returns that member's result. CacheData groups a list
 * of view models with a limit, offset and title.
 */
using SaxoBank.Resources.Forms;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace App.SymbolSelection
{
    internal sealed class SelectionViewModel
    {
        /// <summary>
        /// The label lives here rather than in data, so it is not part of the SelectionData object.
        /// </summary>
        private string label;
        private int? pageSize;
        /// <summary>
        /// Created by the field initializer, which runs before the constructor body, so the
        /// constructor's setters never write to a null object.
        /// </summary>
        private FrmSymbolSelection.SelectionData data = new FrmSymbolSelection.SelectionData();

        /// <summary>
        /// Starts on page 0 with index 0 selected and single selection. A null title, page size,
        /// offset and limit means none of them is set.
        /// </summary>
        public SelectionViewModel()
        {
            SetPageIndex(0);
            SetSelectedIndex(0);
            SetTitle(null);
            SetPageSize(null);
            SetOffset(null);
            SetLimit(null);
            SetLabel(null);
            SetIsMultiSelect(false);
        }

        public int GetSelectedIndex()
        {
            return data.SelectedIndex;
        }

        public void SetSelectedIndex(int value)
        {
            data.SelectedIndex = value;
        }

        public int GetPageIndex()
        {
            return data.PageIndex;
        }

        public void SetPageIndex(int value)
        {
            data.PageIndex = value;
        }

        public string GetTitle()
        {
            return data.Title;
        }

        public void SetTitle(string value)
        {
            data.Title = value;
        }

        public int? GetLimit()
        {
            return data.Limit;
        }

        public void SetLimit(int? value)
        {
            data.Limit = value;
        }

        public int? GetOffset()
        {
            return data.Offset;
        }

        public void SetOffset(int? value)
        {
            data.Offset = value;
        }

        public string GetLabel()
        {
            return label;
        }

        public void SetLabel(string value)
        {
            label = value;
        }

        public int? GetPageSize()
        {
            return pageSize;
        }

        public void SetPageSize(int? value)
        {
            pageSize = value;
        }

        public bool GetIsMultiSelect()
        {
            return data.IsMultiSelect;
        }

        public void SetIsMultiSelect(bool value)
        {
            data.IsMultiSelect = value;
        }

        /// <summary>
        /// Setting Cancel to true stops the grid from showing the tooltip for that cell.
        /// </summary>
        internal static void CancelCellToolTip<T0>(T0 args, bool cancel, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridGetCellToolTipEventArgs
        {
            args.Cancel = cancel;
        }

        /// <summary>
        /// Assigning SelectedIndex on a ListControl raises its selection-changed events. A value of
        /// -1 clears the selection.
        /// </summary>
        internal static void SetListSelectedIndex<T0>(T0 list, int index, int key1, int key2) where T0 : ListControl
        {
            list.SelectedIndex = index;
        }

        internal static Keys GetKeyCode<T0>(T0 args, char key1, char key2) where T0 : KeyEventArgs
        {
            return args.KeyCode;
        }

        internal static TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 panel, int key1, short key2) where T0 : TableLayoutPanel
        {
            return panel.ColumnStyles;
        }

        /// <summary>
        /// The cast throws InvalidCastException if the global instance is not a Form. A null
        /// instance passes through as null.
        /// </summary>
        internal static Form GetMainForm(char key1, int key2)
        {
            return (Form)beeUI.Globals.MainFormInstance;
        }

        /// <summary>
        /// This is true when the caller is not on the thread that created the control's handle. In
        /// that case, updates to the control should be marshalled with Invoke or BeginInvoke.
        /// </summary>
        internal static bool IsInvokeRequired<T0>(T0 control, short key1, char key2) where T0 : Control
        {
            return control.InvokeRequired;
        }

        /// <summary>
        /// All three arguments are cast to string through object, so any other reference type
        /// throws InvalidCastException. Note that oldValue is typed T2 and newValue is typed T1.
        /// </summary>
        internal static string ReplaceText<T0, T1, T2>(T0 text, T2 oldValue, T1 newValue, short key1, char key2) where T0 : class where T1 : class where T2 : class
        {
            return ((string)(object)text).Replace((string)(object)oldValue, (string)(object)newValue);
        }

        internal static DevComponents.AdvTree.NodeCollection GetNodes<T0>(T0 node, short key1, char key2) where T0 : DevComponents.AdvTree.Node
        {
            return node.Nodes;
        }

        /// <summary>
        /// A format of "N" gives 32 hex digits with no hyphens, and "D" gives the hyphenated form.
        /// </summary>
        internal static string FormatGuid<T0>(ref Guid guid, T0 format, short key1, char key2) where T0 : class
        {
            return guid.ToString((string)(object)format);
        }

        /// <summary>
        /// lockTaken must be false on entry. Monitor sets it to true once the lock is held, so a
        /// finally block can call Exit only when it is true.
        /// </summary>
        internal static void EnterMonitor<T0>(T0 lockObject, ref bool lockTaken, int key1, short key2)
        {
            Monitor.Enter(lockObject, ref lockTaken);
        }

        internal static void LogDebug<T0, T1, T2>(T0 logger, T2 format, T1 arg, char key1, char key2) where T0 : zalneBex.Logger where T2 : class
        {
            logger.DebugFormat((string)(object)format, arg);
        }

        /// <summary>
        /// Decimal Abs cannot overflow, so -2.5m simply becomes 2.5m.
        /// </summary>
        internal static decimal GetAbsoluteValue(decimal value, short key1, short key2)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Call this before a typed getter, because typed getters throw when the column holds
        /// DBNull.
        /// </summary>
        internal static bool IsValueNull<T0>(T0 reader, int ordinal, short key1, int key2) where T0 : DbDataReader
        {
            return reader.IsDBNull(ordinal);
        }

        /// <summary>
        /// Returns NaN if either argument is NaN.
        /// </summary>
        internal static double GetMinimum(double first, double second, char key1, short key2)
        {
            return Math.Min(first, second);
        }

        internal static void CommitTransaction<T0>(T0 transaction, short key1, char key2) where T0 : DbTransaction
        {
            transaction.Commit();
        }

        /// <summary>
        /// The caller owns the returned reader and should dispose it.
        /// </summary>
        internal static SQLiteDataReader OpenReader<T0>(T0 command, int key1, char key2) where T0 : SQLiteCommand
        {
            return command.ExecuteReader();
        }

        internal static double GetLowPrice<T0>(T0 bar, int key1, char key2) where T0 : DataFeed.BarInterface
        {
            return bar.Low;
        }

        internal static void SetRequestTime<T0>(T0 order, DateTime requestTime, short key1, char key2) where T0 : DataFeed.RealMarketOrder
        {
            order.RequestDateTime = requestTime;
        }

        /// <summary>
        /// The type parameters are in swapped order: T1 is the window and T0 is the selection it is
        /// initialised with.
        /// </summary>
        internal static void InitializeWindow<T0, T1>(T1 window, T0 selection, int key1, int key2) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelectionWindow
        {
            window.Initialize(selection);
        }

        internal static char[] GetInvalidPathChars(short key1, short key2)
        {
            return Path.GetInvalidPathChars();
        }

        /// <summary>
        /// Auto layout lets the runtime reorder the fields, so this struct cannot be marshalled to
        /// unmanaged code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct CacheData
        {
            /// <summary>
            /// In a default-valued CacheData, Items is null until a list is assigned.
            /// </summary>
            internal List<SelectionViewModel> Items;
            internal int? Limit;
            internal int? Offset;
            internal string Title;
        }
    }
}
