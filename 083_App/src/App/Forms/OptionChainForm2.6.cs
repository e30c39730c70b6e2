/*
 * Small static helpers each make one call or property access on a data reader, grid panel, string,
 * grid background or panel control, and three nested classes hold state for the form's background
 * work. PageDownloader builds an address from its request id, fetches it asynchronously and
 * reports errors or an unexpected reply in task dialogs. ChainFetcher downloads an option chain,
 * sends progress to the owning form and always hands the result, or null, to
 * ShowOptionChainDialog. ChainApplier passes a chain it already holds to that same method.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Net;
using System.Threading;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;

namespace App.Forms
{
    internal sealed partial class OptionChainForm2 : MetroForm
    {
        internal static void CloseReader<T0>(T0 reader, char key, int seed) where T0 : DbDataReader
        {
            reader.Close();
        }

        internal static void SetAllowEdit<T0>(T0 panel, bool allowEdit, int seed, short key) where T0 : GridPanel
        {
            panel.AllowEdit = allowEdit;
        }

        /// <summary>
        /// The argument is cast through object to string, so a T0 that is not a string throws
        /// InvalidCastException, and a null argument makes Split throw NullReferenceException.
        /// </summary>
        internal static string[] SplitText<T0>(T0 text, char[] separators, StringSplitOptions options, int seed, int key) where T0 : class
        {
            return ((string)(object)text).Split(separators, options);
        }

        /// <summary>
        /// Only Color2 of the background is set; Color keeps its current value.
        /// </summary>
        internal static void ApplyBackgroundColor<T0>(T0 background, Color color, short key, int seed) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            background.Color2 = color;
        }

        internal static DevComponents.DotNetBar.ElementStyle GetMouseDownStyle<T0>(T0 panel, short key, char seed) where T0 : PanelControl
        {
            return panel.StyleMouseDown;
        }

        internal static int GetFieldCount<T0>(T0 reader, char key, short seed) where T0 : DbDataReader
        {
            return reader.FieldCount;
        }

        private sealed class PageDownloader
        {
            public int RequestId;
            public DownloadStringCompletedEventHandler CompletedHandler;

            internal void Download()
            {
                string downloadURLString = string.Format(StringDecoder.ႣႣ('§', 4, 1455499004, 1), StringLookup.ႭႠ(961373597, null, 5, 9L), RequestId.ToString());
                using (var wc = new WebClient())
                {
                    // The handler is created on the first call and reused afterwards, so later
                    // downloads subscribe the same delegate instance.
                    if (CompletedHandler == null)
                        CompletedHandler = new DownloadStringCompletedEventHandler(OnDownloadCompleted);
                    wc.DownloadStringCompleted += CompletedHandler;
                    // This returns at once; the reply is handled later in OnDownloadCompleted.
                    wc.DownloadStringAsync(new Uri(downloadURLString));
                }
            }

            internal void OnDownloadCompleted(object sender, DownloadStringCompletedEventArgs e)
            {
                // Returning here matters, because reading e.Result when Error is set throws
                // instead of giving a value.
                if (e.Error != null)
                {
                    zalneBex.Logger.Log("Getting website data error...", e.Error);
                    beeUI.beeDialogs.ShowTaskError(DataFeedForm.LookupText(2L, 5, 851694165), StringDecoder.ႣႣ('á', 12, 1455498973, 3) + RequestId.ToString(), true, null);
                    return;
                }

                string downloadResult = e.Result.ToString();
                // Only a reply equal to the expected text passes silently; anything else shows the
                // request id as the error code.
                if (downloadResult != SymbolManager2.Resources.Forms.OptionsPanel.LookupText(10L, 224313848, null, 6))
                    beeUI.beeDialogs.ShowTaskError("Download Info Error", "Error Code is " + RequestId.ToString(), true, null);
            }
        }

        private sealed class ChainFetcher
        {
            public Thread Worker;
            public OptionChainForm2 Owner;
            public OptionChain Chain;
            public IDataFeed Feed;
            public SymbolSelection Selection;

            internal void Cancel()
            {
                // Abort is attempted only on a thread that exists and is still running; the form
                // is then given null, as after a failed fetch.
                if (Worker != null && Worker.IsAlive)
                    Worker.Abort();
                Owner.ShowOptionChainDialog(null);
            }

            internal void FetchChain()
            {
                try
                {
                    // Both calls and puts are requested, and download progress goes to
                    // Owner.ReportProgress.
                    Chain = Feed.GetOptionChain(Selection, OptionsChainDownloadFlags.Calls | OptionsChainDownloadFlags.Puts, new ChainDownloadProgressDelegate(Owner.ReportProgress));
                }
                catch (Exception ex)
                {
                    // Resetting to null keeps the finally block from passing on a partial or
                    // earlier chain.
                    Chain = null;
                    zalneBex.Logger.Log(SymbolManager2.Resources.Forms.OptionsPanel.ႭႭ('\u0086', 247), ex);
                }
                finally
                {
                    // Runs on the thread that called FetchChain, whether the download succeeded or
                    // failed.
                    Owner.ShowOptionChainDialog(Chain);
                }
            }
        }

        private sealed class ChainApplier
        {
            public OptionChainForm2 Owner;
            public OptionChain Chain;

            internal void ApplyChain()
            {
                Owner.ShowOptionChainDialog(Chain);
            }
        }
    }
}
