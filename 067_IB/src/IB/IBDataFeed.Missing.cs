using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using IBApi;
using OrderEntry;
using zalneBex;
using beeUI;
using Bar = DataFeed.Bar;

// Members and classes the IB feed's pieces call that are not in the source, written from their
// callers (the pieces come from several versions; each gap is filled in the form its caller uses).
namespace IB
{
    public partial class IBDataFeed
    {
        private void autoReconnectSuccessMessage_OnFormClosing(object sender, FormClosingEventArgs e) => m_autoReconnectSuccessMessageWindow.Value = null;

        private void disconnectedMessage_OnFormClosing(object sender, FormClosingEventArgs e)
        {
            m_disconnectedMessageWindow.Value = null;
            m_disconnectedWindowShown.Value = false;
        }

        private void autoReconnectErrorMessage_OnFormClosed(object sender, FormClosedEventArgs e) => m_disconnectedWindowShown.Value = false;

        /// <summary>The pacing window is made once and kept: closing it by the user only hides it.</summary>
        private void OnPacingViolationWindowClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            ((Form)sender).Hide();
        }

        /// <summary>Combination orders may fill outside regular trading hours when the user allows it.</summary>
        private static bool AllowOutsideRth => IBSettings.Default.AllowOutsideRth;

        /// <summary>Logs how many realtime subscriptions are open; a warning once TWS's limit is passed.</summary>
        private void SubscribedCount(int count, int max)
        {
            if (count > max) Logger.DFIB.WarnFormat("{0} realtime subscriptions open, more than the {1} TWS allows", count, max);
            else Logger.DFIB.DebugFormat("{0} of {1} realtime subscriptions open", count, max);
        }

        private static void DebugPacing(string text) => Logger.DFIB.Debug(text);

        /// <summary>The file a chain downloaded from the remote cache is stored in before it replaces the local one.</summary>
        private static string GetCacheDownloadFileName(string fileName) => fileName + ".download";

        private static DateTime UnixTimeStampToDateTime(int timestamp) => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timestamp).ToLocalTime();

        /// <summary>The chains downloaded today, one file per security id: the first request of the day downloads, the others read the file.</summary>
        private static string GetDailyOptionsChainFileName(string id) => Path.Combine(UserFolders.AppData, "IBDailyChains", DateTime.Today.ToString("yyyyMMdd"), id + ".chain");

        private static OptionChain GetDailyDownloadedOptionsChain(string id)
        {
            string fileName = GetDailyOptionsChainFileName(id);
            return File.Exists(fileName) ? OptionChain.LoadFromFile(fileName) : null;
        }

        private void SaveDailyDownloadedOptionsChain(string id, OptionChain chain)
        {
            string fileName = GetDailyOptionsChainFileName(id);
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            chain.SaveToFile(fileName);
        }

        /// <summary>
        /// The options of one expiry: the underlying's option contract for that expiry is asked for
        /// its details (every strike and right) and each answer becomes a chain element.
        /// </summary>
        private List<OptionChainElement> GetOptionsByExpiry(SymbolSelection selection, Contract underlying, DateTime tradingClassExpiry, DateTime expiry, HashSet<string> tradingClasses, double? expiryValue)
        {
            Contract contract = GetContract(selection.OptionsData.IB_Symbol, false);
            contract.LastTradeDateOrContractMonth = tradingClassExpiry.ToString("yyyyMMdd");
            contract.Right = null;
            contract.Strike = double.MaxValue;
            var request = new ContractDetailsRequest { Contract = contract, Symbol = selection, Timeout = CHAIN_REQUEST_TIMEOUT };
            m_detailsRequests.TryAdd(request.RequestId, request);
            m_optionsChainRequests.Enqueue(request);
            if (!request.Wait()) return null;

            var elements = new List<OptionChainElement>();
            lock (request.Locker)
                foreach (ContractDetails details in request.Contracts)
                {
                    Contract c = details?.Contract;
                    if (c == null || (tradingClasses.Count > 0 && !string.IsNullOrEmpty(c.TradingClass) && !tradingClasses.Contains(c.TradingClass))) continue;
                    SymbolSelection symbol = GetSymbolSelectionFromContract(c, null, true);
                    if (symbol == null) continue;
                    elements.Add(new OptionChainElement
                    {
                        Expiry = expiry,
                        Strike = c.Strike,
                        Series = c.Right == "P" ? OptionSeries.PUT : OptionSeries.CALL,
                        Symbol = symbol
                    });
                }
            return elements;
        }

        /// <summary>The broker's contract of a chain element: the one TWS sent for its id, else one built from its symbol.</summary>
        private static Contract GetContractFromCache_OptionElem(OptionChainElement elem)
        {
            if (elem?.Symbol == null) return null;
            return m_contractsFromBroker.TryGetValue(elem.Symbol.ContractID, out Contract contract) && contract != null ? contract : GetContract(elem.Symbol, false);
        }

        private static void MultiLegSelectionToResult(MultiLegOrderRequest request, MultiLegSymbol selection) => request.MultiLeg = selection;

        /// <summary>
        /// Moves the contract ids waiting for the shared cache into its own database file (the one
        /// the cache uploader sends), in one batch taken and cleared under the queue's lock.
        /// </summary>
        private static void ExecRemoteDbWork(bool force)
        {
            Dictionary<string, Tuple<int, DateTime>> entries;
            lock (m_remoteContractsDatabaseLocker)
            {
                if (!force && m_remoteCacheContractsIDsToSave.Count < 1) return;
                entries = new Dictionary<string, Tuple<int, DateTime>>(m_remoteCacheContractsIDsToSave);
                m_remoteCacheContractsIDsToSave.Clear();
            }
            try
            {
                using (var db = InitializeContractsDb("_remote"))
                    ExecWritesToContractsCache(db, entries);
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }

        private void NotifyGetSymbolsWithOpenPositionCompleted(OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted, Guid id, List<SymbolSelection> symbols) => onCompleted?.Invoke(this, id, symbols);

        partial class BarFunctions
        {
            internal static readonly BarFunctions ExpiryUpdaters = new BarFunctions();
            internal static MethodInvoker CachedShowFormInvoker;

            /// <summary>A field of a contracts cache record ("Name=value", as ContractToString writes it): its value.</summary>
            internal string NormalizeCacheField(string field) => field?.Substring(field.IndexOf('=') + 1);

            internal void InvokeShowForm()
            {
                using (var form = new FrmDisclaimer())
                    form.ShowDialog(ctlBookSettings.GetMainForm(0, 0));
            }
        }

        /// <summary>Key type of the string decoder (SqliteBarStore).</summary>
        internal sealed class HistoricalRequestParameters { }
    }

    /// <summary>The parameters of a historical bars request, kept to read its answer.</summary>
    internal sealed class HistoricalDataRequestParameters
    {
        public readonly int RequestId;
        public readonly Contract Contract;
        public readonly string EndDateTime, Duration, BarSizeSetting, WhatToShow;
        public readonly int UseRTH, FormatDate;
        public readonly bool KeepUpToDate;
        public readonly List<TagValue> ChartOptions;

        public HistoricalDataRequestParameters(int requestId, Contract contract, string endDateTime, string duration, string barSizeSetting, string whatToShow, int useRTH, int formatDate, bool keepUpToDate, List<TagValue> chartOptions)
        {
            RequestId = requestId; Contract = contract; EndDateTime = endDateTime; Duration = duration; BarSizeSetting = barSizeSetting;
            WhatToShow = whatToShow; UseRTH = useRTH; FormatDate = formatDate; KeepUpToDate = keepUpToDate; ChartOptions = chartOptions;
        }
    }

    /// <summary>The parameters of a historical ticks request.</summary>
    internal sealed class HistoricalTicksRequestParameters
    {
        public readonly int RequestId;
        public readonly Contract Contract;
        public readonly string StartDateTime, EndDateTime, WhatToShow;
        public readonly int NumberOfTicks, UseRTH;
        public readonly bool IgnoreSize;
        public readonly List<TagValue> MiscOptions;

        public HistoricalTicksRequestParameters(int requestId, Contract contract, string startDateTime, string endDateTime, int numberOfTicks, string whatToShow, int useRTH, bool ignoreSize, List<TagValue> miscOptions)
        {
            RequestId = requestId; Contract = contract; StartDateTime = startDateTime; EndDateTime = endDateTime; NumberOfTicks = numberOfTicks;
            WhatToShow = whatToShow; UseRTH = useRTH; IgnoreSize = ignoreSize; MiscOptions = miscOptions;
        }
    }

    /// <summary>Expiry of one option series, in local time, and its price magnifier.</summary>
    internal sealed class OptionsChainExpiry
    {
        public DateTime expiryDateTime;
        public int priceMagnifier;
        public string[] rights;
        public readonly ConcurrentBag<double> strikes = new ConcurrentBag<double>();
    }

    /// <summary>IB security type codes the contract conversion compares with.</summary>
    internal static class SecurityType
    {
        internal const string CASH = "CASH";
        internal const string OPTION = "OPT";
        internal const string FUTURE = "FUT";
        internal const string EFP = "EFP";
    }

    /// <summary>Fills an order request with what every order of a symbol carries: the symbol and a copy of its account parameters.</summary>
    internal static class DriverFactory
    {
        internal static void AssignMinimumPropertiesToOrderRequest(OrderRequest request, SymbolSelection selection)
        {
            request.SymbolSelection = selection;
            request.BrokerParameters = BrokerOrderParameters.CreateCopyOrEmpty(selection.BrokerOrderParameters);
        }
    }

    /// <summary>
    /// The historical volatility of the daily closes an implied volatility request falls back on:
    /// per day, the annualised standard deviation of the last 20 daily log returns.
    /// </summary>
    internal static class FormatHistoricalVolatility
    {
        private const int WINDOW = 20;

        internal static void GetHistoricalVolatility(IDataFeed feed, Guid requestId, OnGetImpliedVolatilityHistoryDelegate onComplete, List<Bar> history, string error)
        {
            if (history == null || !string.IsNullOrEmpty(error))
            {
                onComplete?.Invoke(feed, requestId, false, error, null);
                return;
            }
            var result = new Dictionary<DateTime, double>();
            var returns = new List<double>();
            for (int i = 1; i < history.Count; i++)
            {
                if (history[i - 1].Close <= 0 || history[i].Close <= 0) continue;
                returns.Add(Math.Log(history[i].Close / history[i - 1].Close));
                if (returns.Count < WINDOW) continue;
                var window = returns.Skip(returns.Count - WINDOW).ToList();
                double mean = window.Average();
                double variance = window.Sum(r => (r - mean) * (r - mean)) / (WINDOW - 1);
                result[history[i].Date.Date] = Math.Sqrt(variance * 252) * 100;
            }
            onComplete?.Invoke(feed, requestId, true, string.Empty, result);
        }
    }

    /// <summary>The notice shown after TWS reconnected: asks whether the subscriptions are to be made again.</summary>
    internal static partial class frmLoginNotice
    {
        internal static bool ShowForm() => MessageBox.Show(IBDataFeed.DATAFEED_NAME, IBDataFeed.DATAFEED_NAME, MessageBoxButtons.YesNo) == DialogResult.Yes;

        internal static string GetOrderStateField(OrderState info, int key1, int key2) => info.MaintMarginBefore;

        internal static void SetOrderMessage(RealMarketOrder order, string message) => order.RejectedReason = message;

        internal static Color GetForeColor(int key1, char key2) => SystemColors.ControlText;

        internal static Color GetHighlightColor(int key1, int key2) => SystemColors.Highlight;

        internal static double GetBarPrice(Bar bar, char key1, char key2) => bar.Low;
    }

    /// <summary>The feed's additional book (DOM) panel of a symbol: its IB contract details.</summary>
    internal partial class ctlBookSettings : DataFeed.BookSettingsControl
    {
        public ctlBookSettings(SymbolSelection symbol)
        {
            var details = new SymbolDetailsPanel { Dock = DockStyle.Fill };
            details.ShowSymbol(symbol);
            Controls.Add(details);
        }

        internal static string GetEquityWithLoan(OrderState info, char key1, int key2) => info.EquityWithLoanChange;

        internal static Form GetMainForm(int key1, int key2) => Globals.MainFormInstance;

        internal static string GetBaseDirectory(int key1, char key2) => UserFolders.AppData;

        internal static string GetDataFolder(int key1, char key2) => UserFolders.AppData;
    }

    /// <summary>Extension helpers the feed's pieces call on framework, library and DataFeed types.</summary>
    internal static class IBDataFeedGapExtensions
    {
        internal static void SetStringIfChanged(this Control control, string text)
        {
            if (control.Text != text) control.Text = text;
        }

        internal static bool IsNull(this BrokerOrderParameters parameters) => parameters == null;

        internal static string DateFromAmericanToEuropeanDDMMYYYY(this DateTime date) => date.ToString("dd/MM/yyyy");

        /// <summary>A bracket distance as a whole number of points; options (OPT, FOP) keep two decimals.</summary>
        internal static string ToStringInt(this double value, string secType) =>
            secType == "OPT" || secType == "FOP" ? value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) : Math.Round(value).ToString(System.Globalization.CultureInfo.InvariantCulture);

        internal static void NotifyMessage(this frmProgress progress, string text) => progress.ChangeText(text);

        internal static void ApplyStatusText(this frmProgress progress, string text) => progress.ChangeText(text);

        internal static bool IsClosing(this frmProgress progress) => progress.IsDisposed || progress.Disposing;

        internal static void UpdateProgress(this frmProgress progress, int completed, int total) => progress.NotifyProgress(completed, total);

        internal static void CloseFormSafely(this frmProgress progress)
        {
            if (!progress.IsClosing()) progress.Close();
        }

        /// <summary>An order edit control of the feed, placed over the given rectangle of its parent.</summary>
        internal static Control CreateControlWithPosition(this UserControl parent, Rectangle position, IDataFeed feed)
        {
            var control = new CtlGenericEditOrder(feed) { Bounds = position };
            parent.Controls.Add(control);
            return control;
        }

        internal static void OrderPropertiesPopulated(this Control control)
        {
            control.Visible = true;
            control.BringToFront();
        }
    }

    static partial class SerializationSupport
    {
        /// <summary>The value the function gives, or null when it throws (a missing or unreadable file).</summary>
        internal static T Attempt<T>(Func<T> function) where T : class
        {
            try { return function(); }
            catch (Exception ex) { Logger.DFIB.Error(ex); return null; }
        }
    }
}

namespace IB.Resources
{
    partial class ResourceBatch
    {
        /// <summary>The bar size of a request in seconds (0 for ticks, which go out as a ticks request).</summary>
        internal static int GetBarSize(ChartSelection selection, char key1, int key2)
        {
            switch (selection.Periodicity)
            {
                case Periodicity.Ticks: case Periodicity.TickByTick: return 0;
                case Periodicity.Second: return selection.Interval;
                case Periodicity.Minutely: case Periodicity.Volume: return selection.Interval * 60;
                case Periodicity.Hourly: return selection.Interval * 3600;
                default: return selection.Interval * 86400;
            }
        }

        internal static string GetQuantityLabelFormat() => ResourceManager.GetString("QuantityLabelFormat", resourceCulture);
        internal static string GetQuantityLabel() => ResourceManager.GetString("QuantityLabel", resourceCulture);
        internal static string GetBuyText() => ResourceManager.GetString("Buy", resourceCulture);
        internal static string GetSellText() => ResourceManager.GetString("Sell", resourceCulture);
    }

    // Obfuscator proxies named frmCustomFilterExpiries; its string table is not in the source.
    internal static partial class frmCustomFilterExpiries
    {
        internal static string LookupCultureName() => "";
        internal static string LookupResourceName() => "";
        internal static Color PickColor(char key1, int key2) => SystemColors.ControlText;
        internal static int SelectMinOrMax(int first, int second, char key1, int key2) => Math.Max(first, second);
    }
}

namespace OrderEntry
{
    internal static partial class GenericHelpers
    {
        internal static string GetOrderStateValue(OrderState info, int key1, int key2) => info.EquityWithLoanBefore;
    }

    /// <summary>The IB history parameters panel of the chart selection (no parameters beyond the chart's own).</summary>
    internal sealed partial class DataFeedSettingsPanel : CtlHistoryParameters
    {
        internal static string GetOrderStateText(OrderState info, int key1, char key2) => info.InitMarginBefore;
    }

    partial class MarketOrderForm
    {
        internal static bool IsValidPriceValue(double value, int key1, int key2) => calneVo.Extensions.IsValidPrice(value);

        /// <summary>GETs a page (basic credentials when a user is given); false with the exception when it fails or times out.</summary>
        internal static bool TryHttpGet(string url, ref string response, ref Exception error, double timeoutSeconds, double retryDelaySeconds, string user, string password)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = (int)(timeoutSeconds * 1000);
                if (!string.IsNullOrEmpty(user)) request.Credentials = new NetworkCredential(user, password);
                using (var answer = request.GetResponse())
                using (var reader = new StreamReader(answer.GetResponseStream()))
                    response = reader.ReadToEnd();
                return true;
            }
            catch (Exception ex)
            {
                error = ex;
                return false;
            }
        }
    }

    static partial class SymbolSelectionFile
    {
        internal static int CompareSymbolSelections(SymbolSelection first, SymbolSelection second, int key1, int key2) => string.CompareOrdinal(first?.Identifier, second?.Identifier);

        internal static void ReadSharedDataIfNeeded(int key1, char key2) => SymbolManagerConnector.Connection.ReadSharedDataIfNotAvailable();

        /// <summary>The user's filter of the contracts query: none is configured here, so the unfiltered query runs.</summary>
        internal static string GetUserDbFilter(int key1, int key2) => string.Empty;
    }

    /// <summary>The IB chart order panel (its designer is not in the source): the order parameters of a chart order.</summary>
    internal sealed partial class ChartOrderForm : ChartOrderParameters
    {
        private readonly IB.IBDataFeed feed;

        public ChartOrderForm(IB.IBDataFeed feed)
        {
            this.feed = feed;
        }

        internal static Color GetColor(char key1, int key2) => SystemColors.Control;
    }

    /// <summary>The details of a symbol the feed shows in the option info block: its fields as name and value rows.</summary>
    internal partial class SymbolDetailsPanel : UserControl
    {
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public SymbolDetailsPanel()
        {
            list.Columns.Add(string.Empty, 160);
            list.Columns.Add(string.Empty, 240);
            Controls.Add(list);
        }

        public void ShowSymbol(SymbolSelection symbol)
        {
            list.Items.Clear();
            if (symbol == null) return;
            foreach (var field in new[] { symbol.Symbol, symbol.SecurityType, symbol.Exchange, symbol.Currency, symbol.TradingClass, symbol.Multiplier, symbol.LocalSymbol })
                list.Items.Add(new ListViewItem(new[] { string.Empty, field ?? string.Empty }));
        }

        internal static void ApplyStyleMethod(OptionsSymbol options, int value, int mode, int key1, char key2) => options.SetStyleMethodFromDB(value, mode);

        /// <summary>Registers the obfuscator's resolver of its encrypted resources; those resources are not in the source, so there is none to register.</summary>
        internal static void RegisterResourceResolver() { }
    }

    partial class ProgressForm
    {
        internal static void ReadSharedConnectionData(MySql.Data.MySqlClient.MySqlConnection connection, int key1, int key2) => SymbolManagerConnector.Connection.ReadSharedData(connection);
    }

    /// <summary>A grid of an account's values (name, value, currency), one row each.</summary>
    internal partial class ItemGridControl : UserControl
    {
        public ItemGridControl(List<StringBundle> items)
        {
            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            list.Columns.Add(string.Empty, 220);
            list.Columns.Add(string.Empty, 160);
            list.Columns.Add(string.Empty, 80);
            foreach (StringBundle item in items ?? new List<StringBundle>())
                list.Items.Add(new ListViewItem(new[] { item.FirstValue ?? string.Empty, item.SecondValue ?? string.Empty, item.ThirdValue ?? string.Empty }));
            Controls.Add(list);
        }

        internal static void ApplyDefaultValues(MySql.Data.MySqlClient.MySqlConnection connection, bool canHaveOptions, string optionsTable, int key1, char key2) => SymbolManagerConnector.UnderlyingGrid.ReadDefaultValues(connection, canHaveOptions, optionsTable);

        /// <summary>The quantity editors' value-changed proxy: the same form in 086 (OrderFeed/MarketOrderForm.cs) resets the input stack there.</summary>
        internal static void ResetInput(DevComponents.Editors.IntegerInput input, int key1, int key2) => input.ResetInputStack();

        internal static DateTime GetBarDate(Bar bar, char key1, char key2) => bar.Date;

        /// <summary>Selector proxy: the key pair picks the bar field (open, high or volume, as the bar store writes them).</summary>
        internal static double GetBarValue(Bar bar, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 79: return bar.Open;
                case 80: return bar.High;
                default: return bar.Volume;
            }
        }
    }

    partial class ExpirySelectionForm
    {
        internal static object OpenDatabaseConnection(SymbolManagerConnector.Connection.ForcedDBPermissions permissions, string authorization, long authorizationCheck, int key1, int key2) =>
            SymbolManagerConnector.Connection.GetConnection(permissions, authorization, authorizationCheck);

        internal static void SetSymbolFlag(SymbolSelection symbol, bool active, char key1, int key2) => symbol.CanTrade = active;

        internal static string GetSymbolKey(SymbolSelection symbol, char key1, char key2) => symbol.Identifier;
    }

    partial class AccountDetailsView
    {
        internal static DateTime GetExpiry(DataFeed.OptionChainTradingClassExpirySelection selection, char key1, char key2) => selection.Expiry;

        internal static void ApplyGridOptions(DevComponents.DotNetBar.SuperGrid.GridPanel panel, bool value, char key1, int key2) => panel.ReadOnly = !value;
    }

    partial class SymbolSelectionPanel
    {
        internal static Color PickStateColor(int key1, int key2) => SystemColors.Control;

        internal static void ApplyGridPanelOptions(DevComponents.DotNetBar.SuperGrid.GridPanel panel, bool value, int key1, char key2) => panel.ShowRowHeaders = value;

        internal static void SetValueChangedTrigger(DevComponents.Editors.IntegerInput input, DevComponents.Editors.eTriggerType trigger, int key1, int key2) => input.ValueChangedTrigger = trigger;

        internal static long GetTickCount(Bar bar, char key1, char key2) => bar.TickCount;
    }

    partial class DisclaimerForm
    {
        internal void ShowNotice()
        {
            if (!Visible) Show();
            BringToFront();
        }

        internal static void ShowTaskDialog<T0, T1, T2>(T1 title, T2 text, bool error, T0 owner, int key1, int key2) where T0 : class, IWin32Window where T1 : class where T2 : class =>
            beeDialogs.ShowTaskMessage(title as string, text as string, error, owner);

        /// <summary>Dragging any of the targets with the left button moves the owner panel.</summary>
        internal static void SetupDragTargets(Control owner, Control[] targets, int key1, int key2)
        {
            Point start = Point.Empty;
            foreach (Control target in targets)
            {
                target.MouseDown += (s, e) => start = e.Location;
                target.MouseMove += (s, e) =>
                {
                    if (e.Button == MouseButtons.Left) owner.Location = new Point(owner.Left + e.X - start.X, owner.Top + e.Y - start.Y);
                };
            }
        }
    }

    internal static partial class ContractCache
    {
        internal sealed class SpreadMatcher { }
    }

    /// <summary>
    /// The IB symbol selection window: the feed's search window of DataFeed, started with a previous symbol. OK makes each
    /// symbol typed (several, split by ',', where multiple selection is on) a stock of this feed in dollars, or keeps the
    /// previous symbol where it is typed again; the feed routes a contract with no exchange to SMART.
    /// </summary>
    internal sealed class SymbolSelectionForm : SymbolSelectionWindow
    {
        private readonly TextBox symbolTextBox = new TextBox { Dock = DockStyle.Top, CharacterCasing = CharacterCasing.Upper };
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };

        public SymbolSelectionForm(IDataFeed feed)
        {
            Controls.Add(okButton);
            Controls.Add(symbolTextBox);
            AcceptButton = okButton;
            okButton.Click += (s, e) =>
            {
                multipleSelection.Clear();
                foreach (string symbol in symbolTextBox.Text.Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).Take(SupportMultiple ? int.MaxValue : 1))
                    multipleSelection.Add(Selection?.Symbol == symbol ? Selection : new SymbolSelection { Symbol = symbol, SecurityType = "STK", Currency = "USD", DataFeed = feed.DataFeedName });
                Selection = multipleSelection.FirstOrDefault();
            };
        }

        public SymbolSelection SelectedSymbol
        {
            get { return Selection; }
            set { Selection = value; symbolTextBox.Text = value?.Symbol ?? string.Empty; }
        }
    }

    /// <summary>Edits the IB fields of a symbol (exchange, primary exchange, currency, trading class, multiplier).</summary>
    internal sealed class ContractEditForm : Form
    {
        private readonly TextBox exchange = new TextBox(), primaryExchange = new TextBox(), currency = new TextBox(), tradingClass = new TextBox(), multiplier = new TextBox();

        public ContractEditForm(IDataFeed feed, SymbolSelection selection)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            table.Controls.AddRange(new Control[] { new Label(), exchange, new Label(), primaryExchange, new Label(), currency, new Label(), tradingClass, new Label(), multiplier, ok });
            Controls.Add(table);
            AcceptButton = ok;
            exchange.Text = selection.Exchange;
            primaryExchange.Text = selection.PrimaryExchange;
            currency.Text = selection.Currency;
            tradingClass.Text = selection.TradingClass;
            multiplier.Text = selection.Multiplier;
            FormClosing += (s, e) =>
            {
                if (DialogResult != DialogResult.OK) return;
                selection.Exchange = exchange.Text;
                selection.PrimaryExchange = primaryExchange.Text;
                selection.Currency = currency.Text;
                selection.TradingClass = tradingClass.Text;
                selection.Multiplier = multiplier.Text;
            };
        }
    }

    /// <summary>A multipart/form-data POST: text fields and files, sent to the address given.</summary>
    internal sealed class MultipartForm
    {
        private readonly string url;
        private readonly System.Net.Http.MultipartFormDataContent content = new System.Net.Http.MultipartFormDataContent();

        public MultipartForm(string url)
        {
            this.url = url;
        }

        public void SetField(string name, string value) => content.Add(new System.Net.Http.StringContent(value ?? string.Empty), name);

        public string FileContentType = "application/octet-stream";

        public void SendFile(string fileName, string fieldName)
        {
            var file = new System.Net.Http.ByteArrayContent(File.ReadAllBytes(fileName));
            file.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(FileContentType);
            content.Add(file, fieldName, Path.GetFileName(fileName));
            using (var client = new System.Net.Http.HttpClient())
                client.PostAsync(url, content).Result.EnsureSuccessStatusCode();
        }
    }

    /// <summary>The settings a multi-leg book opens with: the request it edits.</summary>
    internal sealed class BookSettings
    {
        public readonly MultiLegOrderRequest Settings;

        public BookSettings(MultiLegOrderRequest request, int level)
        {
            Settings = request;
        }
    }

    /// <summary>The multi-leg order book the feed opens to edit a combination order: it shows the request and sends it on Execute.</summary>
    internal sealed class ctlBook : UserControl
    {
        public bool editMode;
        public MultiLegOrderRequest Request;
        public event EventHandler Execute;
        public event EventHandler ParentWindowClosed;

        public ctlBook(IDataFeed feed, MultiLegOrderRequest request, bool showAccounts)
        {
            Request = request;
            var execute = new Button { Text = "OK", Dock = DockStyle.Bottom };
            execute.Click += (s, e) => Execute?.Invoke(this, EventArgs.Empty);
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = request?.ToString() ?? string.Empty });
            Controls.Add(execute);
            ParentChanged += (s, e) =>
            {
                if (FindForm() is Form form) form.FormClosed += (f, a) => ParentWindowClosed?.Invoke(this, EventArgs.Empty);
            };
        }
    }

}

namespace IB
{
    public partial class IBDataFeed
    {
        private static class InMemoryBasedTimeFrameManager
        {
            /// <summary>A new subscriber starts from the last quote the feed holds for the symbol, when it holds one.</summary>
            internal static bool BuildTimeFrames(SymbolSelection selection, Action<Tick> fire)
            {
                IBDataFeed feed = instance;
                if (feed == null || !feed.m_SymbolIDs.TryGetValue(selection, out Subscriber subscriber) || !feed.m_quotes.TryGetValue(subscriber.id, out Tick tick)) return false;
                fire(tick);
                return true;
            }
        }
    }
}
