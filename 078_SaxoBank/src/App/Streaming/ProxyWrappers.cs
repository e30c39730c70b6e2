// Obfuscator helper classes that the SaxoBank feed's files call and the tree does not hold, written
// from their callers: each member does what its name and arguments say; the trailing char/int
// arguments are obfuscation and are ignored, except where a selector's keys choose its operation.
// The string tables the DecodeString methods read are not in the source, so they return no text.
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using RestSharp;
using zalneBex;
using calneVo;

namespace App.Streaming
{
    using SymbolSelection = DataFeed.SymbolSelection;

    internal sealed partial class BalanceDetailsControl
    {

    }

    internal sealed partial class TradeRecord
    {
        /// <summary>The account details control names the holder's parts otherwise.</summary>
        internal sealed partial class FormComponents
        {
            public System.ComponentModel.IContainer Container { get { return components; } set { components = value; } }
            public GridColumn FirstColumn { get { return nameColumn; } set { nameColumn = value; } }
            public GridColumn SecondColumn { get { return valueColumn; } set { valueColumn = value; } }
        }

        /// <summary>The account settings control names the holder's parts otherwise.</summary>
        internal sealed partial class SymbolPickerControls
        {
            public DevComponents.DotNetBar.Controls.ComboBoxEx AccountComboBox { get { return comboBox; } set { comboBox = value; } }
            public Label AccountLabel { get { return label; } set { label = value; } }
        }
    }

    internal sealed partial class ControlFinder
    {
        public global::SaxoBank.ClientDetailsResponse Ⴓ { get { return ClientDetails; } }
        public global::SaxoBank.UserDetailsResponse Ⴐ { get { return UserDetails; } }
        public System.Collections.Generic.List<global::SaxoBank.AccountDetails> Ⴀ { get { return Accounts; } }

        internal sealed partial class ControlLookup
        {
            internal ClientDetailsPanel Ⴐ { get { return ClientPanel; } set { ClientPanel = value; } }
            internal AccountDetailsPanel Ⴄ { get { return AccountPanel; } set { AccountPanel = value; } }
            internal BalanceDetailsControl Ⴃ { get { return BalancePanel; } set { BalancePanel = value; } }
            internal SuperTabItem Ⴗ { get { return FirstTab; } set { FirstTab = value; } }
            internal SuperTabItem Ⴅ { get { return SecondTab; } set { SecondTab = value; } }
            internal SuperTabItem Ⴀ { get { return ThirdTab; } set { ThirdTab = value; } }
            internal System.ComponentModel.IContainer awl { get { return Components; } set { Components = value; } }
        }
    }

    internal static class GridRowBuilder
    {
        internal static Form GetOwnerForm()
        {
            return Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
        }
    }

    internal static class PayloadAttribute
    {
        /// <summary>
        /// State of one streaming connection. The feed it serves is one SaxoBank object, which the
        /// client's pieces read under several names.
        /// </summary>
        internal sealed class FeedSession
        {
            public string ContextId;
            public ConcurrentDictionary<string, string> Headers;
            public ConcurrentQueue<SymbolSelection> QuoteSymbols;
            public ConcurrentQueue<MultiLegSymbol> MultiLegQuoteSymbols;
            public ConcurrentQueue<MultiLegSymbol> MultiLegDepthSymbols;
            public ConcurrentQueue<global::SaxoBank.ActivityOrderResponse> OrderQueue;
            public ThreadSafeBool StopRequested;
            public Thread QuoteThread;
            public Thread MessageThread;
            public bool Disposed;
            public global::SaxoBank.SaxoBank Controller;
            public global::SaxoBank.PositionsSubscriptionRequest PositionsRequest;
            public global::SaxoBank.TradeMessagesSubscriptionRequest OrderMessageSubscription;

            public global::SaxoBank.SaxoBank Feed { get { return Controller; } }
            public global::SaxoBank.SaxoBank Connection { get { return Controller; } }
            public global::SaxoBank.SaxoBank Ⴍ { get { return Controller; } }
            public global::SaxoBank.SaxoBank Broker { get { return Controller; } }
            public global::SaxoBank.SaxoBank OEClient { get { return Controller; } }
            public global::SaxoBank.SaxoBank Connector { get { return Controller; } }
            public ConcurrentQueue<SymbolSelection> PriceSubscribeQueue { get { return QuoteSymbols; } }
            public ConcurrentQueue<MultiLegSymbol> MultiLegSubscribeQueue { get { return MultiLegQuoteSymbols; } }
            public ConcurrentQueue<MultiLegSymbol> MultiLegUnsubscribeQueue { get { return MultiLegDepthSymbols; } }
            public ConcurrentQueue<global::SaxoBank.ActivityOrderResponse> PendingOrderUpdates { get { return OrderQueue; } }
            public ThreadSafeBool Stopped { get { return StopRequested; } }
            public ThreadSafeBool Stopping { get { return StopRequested; } }
            public global::SaxoBank.PositionsSubscriptionRequest PositionsSubscription { get { return PositionsRequest; } set { PositionsRequest = value; } }
            public global::SaxoBank.PositionsSubscriptionRequest PositionSubscription { get { return PositionsRequest; } set { PositionsRequest = value; } }
            public global::SaxoBank.TradeMessagesSubscriptionRequest TradeMessagesSubscription { get { return OrderMessageSubscription; } set { OrderMessageSubscription = value; } }
            public global::SaxoBank.TradeMessagesSubscriptionRequest TradeMessagesRequest { get { return OrderMessageSubscription; } set { OrderMessageSubscription = value; } }
            public string ClientKey { get { return Controller?.clientDetails?.ClientKey; } }
        }

        internal static string DecodeString(object table, int key, int salt)
        {
            return "";
        }

        /// <summary>Selector: keys 107 round to the tick, 106 take the smaller size, 105 raise to the power.</summary>
        internal static double ComputeRoundedValue(double value, double step, char keyA, int keyB)
        {
            switch (keyA ^ keyB)
            {
                case 105: return Math.Pow(value, step);
                case 106: return Math.Min(value, step);
                default: return value.RoundTick(step);
            }
        }

        internal static object CreateSymbolCopy(SymbolSelection symbol, int keyA, int keyB)
        {
            return symbol.CreateCopy();
        }

        internal static IRestResponse ExecuteRestRequest<T0, T1>(T0 client, T1 request, char keyA, int keyB) where T0 : RestClient where T1 : IRestRequest
        {
            return client.Execute(request);
        }

        internal static bool FileExists<T0>(T0 path, char keyA, int keyB) where T0 : class
        {
            return File.Exists(path as string);
        }

        internal static object InvokeOnControl<T0, T1>(T0 control, T1 method, char keyA, char keyB) where T0 : Control where T1 : Delegate
        {
            return control.Invoke(method);
        }

        internal static void LogDebug<T0, T1>(T1 logger, T0 message, int keyA, int keyB) where T1 : Logger
        {
            logger.Debug(message);
        }

        internal static void LogException<T0, T1>(T1 logger, T0 exception, int keyA, char keyB) where T0 : Exception where T1 : Logger
        {
            logger.Error(exception);
        }

        internal static void SetNoRowsText<T0, T1>(T0 panel, T1 text, int keyA, int keyB) where T0 : GridPanel where T1 : class
        {
            panel.NoRowsText = text as string;
        }
    }

    internal static class DocumentRecord
    {
        /// <summary>The chart order ticket's controls and the symbol and side it trades.</summary>
        internal sealed class RecordControls
        {
            public System.ComponentModel.IContainer Components;
            public ButtonX ActionButton;
            public beeUI.beeTableLayoutPanel LayoutPanel;
            public SymbolSelection Symbol;
            public Side TradeSide;
        }

        internal static string DecodeString(int key, object table, int salt)
        {
            return "";
        }

        internal static bool IsGridSelected<T0>(T0 element, int keyA, char keyB) where T0 : GridContainer
        {
            return element.IsSelected;
        }

        internal static bool IsOrderPending<T0>(T0 order, int keyA, int keyB) where T0 : RealMarketOrder
        {
            return order.IsPending;
        }

        internal static OptionChain LoadOptionChain(string path, int keyA, char keyB)
        {
            return OptionChain.LoadFromFile(path);
        }

        internal static void LoadOpenInterestData(SymbolSelection underlying, OptionChain chain, char keyA, char keyB)
        {
            OpenInterest.LoadOpenInterest(underlying, chain);
        }

        internal static MySql.Data.MySqlClient.MySqlConnection OpenConnection(SymbolManagerConnector.Connection.ForcedDBPermissions permissions, string authorization, long authorizationCheck, int keyA, int keyB)
        {
            return SymbolManagerConnector.Connection.GetConnection(permissions, authorization, authorizationCheck);
        }

        internal static void SetElementVisible<T0>(T0 element, bool value, int keyA, int keyB) where T0 : GridElement
        {
            element.Visible = value;
        }
    }

    internal sealed partial class ClientDetailsPanel : UserControl
    {
        /// <summary>The feed's local store connection and the handlers its streaming client raises.</summary>
        internal sealed class HandlerSet
        {
            public System.Data.SQLite.SQLiteConnection Connection;
            public bool IsReady;
            public bool IsSubscribed;
            public object State;
            public EventHandler Changed;
            public NewQuoteHandler NewQuote;
            public UpdateMarketDepthHandler UpdateMarketDepth;
            public NewMultiLegQuoteHandler MultiLegQuote;
            public UpdateMultiLegMarketDepthHandler MultiLegMarketDepthUpdate;

            public NewMultiLegQuoteHandler NewMultiLegQuote { get { return MultiLegQuote; } }
            public UpdateMultiLegMarketDepthHandler UpdateMultiLegMarketDepth { get { return MultiLegMarketDepthUpdate; } }
        }

        internal static Logger GetLogger(int keyA, char keyB)
        {
            return Logger.DFSaxo;
        }

        internal static bool IsNullOrEmptyString<T0>(T0 text, char keyA, int keyB) where T0 : class
        {
            return string.IsNullOrEmpty(text as string);
        }

        internal static bool AreSymbolSelectionsDifferent<T0, T1>(T0 first, T1 second, int keyA, int keyB) where T0 : SymbolSelection where T1 : SymbolSelection
        {
            return first != second;
        }

        internal static string FormatCurrency<T0>(double value, T0 currency, int keyA, int keyB) where T0 : class
        {
            return calneVo.Extensions.ToCurrencyString(value, currency as string);
        }

        internal static bool GetHasBrackets(OrderRequest request)
        {
            return request.HasBrackets;
        }
    }

    internal static class AccountSelector
    {
        /// <summary>
        /// The symbol search window's controls and state. The search code names some of the
        /// designer's controls otherwise: the account list (SymbolComboBox), the asset-type list
        /// (CurrencyComboBox), the keyword box (SearchTextBox), the tab control and its tree tab,
        /// the close button, the search panel (HeaderPanel) and the account group (OptionsGroup).
        /// </summary>
        internal sealed class FormControls
        {
            public global::SaxoBank.SaxoBank Bank;
            public RestClient RestClient;
            public string Title;
            public System.ComponentModel.IContainer Components;
            public DevComponents.DotNetBar.SuperGrid.GridColumn AccountColumn1;
            public DevComponents.DotNetBar.SuperGrid.GridColumn AccountColumn4;
            public DevComponents.DotNetBar.SuperGrid.GridColumn AccountColumn5;
            public DevComponents.DotNetBar.SuperGrid.GridColumn AccountColumn6;
            public DevComponents.DotNetBar.Controls.ComboBoxEx AccountComboBox;
            public DevComponents.DotNetBar.PanelEx AccountGridPanel;
            public DevComponents.DotNetBar.Controls.GroupPanel AccountGroupPanel;
            public DevComponents.DotNetBar.Controls.ComboBoxEx AssetTypeComboBox;
            public System.Windows.Forms.Label AssetTypeLabel;
            public DevComponents.DotNetBar.ButtonX CloseButton;
            public DevComponents.DotNetBar.Controls.TextBoxX KeywordTextBox;
            public DevComponents.DotNetBar.SuperTabControl MainTabControl;
            public System.Threading.Timer RefreshTimer;
            public DevComponents.DotNetBar.SuperGrid.GridColumn ResultsColumn2;
            public DevComponents.DotNetBar.SuperGrid.GridColumn ResultsColumn3;
            public DevComponents.DotNetBar.SuperGrid.GridColumn ResultsColumn4;
            public DevComponents.DotNetBar.SuperGrid.GridColumn ResultsColumn5;
            public DevComponents.DotNetBar.SuperGrid.GridColumn ResultsColumn6;
            public DevComponents.DotNetBar.PanelEx RootPanel;
            public DevComponents.DotNetBar.ButtonX SearchButton;
            public DevComponents.DotNetBar.PanelEx SearchPanel;
            public DevComponents.AdvTree.ColumnHeader TreeColumnHeader2;
            public DevComponents.AdvTree.ColumnHeader TreeColumnHeader3;
            public DevComponents.AdvTree.ColumnHeader TreeColumnHeader4;
            public DevComponents.AdvTree.ColumnHeader TreeColumnHeader5;
            public DevComponents.DotNetBar.SuperTabItem TreeTab;
            public DevComponents.DotNetBar.SuperTabControlPanel TreeTabPanel;
            public DevComponents.DotNetBar.Controls.ComboBoxEx SymbolComboBox { get { return AccountComboBox; } }
            public DevComponents.DotNetBar.Controls.ComboBoxEx CurrencyComboBox { get { return AssetTypeComboBox; } }
            public DevComponents.DotNetBar.Controls.TextBoxX SearchTextBox { get { return KeywordTextBox; } }
            public DevComponents.DotNetBar.SuperTabControl TabControl { get { return MainTabControl; } }
            public DevComponents.DotNetBar.SuperTabItem TabItem { get { return TreeTab; } }
            public DevComponents.DotNetBar.ButtonX CancelButton { get { return CloseButton; } }
            public DevComponents.DotNetBar.PanelEx HeaderPanel { get { return SearchPanel; } }
            public DevComponents.DotNetBar.Controls.GroupPanel OptionsGroup { get { return AccountGroupPanel; } }
        }

        internal sealed class QuoteContext
        {
            public long? QuoteTime;
            public SymbolSelection QuoteSelection;
            public MarketDepth QuoteDepth;
        }

        internal sealed class PositionContext
        {
            public SymbolSelection PositionSelection;
            public OpenPosition Position;
        }

        internal static string FormatValue<T0>(T0 value, char keyA, int keyB)
        {
            return value == null ? null : value.ToString();
        }

        internal static void ConfigureComboBox<T0>(T0 comboBox, int keyA, char keyB) where T0 : System.Windows.Forms.ComboBox
        {
            // Keys 63 begin an update of the list, 64 end it.
            if ((keyA ^ keyB) == 63)
                comboBox.BeginUpdate();
            else
                comboBox.EndUpdate();
        }

        internal static string GetCurrencySymbol(SymbolSelection symbol)
        {
            return symbol.CurrencySymbol;
        }

        internal static void ProcessMultiLegTick(MultiLegTick tick, int keyA, int keyB)
        {
            MultiLegTickCache.ProcessTick(tick);
        }

        internal static string DecodeString(int keyA, int keyB, int key, int salt)
        {
            return "";
        }

        internal static Color GetStatusColor(int keyA, char keyB)
        {
            return Color.Green;
        }
    }

    internal sealed partial class AccountDetailsPanel : UserControl
    {
        /// <summary>The progress window's controls and the countdown it shows.</summary>
        internal sealed class LoadingState
        {
            public int progress;
            public System.Threading.CancellationTokenSource cancellation;
            public PanelEx panel;
            public Label messageLabel;
            public DevComponents.DotNetBar.Controls.ProgressBarX progressBar;
            public ButtonX cancelButton;
            public System.Windows.Forms.Timer refreshTimer;
        }

        internal static object GetParameterValue<T0>(T0 parameter, char keyA, int keyB) where T0 : Parameter
        {
            return parameter.Value;
        }

        internal static object GetSelectedItem<T0>(T0 comboBox, char keyA, char keyB) where T0 : System.Windows.Forms.ComboBox
        {
            return comboBox.SelectedItem;
        }

        internal static bool IsValidPrice(double value, int keyA, int keyB)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        internal static void SetExpandButtonType(SuperGridControl grid, ExpandButtonType value, int keyA, int keyB)
        {
            grid.PrimaryGrid.ExpandButtonType = value;
        }

        internal static void SetShowOnlyCustom(SymbolSelectionWindow window, bool value, int keyA, char keyB)
        {
            window.ShowOnlyCustom = value;
        }

        internal static void SetUseWaitCursor(bool value, char keyA, int keyB)
        {
            Application.UseWaitCursor = value;
        }
    }

    internal sealed partial class NotBookedDetailPanel : GridPanel
    {
        internal static string DecodeString(object table, int keyA, int keyB, int salt)
        {
            return "";
        }

        internal static void InitializeWindow(SymbolSelectionWindow window, SymbolSelection selection, int keyA, char keyB)
        {
            window.Initialize(selection);
        }

        internal static bool MatchText<T0, T1>(T0 first, T1 second, char keyA, char keyB) where T0 : class where T1 : class
        {
            return string.Equals(first as string, second as string);
        }

        internal static void LogError<T0, T1, T2>(T0 logger, T1 format, T2 arg, char keyA, int keyB) where T0 : Logger
        {
            logger.ErrorFormat(format as string, arg);
        }

        internal static void SetShowRowHeaders<T0>(T0 panel, bool value, int keyA, int keyB) where T0 : GridPanel
        {
            panel.ShowRowHeaders = value;
        }

        internal static void ShowTaskDialog<T0, T1, T2>(T0 title, T2 message, bool modal, T1 owner, int keyA, char keyB) where T0 : class where T1 : IWin32Window where T2 : class
        {
            beeUI.beeDialogs.ShowTaskMessage(title as string, message as string, modal, owner);
        }
    }
}
