using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using IBApi;
using zalneBex;
using beeSettings;
using beeUI;

// Helper classes the IB feed calls that are not in the source: written from their callers.
namespace IB
{
    public partial class IBDataFeed
    {
        /// <summary>State of one chain preloading run (PreloadChains hands it to the thread pool).</summary>
        private sealed partial class ChartSelectionState
        {
            internal IBDataFeed feed;
            internal string fileName2;
            internal ChartSelectionList lista;
            internal beeUI.frmProgress selectionFilter;
        }

        /// <summary>The account parameters of an IB order, saved under the feed's own magic number.</summary>
        public class IBBrokerOrderParameters : BrokerOrderParameters
        {
            private const int MagicNumber = 939039838;

            public override void SaveBinaryWriter(BinaryWriter bw)
            {
                SaveBinaryWriterBase(bw, MagicNumber);
            }

            /// <summary>Reads back the records SaveBinaryWriter writes (registered in the feed's constructor).</summary>
            public class IBBrokerOrderParametersSerializer : BrokerOrderParametersSerializer
            {
                public override void SaveBinaryWriter(BinaryWriter bw, BrokerOrderParameters s) => s?.SaveBinaryWriter(bw);

                public override BrokerOrderParameters ReadBinaryReader(MemoryStream ms)
                {
                    var parameters = new IBBrokerOrderParameters();
                    return parameters.ReadBinaryReaderBase(ms, MagicNumber) ? parameters : null;
                }
            }
        }

        /// <summary>The signal of the TWS reader thread; Dispose frees its wait handle.</summary>
        private sealed class ByteStore : EReaderSignal, IDisposable
        {
            private readonly System.Threading.AutoResetEvent signal = new System.Threading.AutoResetEvent(false);

            public void issueSignal() => signal.Set();

            public void waitForSignal() => signal.WaitOne();

            public void Dispose() => signal.Dispose();
        }

        /// <summary>Keeps the minimum-tick rules of the symbols between sessions, in a file of the settings folder.</summary>
        internal static partial class TicksCacheStorage
        {
            private static readonly ConcurrentDictionary<string, MinTickData> remote = new ConcurrentDictionary<string, MinTickData>();

            private static string FileName => Path.Combine(UserFolders.AppData, "IBTicksCache.dat");

            internal static ConcurrentDictionary<string, MinTickData> LoadCache()
            {
                var cache = new ConcurrentDictionary<string, MinTickData>();
                try
                {
                    if (!File.Exists(FileName)) return cache;
                    using (var reader = new BinaryReader(File.OpenRead(FileName)))
                        for (int count = reader.ReadInt32(); count > 0; count--)
                        {
                            var data = new MinTickData { SID = reader.ReadString(), Exchange = reader.ReadString(), PriceMagnifier = reader.ReadInt32() };
                            for (int rules = reader.ReadInt32(); rules > 0; rules--)
                                data.RulesID.Add(reader.ReadInt32());
                            cache[data.SID] = data;
                        }
                }
                catch (Exception ex)
                {
                    Logger.DFIB.Error(ex);
                }
                return cache;
            }

            internal static void SaveCache(ConcurrentDictionary<string, MinTickData> cache)
            {
                try
                {
                    using (var writer = new BinaryWriter(File.Create(FileName)))
                    {
                        var items = cache.ToArray();
                        writer.Write(items.Length);
                        foreach (var item in items)
                        {
                            writer.Write(item.Value.SID ?? item.Key);
                            writer.Write(item.Value.Exchange ?? "");
                            writer.Write(item.Value.PriceMagnifier);
                            writer.Write(item.Value.RulesID.Count);
                            foreach (int rule in item.Value.RulesID)
                                writer.Write(rule);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFIB.Error(ex);
                }
            }

            internal static void InitializeRemoteTicksCache() => remote.Clear();

            internal static void TerminateRemoteTicksCache() => remote.Clear();

            /// <summary>Notes the market rule a symbol's exchange got from the contract details.</summary>
            internal static void AddToRemoteTicksCache(string sid, string exchange, int rulesID)
            {
                remote.GetOrAdd(sid + "," + exchange, k => new MinTickData { SID = sid, Exchange = exchange }).RulesID.Add(rulesID);
            }
        }
    }

    /// <summary>TWS request values the history code compares and formats (duration: "&lt;integer&gt; S|D|W|M|Y").</summary>
    internal static class Consts
    {
        // The series whose year-based durations are capped at 6 (the other NormalizeDuration names it).
        internal const string SYMBOL_CHART_VOLUME = "ES";
        internal const string EXCHANGE_CHART_VOLUME = "globex";
        internal const string SECURITY_TYPE_CHART_VOLUME = "FUT";
        internal const string DURATION_SECONDS = "S";
        internal const string DURATION_DAYS = "D";
        internal const string DURATION_WEEKS = "W";
        internal const string DURATION_MONTHS = "M";
        internal const string DURATION_YEARS = "Y";
        internal const string DURATION_DAYS_FORMAT = "{0} D";
        internal const string DURATION_MONTHS_FORMAT = "{0} M";
        internal const string DURATION_YEARS_FORMAT = "{0} Y";
        internal const string DURATION_TICKS_DEFAULT = "1 D";
        internal const string TRADES = "TRADES";
        // Start of the date field of the row that ends a legacy historical data answer.
        internal const string DATETIMEFORMATDATE = "finished";
        internal const string WRONG_HISTORICAL_DATA = "Historical data {0}: wrong date {1}";
        internal const string HISTORY_REQUEST_COMPLETED = "Historical data {0} completed in {1} ms";
    }

    /// <summary>The feed's user settings (application settings of this part).</summary>
    internal sealed class IBSettings : ApplicationSettingsBase
    {
        public static IBSettings Default { get; } = (IBSettings)Synchronized(new IBSettings());

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DontShowLoginNotice { get => (bool)this[nameof(DontShowLoginNotice)]; set => this[nameof(DontShowLoginNotice)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NeedSettingsUpdate { get => (bool)this[nameof(NeedSettingsUpdate)]; set => this[nameof(NeedSettingsUpdate)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AllowOutsideRth { get => (bool)this[nameof(AllowOutsideRth)]; set => this[nameof(AllowOutsideRth)] = value; }

        /// <summary>How futures chains are downloaded: 1 = one contract details request per chain.</summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int FutureChainMode { get => (int)this[nameof(FutureChainMode)]; set => this[nameof(FutureChainMode)] = value; }
    }

    /// <summary>Marker written in place of a symbol or exchange that the contract id cache keeps no entry for.</summary>
    internal static class RemoteDistributedCacheDB
    {
        internal const int NOCACHE = -1;
    }

}

namespace OrderEntry
{
    // Obfuscator proxies named ChartOrderForm; the string table of DecodeResourceString is not in the source.
    internal sealed partial class ChartOrderForm
    {
        internal static string DecodeResourceString(object owner, int key, int a, long b) => "";

        internal static DataFeed.ChartSelectionList LoadChartSelection(string fileName) => DataFeed.ChartSelectionList.LoadFromFile(fileName);
    }

    /// <summary>Reads and writes one symbol selection of the feed's symbol files (038's serialization).</summary>
    internal static class Utils
    {
        internal static void WriteSymbolSelection(BinaryWriter bw, SymbolSelection selection) => bw.Write(selection);

        internal static SymbolSelection ReadSymbolSelection(BinaryReader br, bool reloadFromSymbolManagerIfAvailable) => br.ReadSymbolSelection(reloadFromSymbolManagerIfAvailable);
    }

    /// <summary>Gzipped blocks inside the feed's cache files.</summary>
    internal static class Files
    {
        /// <summary>Writes the whole of data, gzipped, as one block of bw.</summary>
        internal static void gzWriteArrayToCacheFolder(MemoryStream data, BinaryWriter bw)
        {
            using (var packed = new MemoryStream())
            {
                using (var zip = new System.IO.Compression.GZipStream(packed, System.IO.Compression.CompressionMode.Compress, true))
                    data.WriteTo(zip);
                bw.Write(packed);
            }
        }

        /// <summary>Reads one block written by gzWriteArrayToCacheFolder and unpacks it into data.</summary>
        internal static void gzExpandToMemoryStream(BinaryReader br, MemoryStream data)
        {
            using (var packed = new MemoryStream())
            {
                br.Read(packed);
                packed.Position = 0;
                using (var zip = new System.IO.Compression.GZipStream(packed, System.IO.Compression.CompressionMode.Decompress))
                    zip.CopyTo(data);
            }
        }
    }

    // The feed's strategy order parameters control, also holding obfuscator proxies; the string table of DecodeString is not in the source.
    internal class IBAccountParametersPanel : StrategyOrderParameters
    {
        private readonly IB.IBDataFeed feed;

        public IBAccountParametersPanel(IB.IBDataFeed feed)
        {
            this.feed = feed;
        }

        internal static string DecodeString(int key, char a, int b) => "";

        internal static int GetFutureChainMode(int a, int b) => IB.IBSettings.Default.FutureChainMode;

        internal static double GetMaxCommission(IBApi.OrderState info, int a, char b) => info.MaxCommissionAndFees;

        internal static Cursor GetCursor(char a, int b) => Cursors.Default;

        /// <summary>Sets the flag to value when it holds expected; false when another caller holds it.</summary>
        internal static bool TryAcquireFlag(ThreadSafeBool flag, bool expected, bool value, char a, char b)
        {
            lock (flag)
            {
                if (flag.Value != expected) return false;
                flag.Value = value;
                return true;
            }
        }

        internal static void ShowTaskErrorDialog(string title, string text, bool error, IWin32Window owner) => beeUI.beeDialogs.ShowTaskMessage(title, text, error, owner);

        internal static string SanitizeFileName(string name, string replacement, int a, int b) => string.Join(replacement, name.Split(Path.GetInvalidFileNameChars()));
    }
}

namespace IB
{
    // More obfuscator proxies the feed calls on ctlBookSettings.
    internal partial class ctlBookSettings
    {
        internal static bool IsPaperTradingOnly(int key1 = 0, int key2 = 0) => beeSettings.brameDor.PaperTradingOnly;

        internal static string GetAppDataFolder() => UserFolders.AppData;
    }

    public partial class IBDataFeed
    {
        private static bool IsPaperTradingOnly() => beeSettings.brameDor.PaperTradingOnly;
    }
}

namespace OrderEntry
{
    // More obfuscator proxies the feed calls on MarketOrderForm, AccountDetailsView, SymbolDetailsPanel, ProgressForm and DisclaimerForm.
    partial class MarketOrderForm
    {
        internal static Logger GetLogger(int key1 = 0, char key2 = '\0') => Logger.DFIB;
    }

    partial class AccountDetailsView
    {
        internal static void LogError<T0, T1>(T0 logger, T1 message, char key1 = '\0', int key2 = 0) => (logger as Logger)?.Error(message);
    }

    partial class SymbolDetailsPanel
    {
        internal static double GetMinCommission(IBApi.OrderState info, char key1, int key2) => info.MinCommissionAndFees;

        internal static string GetMaintMarginAfter(IBApi.OrderState info, int key1, char key2) => info.MaintMarginAfter;

        internal static string GetSymbolName<T>(T selection, char key1, char key2) where T : SymbolSelection => selection?.Name;

        internal static void LogDebug(Logger logger, string format, object[] args, int key1, int key2) => logger?.DebugFormat(format, args);
    }

    static partial class ProgressForm
    {
        internal static OrderRequest GetOrderRequest<T>(T order, int key1, char key2) where T : SingleRealMarketOrder => order.Request;

        internal static void LogDebugFormat<T0, T1, T2, T3>(T2 logger, T1 format, T0 arg0, T3 arg1, int key1, char key2)
        {
            (logger as Logger)?.DebugFormat(format as string, arg0, arg1);
        }
    }

    partial class DisclaimerForm
    {
        internal static double GetCommissionAndFees(IBApi.OrderState info, int key1, int key2) => info.CommissionAndFees;

        internal static Logger GetDebugLogger(int key1, char key2) => Logger.DFIB;
    }
}

namespace IB
{
    public partial class IBDataFeed
    {
        // IB's routing exchange and the security types an options chain can be asked for.
        private const string ibDefaultExchange = "SMART";
        private const string kv_SecurityType_SYMBOL = "STK";
        private const string kv_SecurityType_OPTION = "OPT";

        private const string NAME = DATAFEED_NAME;

        /// <summary>Raises OnLogin once the managed accounts are known.</summary>
        private void OnLoginSuccess() => OnLogin?.Invoke(this, EventArgs.Empty);

        /// <summary>Edits an order with the request the edit form gave back: the success flag and the new order's id.</summary>
        private System.Collections.Generic.KeyValuePair<bool, Guid> EditOrder(RealMarketOrder order, OrderRequest request)
        {
            bool result = INT_EditOrder(order.ID, request, out Guid orderID, out string error);
            return new System.Collections.Generic.KeyValuePair<bool, Guid>(result, orderID);
        }

        /// <summary>The request dispatcher lost the socket: handled as TWS closing the connection.</summary>
        private void OnClientSenderDisconnected(object sender, EventArgs e) => connectionClosed();

        private static frmProgress CreateContractsCacheProgress() => new frmProgress(DATAFEED_NAME);

        /// <summary>Keys the subscriber maps by the selection's identifier rather than by the object.</summary>
        private sealed class SubscriberComparer : System.Collections.Generic.IEqualityComparer<SymbolSelection>
        {
            public bool Equals(SymbolSelection x, SymbolSelection y) => ReferenceEquals(x, y) || (x != null && y != null && x.Identifier == y.Identifier);

            public int GetHashCode(SymbolSelection obj) => obj?.Identifier?.GetHashCode() ?? 0;
        }
    }

    /// <summary>The feed's application settings: the contract cache server and the symbol manager database (this machine by default).</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>Stands between the parts of an account string built by GetAccountString.</summary>
        internal const string ACCOUNT_STRING_SEPARATOR = "]";

        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting, DefaultSettingValue("127.0.0.1")]
        public string IBCacheHostnameDotNetForApi => (string)this[nameof(IBCacheHostnameDotNetForApi)];

        [ApplicationScopedSetting, DefaultSettingValue("Server=127.0.0.1;Database=symbolmanager;Uid=root")]
        public string SymbolManagerDBConnectionString => (string)this[nameof(SymbolManagerDBConnectionString)];
    }

    /// <summary>Runs a handler on the thread pool; an exception it throws is logged.</summary>
    internal static class Common
    {
        internal static void SafeBeginInvoke(Action action)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(_ =>
            {
                try { action(); }
                catch (Exception ex) { Logger.DFIB.Error(ex); }
            });
        }
    }

    /// <summary>The logger the feed's account handlers write to.</summary>
    internal static class L
    {
        internal static Logger Logger => zalneBex.Logger.DFIB;
    }

    /// <summary>IB's routing exchange name.</summary>
    internal static class NetworkManager
    {
        internal const string SMART = "SMART";
    }

    // Obfuscator proxy named Local; its string table is not in the source.
    internal static class Local
    {
        internal static string ScrambleString(string text, int key) => "";
    }

    /// <summary>Folders of the feed's own files.</summary>
    internal static class FilePaths
    {
        internal static string SettingsFolder => UserFolders.AppData;
    }

    /// <summary>Hands back a tick the reader no longer uses; no pool is kept, so it is left to the garbage collector.</summary>
    internal static class ObjectFactory<T> where T : class
    {
        internal static void Release(T item)
        {
        }
    }

    /// <summary>String, number and command helpers the feed's contract cache code calls.</summary>
    internal static class IBDataFeedExtensions
    {
        /// <summary>Equal apart from letter case.</summary>
        internal static bool Like(this string text, string other) => string.Equals(text, other, StringComparison.OrdinalIgnoreCase);

        internal static bool Matches(this string text, string pattern) => text != null && System.Text.RegularExpressions.Regex.IsMatch(text, pattern);

        internal static string ToStringInvariant(this int value) => value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        internal static void ExecWithoutReturn(this System.Data.SQLite.SQLiteCommand command) => command.ExecuteNonQuery();

        internal static System.Data.SQLite.SQLiteDataReader ExecQuery(this System.Data.SQLite.SQLiteCommand command) => command.ExecuteReader();
    }
}

namespace OrderEntry
{
    // Obfuscator proxies the feed calls on SymbolSelectionFile.
    static partial class SymbolSelectionFile
    {
        internal static bool HasUserPermission(UserPermissions permission, int key1, int key2) => UserInfo.HasPermission(permission);

        internal static bool IsOrderPending<T>(T order, int key1, int key2) where T : RealMarketOrder => order.IsPending;

        /// <summary>Asks for a file to open; null when the user cancels.</summary>
        internal static string ShowOpenDialog(string title, string folder, string filter)
        {
            using (var dialog = new OpenFileDialog { Title = title, InitialDirectory = folder, Filter = filter })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }
    }

    partial class LoginPanel
    {
        /// <summary>True when host, port and client id are all filled in.</summary>
        public bool AllCredentialsSpecified() => !string.IsNullOrWhiteSpace(controlGroup.LotSizeBox.Text) && !string.IsNullOrWhiteSpace(passwordTextBox.Text) && !string.IsNullOrWhiteSpace(otpSecretTextBox.Text);
    }
}
