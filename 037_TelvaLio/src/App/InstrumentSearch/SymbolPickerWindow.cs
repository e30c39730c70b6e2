/*
 * Shows a picker window that lists exchanges and their instruments in a tree, with a grid, account
 * combo boxes and a search combo around it. The constructor picks light or dark theme colors from
 * the canvas brightness, sets up the grid, connects event handlers and fills the combos from the
 * broker's accounts and the static SymbolNames table. It then starts a background task whose
 * continuation calls RunAfterTaskOnUi. PopulateSymbolTree builds the tree from BririRio.Exchanges
 * and the static CellsByKey cache, which every window shares. Initialize selects the node that
 * matches a given exchange and symbol.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using beeUI;
using TelvaLio;
using TelvaLio.Resources;
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;


namespace App.InstrumentSearch
{

    sealed partial class SymbolPickerWindow : DataFeed.SymbolSelectionWindow
    {
        #region Static members

        /// <summary>
        /// Each key becomes the value of a symbolCombo item and each display name becomes its text,
        /// so { "XPAR", "PARIS" } shows as "PARIS" and carries "XPAR".
        /// </summary>
        static readonly Dictionary<string,string> SymbolNames = new Dictionary<string, string>
                                                                        {
                                                                            { "XAMS" , "AMSTERDAM" },
                                                                            { "XBRU" , "BRUSSEL" },
                                                                            { "XPAR" , "PARIS" },
                                                                            { "XFRA" , "FRANKFURT" },
                                                                            { "XMAD" , "MADRIAD" }
                                                                        };

        static readonly Dictionary<string,string> CodeLabels = new Dictionary<string, string>
                                                                        {
                                                                            { "EUREX" , "EUREX" }
                                                                        };

        static HashSet<string> SeenKeys = null;

        /// <summary>
        /// Because it is static, one flag serves every window, and other types in the assembly can
        /// read it.
        /// </summary>
        internal static readonly ThreadSafeBool LoadingFlag = new ThreadSafeBool();

        /// <summary>
        /// CellsByKey is keyed by an exchange's Value, the same string stored in that exchange
        /// node's Tag. All windows share it, and the concurrent dictionary lets other threads fill
        /// it while a window reads it.
        /// </summary>
        static ConcurrentDictionary<string, List<CellTag>> CellsByKey = new ConcurrentDictionary<string, List<CellTag>>();

        #endregion

        #region Private members

        /// <summary>
        /// The constructor assigns this twice, and only the second, brightness-based color remains.
        /// </summary>
        Color highlightColor;

        IContainer components;
        beeTableLayoutPanel layoutPanel;
        ComboBoxEx brokerComboBox;
        Label statusLabel;
        AdvTree symbolTree;
        NodeConnector nodeConnector;
        DevComponents.DotNetBar.ElementStyle nodeStyle;
        DevComponents.AdvTree.ColumnHeader nameColumn;
        DevComponents.AdvTree.ColumnHeader codeColumn;
        SuperTabControlPanel tabPanel;
        SuperTabItem tabItem;
        PanelEx contentPanel;
        TextBoxX searchBox;
        ButtonX filterButton;
        GridColumn symbolGridColumn;
        GridColumn colorColumn;
        GridColumn quantityGridColumn;
        GridColumn nameColumn2;
        ComboBoxEx brokerFilterComboBox;
        Label exchangeLabel;
        Label symbolLabel;
        ComboBoxEx symbolCombo;
        GridColumn expiryGridColumn;
        /// <summary>
        /// Holds the timer, broker, tab control and grid that the constructor and Dispose work on.
        /// </summary>
        global::ControlHelper.FormState FormState;

        #endregion

        #region Constructors

        public SymbolPickerWindow(BririRio broker)
        {
            // FormState must exist first because later steps store the timer and broker in it and
            // read its tab and grid controls.
            this.FormState = new global::ControlHelper.FormState();
            this.highlightColor = NewOrderRequest.PickColor( 863, 'ͷ' );

            this.InitializeComponent();

            this.DoubleBuffered = true;

            // The icon is optional: when the file is missing, the form keeps its default icon.
            string iconPath = Path.Combine( AppDomain.CurrentDomain.BaseDirectory,
                                            NewOrderRequest.DecodeText( 571110788, 4L, 6 ),
                                            StreamingSerializers.ResolveLookupCharString( 823496227, '·', 2, 8 ) );
            if( File.Exists( iconPath ) )
            {
                this.Icon = new Icon( iconPath );
            }

            ControlPropertySetter.ApplyControlDefaults( this, 886, 793 );

            // Reading Handle creates the native window if CreateHandle did not, so the window has
            // a handle before construction goes on.
            if( !IsHandleCreated ) this.CreateHandle();
            IntPtr unused = this.Handle;

            // A brightness above 127 counts as a light canvas and picks the light-theme colors
            // below. At 127 or lower, the dark ones are used: for example, 200 gives light colors
            // and 60 gives dark.
            int brightness = ControlHelper2.GetBrightness( StyleManager.MetroColorGeneratorParameters.CanvasColor, 901, 904 );

            // Both times are Infinite, so RequestRefresh never fires until the timer is changed
            // later.
            this.FormState.timer = new System.Threading.Timer( this.RequestRefresh, null, Timeout.Infinite, Timeout.Infinite );
            this.FormState.bririRio = broker;

            this.highlightColor = brightness > 127 ? ControlPropertySetter.GetLightHighlightColor( 744, 680 ) : NewOrderRequest.PickColor( 712, 'ˠ' );

            this.nodeStyle.TextColor = brightness > 127 ? UI.GetLightThemeColor( 602, 580 ) : ControlHelper2.GetDarkThemeColor( 317, 'Ĥ' );
            // Connector lines take the same color as the node text, so they match the theme chosen
            // above.
            this.nodeConnector.LineColor = this.nodeStyle.TextColor;

            SuperTabLinearGradientColorTable tabBackground = this.FormState.superTabControl.TabStripColor.Background;
            // The tab strip background becomes a single canvas color, so the strip blends with the
            // form.
            tabBackground.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            this.FormState.superTabControl.TabStripColor.ControlBoxDefault.Image = brightness > 127 ? UI.GetLightThemeColor( 493, 499 ) : ControlHelper2.GetDarkThemeColor( 174, '·' );
            this.FormState.superTabControl.SelectedTabIndex = 0;

            this.FormState.superGridControl.Font = this.Font;

            GridPanel primaryGrid = this.FormState.superGridControl.PrimaryGrid;
            StreamingSerializers.SetGridPanelOptions( primaryGrid, true, 367, 330 );
            ControlLayout.SetPanelFlag( primaryGrid, false, 395, 427 );
            ConditionChecks.SetContainerFlag( primaryGrid, true, '͇', '͔' );
            StreamingSerializers.SetGridPanelOptions( primaryGrid, false, 523, 557 );
            primaryGrid.ExpandButtonType = ExpandButtonType.Square;
            ConditionChecks.SetContainerFlag( primaryGrid, false, 'ͪ', ';' );
            ControlLayout.SetPanelOption( primaryGrid, false, 399, 'Ư' );
            StreamingSerializers.SetGridPanelOptions( primaryGrid, false, 900, 931 );
            ControlLayout.SetPanelFlag( primaryGrid, false, 254, 223 );
            global::ControlHelper.SetElementFlag( global::ControlHelper.GetPanelElement( primaryGrid, 818, 794 ), true, 19, 15 );
            primaryGrid.SelectionGranularity = SelectionGranularity.Row;
            ControlPropertySetter.SetPanelText( primaryGrid, UI.DecodeString( 31, 459267356, 5 ), 197, 165 );

            // The handlers are attached only after the grid is configured, so the setup above
            // raises no cell events.
            this.FormState.superGridControl.CellDoubleClick += this.OnCellDoubleClick;
            this.FormState.superGridControl.GetCellStyle += this.OnGetCellStyle;
            this.symbolCombo.SelectedIndexChanged += this.OnSearchTextChanged;

            // Accounts with an empty key or a null value are skipped, and an account without a
            // name is shown by its key. Each combo gets its own ComboItem holding the same
            // account, and the first entry is selected only if something was added.
            if( broker != null && broker.Accounts != null )
            {
                this.brokerComboBox.Items.Clear();
                this.brokerFilterComboBox.Items.Clear();
                foreach( KeyValuePair<string,BrokerOrderParameters> accountPair in broker.Accounts )
                {
                    if( string.IsNullOrEmpty( accountPair.Key ) || accountPair.Value == null ) continue;
                    string accountName = accountPair.Value.Name;
                    if( string.IsNullOrEmpty( accountName ) ) accountName = accountPair.Key;
                    this.brokerComboBox.Items.Add( new beeUI.ComboItem( accountName as string, accountPair.Value ) );
                    this.brokerFilterComboBox.Items.Add( new beeUI.ComboItem( accountName as string, accountPair.Value ) );
                }
                if( this.brokerComboBox.Items.Count > 0 )
                {
                    this.brokerComboBox.SelectedIndex = 0;
                }
                if( this.brokerFilterComboBox.Items.Count > 0 )
                {
                    this.brokerFilterComboBox.SelectedIndex = 0;
                }
            }
            // SymbolNames is never empty, so index 0 is valid. Setting it raises
            // SelectedIndexChanged, which runs OnSearchTextChanged because that handler is already
            // attached.
            this.symbolCombo.Items.Clear();
            foreach( var kvp in SymbolNames.OrderBy( DelegateCache.Instance.SelectValue ) )
            {
                this.symbolCombo.Items.Add( new beeUI.ComboItem( kvp.Value, kvp.Key ) );
            }
            this.symbolCombo.SelectedIndex = 0;

            // The base class's current supportMultiple value is copied to both controls here,
            // because SetSupportMultiple only updates them when the value changes.
            this.symbolTree.MultiSelect = supportMultiple;
            this.FormState.superGridControl.PrimaryGrid.MultiSelect = supportMultiple;

            // The constructor does not wait for the task. ContinueWith with no options runs
            // RunAfterTaskOnUi however the task ends, faulted or not.
            Task.Factory.StartNew( DelegateCache.Instance.RunPendingTasks ).ContinueWith( this.RunAfterTaskOnUi );
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The timer is disposed and nulled so that a second Dispose call skips it. The designer
        /// components are handled the same way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.FormState.timer != null)
                {
                    this.FormState.timer.Dispose();
                    this.FormState.timer = null;
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A null symbol returns at once, and RunPostLoadingActions is not run in that case.
        /// </summary>
        public override void Initialize(SymbolSelection symbol)
        {
            if (symbol == null) return;

            if (!string.IsNullOrEmpty(symbol.Exchange))
            {
                // Only the first exchange node whose Tag equals symbol.Exchange (an ordinal,
                // case-sensitive match) is used. It is expanded even when none of its instruments
                // match, and within it only the first matching instrument is selected.
                foreach (object exchangeItem in this.symbolTree.Nodes)
                {
                    var exchangeNode = exchangeItem as Node;
                    if (exchangeNode == null) continue;
                    if (!string.Equals(exchangeNode.Tag as string, symbol.Exchange)) continue;

                    exchangeNode.Expand();
                    foreach (object instrumentItem in exchangeNode.Nodes)
                    {
                        var instrumentNode = instrumentItem as Node;
                        if (instrumentNode == null) continue;

                        var ism = instrumentNode.Tag as InstrumentModel;
                        if (ism != null && string.Equals(ism.symbol, symbol.Symbol))
                        {
                            this.symbolTree.SelectedNode = instrumentNode;
                            instrumentNode.EnsureVisible(eEnsureVisibleOption.Middle);
                            break;
                        }
                    }
                    break;
                }
            }

            // This runs whether or not a node was found, and also when Exchange is empty.
            this.RunPostLoadingActions();
        }

        protected override void SetShowOnlyOptions(bool value)
        {
            // An unchanged value returns early, so the tree is not rebuilt needlessly.
            if (value == base.showOnlyOptions)
            {
                return;
            }
            base.showOnlyOptions = value;
            
            this.PopulateSymbolTree();
        }

        protected override void SetSupportMultiple(bool value)
        {
            // If the value is unchanged, nothing is done. base.supportMultiple is assigned here
            // together with the controls' MultiSelect.
            if (value == base.supportMultiple)
            {
                return;
            }

            base.supportMultiple = value;
            this.symbolTree.MultiSelect = value;
            this.FormState.superGridControl.PrimaryGrid.MultiSelect = value;
            // A mode change reruns the post-loading actions so they use the new MultiSelect
            // setting.
            this.RunPostLoadingActions();
        }

        /// <summary>
        /// The tree is rebuilt from scratch: each exchange's Key is the node text and its Value is
        /// both the node Tag and the CellsByKey key. BeginUpdate and EndUpdate batch the changes,
        /// and finally makes sure EndUpdate runs even when an exception occurs.
        /// </summary>
        private void PopulateSymbolTree()
        {
            symbolTree.BeginUpdate();
            try
            {
                symbolTree.Nodes.Clear();
                foreach (KeyValuePair<string, string> exchange in BririRio.Exchanges)
                {
                    var exchangeNode = new Node(exchange.Key);
                    exchangeNode.Tag = exchange.Value;
                    exchangeNode.ExpandVisibility = eNodeExpandVisibility.Visible;
                    symbolTree.Nodes.Add(exchangeNode);

                    List<CellTag> cellTags;
                    // An exchange that has no cached list, or a null one, still gets a node that
                    // has no children.
                    if (!CellsByKey.TryGetValue(exchange.Value, out cellTags) || cellTags == null) continue;

                    foreach (CellTag cellTag in cellTags)
                    {
                        if (cellTag == null) continue;

                        Node instrumentNode = this.BuildNode(cellTag);
                        if (instrumentNode != null)
                        {
                            exchangeNode.Nodes.Add(instrumentNode);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The error is logged and swallowed, so the tree may be left partly filled.
                zalneBex.Logger.DFRalvezo.Error(ex);
            }
            finally
            {
                symbolTree.EndUpdate();  
            }
            // This is outside the try block, so the rule is set even after an exception.
            symbolTree.MultiSelectRule = eMultiSelectRule.AnyNode;
        }
        #endregion
    }

}
