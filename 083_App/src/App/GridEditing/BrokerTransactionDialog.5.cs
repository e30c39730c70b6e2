/*
 * Thin static wrappers each perform one member access on a data reader, a SuperGrid object or a
 * WinForms control, while nested helper classes handle background work for the dialog.
 * DownloadState builds a URL that contains its retry count and starts an asynchronous text
 * download through WebClient. When the download finishes, it either logs the error and shows a
 * dialog, or checks the processed reply against an expected string. ChainWorker fetches an option
 * chain from a data feed on a thread and hands the result, or null on failure, to the owner's
 * ImportOptionChain. ChainApplier and LabelHolder only carry state for later use.
 */
using System;
using System.Windows.Forms;

namespace App.GridEditing
{
    internal sealed partial class BrokerTransactionDialog : global::DevComponents.DotNetBar.Metro.MetroForm
    {
        [System.Security.SecuritySafeCritical]
        internal static bool IsColumnNull<T0>(T0 reader, int ordinal, int key, short salt) where T0 : global::System.Data.Common.DbDataReader
        {
            // True when the value at ordinal is a database null; the reader has to be positioned
            // on a row, and an ordinal out of range throws.
            return reader.IsDBNull(ordinal);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetHeaderRowHeight<T0>(T0 header, int height, char key, char salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumnHeader
        {
            header.RowHeight = height;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAccessibleRole<T0>(T0 control, global::System.Windows.Forms.AccessibleRole role, char key, char salt) where T0 : global::System.Windows.Forms.Control
        {
            control.AccessibleRole = role;
        }

        [System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridColumn FindColumn<T0>(T0 tag, int key, char salt) where T0 : global::beeUI.GenericColumnTag
        {
            // The 'as' cast gives null, not an exception, when GetColum returns something that is
            // not a GridColumn, so callers must check for null.
            return tag.GetColum() as global::DevComponents.DotNetBar.SuperGrid.GridColumn;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetFilterPopupCancel<T0>(T0 args, bool cancel, char key, short salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridFilterPopupLoadEventArgs
        {
            args.Cancel = cancel;
        }

        [System.Security.SecuritySafeCritical]
        internal static void InvalidateRowStyle<T0>(T0 row, short key, int salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridRow
        {
            row.InvalidateCellStyle();
        }

        [System.Security.SecuritySafeCritical]
        internal static global::System.Globalization.DateTimeFormatInfo GetDateTimeFormat<T0>(T0 provider, short key, short salt) where T0 : global::System.IFormatProvider
        {
            // DateTimeFormatInfo.GetInstance returns the current culture's format when provider is
            // null, the culture's DateTimeFormat when provider is a CultureInfo, and otherwise
            // asks the provider for a DateTimeFormatInfo.
            return global::System.Globalization.DateTimeFormatInfo.GetInstance(provider);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSplitterTabStop<T0>(T0 splitter, bool tabStop, char key, char salt) where T0 : global::System.Windows.Forms.Splitter
        {
            splitter.TabStop = tabStop;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSysFunction<T0>(T0 colors, global::System.Drawing.Color color, char key, short salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.ExpressionColors
        {
            colors.SysFunction = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCalendarDimensions<T0>(T0 item, global::System.Drawing.Size dimensions, short key, char salt) where T0 : global::DevComponents.Editors.DateTimeAdv.MonthCalendarItem
        {
            item.CalendarDimensions = dimensions;
        }

        /// <summary>
        /// Holds the retry count and the completion handler for one download, so the callback can
        /// reach the same state as the call that started it.
        /// </summary>
        private sealed class DownloadState
        {
            /// <summary>
            /// Put into the URL and appended to both error messages, so one number marks the
            /// attempt in each place; nothing here changes it.
            /// </summary>
            public int retryCount;

            /// <summary>
            /// Created on the first StartDownload and then reused, so every later call subscribes
            /// the same delegate instance.
            /// </summary>
            public global::System.Net.DownloadStringCompletedEventHandler completedHandler;

            public DownloadState()
            {
            }

            internal void StartDownload()
            {
                string url = global::App.GridEditing.FileBrowserForm.FormatText<object, object, string>(
                    global::SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683822, 13, 2, 4),
                    global::App.GridEditing.BrokerCostsWizardForm.DecodeString(1329796996, '\u0088', 1),
                    retryCount.ToString(), '\u030e', 849) as string;
                using (global::System.Net.WebClient webClient = new global::System.Net.WebClient())
                {
                    if (completedHandler == null)
                    {
                        completedHandler = new global::System.Net.DownloadStringCompletedEventHandler(OnDownloadCompleted);
                    }
                    // The handler is attached before the download starts, so the completion event
                    // cannot fire with no subscriber.
                    webClient.DownloadStringCompleted += completedHandler;
                    // Returns at once; the downloaded text arrives later in OnDownloadCompleted.
                    global::App.GridEditing.RecordEditDialog.DownloadTextAsync<global::System.Uri, global::System.Net.WebClient>(webClient, new global::System.Uri(url), 865, '\u0306');
                }
            }

            internal void OnDownloadCompleted(object sender, global::System.Net.DownloadStringCompletedEventArgs e)
            {
                // On failure the method logs the exception, shows a task dialog that includes
                // retryCount, and returns before the result is read, because reading Result on a
                // failed download throws.
                if (e.Error != null)
                {
                    global::SymbolManager2.Resources.Forms.OptionsPanel.LogError(global::App.GridEditing.BrokerEditForm.GetSymbolManagerLogger(961, '\u03a9'), e.Error, 643, 641);
                    global::SymbolManager2.Resources.Forms.FormIBContractID.ShowTaskDialog<string, global::System.Windows.Forms.IWin32Window, string>(
                        global::App.GridEditing.MainForm2.DecodeString(null, 9, 1025424176, 1),
                        global::App.GridEditing.BrokerCostsWizardForm.JoinText<string, string>(global::SymbolManager2.DataManagerExt.ResolveText(2, 14, null, 62029297), retryCount.ToString(), '\u010c', 353),
                        true, null, '\u01c5', 428);
                    return;
                }
                // The downloaded text passes through two helpers, and the outcome is compared as a
                // whole string with a fixed expected value.
                string reply = global::SymbolManager2.Resources.Forms.FormMarkets.ToUpperText(
                    global::App.GridEditing.FuturesSymbolEditForm.ReadStringValue(
                        global::SymbolManager2.Resources.Forms.Common.GetDownloadResult(e, 628, 564), '\u0238', '\u023f'),
                    '\u00e5', '\u00b8');
                if (reply != global::App.GridEditing.DataFeedForm.DecodeString(4, 8L, 1083098209))
                {
                    // Any reply that differs, including an empty one, shows an error that ends
                    // with the retry count.
                    global::beeUI.beeDialogs.ShowTaskError(global::App.GridEditing.MainForm2.DecodeString(null, 4, 1025424181, 4), global::SymbolManager2.DataManagerExt.ResolveText(6, 3, null, 62029301) + retryCount.ToString(), true, null);
                }
            }
        }

        /// <summary>
        /// Owner, Feed and Selection must be set before FetchChain runs; Thread is kept so
        /// JoinWorker can stop the fetch.
        /// </summary>
        private sealed class ChainWorker
        {
            public global::System.Threading.Thread Thread;

            public BrokerTransactionDialog Owner;

            public global::DataFeed.OptionChain Chain;

            public global::DataFeed.IDataFeed Feed;

            public global::DataFeed.SymbolSelection Selection;

            public ChainWorker()
            {
            }

            internal void JoinWorker()
            {
                // The abort happens only when a thread exists and is still running, so a finished
                // or never-started worker is left alone.
                if (Thread != null && global::App.GridEditing.FuturesSymbolEditForm.IsThreadAlive(Thread, 178, '\u00aa'))
                {
                    global::App.GridEditing.BrokerSymbolForm.AbortThread(Thread, '\u0109', '\u0155');
                }
                // Called whether or not a thread was stopped, so the owner always gets a null
                // chain after this method.
                Owner.ImportOptionChain(null);
            }

            internal void FetchChain()
            {
                try
                {
                    // One call asks for both greeks and quotes; progress goes to
                    // Owner.ReportProgress, which then runs on the worker's thread.
                    Chain = Feed.GetOptionChain(Selection, global::DataFeed.OptionsChainDownloadFlags.Greeks | global::DataFeed.OptionsChainDownloadFlags.Quotes, new global::DataFeed.ChainDownloadProgressDelegate(Owner.ReportProgress), null);
                }
                catch (global::System.Exception ex)
                {
                    // Cleared so that an earlier chain is not handed to the owner after a failed
                    // fetch.
                    Chain = null;
                    global::SymbolManager2.Resources.Forms.OptionsPanel.LogError(global::App.GridEditing.BrokerEditForm.GetSymbolManagerLogger(558, '\u0246'), ex, 51, 49);
                }
                finally
                {
                    // Because this is in finally, the owner gets exactly one ImportOptionChain
                    // call per fetch: the chain on success, null after an exception.
                    Owner.ImportOptionChain(Chain);
                }
            }
        }

        /// <summary>
        /// Holds an owner and a chain so that ImportOptionChain can later run as a parameterless
        /// method, for example as a delegate target.
        /// </summary>
        private sealed class ChainApplier
        {
            public BrokerTransactionDialog Owner;

            public global::DataFeed.OptionChain Chain;

            public ChainApplier()
            {
            }

            internal void ApplyChain()
            {
                Owner.ImportOptionChain(Chain);
            }
        }

        /// <summary>
        /// Groups two labels with a readiness flag; no code here reads or sets them.
        /// </summary>
        internal sealed class LabelHolder
        {
            internal bool IsReady;

            internal Label TitleLabel;

            internal Label StatusLabel;

            internal LabelHolder()
            {
            }
        }
    }
}
