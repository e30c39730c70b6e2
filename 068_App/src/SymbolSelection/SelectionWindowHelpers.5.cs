using System;
using System.Data.Common;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using beeUI;

namespace App.SymbolSelection
{
    using SymbolSelection = DataFeed.SymbolSelection;

    // The members of the lookup window that its other pieces call and no piece holds, and the obfuscation proxies
    // named on it. LookupString reads the obfuscator's string table, which is not in the source: it returns no text.
    internal sealed partial class SelectionWindowHelpers
    {
        /// <summary>Column ids of the lookup grid: the last six stand under two names each.</summary>
        internal enum ColumnId
        {
            Symbol,
            Description,
            Column2,
            Column3,
            Column4,
            Column5,
            Column6,
            Column7,
            Descriptor = Column2,
            Description2 = Column3,
            Last = Column4,
            Volume = Column5,
            Exchange = Column6,
            SecurityType = Column7
        }

        /// <summary>The symbol shown selected when the window opens.</summary>
        public SymbolSelection PreviousSymbol
        {
            get { return currentSelection; }
            set { Initialize(value); }
        }

        internal static string LookupString(Type owner, int index, int key)
        {
            return string.Empty;
        }

        internal static void SetBarPrices<T0>(T0 bar, double value, int key1, char key2) where T0 : BarInterface
        {
            // (key1 ^ key2) - 69: 0 writes High, 1 writes Close.
            if ((key1 ^ key2) - 69 == 0)
            {
                bar.High = value;
            }
            else
            {
                bar.Close = value;
            }
        }

        internal static void QueueAction<T0>(T0 action, int key1, int key2) where T0 : class
        {
            ThreadPool.QueueUserWorkItem(state => ((Action)(object)action)());
        }

        internal static bool FileExists<T0>(T0 path, int key1, char key2) where T0 : class
        {
            return File.Exists((string)(object)path);
        }

        internal static void LogError<T0, T1>(T1 logger, T0 exception, int key1, int key2) where T0 : Exception where T1 : Logger
        {
            logger.Error(exception);
        }

        internal static void InvokeOpenPositionCallback<T0, T1, T2>(T0 callback, T2 feed, Guid requestId, T1 position, int key1, int key2) where T0 : class where T1 : OpenPosition where T2 : IDataFeed
        {
            ((OnGetOpenPositionBySymbolAsyncCompletedDelegate)(object)callback)(feed, requestId, position);
        }

        internal static void ShowControl<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            // Opens the designer's layout block (closed by ResumeLayout at its end).
            control.SuspendLayout();
        }

        internal static bool HasUserPermission(UserPermissions permission, int key1, int key2)
        {
            return UserInfo.HasPermission(permission);
        }

        internal static bool GetThreadSafeValue<T0>(T0 flag, int key1, int key2) where T0 : ThreadSafeBool
        {
            return flag.Value;
        }

        private static bool ReadRow<T0>(T0 reader, int key1, int key2) where T0 : DbDataReader
        {
            return reader.Read();
        }

        private static bool ChangeTimer<T0>(T0 timer, int dueTime, int period, int key1, char key2) where T0 : class
        {
            return ((System.Threading.Timer)(object)timer).Change(dueTime, period);
        }

        private static string GetControlText<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Text;
        }

        private static void SetVirtualRowCount<T0>(T0 panel, int count, int key1, int key2) where T0 : GridPanel
        {
            panel.VirtualRowCount = count;
        }

        private static bool CompareSymbolSelections<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : SymbolSelection where T1 : SymbolSelection
        {
            return first == second;
        }

        private void SetControlsEnabled(bool enabled)
        {
            foreach (Control control in mainPanel.Controls)
            {
                control.Enabled = enabled;
            }
        }

        /// <summary>Shows the previous symbol once loading is done: it becomes the search text.</summary>
        private void ResetSelection()
        {
            if (currentSelection == null)
            {
                return;
            }
            context.SearchBox.Text = currentSelection.Symbol;
            RefreshSortedSymbols();
        }

        private void ApplySelection()
        {
            Close();
        }

        private void HandleGridEvent(object sender, GridEventArgs e)
        {
            RefreshGridSafely(sender, e);
        }

        private void HandleGridScroll(object sender, GridScrollEventArgs e)
        {
            if (context.SecondaryTimer != null)
            {
                ChangeTimer<System.Threading.Timer>(context.SecondaryTimer, 250, 250, 0, '\0');
            }
        }

        private void HandleCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            HandleOkClick(this, EventArgs.Empty);
        }

        /// <summary>Callback of the secondary timer: stops it once rows and scrolling have been quiet for 250 ms.</summary>
        private void DisposeTimer(object state)
        {
            if (context.SecondaryTimer != null)
            {
                context.SecondaryTimer.Change(-1, -1);
            }
        }

        /// <summary>Fills one virtual row from the cached page of its symbol (the symbol alone when none is cached).</summary>
        private void HandleVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            if (e == null || e.GridRow == null)
            {
                return;
            }
            string symbol;
            lock (syncLock)
            {
                if (sortedNames == null || e.Index < 0 || e.Index >= sortedNames.Count)
                {
                    return;
                }
                symbol = sortedNames[e.Index];
            }
            CachedPage page;
            if (string.IsNullOrEmpty(symbol) || !loadedPages.TryGetValue(symbol, out page))
            {
                page = new CachedPage { FirstText = symbol };
            }
            string[] texts = { page.FirstText, page.SecondText, page.ThirdText, page.FourthText, page.FifthText, page.SixthText, page.SeventhText, page.EighthText };
            foreach (GridColumn column in e.GridPanel.Columns)
            {
                GenericColumnTag tag = column.Tag as GenericColumnTag;
                GridCell cell = e.GridRow.Cells[column];
                if (tag == null || cell == null)
                {
                    continue;
                }
                cell.Value = texts[(int)tag.columnID];
            }
            if (context.SecondaryTimer != null)
            {
                ChangeTimer<System.Threading.Timer>(context.SecondaryTimer, 250, 250, 0, '\0');
            }
        }
    }
}
