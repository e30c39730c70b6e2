/*
 * A WinForms control that shows an option chain in a tree-style grid and lets the user ask for
 * options to be added to or removed from a strategy. The constructor first creates the shared
 * UnderlyingInfoState and the caches, then builds and styles the grid, attaches its click and
 * mouse handlers, and applies the default filters. The Strategy, SelectedUnderlying,
 * NumStrikesFromATM and NumExpiries setters only update that state and set m_fullRedrawRequired,
 * so the grid is not rebuilt inside the setter. Add and remove requests go out through two events
 * whose sender is the chain element and whose arguments are always EventArgs.Empty.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using App.OptionStrategyEditors;

using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;

using DataFeed;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using IxroLio.UI.Forms.Securities;

using static IxroLio.UI.Forms.Securities.frmUnderlyingInfo;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlChainPreview : AbstractPartControl
    {
        public CtlChainPreview() : base()
        {
            // The state object is created first because every following assignment writes into its
            // members.
            underlyingInfo = new UnderlyingInfoState( );
            
            accentColor = UnderlyingEditorControl.GetStatusColor( 196, 152 );
            underlyingInfo.BackColor = Parts.CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor( 100, '#' );
            
            SecondaryColor = UnderlyingEditorControl.GetStatusColor( 200, 149 );
            underlyingInfo.ForeColor = Parts.CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor( 703, '˸' );
            
            underlyingInfo.ColumnWidths = new Dictionary<GridColumn, int>( );
            columnMap = new Dictionary<ColumnKey, GridColumn>( );
            
            TaggedValues = new List<Tuple<object, string>>( );
            
            // All options on the chain.
            underlyingInfo.SelectedOptions = new List<DataFeed.OptionChainElement>( );
            
            elementCache = new ConcurrentDictionary<OptionChainElement, ElementState>( );

            // The analysis date and underlying price start at values no real date or price takes,
            // so code can tell that nothing has been loaded yet.
            underlyingInfo.AnalysisDate = DateTime.MinValue;
            
            underlyingInfo.UnderlyingPrice = double.NegativeInfinity;
            
            // Default number of strikes from the money.
            underlyingInfo.TSC_NumStrikesFromATM = 9;
            // This field backs NumExpiries, so the control starts with an expiry count of 4.
            filterMode = 4;

            // The grid is created in code after InitializeComponent, and then placed in the layout
            // panel at column 0, row 0.
            InitializeComponent( );

            beeUI.beeSuperGrid grid = new beeUI.beeSuperGrid( );
            grid.Dock = DockStyle.Fill;
            superGrid = grid;
            superGrid.LicenseKey = UnderlyingEditor.LookupText( null, 351886380, 5, null );
            superGrid.Name = CtlPortfolioHistoryDataChart.DecodeString( 27, 20, 1119915241, 3 );
            underlyingInfo.LayoutPanel.Controls.Add( superGrid, 0, 0 );
            frmUnderlyingInfo.SetCellSpan( underlyingInfo.LayoutPanel, superGrid, 2, 990, 951 );
            // Columns are built once the grid sits in the panel and before its font and panel
            // styles are set.
            BuildGridColumns( );
            superGrid.Font = Font;
            IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.SetExpandButtonType( superGrid, ExpandButtonType.Square, 323, 263 );
            superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.Font = new Font( Font, FontStyle.Regular );
            IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.SetGridPanelFlag( superGrid.PrimaryGrid, true, 'Ϥ', 1020 );
            superGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            superGrid.PrimaryGrid.MultiSelect = true;
            superGrid.PrimaryGrid.NoRowsText = CtlPortfolioHistoryDataChart.DecodeString( 1, 1, 1119915844, 6 );
            superGrid.PrimaryGrid.ReadOnly = false;
            superGrid.PrimaryGrid.ShowRowHeaders = false;
            superGrid.PrimaryGrid.ShowToolTips = true;
            superGrid.PrimaryGrid.ShowTreeButton = true;
            superGrid.PrimaryGrid.ShowTreeButtons = true;
            superGrid.PrimaryGrid.ShowTreeLines = true;
            superGrid.PrimaryGrid.ShowRowDirtyMarker = false;
            
            // Handlers are attached only after the grid is fully configured, so setup does not
            // fire them.
            superGrid.CellDoubleClick += HandleCellDoubleClick;
            superGrid.CellClick += HandleCellClick;
            superGrid.MouseUp += ShowContextMenu;

            // Default filters are applied last, once the grid and its columns exist.
            SetDefaultFilters();

        }
        

        /// <summary>Retrieves or binds the active strategy context.</summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable(false)]
        public override galdaLio.Strategies.StrategyContext Strategy
        {
            get => strategy;
            // The underlying is taken from the new strategy, and a null strategy clears it; the
            // grid is only flagged for a full redraw here.
            set
            {
                strategy = value;
                if (strategy != null)
                    underlyingInfo.Underlying = frmSelectOptions.GetUnderlying(strategy, 'ʖ', 766);
                else
                    underlyingInfo.Underlying = null;

                m_fullRedrawRequired = true;
            }
        }

        /// <summary>Retrieves or binds the active underlying.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public galdaLio.Underlyings.Underlying SelectedUnderlying
        {
            get => underlyingInfo.Underlying;
            set { underlyingInfo.Underlying = value; m_fullRedrawRequired = true; }
        }

        /// <summary>Retrieves or binds the number of selected strikes from the ATM.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumStrikesFromATM
        {
            get => underlyingInfo.TSC_NumStrikesFromATM;
            set
            {
                // Custom strikes are dropped even when the value is unchanged, so assigning the
                // current count still discards a custom selection but does not request a redraw.
                underlyingInfo.CustomSelectedStrikes =  null;
                if (underlyingInfo.TSC_NumStrikesFromATM == value) return;
                underlyingInfo.TSC_NumStrikesFromATM = value;
                // Values below 1 are stored as 1; for example, assigning 0 when the count is 9
                // stores 1 and flags a redraw.
                if (underlyingInfo.TSC_NumStrikesFromATM < 1)
                    underlyingInfo.TSC_NumStrikesFromATM = 1;
                m_fullRedrawRequired = true;
            }
        }

        /// <summary>Retrieves or binds the number of selected expiries.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumExpiries
        {
            get => filterMode;
            // Like NumStrikesFromATM, this setter always clears the custom expiries, returns early
            // on an equal value, raises values below 1 to 1 and flags a redraw.
            set { customExpiries = null; if (filterMode == value) return; filterMode = value; if (filterMode < 1) filterMode = 1; m_fullRedrawRequired = true; }
        }
        
        /// <summary>Event handler invoked when an option is selected for inclusion in a strategy.</summary>
        public event EventHandler<EventArgs> OnAddOption
        {
            // Subscribing is lock-free: the current delegate is read, combined with the new one,
            // and swapped in only if the field still holds what was read; otherwise the loop
            // retries. This keeps subscribers added at the same time on other threads from
            // overwriting each other.
            add { EventHandler<EventArgs> handler; EventHandler<EventArgs> newHandler; do { handler = addOptionHandler; newHandler = (EventHandler<EventArgs>)Delegate.Combine( handler, value ); } while ( Interlocked.CompareExchange( ref addOptionHandler, newHandler, handler ) != handler ); }
            remove { EventHandler<EventArgs> handler; EventHandler<EventArgs> newHandler; do { handler = addOptionHandler; newHandler = (EventHandler<EventArgs>)Delegate.Remove( handler, value ); } while ( Interlocked.CompareExchange( ref addOptionHandler, newHandler, handler ) != handler ); }
        }
        /// <summary>Event handler invoked when an option is selected for removal of a strategy.</summary>
        public event EventHandler<EventArgs> OnRemoveOption
        {
            // The same compare-and-swap retry loop as OnAddOption, here applied to the removal
            // handler field.
            add { EventHandler<EventArgs> handler; EventHandler<EventArgs> newHandler; do { handler = removeOptionHandler; newHandler = (EventHandler<EventArgs>)Delegate.Combine( handler, value ); } while ( Interlocked.CompareExchange( ref removeOptionHandler, newHandler, handler ) != handler ); }
            remove { EventHandler<EventArgs> handler; EventHandler<EventArgs> newHandler; do { handler = removeOptionHandler; newHandler = (EventHandler<EventArgs>)Delegate.Remove( handler, value ); } while ( Interlocked.CompareExchange( ref removeOptionHandler, newHandler, handler ) != handler ); }
        }

        /// <summary>Requests adding the element to the active trading strategy and reports whether the request was raised.</summary>
        /// <param name="d">An option chain node candidate for adding to the strategy.</param>
        private bool TryAddOption ( DataFeed.OptionChainElement d )
        {
            // The do/while(false) block is a single pass in which each break leaves with the
            // result still false.
            bool can = false;

            // When the stored underlying is not an Underlying, the strategy's underlying is used
            // instead, if there is a strategy.
            object underlying = underlyingInfo.Underlying;
            if ( !(underlying is Underlying) && strategy != null )
                underlying = frmSelectOptions.GetUnderlying( strategy, 'ɋ', 547 );

            do
            {
                if ( underlying==null || !(underlying is Underlying) ) 
                    break;

                // A null element or the absence of any subscriber means no request is raised and
                // false is returned.
                if ( d == null || addOptionHandler == null ) 
                    break;
                // The chain element's trading class, series, strike and expiry are looked up among
                // the strategy's options for the underlying; a null Symbol passes a null trading
                // class. An element the strategy does not hold yet is raised; one it holds only if
                // CanAddOption allows it.
                Option option = SettlementGridControl.FindOptionForUnderlying( strategy, underlying as Underlying, d.Symbol?.TradingClass, d.Series, d.Strike, d.Expiry, 717, 665 ) as Option;

                if ( option != null && !Parts.CtlStrategyMixedLegsSnapshot.CanAddOption ( option, 900, 988 ) )
                    break;

                // The chain element is passed as the sender, so subscribers must cast it back to
                // read the option.
                addOptionHandler?.Invoke( d, EventArgs.Empty );
                can = true;
            }
            while ( false );
            return can;
        }
        
        /// <summary>Raises the event requesting removal of an option from the strategy.</summary>
        /// <param name="d">Parameter associated to the event.</param>
        private void RaiseRemoveOption( DataFeed.OptionChainElement d )
        {
            // A null element is ignored without notice, and no result is reported, unlike
            // TryAddOption.
            if ( d == null )  return;
            removeOptionHandler?.Invoke( d, EventArgs.Empty );
        }
        
        private readonly Color accentColor;
        private readonly Color SecondaryColor;
        private beeUI.beeSuperGrid superGrid;
        private Dictionary<ColumnKey, GridColumn> columnMap;
        private List<Tuple<object, string>> TaggedValues;
        /// <summary>
        /// Per-element state is keyed by chain element in a concurrent dictionary, so it can be
        /// read and written from more than one thread.
        /// </summary>
        private readonly ConcurrentDictionary<OptionChainElement, ElementState> elementCache;
        private int filterMode;
        /// <summary>
        /// This list is reset to null every time NumExpiries is assigned.
        /// </summary>
        private List<OptionChainTradingClassExpirySelection> customExpiries;
        

        /// <summary>
        /// The add handler field is excluded from serialization.
        /// </summary>
        [NonSerialized] private EventHandler<EventArgs> addOptionHandler;
        private ImageList imageList;
        private ToolStripMenuItem menuItem;
        private ToolStripMenuItem menuItemRemove;
        private ContextMenuStrip contextMenu;
        // All inputs controlling the behavior of this UI element are encapsulated in a class.
        private UnderlyingInfoState underlyingInfo;
    }
}
