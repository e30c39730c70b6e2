/*
 * Small generic helpers each read or write one property of a grid, panel or style object. The
 * nested holder classes carry an owner window and captured values into a single method, so their
 * fields must be set before that method runs. Symbol loading starts in QueryContext.LoadSymbols,
 * which reads the first column of every result row into a list. It then moves onto the window's UI
 * thread, where SymbolListRefresher stores the list under the window's lock, resizes the virtual
 * grid and re-enables the controls. The other holders forward a captured sender and arguments to a
 * window handler, or set one window field or grid flag.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace App.SymbolSelection
{
    using SymbolSelection = DataFeed.SymbolSelection;
    internal sealed partial class SelectionWindowHelpers : SymbolSelectionWindow
    {
        internal static GridPanel GetGridPanel<T0>(T0 args, int key, char salt) where T0 : GridEventArgs
        {
            return args.GridPanel;
        }

        internal static void SuspendControlLayout<T0>(T0 control, char key, short salt) where T0 : Control
        {
            control.SuspendLayout();
        }

        internal static void SetColorScheme<T0>(T0 panel, eDotNetBarStyle style, char key, short salt) where T0 : PanelEx
        {
            panel.ColorSchemeStyle = style;
        }

        internal static void SetItemAlignment<T0>(T0 itemStyle, StringAlignment alignment, short key, int salt) where T0 : ItemStyle
        {
            itemStyle.Alignment = alignment;
        }

        /// <summary>
        /// className goes through an as-cast, so any argument that is not a string sets Class to
        /// null.
        /// </summary>
        internal static void SetElementClass<T0, T1>(T0 elementStyle, T1 className, int key, short salt) where T0 : ElementStyle where T1 : class
        {
            elementStyle.Class = className as string;
        }

        internal static void SetPopupStyle<T0>(T0 control, eDotNetBarStyle style, char key, int salt) where T0 : PopupItemControl
        {
            control.Style = style;
        }

        internal static void SetHeaderRowHeight<T0>(T0 header, int rowHeight, short key, short salt) where T0 : GridColumnHeader
        {
            header.RowHeight = rowHeight;
        }

        /// <summary>
        /// Holds eight strings as one unit; CachedEntryResolver hands out the whole instance.
        /// </summary>
        internal sealed class CachedPage
        {
            public string FirstText;
            public string SecondText;
            public string ThirdText;
            public string FourthText;
            public string FifthText;
            public string SixthText;
            public string SeventhText;
            public string EighthText;
        }

        internal sealed class FeedQueries
        {
            public SymbolSelection Selection;
            public SelectionWindowHelpers Owner;

            internal void ApplySelection()
            {
                // currentSelection is replaced only when CompareSymbolSelections returns false for
                // Selection against null; otherwise the earlier selection stays.
                if (!CompareSymbolSelections<SymbolSelection, SymbolSelection>(Selection, null, 250, 134))
                {
                    Owner.currentSelection = Selection;
                }
            }
        }

        internal sealed class MultiSelectApplier
        {
            public SelectionWindowHelpers Owner;
            public bool IsMultiSelect;

            internal void ApplyMultiSelect()
            {
                // Writes IsMultiSelect onto the panel that SubscriptionManager.GetGridPanel
                // returns for the owner's symbol grid.
                SubscriptionManager.GetGridPanel<SuperGridControl>(Owner.symbolGrid, '\u0013', 113).MultiSelect = IsMultiSelect;
            }
        }

        internal sealed class RefreshContext
        {
            public SelectionWindowHelpers Owner;
            public object Sender;
            public EventArgs Args;

            internal void HandleSelectionEvent()
            {
                // Passes the captured sender and arguments through unchanged.
                Owner.RefreshGridSafely(Sender, Args);
            }
        }

        /// <summary>
        /// CommandText and Owner must be set before LoadSymbols runs; each of the three parameters
        /// is optional.
        /// </summary>
        internal sealed class QueryContext
        {
            public string CommandText;
            public SelectionWindowHelpers Owner;
            public SQLiteParameter FirstParameter;
            public SQLiteParameter SecondParameter;
            public SQLiteParameter LastParameter;

            internal void LoadSymbols()
            {
                SymbolListRefresher refresher = new SymbolListRefresher();
                // The refresher keeps this context so that, once on the UI thread, it can reach
                // Owner through Query.
                refresher.Query = this;
                refresher.Symbols = new List<string>();

                try
                {
                // The command runs on the owner's session connection; the using block disposes
                // only the command, not the connection.
                using (SQLiteCommand command = new SQLiteCommand(CommandText, Owner.context.Session.Connection))
                {
                    // Parameters are added in a fixed order: first, second, last. Any one left
                    // null is skipped.
                    if (FirstParameter != null)
                    {
                        global::IQFeed.Resources.IQFeed.AddParameter<SQLiteParameter, SQLiteParameterCollection>(QuoteRecord.GetParameters<SQLiteCommand>(command, 'Ǻ', 463), FirstParameter, 1023, 'Α');
                    }
                    if (SecondParameter != null)
                    {
                        global::IQFeed.Resources.IQFeed.AddParameter<SQLiteParameter, SQLiteParameterCollection>(QuoteRecord.GetParameters<SQLiteCommand>(command, 'â', 215), SecondParameter, 333, 'ģ');
                    }
                    if (LastParameter != null)
                    {
                        global::IQFeed.Resources.IQFeed.AddParameter<SQLiteParameter, SQLiteParameterCollection>(QuoteRecord.GetParameters<SQLiteCommand>(command, 'û', 206), LastParameter, 57, 'W');
                    }

                    using (DbDataReader reader = QuoteRecord.ExecuteReader2<SQLiteCommand>(command, 424, 462))
                    {
                        while (ReadRow<DbDataReader>(reader, 1004, 954))
                        {
                            // Only column 0 is read. Rows are appended in the order the reader
                            // returns them, and duplicates are kept.
                            refresher.Symbols.Add(LoginPanel.ReadString<DbDataReader>(reader, 0, '\u000F', 31));
                        }
                        QuoteRecord.CloseReader<DbDataReader>(reader, 'ϖ', 'Ϡ');
                    }
                }
                }
                catch (Exception ex)
                {
                    // On failure the refresher is never invoked, so any partly filled list is
                    // dropped and sortedNames keeps its previous value.
                    zalneBex.Logger.DFIQFeed.Error(ex);
                    // Invoke on a disposed window would throw, so a closing or closed window is
                    // left untouched.
                    if (Owner.IsDisposed || Owner.Disposing)
                    {
                        return;
                    }
                    // Control.Invoke runs the delegate on the window's UI thread and blocks this
                    // thread until it completes.
                    Owner.Invoke(new MethodInvoker(delegate
                    {
                        Owner.SetControlsEnabled(true);
                        Owner.context.BusyIndicator.Visible = false;
                    }));
                    return;
                }

                if (Owner.IsDisposed || Owner.Disposing)
                {
                    return;
                }
                // On success, all grid and control updates happen on the UI thread through
                // RefreshSymbolView.
                Owner.Invoke(new MethodInvoker(refresher.RefreshSymbolView));
            }
        }

        internal sealed class SymbolListRefresher
        {
            public List<string> Symbols;
            public QueryContext Query;

            internal void RefreshSymbolView()
            {
                // The owner's syncLock guards sortedNames. lockTaken ensures the monitor is exited
                // only if it was actually entered.
                object lockObject = Query.Owner.syncLock;
                bool lockTaken = false;
                try
                {
                    FeedSession.AcquireLock<object>(lockObject, ref lockTaken, 'Ȱ', 'ɹ');
                    Query.Owner.sortedNames = Symbols;
                }
                finally
                {
                    if (lockTaken)
                    {
                        FeedSocketClient.ExitMonitor<object>(lockObject, 800, 821);
                    }
                }

                // The virtual row count comes from the list just stored. For example, 1,200
                // symbols give 1,200 rows, and an empty result gives zero.
                SetVirtualRowCount<GridPanel>(SubscriptionManager.GetGridPanel<SuperGridControl>(Query.Owner.symbolGrid, 'ϰ', 914), Symbols.Count, 46, 78);
                if (Query.Owner.context.RefreshTimer != null)
                {
                    // The refresh timer is touched only when the context has one; otherwise this
                    // step is skipped.
                    ChangeTimer<System.Threading.Timer>(Query.Owner.context.RefreshTimer, 250, 250, 439, 'Ʋ');
                }
                // Controls and the busy indicator are restored here on the success path; if the
                // query throws, LoadSymbols restores them instead.
                Query.Owner.SetControlsEnabled(true);
                Query.Owner.context.BusyIndicator.Visible = false;
            }
        }

        internal sealed class CachedEntryResolver
        {
            public CachedPage CachedEntry;

            /// <summary>
            /// Both arguments are ignored, and the result is always the stored CachedEntry, which
            /// may be null.
            /// </summary>
            internal CachedPage ResolveEntry(string key, CachedPage page)
            {
                return CachedEntry;
            }
        }

        internal sealed class GridEventForwarder
        {
            public SelectionWindowHelpers Owner;
            public object Sender;
            public GridEventArgs Args;

            internal void ForwardGridEvent()
            {
                // Passes the captured sender and grid arguments straight to the owner's
                // HandleGridEvent.
                Owner.HandleGridEvent(Sender, Args);
            }
        }
    }
}
