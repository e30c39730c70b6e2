// Members and nested classes of the LannoVia feed that its pieces use and that are not in the tree (the compiler's
// closure classes of its lambdas, a few handlers and helpers): written from their callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using zalneBex;

namespace LannoVia
{
    public partial class LannoVia
    {
        /// <summary>The option series text INT_GetOptionChainAdvancedSearch strips from a strike ("C"/"P" suffix).</summary>
        private const string FIRST_STRIKE_SUFFIX = "C";
        private const string SECOND_STRIKE_SUFFIX = "P";

        /// <summary>Server texts of the advanced option search (request mask, reply prefix, throttling code): they are
        /// entries of the feed's string table, which is not in the source.</summary>
        private static string GET_OPTION_CHAIN_ADV_MASK => Resources.LannoVia.ResourceManager.GetString("GET_OPTION_CHAIN_ADV_MASK") ?? string.Empty;
        private static string PREFIX_OPT_MSG_IN => Resources.LannoVia.ResourceManager.GetString("PREFIX_OPT_MSG_IN") ?? string.Empty;
        private static readonly int THROTTLING_ERROR = int.MinValue;
        private static string Endpoint_cancel => Resources.LannoVia.ResourceManager.GetString("Endpoint_cancel") ?? string.Empty;

        /// <summary>Bracket distances are written with all their digits and no exponent.</summary>
        private const string DoubleNoScaleFormat = "0.###############";

        /// <summary>The order this feed follows under the given id.</summary>
        private RealMarketOrder GetLiveOrder(Guid orderId)
        {
            return GetSingleRealMarketOrderFromID(orderId) ?? RealMarketOrder.GetByID(orderId);
        }

        /// <summary>Links the prepared replacement to the live order's broker id, so notifications for the old id
        /// reach the new order.</summary>
        private bool ReplaceLiveOrder(SingleRealMarketOrder liveOrder, SingleRealMarketOrder newOrder)
        {
            if (liveOrder == null || newOrder == null || string.IsNullOrEmpty(liveOrder.OrderID))
                return false;
            m_orderMap[liveOrder.OrderID] = newOrder;
            return true;
        }

        /// <summary>A forex quote carries the same fields as a stock quote.</summary>
        private void ProcessMessageRealTimeForex(ref Message Message, ref string[] Fields, ref string Data)
        {
            ProcessMessageRealTime(ref Message, ref Fields, ref Data);
        }

        /// <summary>The day's high/low update is logged; the feed keeps no high/low state.</summary>
        private void ProcessMessageHighLow(ref Message Message, ref string[] Fields, ref string Data)
        {
            Logger.DFIWBank.Info(string.Format("IW MESSAGE {0}:{1}", Message.MessageCode, Message.MessageData));
        }

        /// <summary>Empties a cached history table.</summary>
        private void ClearHistoryData(string table)
        {
            if (historyDB == null || string.IsNullOrEmpty(table))
                return;
            using (var cmd = new System.Data.SQLite.SQLiteCommand("DELETE FROM [" + table.Replace("]", "]]") + "]", historyDB))
                cmd.ExecuteNonQuery();
        }

        private static string GetAccountName(BrokerOrderParameters parameters)
        {
            return parameters?.Account ?? string.Empty;
        }

        /// <summary>
        /// The control EditOrder's in-place overload (LannoVia.OrderEditing.cs) makes on its parent's thread. Nothing pins it: it takes no
        /// request, and the caller neither shows the control nor reads an edited request from it (its editedRequest is never
        /// set), so that overload ends with OnComplete(false) whatever it gives; no control is made.
        /// </summary>
        private Control createFillora()
        {
            return null;
        }

        private sealed class BarSelectorCache
        {
            internal static readonly BarSelectorCache Instance = new BarSelectorCache();

            /// <summary>A stored symbol of this feed gets broker parameters when it was saved without them.</summary>
            internal void ValidateSelection(object sender, SymbolSelection selection)
            {
                if (selection != null && selection.DataFeed == DATAFEED_NAME && selection.BrokerOrderParameters == null)
                    selection.BrokerOrderParameters = new BrokerOrderParameters();
            }
        }

        private sealed class ReconnectContext
        {
            internal LannoVia Bank;
            internal Action actReconnect;

            internal void TryReconnect()
            {
                if (!Bank.Reconnect())
                    Logger.DFIWBank.Error("LannoVia reconnect failed");
            }

            internal void ReconnectOnUiThread()
            {
                actReconnect();
            }
        }

        private sealed class RestartContext
        {
            internal SymbolSelection Selection;

            internal void LogSelection()
            {
                Logger.DFIWBank.Info("LannoVia subscription restarted: " + Selection.Symbol);
            }
        }

        private sealed class MinTickLookup
        {
            internal LannoVia Bank;
            internal SymbolSelection selection;

            internal double ResolveMinTick(double price) => Bank.GetMinTick(selection, price);
        }

        private sealed class MinTickCalculator
        {
            internal LannoVia Bank;
            internal SymbolSelection selection;

            /// <summary>The tick below a price: the band of the price just under it.</summary>
            internal double ResolveMinTickChecked(double price) => Bank.GetMinTick(selection, price);
        }

        private sealed class CancelOrderOperation
        {
            internal Guid OrderID;
            internal LannoVia Bank;
            internal bool taskResult;
            internal string taskError;
            internal RealMarketOrder oldNotify;

            internal void CancelOrder2()
            {
                taskResult = Bank.CancelOrder(OrderID, out taskError);
            }

            internal void OnCancelCompleted(System.Threading.Tasks.Task task)
            {
                if (taskResult)
                    oldNotify = Bank.GetLiveOrder(OrderID);
            }
        }

        private sealed class FuturesSymbolMatcher
        {
            internal SymbolSelection TargetSelection;

            /// <summary>A futures definition belongs to a cached contract when one of its search codes starts the
            /// contract's symbol.</summary>
            internal bool Matches(FuturesSymbol future)
            {
                return future != null && future.IW_Search != null
                    && future.IW_Search.Any(code => !string.IsNullOrEmpty(code) && TargetSelection.Symbol.StartsWith(code, StringComparison.OrdinalIgnoreCase));
            }
        }

        private sealed class BankRequest
        {
            internal LannoVia Bank;
            internal SymbolSelection selection;
            internal OptionChain result;
            internal bool m_result;
            internal object m_resultLocker;

            /// <summary>Runs one download into the shared chain; any download that succeeds marks the result.</summary>
            internal void RunLocked(Func<int> download)
            {
                lock (m_resultLocker)
                {
                    if (download() == 0)
                        m_result = true;
                }
            }
        }

        /// <summary>The chain downloads by strike range; the style texts of the request are not in the source, so
        /// each passes its own variant number.</summary>
        private sealed class OptionChainQuery
        {
            internal BankRequest Loader;
            internal double minStrike;
            internal double maxStrike;
            internal double last;

            private int Fetch(int variant) => Loader.Bank.INT_GetOptionChain(Loader.selection, last, minStrike, maxStrike, Loader.result, variant.ToString(System.Globalization.CultureInfo.InvariantCulture));

            internal int FetchChain() => Fetch(0);
            internal int FetchChainAlt() => Fetch(1);
            internal int FetchChainAltB() => Fetch(2);
            internal int FetchChainAltC() => Fetch(3);
        }

        /// <summary>The advanced searches by name: the n-th search asks for sub type n of the symbol's search type.</summary>
        private sealed class AdvancedOptionChainQuery
        {
            internal BankRequest Loader;
            internal string name;

            private int Search(int subType) => Loader.Bank.INT_GetOptionChainAdvancedSearch(Loader.selection, name, Loader.selection.OptionsData.IW_AdvSearchType, subType, Loader.result);

            internal int SearchFirst() => Search(1);
            internal int SearchSecond() => Search(2);
            internal int SearchThird() => Search(3);
            internal int SearchFourth() => Search(4);
            internal int SearchFifth() => Search(5);
            internal int SearchSixth() => Search(6);
        }

        private sealed partial class BankHandle
        {
            internal LannoVia Bank;
            internal string Source;
        }

        /// <summary>One option line of an advanced search reply.</summary>
        private sealed class OptRetRecord
        {
            internal OptionSeries optionKind;
            internal OptionChainElement opzione;
        }

        /// <summary>Field positions of an advanced search reply line (the first parser reads the same positions).</summary>
        private enum OptField
        {
            OPTsymbol = 0,
            OPTmarketName = 2,
            OPTexpiryDate = 9,
            OPTcode = 11,
            TOTAL_FIELDS = 12
        }

        /// <summary>One futures contract found by the futures preload.</summary>
        private sealed class FutureSearchElem
        {
            internal string mercato;
            internal string nome;
            internal DateTime scadenza;
            internal string simbolo;
            internal string sottostante;
            internal string tipo;
        }

        /// <summary>The futures preload's progress window: one step per market, Stop when the user cancels.</summary>
        private sealed class LoadingForm : Form
        {
            private readonly ProgressBar progress = new ProgressBar { Dock = DockStyle.Top };
            private readonly Label label = new Label { Dock = DockStyle.Top };
            // The button text is a resource text that is not in the source: empty.
            private readonly Button cancel = new Button { Dock = DockStyle.Bottom };

            internal bool Stop;

            internal LoadingForm(int steps)
            {
                progress.Maximum = Math.Max(steps, 1);
                Controls.Add(cancel);
                Controls.Add(progress);
                Controls.Add(label);
                Height = 120;
                cancel.Click += (sender, e) => Stop = true;
            }

            internal void OnProgressBarStep(string text, int step)
            {
                label.Text = text;
                progress.Value = Math.Min(Math.Max(step, 0), progress.Maximum);
                Application.DoEvents();
            }
        }
    }
}

namespace LannoVia
{
    public partial class LannoVia
    {
        /// <summary>Reads a page of the broker's web interface: the request text is appended to the address.</summary>
        private static string HtmlGetMethodResponse(string url, string request, out Exception error)
        {
            beeNetwork.HTTPClient.Get(url + request, out string response, out error);
            return response;
        }

        /// <summary>The text between the first opening tag and the closing tag after it, or null.</summary>
        private static string GetValueBetweenTags(string text, string openTag, string closeTag)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            int start = text.IndexOf(openTag, StringComparison.Ordinal);
            if (start < 0)
                return null;
            start += openTag.Length;
            int end = text.IndexOf(closeTag, start, StringComparison.Ordinal);
            return end < 0 ? null : text.Substring(start, end - start);
        }
    }

    /// <summary>Names of the feed's local history store: the database file, its memory-map setting, the character
    /// that replaces those a table name cannot hold, and the duration units of a history request ("10 D").</summary>
    internal static class Defs
    {
        internal const string History_DB_Name = "LannoViaHistory.db";
        internal const string _ENABLE_MEMORY_MAP = "PRAGMA mmap_size = 268435456;";
        internal const string _GENERIC_SUBSTITUTE = "_";
        internal const string _HISTORY_DAYS = "D";
        internal const string _HISTORY_WEEKS = "W";
        internal const string _HISTORY_MONTHS = "M";
        internal const string _HISTORY_YEARS = "Y";
    }

    internal static class FeedExtensions
    {
        /// <summary>Logs a connection error.</summary>
        internal static void ErrorConMessage(this Exception ex)
        {
            Logger.DFIWBank.Error(ex);
        }

        /// <summary>A price sent to the broker is never negative.</summary>
        internal static double Convert2PositiveDouble(this double value, SymbolSelection symbol)
        {
            return Math.Abs(value);
        }
    }
}
