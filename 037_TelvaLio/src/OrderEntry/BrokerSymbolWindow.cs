/*
 * A symbol-picking window loads a broker's exchanges and symbols into a tree and a read-only grid.
 * The constructor builds and themes the controls, fills the session and currency lists from the
 * data feed, and then starts a background load with a continuation that runs when it ends.
 * RefreshSymbolTree rebuilds the exchange tree from the static per-exchange symbol cache.
 * Initialize selects a previous exchange and symbol pair in that tree, and the option setters
 * return early on unchanged values before reapplying their effects.
 */
namespace OrderEntry
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using zalneBex;
    using DevComponents.AdvTree;
    using calneVo;
    using DataFeed;
    using DevComponents.DotNetBar.SuperGrid;
    using beeUI;
    using TelvaLio.Resources;

    internal sealed partial class BrokerSymbolWindow : SymbolSelectionWindow
    {
        private DevComponents.DotNetBar.ButtonX ActionButton;
        private DevComponents.DotNetBar.Controls.ComboBoxEx exchangeComboBox;
        private System.Windows.Forms.Label exchangeLabel;
        private DevComponents.AdvTree.NodeConnector treeConnector;
        private DevComponents.AdvTree.ColumnHeader nameColumnHeader;
        private DevComponents.AdvTree.ColumnHeader codeColumnHeader;
        private DevComponents.AdvTree.ColumnHeader valueColumnHeader;
        private DevComponents.DotNetBar.SuperTabControl tabControl;
        private System.Windows.Forms.Label statusLabel;
        private DevComponents.DotNetBar.ButtonX cancelButton2;
        /// <summary>
        /// The grid is set up in the constructor as read-only with row selection, and it handles
        /// cell double-click and per-cell styling.
        /// </summary>
        private beeSuperGrid symbolGrid;
        private DevComponents.DotNetBar.ButtonX refreshButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridNameColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridCodeColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridValueColumn;
        private DevComponents.DotNetBar.Controls.ComboBoxEx brokerComboBox;
        private System.Windows.Forms.Label StatusLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx currencyComboBox;

        /// <summary>
        /// This timer is created with due time and period of -1, which is Timeout.Infinite, so
        /// StopRefreshTimer never fires until the timer is changed. Dispose releases it.
        /// </summary>
        private System.Threading.Timer refreshTimer;

        internal static readonly ThreadSafeBool IsLoading;

        /// <summary>
        /// Each key becomes the value of a currency list item and each value becomes its shown
        /// text. The list is sorted by that text.
        /// </summary>
        private static readonly Dictionary<string, string> SymbolNameMap;

        /// <summary>
        /// This holds the data feed, the theme colours, the symbol tree and the components that
        /// Dispose releases, and it is shared by all methods of the window.
        /// </summary>
        private readonly OrderEntryPanel.ControlBag contextModel = new OrderEntryPanel.ControlBag();

        private static readonly Dictionary<string, string> MarketCodeMap;

        private static System.Collections.Generic.HashSet<string> loadedSymbols;

        /// <summary>
        /// The cache is static, so every instance of this window reads the same symbol lists. It is
        /// keyed by the exchange code stored in each exchange node's Tag.
        /// </summary>
        private static System.Collections.Concurrent.ConcurrentDictionary<string, System.Collections.Generic.List<ChainItem>> symbolCache;

        public BrokerSymbolWindow(TelvaLio.BririRio dataFeed)
        {
            contextModel.ThemeColor = DataBlobAttribute.GetStatusColor('6', 84);
            #region Code
            InitializeComponent();
            DoubleBuffered = true;
            // The icon is loaded only if this file exists under the application base directory.
            // Otherwise the form keeps its default icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AssemblyResolverAttribute.DecodeStringKeyed(1, 'N', 197283608, null), AssemblyResolverAttribute.DecodeString(612440541, '¢', 4));
            if (File.Exists(iconPath))
                Icon = new System.Drawing.Icon(iconPath);
            SuspendLayout();
            // The window handle is forced into existence here, before the background load and its
            // continuation are started at the end of the constructor.
            if (!IsHandleCreated)
                CreateHandle();
            _ = Handle;
            var mc = NewOrderRequest.GetMetroColorParameters('Ƣ', 506);
            int adjustContrast = StringDecoder.GetLuminance(StringDecoder.GetCanvasColor(ref mc, 861, 865), '\u0301', '\u0334');
            refreshTimer = new System.Threading.Timer(StopRefreshTimer, null, -1, -1);
            DataFeed.IDataFeed mDataFeed = dataFeed;
            contextModel.Feed = (TelvaLio.BririRio)mDataFeed;
            #region Apply Darktheme
            // The luminance value picks one colour of each pair. For example, 200 is above 127 and
            // takes the first colour, while 127 or lower takes the second.
            contextModel.ThemeColor = adjustContrast > 127 ? DialogHelpers.GetStateColor(322, 335) : DataBlobAttribute.GetStatusColor('ǲ', 400);
            contextModel.NodeStyle.TextColor = adjustContrast > 127 ? DialogHelpers.GetAccentColor('ɮ', 628) : DataBlobAttribute.GetDefaultColor('˧', 719);
            treeConnector.LineColor = contextModel.NodeStyle.TextColor;
            var tabBackground = tabControl.TabStripColor.Background;
            mc = NewOrderRequest.GetMetroColorParameters('ƍ', 469);
            tabBackground.Colors = new Color[] { StringDecoder.GetCanvasColor(ref mc, 101, 89) };
            DialogHelpers.GetControlBoxStateTable(tabControl.TabStripColor, 374, 306).Image = adjustContrast > 127 ? DialogHelpers.GetAccentColor('φ', 988) : DataBlobAttribute.GetDefaultColor('ˍ', 741);
            #endregion
            tabControl.SelectedTabIndex = 0;
            symbolGrid.Font = Font;
            symbolGrid.PrimaryGrid.ShowRowHeaders = true;
            symbolGrid.PrimaryGrid.AllowEdit = false;
            symbolGrid.PrimaryGrid.ReadOnly = true;
            NewOrderRequest.ConfigureGridPanel(symbolGrid.PrimaryGrid, false, 735, 705);
            symbolGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            symbolGrid.PrimaryGrid.ShowTreeButtons = false;
            NewOrderRequest.ConfigureTreeDisplay(symbolGrid.PrimaryGrid, false, 'Ϙ', 964);
            NewOrderRequest.ConfigureTreeDisplay(symbolGrid.PrimaryGrid, false, '\u008E', 147);
            NewOrderRequest.ConfigureGridPanel(symbolGrid.PrimaryGrid, false, 952, 935);
            symbolGrid.PrimaryGrid.GroupByRow.Visible = true;
            symbolGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            // This text is shown in the grid while it has no rows.
            symbolGrid.PrimaryGrid.NoRowsText = StringDecoder.DecodeString(1830014028, 1, 19);
            symbolGrid.CellDoubleClick += OnGridCellDoubleClick;
            symbolGrid.GetCellStyle += OnGridGetCellStyle;
            currencyComboBox.SelectedIndexChanged += OnFilterChanged;
            // Without a feed or order parameters, both session lists stay as the designer left
            // them and no item is selected.
            if (dataFeed != null && dataFeed.OrderParameters != null)
            {
                // Clear old connections
                exchangeComboBox.Items.Clear();
                brokerComboBox.Items.Clear();
                foreach (KeyValuePair<string, BrokerOrderParameters> pair in dataFeed.OrderParameters)
                {
                    // Entries with an empty key or a null parameter object are skipped. Both lists
                    // receive the same label and parameter object for each remaining entry.
                    if (!string.IsNullOrEmpty(pair.Key) && pair.Value != null)
                    {
                        object sessionLabel = pair.Value.Name;
                        // If the parameter object has an empty or null Name, the dictionary key is
                        // used as the label instead. For example, a key "A" with Name "" shows as
                        // "A".
                        if (string.IsNullOrEmpty(sessionLabel as string))
                            sessionLabel = pair.Key;
                        // Add new connections
                        exchangeComboBox.Items.Add(new ComboItem((string)sessionLabel, pair.Value));
                        brokerComboBox.Items.Add(new ComboItem((string)sessionLabel, pair.Value));
                    }
                }
                if (exchangeComboBox.Items.Count > 0)
                    exchangeComboBox.SelectedIndex = 0;
                if (brokerComboBox.Items.Count > 0)
                    brokerComboBox.SelectedIndex = 0;
            }
            currencyComboBox.Items.Clear();
            foreach (var item in SymbolNameMap.OrderBy(t => t.Value))
            {
                currencyComboBox.Items.Add(new ComboItem(item.Value, item.Key));
            }
            currencyComboBox.SelectedIndex = 0;
            // The current supportMultiple value is applied here directly. SetSupportMultiple
            // returns early when the value is unchanged, so it cannot be relied on to apply the
            // initial value.
            contextModel.SymbolTree.MultiSelect = supportMultiple;
            symbolGrid.PrimaryGrid.MultiSelect = supportMultiple;
            // The continuation runs once the load task finishes, whether it completed, faulted or
            // was canceled.
            Task.Run(StartBackgroundLoad).ContinueWith(FinishLoadOnUiThread);
            #endregion
        }


        protected override void Dispose(bool disposing)
        {
            // Both references are set to null after disposal, so a repeated Dispose call skips
            // them through the null-conditional operator.
            if (disposing)
            {
                refreshTimer?.Dispose();
                refreshTimer = null;
                contextModel.Components?.Dispose();
                contextModel.Components = null;
            }
            base.Dispose(disposing);
        }

        /// <param name="selection">Selection to tests. Can be null.</param>
        public override void Initialize(SymbolSelection selection)
        {
            // A null selection returns before RunPostLoadingActions, unlike the case of an empty
            // exchange, which skips the search but still runs them.
            if (selection == null)
                return;
            if (!string.IsNullOrEmpty(selection.Exchange))
            {
                // Choose in the exchange tree view the previous selected exchange
                var exchangeNodes = contextModel.SymbolTree.Nodes.GetEnumerator();
                try
                {
                    while (exchangeNodes.MoveNext())
                    {
                        object current = exchangeNodes.Current;
                        if (!(current is Node exchangeNode))
                            continue;
                        // Only the first exchange node whose Tag equals the selected exchange code
                        // is used. The outer break stops the search after that node even when no
                        // symbol inside it matched.
                        if ((exchangeNode.Tag as string) != selection.Exchange)
                            continue;
                        // The exchange node is expanded before its children are searched, so the
                        // selected symbol can be shown inside it.
                        exchangeNode.Expand();
                        var symbolNodes = exchangeNode.Nodes.GetEnumerator();
                        try
                        {
                            while (symbolNodes.MoveNext())
                            {
                                var child = symbolNodes.Current;
                                if (!(child is Node symbolNode))
                                    continue;
                                if (!(symbolNode.Tag is TelvaLio.InstrumentModel instrument))
                                    continue;
                                if (instrument.symbol != selection.Symbol)
                                    continue;
                                // Found the previous selection node or instrument
                                contextModel.SymbolTree.SelectedNode = symbolNode;
                                // It ensure it is visible in the case previous selected node is inside a hidden node
                                symbolNode.EnsureVisible(eEnsureVisibleOption.Middle);
                                break;
                            }
                        }
                        finally
                        {
                            // The enumerators are disposed only when they implement IDisposable,
                            // mirroring what a foreach loop does.
                            switch (symbolNodes)
                            {
                                case System.IDisposable enumeratorDisposable:
                                    enumeratorDisposable.Dispose();
                                    break;
                            }
                        }
                        break;
                    }
                }
                finally
                {
                    switch (exchangeNodes)
                    {
                        case System.IDisposable enumeratorDisposable:
                            enumeratorDisposable.Dispose();
                            break;
                    }
                }
            }
            RunPostLoadingActions();
        }

        protected override void SetShowOnlyOptions(bool value)
        {
            if (value == showOnlyOptions)
                return;
            showOnlyOptions = value;
            // The whole tree is rebuilt only when the flag actually changes.
            RefreshSymbolTree();
        }

        /// <summary>
        /// Determine if double click selection support only one element or multiple elements selection.
        /// </summary>
        protected override void SetSupportMultiple(bool value)
        {
            // An unchanged value returns early. supportMultiple is assigned here together with
            // the MultiSelect flag on both controls.
            if (value == supportMultiple)
                return;
            supportMultiple = value;
            contextModel.SymbolTree.MultiSelect = value;
            symbolGrid.PrimaryGrid.MultiSelect = value;
            // Post-loading actions run again so they see the new selection mode.
            RunPostLoadingActions();
        }

        #region Ralvezo methods
        private void RefreshSymbolTree()
        {
            // BeginUpdate batches the node changes into one redraw. EndUpdate sits in finally so
            // drawing resumes even after an exception.
            contextModel.SymbolTree.BeginUpdate();
            try
            {
                contextModel.SymbolTree.Nodes.Clear();
                foreach (KeyValuePair<string, string> exchange in TelvaLio.BririRio.ExchangeCodes)
                {
                    // Each exchange node shows the key of its ExchangeCodes entry and stores the
                    // entry's value as its Tag. Initialize compares that Tag with
                    // SymbolSelection.Exchange, and the same value is the cache key.
                    Node exchangeNode = new Node(exchange.Key);
                    exchangeNode.Tag = exchange.Value;
                    // The expand button stays visible even when an exchange has no cached symbols,
                    // so exchanges missing from the cache appear as empty nodes.
                    exchangeNode.ExpandVisibility = eNodeExpandVisibility.Visible;
                    contextModel.SymbolTree.Nodes.Add(exchangeNode);
                    if (!symbolCache.TryGetValue(exchange.Value, out List<ChainItem> items))
                        items = null;
                    if (items == null)
                        continue;
                    foreach (ChainItem item in items)
                    {
                        if (item == null)
                            continue;
                        // Null items are skipped, and so is any item for which CreateSymbolNode
                        // does not return a Node.
                        if (CreateSymbolNode(item) is Node symbolNode)
                            exchangeNode.Nodes.Add(symbolNode);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a failure partway through leaves the
                // nodes added so far in place.
                Logger.DFRalvezo.Error(ex as Exception);
            }
            finally
            {
                contextModel.SymbolTree.EndUpdate();
            }
            // AnyNode lets one selection span symbols under different exchange nodes. This rule is
            // set after every rebuild, whether or not the rebuild succeeded.
            contextModel.SymbolTree.MultiSelectRule = eMultiSelectRule.AnyNode;
        }
        #endregion
    }
}
