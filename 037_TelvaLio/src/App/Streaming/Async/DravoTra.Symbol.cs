/*
 * Builds a symbol-selection window that lists brokers and exchanges in combo boxes and shows
 * instruments in a tree and a grid. The constructor themes the controls from the canvas colour,
 * fills the combo boxes, and starts LoadInstruments on a background task that continues through
 * ContinueOnUiThread. Initialize then selects an existing exchange and symbol in the tree that
 * loading has filled and runs the post-loading actions. The option setters return early when the
 * value is unchanged, and otherwise reload the symbols or refresh the selection mode. Static state
 * such as IsBusy and pendingEntries is shared by every instance of the form.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TelvaLio;
using calneVo;
using beeUI;
using DataFeed;

namespace App.Streaming.Async
{
    internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
    {
        /// <summary>
        /// Maps two-letter exchange codes to the names shown in the exchange combo box; the
        /// constructor lists them sorted by name, so "Amsterdam" (NL) comes first.
        /// </summary>
        static readonly Dictionary<string, string> displayNames = new Dictionary<string, string>
        {
            {"NL", "Amsterdam"},
            {"BE", "Brussel"},
            {"GB", "UK"},
            {"DE", "Duitsland"},
            {"FR", "Frankrijk"},
            {"US", "Verenigde Staten"},
            {"IT", "Italië"},
            {"XA", "Oostenrijk"},
            {"XC", "Zwitserland"},
            {"DK", "Denemarken"},
            {"FI", "Finland"}
        };

        /// <summary>
        /// Keys are type tokens padded with spaces, each mapped to a one-letter code; the padding
        /// is part of each key, so a lookup has to include the surrounding spaces.
        /// </summary>
        static readonly Dictionary<string, string> KeyMap = new Dictionary<string, string>
        {
            {" OPT ", "O" },
            { " INDX ", "I" },
            { " FUT ", "F" },
            { " FOPT ", "T" },
            { " CASH ", "C" },
            { " CFD", "D" }
        };

        static HashSet<string> InstrumentTypes = new HashSet<string>
        {
            { "A City" },
            { "CFD Derivatives" },
            { "CFD Indices" },
            { "CFD Stocks and ETF" },
            { "Commodities" },
            { "Currencies" },
            { "Mifid Temporary" },
            { "Mifid test 1" },
            { "Simulation 1" },
            { "Simulation 2" },
            { "Simulation 3" },
            { "Simulation 4" },
            { "SUPPL SUPPE" },
            { "test prices" },
            { "VandE Ecactly V" },
        };

        /// <summary>
        /// Starts as true, so the form counts as busy from the moment the class loads.
        /// </summary>
        internal static readonly ThreadSafeBool IsBusy = new ThreadSafeBool(true);
        /// <summary>
        /// Shared by all instances because it is static, and it is a concurrent dictionary so it
        /// can be read and written from more than one thread.
        /// </summary>
        static ConcurrentDictionary<string, List<SymbolEntry>> pendingEntries = new ConcurrentDictionary<string, List<SymbolEntry>>();

        #region etc
        DevComponents.DotNetBar.ButtonX actionButton;
        DevComponents.DotNetBar.Controls.ComboBoxEx instrumentCombo;
        DevComponents.AdvTree.AdvTree resultTree;
        DevComponents.AdvTree.NodeConnector nodeConnector;
        DevComponents.DotNetBar.ElementStyle cellStyle;
        DevComponents.AdvTree.ColumnHeader SymbolColumn;
        DevComponents.DotNetBar.SuperTabItem tabItem;
        beeTableLayoutPanel layoutPanel;
        DevComponents.DotNetBar.Controls.TextBoxX searchBox;
        DevComponents.DotNetBar.ButtonX refreshButton;
        DevComponents.DotNetBar.SuperGrid.GridColumn symbolColumn;
        DevComponents.DotNetBar.SuperGrid.GridColumn valueColumn;
        DevComponents.DotNetBar.Controls.ComboBoxEx brokerComboBox;
        System.Windows.Forms.Label statusLabel;
        DevComponents.DotNetBar.Controls.ComboBoxEx exchangeComboBox;
        /// <summary>
        /// Holds the refresh timer, bank, grid, tabs and components that the constructor and
        /// Dispose work with.
        /// </summary>
        ControlAccessors.StreamingViewState Theme;
        public SymbolSelectionForm(TelvaLio.BririRio bank)
        {
            System.Drawing.Color accent = Color.FromArgb(53, 53, 93);
            Theme.AccentColor = accent;
            this.InitializeComponent();

            this.DoubleBuffered = true;
            var iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ICON_FOLDER", "ICON_FILE");
            if (File.Exists(iconPath))
                this.Icon = new System.Drawing.Icon(iconPath);

            // Makes sure the window handle exists before the background load started at the end of
            // the constructor.
            if (!this.IsHandleCreated)
                this.CreateHandle();
            var handle = base.Handle;
            var parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            // The red channel of the canvas colour stands in for brightness: 200 selects white for
            // the contrast and text colours below, while 40 selects the darker colour and
            // WhiteSmoke.
            int brightness = parameters.CanvasColor.R;
            // Both due time and period are Infinite, so the timer never fires until its schedule
            // is changed; Dispose releases it.
            var timer = new System.Threading.Timer(this.OnTimerElapsed, null, Timeout.Infinite, Timeout.Infinite);
            Theme.RefreshTimer = timer;

            Theme.Bank = bank;
            System.Drawing.Color contrast = brightness > 127 ? Color.White : Color.FromArgb(29, 25, 24);
            Theme.AccentColor = contrast;

            cellStyle.TextColor = brightness > 127 ? Color.White : Color.WhiteSmoke;
            nodeConnector.LineColor = cellStyle.TextColor;

            var background = Theme.Tabs.TabStripColor.Background;
            parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            background.Colors = new System.Drawing.Color[] { parameters.CanvasColor };
            Theme.Tabs.TabStripColor.ControlBox.Default.Image = brightness > 127 ? Color.White : Color.WhiteSmoke;

            Theme.Tabs.SelectedTabIndex = 0;

            Theme.Grid.Font = this.Font;
            Theme.Grid.PrimaryGrid.AutoGenerateColumns = true;
            Theme.Grid.PrimaryGrid.ReadOnly = false;
            Theme.Grid.PrimaryGrid.ShowTreeButtons = true;
            Theme.Grid.PrimaryGrid.ShowRowGridIndex = false;
            Theme.Grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            Theme.Grid.PrimaryGrid.ShowTreeLines = false;
            Theme.Grid.PrimaryGrid.ShowRowGridIndex = false;
            Theme.Grid.PrimaryGrid.ShowRowGridIndex = false;
            Theme.Grid.PrimaryGrid.ReadOnly = false;
            Theme.Grid.PrimaryGrid.ColumnHeader.Visible = true;
            Theme.Grid.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Row;
            Theme.Grid.PrimaryGrid.NoRowsText = "NO_ROWS_TEXT";

            Theme.Grid.CellDoubleClick += OnCellDoubleClick;

            Theme.Grid.GetCellStyle += OnGetCellStyle;

            // This handler is hooked before the exchange list is filled, so setting SelectedIndex
            // to 0 below already raises it once.
            exchangeComboBox.SelectedIndexChanged += OnSearchTextChanged;

            #region exchange list
            if (bank != null && bank.BrokerParameters != null)
            {
                this.instrumentCombo.Items.Clear();
                this.brokerComboBox.Items.Clear();
                // Both combo boxes get the same brokers in the same order. Entries with an empty
                // key or a null value are skipped, and a broker without a name is shown under its
                // key.
                foreach (KeyValuePair<string, DataFeed.BrokerOrderParameters> entry in bank.BrokerParameters)
                {
                    if (string.IsNullOrEmpty(entry.Key))
                        continue;
                    if (entry.Value == null)
                        continue;
                    var name = entry.Value.Name;
                    if (string.IsNullOrEmpty(name))
                        name = entry.Key;
                    this.instrumentCombo.Items.Add(new beeUI.ComboItem(name, entry.Value));
                    this.brokerComboBox.Items.Add(new beeUI.ComboItem(name, entry.Value));
                }
                // Selection is only set when at least one broker was added, because index 0 is not
                // valid on an empty list.
                if (instrumentCombo.Items.Count > 0)
                    this.instrumentCombo.SelectedIndex = 0;
                if (brokerComboBox.Items.Count > 0)
                    this.brokerComboBox.SelectedIndex = 0;
            }

            this.exchangeComboBox.Items.Clear();
            // Each item shows the display name and carries the exchange code, so the list is
            // sorted by name rather than by code.
            foreach (var exchange in displayNames.OrderBy(pair => pair.Value))
                this.exchangeComboBox.Items.Add(new beeUI.ComboItem(exchange.Value, exchange.Key));

            this.exchangeComboBox.SelectedIndex = 0;
            #endregion

            this.resultTree.MultiSelect = supportMultiple;
            Theme.Grid.PrimaryGrid.MultiSelect = supportMultiple;

            // Instrument loading runs on the thread pool so the constructor returns at once; the
            // continuation runs whether the task succeeds or fails.
            System.Threading.Tasks.Task.Run(() => LoadInstruments()).ContinueWith(ContinueOnUiThread);
        }

        protected override void Dispose(bool disposing)
        {
            // Each resource is set to null after it is disposed, so a second Dispose call skips
            // it.
            if (disposing && Theme.RefreshTimer != null)
            {
                Theme.RefreshTimer.Dispose();
                Theme.RefreshTimer = null;
            }
            if (disposing && (Theme.Components != null))
            {
                Theme.Components.Dispose();
                Theme.Components = null;
            }
            base.Dispose(disposing);
        }

        public override void Initialize(DataFeed.SymbolSelection selection)
        {
            // A null selection returns before RunPostLoadingActions, unlike an empty exchange,
            // which skips only the tree search.
            if (selection == null)
                return;

            if (!string.IsNullOrEmpty(selection.Exchange))
            {
                foreach (DevComponents.AdvTree.Node exchangeNode in resultTree.Nodes)
                {
                    if (exchangeNode == null)
                        continue;
                    // An exchange node is found by comparing its Tag, as a string, with the
                    // selection's exchange code.
                    if ((exchangeNode.Tag as string) != selection.Exchange)
                        continue;
                    exchangeNode.Expand();

                    foreach (object child in exchangeNode.Nodes)
                    {
                        var childNode = child as DevComponents.AdvTree.Node;
                        if (childNode == null)
                            continue;
                        var model = childNode.Tag as TelvaLio.InstrumentModel;
                        if (model == null)
                            continue;
                        // Only children tagged with an InstrumentModel whose symbol equals the
                        // requested one are selected; the node is scrolled to the middle of the
                        // view.
                        if (model.symbol != selection.Symbol)
                            continue;
                        resultTree.SelectedNode = childNode;
                        childNode.EnsureVisible(DevComponents.AdvTree.eEnsureVisibleOption.Middle);
                        break;
                    }
                    // The search stops after the first exchange node that matches, even when none
                    // of its children has the symbol.
                    break;
                }
            }
            this.RunPostLoadingActions();
        }

        protected override void SetShowOnlyOptions(bool value)
        {
            // An unchanged value returns at once, which avoids reloading all the symbols.
            if (value == showOnlyOptions)
                return;
            showOnlyOptions = value;
            LoadSymbols();
        }

        protected override void SetSupportMultiple(bool value)
        {
            if (value == supportMultiple)
                return;
            supportMultiple = value;
            // The tree and the grid take the same multi-select setting, matching how the
            // constructor sets them up.
            resultTree.MultiSelect = value;
            Theme.Grid.PrimaryGrid.MultiSelect = value;
            RunPostLoadingActions();
        }
        #endregion
    }

}
