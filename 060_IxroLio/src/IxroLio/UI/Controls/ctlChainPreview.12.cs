/*
 * Holds the state and construction of an option chain preview control that displays chain rows in
 * a SuperGrid. Setting the strategy, underlying, strike count or expiry count only stores the
 * value and sets m_fullRedrawRequired; none of these setters touches the grid directly. Add
 * requests go through FireOnAddOption, which finds an underlying and an option before raising the
 * handler kept in columnInfo, while remove requests raise OnRemoveOption directly. The constructor
 * fills columnInfo and the lookup tables, creates the grid inside layoutPanel, builds columns,
 * applies grid settings, attaches click and mouse-up handlers, and finally sets default filters.
 */
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Controls.Parts;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.UI.Controls
{
	public partial class ctlChainPreview : AbstractPartControl
	{
		#region ElementsColumns
		private Color atmBackColor;
		private Color FirstColor;
		private Color accentColor;
		private beeSuperGrid superGrid;
		private Dictionary<GridColumn, int> columnIndexes;
		private Dictionary<ChainColumn, GridColumn> columnsByKey;
		private List<OptionChainElement> chainElements;   //--- needed to keep pointer to element always
		/// <summary>
		/// Keyed by chain element. ConcurrentDictionary lets separate threads read and write
		/// entries without extra locking.
		/// </summary>
		private readonly ConcurrentDictionary<OptionChainElement, ChainEntry> calcByElement = new ConcurrentDictionary<OptionChainElement, ChainEntry>();
		#endregion

		#region Designer
		private IContainer components;
		private ToolStripMenuItem showMenuItem;
		private ToolStripMenuItem collapseAllMenuItem;
		private ToolStripMenuItem hideMenuItem;
		private ToolStripMenuItem hideMenu;
		private ToolStripMenuItem hideColumnsMenuItem;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem addMenuItem;
		private ToolStripMenuItem contextMenuItem;
		private PanelEx chainPanel;
		private beeTableLayoutPanel layoutPanel;
		private PortfolioHistoryInfoPanelDataEventArgs.ChainMenuItems columnInfo;
		#endregion

		#region Properties
        DateTime lastUpdated = DateTime.MinValue;
        double referencePrice = double.NegativeInfinity;
		OptionChainTradingClassExpirySelection expirySelection = null;
		Underlying underlying;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override StrategyContext Strategy
		{
			get => strategy;
			set
			{
				strategy = value;
				// A null strategy also clears the underlying. A non-null strategy replaces any
				// underlying set earlier through SelectedUnderlying.
				underlying = strategy != null ? GlobalEvents.ResolveActiveUnderlyingInstance(strategy) : null;

				m_fullRedrawRequired = true;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Underlying SelectedUnderlying
		{
			get => underlying;
			set
			{
				underlying = value;
				m_fullRedrawRequired = true;
			}
		}
		int defaultNumStrikes = 9;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public int NumStrikesFromATM
		{
			get
			{
				return defaultNumStrikes;
			}
			set
			{
                // The reference list is cleared before the equality check, so assigning the
                // current value still drops it. Values below 1 are stored as 1: setting 0 when the
                // count is 9 stores 1 and requests a redraw.
                columnInfo.ChainRefNumbers = null;
                if (defaultNumStrikes == value) return;
				defaultNumStrikes = value;
				if (defaultNumStrikes < 1) defaultNumStrikes = 1;

				m_fullRedrawRequired = true;
			}
		}

        int defaultNumExpiries = 4;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumExpiries
        {
            get
            {
                return defaultNumExpiries;
            }
            set
            {
                // Follows the same pattern as NumStrikesFromATM. The expiry selections are cleared
                // on every assignment, and a value such as -3 is stored as 1.
                columnInfo.ExpirySelections = null;
                if (defaultNumExpiries == value) return;
                defaultNumExpiries = value;
                if (defaultNumExpiries < 1) defaultNumExpiries = 1;
                m_fullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Handlers are kept in columnInfo.eventOnAddOption rather than in a field of this class.
        /// FireOnAddOption reads that same delegate.
        /// </summary>
        public event EventHandler<EventArgs> OnAddOption
		{
			add { columnInfo.eventOnAddOption = (EventHandler<EventArgs>)Delegate.Combine(columnInfo.eventOnAddOption, value); }
			remove { columnInfo.eventOnAddOption = (EventHandler<EventArgs>)Delegate.Remove(columnInfo.eventOnAddOption, value); }
		}

		public event EventHandler<EventArgs> OnRemoveOption;

		/// <summary>
		/// Returns false when no underlying can be found, the element is null, no handler is
		/// attached, or the resolved option has Type NA. Otherwise it raises the handler with the
		/// element as sender and returns true. The fallback underlying is used only for this call
		/// and is not stored in the underlying field.
		/// </summary>
		protected virtual bool FireOnAddOption(OptionChainElement element)
		{
			Underlying selectedUnderlying = underlying;
			if (selectedUnderlying == null)
			{
				if (strategy == null) return false;
				selectedUnderlying = GlobalEvents.ResolveActiveUnderlyingInstance(strategy);
				if (selectedUnderlying == null) return false;
			}
			if (element == null) return false;
			if (columnInfo.eventOnAddOption == null) return false;
			var option = GlobalEvents.ResolveActiveOptionInstanceFromUnderlying(strategy, selectedUnderlying, element.Symbol?.TradingClass, element.Series, element.Strike, element.Expiry);
			// Only a resolved Option with Type NA blocks the event. Any other result, including
			// one that is not an Option, still lets the handler fire.
			if (option is galdaLio.Options.Option options && options.Type == OptionType.NA)  return false;
			columnInfo.eventOnAddOption.Invoke(element, EventArgs.Empty);
			return true;
		}
		/// <summary>
		/// Does nothing when the element is null or no handler is attached. The element is passed
		/// as the sender.
		/// </summary>
		protected virtual void FireOnRemoveOption(OptionChainElement element)
		{
			if (element == null) { return; }
			if (OnRemoveOption == null)  return;
			OnRemoveOption.Invoke(element, EventArgs.Empty);
		}
		#endregion

		#region CreateControls
		public ctlChainPreview() : base()
		{
			// Created first because the strike, expiry and event members all read or write fields
			// of columnInfo.
			columnInfo = new PortfolioHistoryInfoPanelDataEventArgs.ChainMenuItems();

			atmBackColor = Color.FromArgb(250, 240, 199);
			FirstColor = Color.FromArgb(200, 236, 215);
			accentColor = Color.FromArgb(106, 210, 171);
			// Uses the same colour as accentColor.
			columnInfo.ATMElementBackroundColor = Color.FromArgb(106, 210, 171);

			columnIndexes = new Dictionary<GridColumn, int>();
			columnsByKey = new Dictionary<ChainColumn, GridColumn>();
			columnInfo.ContextItems = new List<Tuple<object, string>>();

			chainElements = new List<OptionChainElement>();

			InitializeComponent();
			//***************************************************
			superGrid = new beeSuperGrid();
			superGrid.Dock = DockStyle.Fill;
			superGrid.Name = "gridElementPreview";
			superGrid.Text = "superGridControl1";
			layoutPanel.Controls.Add(superGrid, 0, 0);
			// Spans two layout columns starting at cell (0,0), so the grid takes the full width of
			// the panel.
			layoutPanel.SetColumnSpan(superGrid, 2);
			
			// Columns are built after the grid is placed and before the fonts and grid options
			// below are applied.
			CreateColumns();
			//***************************************************
			superGrid.Font = Font;
			superGrid.ExpandButtonType = ExpandButtonType.Circle;
			superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.Font = new Font(Font, FontStyle.Regular);
			superGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
			superGrid.PrimaryGrid.MultiSelect = true;

			((SuperGridControl)superGrid).PrimaryGrid.NoRowsText = "Don't show this";
			// Global Grid settings
			((GridContainer)((SuperGridControl)superGrid).PrimaryGrid).ReadOnly = false;
			((SuperGridControl)superGrid).PrimaryGrid.ShowRowHeaders = false;
			((SuperGridControl)superGrid).PrimaryGrid.ShowToolTips = true;
			((GridContainer)((SuperGridControl)superGrid).PrimaryGrid).ShowTreeButton = true;
			((SuperGridControl)superGrid).PrimaryGrid.ShowTreeButtons = true;
			((SuperGridControl)superGrid).PrimaryGrid.ShowTreeLines = true;
			((SuperGridControl)superGrid).PrimaryGrid.ShowRowDirtyMarker = false;
		

			((SuperGridControl)superGrid).CellDoubleClick += HandleCellDoubleClick;
			((SuperGridControl)superGrid).CellClick += HandleCellClick;
			// Each handler is attached once, here, for the life of the control.
			superGrid.MouseUp += ShowContextMenu;

			// Runs last, after the columns exist.
			SetDefaultFilters();
			
		}
		#endregion
	}
}
