/*
 * Helper types nested in FeedSession. CallbackCache holds callbacks of a (key, value) form that
 * return the value unchanged, except NullSelector. SelectionHolder and PendingSymbol return the
 * field they store, whatever the arguments. ConnectionWorker downloads an archive into the
 * directory named by Symbol, extracts it and passes one extracted file to the owner's ImportFile,
 * logging the elapsed time on every exit. UiDispatcher shows a MainForm and later closes it on the
 * thread that owns the main form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;

namespace App.SymbolSelection
{
    internal sealed partial class FeedSession : IDisposable
    {
        private sealed partial class CallbackCache
        {
            /// <summary>
            /// Returns the default CacheState whatever key and value are passed.
            /// </summary>
            internal CacheState NullSelector(string key, CacheState value)
            {
                return default(CacheState);
            }

            /// <summary>
            /// This and the methods below match the (key, value) update-callback form of
            /// ConcurrentDictionary.AddOrUpdate and hand the value back untouched.
            /// </summary>
            internal ByteTable ApplyTransform(string key, ByteTable value)
            {
                return value;
            }

            internal List<DataFeed.SymbolSelection> IdentitySymbols(string key, List<DataFeed.SymbolSelection> value)
            {
                return value;
            }

            internal DataFeed.OptionChain ApplyChainMask(string key, DataFeed.OptionChain value)
            {
                return value;
            }

            internal Tuple<DataFeed.SymbolSelection, bool> IdentityTuple(string key, Tuple<DataFeed.SymbolSelection, bool> value)
            {
                return value;
            }

            internal DataFeed.OptionChain IdentityChain(string key, DataFeed.OptionChain value)
            {
                return value;
            }
        }

        private sealed class SelectionHolder
        {
            public Tuple<DataFeed.SymbolSelection, bool> SelectionTuple;

            /// <summary>
            /// Both arguments are ignored and the stored SelectionTuple is returned, null if it was
            /// never set.
            /// </summary>
            internal Tuple<DataFeed.SymbolSelection, bool> GetSelectionTuple(string key, Tuple<DataFeed.SymbolSelection, bool> value)
            {
                return SelectionTuple;
            }
        }

        internal sealed class PendingSymbol
        {
            public QuoteRecord Target;

            /// <summary>
            /// Both arguments are ignored and the stored Target is returned.
            /// </summary>
            internal QuoteRecord GetTarget(string key, QuoteRecord value)
            {
                return Target;
            }
        }

        internal sealed class ConnectionWorker
        {
            public FeedSession Owner;
            public string Symbol;

            internal void DownloadSymbol()
            {
                int startTickCount = Environment.TickCount;
                try
                {
                    using (WebClient webClient = new WebClient())
                    {
                        string archivePath = Path.Combine(Symbol, LoginPanel.LookupCachedString(null, 2, 559565849, null));
                        string importPath = Path.Combine(Symbol, SelectionWindowHelpers.LookupString(typeof(QuoteRecord), 5, 1477613575));

                        webClient.DownloadFile(SelectionWindowHelpers.LookupString(typeof(ConnectionWorker2), 6, 1477613680), archivePath);
                        // Returning here still runs the finally block, so the elapsed time is
                        // logged even when no archive arrived.
                        if (!File.Exists(archivePath)) return;

                        // The import file is deleted before extraction, so finding it afterwards
                        // means this archive produced it.
                        if (File.Exists(importPath))
                        {
                            File.Delete(importPath);
                        }

                        // This overload does not overwrite existing files and throws IOException
                        // if one is in the way; the catch below logs such failures.
                        ZipFile.ExtractToDirectory(archivePath, Symbol);

                        if (File.Exists(importPath))
                        {
                            Owner.ImportFile(importPath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every exception is logged and swallowed, so the caller never sees a download
                    // or extraction failure.
                    Logger.DFIQFeed.Error(ex);
                }
                finally
                {
                    // Environment.TickCount is in milliseconds and wraps, but unchecked int
                    // subtraction still gives the right span across one wrap: an end of
                    // -2147483596 minus a start of 2147483600 is 100.
                    int tickCount = Environment.TickCount - startTickCount;
                    Logger.DFIQFeed.DebugFormat(LoginPanel.LookupCachedString(null, 1, 559565934, null), tickCount.ToString());
                }
            }
        }

        internal sealed class UiDispatcher
        {
            public MainForm Window;
            public MethodInvoker InvokeDelegate;

            /// <summary>
            /// Must run before RunOnUiThread, which does nothing while Window is null.
            /// </summary>
            internal void CreateWindow()
            {
                Window = new MainForm();
                Window.Show();
            }

            internal void RunOnUiThread(Task task)
            {
                Form mainForm = QuoteRecord.GetMainForm('ʹ', 731);
                if (mainForm == null || Window == null) return;

                // Invoke runs CloseWindow synchronously on the main form's thread. The delegate is
                // created once and cached in InvokeDelegate.
                mainForm.Invoke(InvokeDelegate ?? (InvokeDelegate = CloseWindow));
            }

            internal void CloseWindow()
            {
                Window.AllowClose = true;
                Window.Close();
                Window.Dispose();
                // Clearing Window last means a later RunOnUiThread call returns early instead of
                // closing a disposed form.
                Window = null;
            }
        }
    }
}
