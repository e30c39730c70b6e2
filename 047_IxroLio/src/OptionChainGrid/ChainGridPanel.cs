/*
 * Shows an option chain as a virtual-mode SuperGrid inside a part control. The constructor loads
 * two optional cursor files and picks the up, down and highlight colors from the brightness of the
 * metro base color. It then restores the expanded groups, creates a stopped refresh timer,
 * configures the grid, wires the grid and menu handlers, and builds the columns last. Setting
 * Strategy, Series or TradingSelection asks for a redraw. Refreshes arrive as window message
 * 0x0401, which WndProc turns into a RefreshRows call on the control's own thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using galdaLio.Strategies;
using beeUI;

using DataFeed;

using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;

using IxroLio.UI;

using ctlQuickComparison = IxroLio.Chain.Controls.ctlQuickComparison;
using CtlSimpleChain = IxroLio.Chain.Controls.CtlSimpleChain;
using WhatIfSettings = IxroLio.Chain.Controls.WhatIfSettings;
using WhatIfPlannerControl = IxroLio.Chain.Controls.ctlWhatIfPlanner;
using WhatIfPlannerResources = IxroLio.Chain.Resources.ctlWhatIfPlanner;
using ChainResources = IxroLio.Chain.Resources.ctlChain;
using ComparisonResources = IxroLio.Chain.Resources.ctlComparison;
using ImageResources = IxroLio.Chain.Resources.Images;
using FrmMissingUnderlyingPrice = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice;
using FrmExtendedChain = IxroLio.Chain.Forms.FrmExtendedChain;
using frmQuickComparison = IxroLio.Chain.Forms.frmQuickComparison;
using PropertyResources = IxroLio.Chain.Properties.Resources;
using ChainHelpers = IxroLio.Chain.Controls.ChainHelpers;

namespace OptionChainGrid
{
	internal sealed partial class ChainGridPanel : AbstractPartControl
	{
		/// <summary>
		/// Identifies grid columns. First to Fifth are 1 to 5 and are the entries copied into
		/// columnKeys, and every later member counts on from there.
		/// </summary>
		internal enum ColumnId
		{
			/// <summary>
			/// Zero is the default value of the enum, so an unset ColumnId reads as none.
			/// </summary>
			none = 0,
			First = 1,
			Second,
			Third,
			Fourth,
			Fifth,
			/// <summary>
			/// Bid follows Fifth and so equals 6, Ask 7, and so on; inserting a member anywhere
			/// above EndOfCustoms shifts the numeric value of every later member.
			/// </summary>
			Bid, Ask, Last, Volume, OpenInterest, ImpliedVolatility, ImplVol, Delta, Gamma, Theta, Vega, Rho,
			Theoretical, Position, Quantity, PosEditor, Buy, Sell, Stops, Strategy, Description, Commissions,
			OrderCreditDebit, Deltas, NetDelta, NetGamma, NetVega, Bid_x_Ask, Volume_x_OpenInt, colBid, colAsk,
			IntrinsicValuePlus, IntrinsicValueMinus, ExtrinsicValuePlus, ExtrinsicValueMinus,
			RelatedOptionsOptionPriceRealized, RelatedOptionsIntrinsicValueChangeRealized,
			RelatedOptionsExtrinsicValueChangeRealized, EndOfCustoms
		}

		/// <summary>
		/// Signature of the handlers kept in priceState, which are managed through AddRenderHandler
		/// and RemoveRenderHandler.
		/// </summary>
		public delegate void PriceState(OptionSeries series);

		/// <summary>
		/// Signature of the handlers kept in _columnSorter, which are managed through AddRowHandler
		/// and RemoveRowHandler.
		/// </summary>
		public delegate void ChainViewMode(OptionSeries series);

		/// <summary>
		/// 0x0401 is WM_USER + 1, a private message number that WndProc intercepts instead of
		/// passing it to the base class.
		/// </summary>
		private const int RefreshRowsMessage = 0x0401;

		/// <summary>
		/// Filled once by the static constructor with the five entries First to Fifth.
		/// </summary>
		private static readonly ColumnId[] columnKeys;

		/// <summary>
		/// Set by the static constructor to a path combined under the application data directory.
		/// </summary>
		private static readonly string DefaultKey;

		/// <summary>
		/// Starts as NONE, so the first Series assignment of any other value triggers a redraw.
		/// </summary>
		private OptionSeries optionSeries = OptionSeries.NONE;

		private HashSet<ColumnId> expandedGroups;

		private readonly List<ColumnGroup> columnGroups = new List<ColumnGroup>();

		/// <summary>
		/// Two-level cache of rows, keyed first by expiry selection and then by strike, so each
		/// strike has at most one row per selection.
		/// </summary>
		private readonly ConcurrentDictionary<OptionChainTradingClassExpirySelection, ConcurrentDictionary<double, OptionChainRow>> strikeCache = new ConcurrentDictionary<OptionChainTradingClassExpirySelection, ConcurrentDictionary<double, OptionChainRow>>();

		/// <summary>
		/// Maps each row to the set of grid cells currently showing it.
		/// </summary>
		private readonly ConcurrentDictionary<OptionChainRow, HashSet<GridCell>> CellsByItem = new ConcurrentDictionary<OptionChainRow, HashSet<GridCell>>();

		private List<double> strikes;

		private readonly Color highlightColor;

		/// <summary>
		/// Created with Infinite due time and period, so its callback never runs until the timer is
		/// changed; Dispose disposes it and sets it to null.
		/// </summary>
		private System.Threading.Timer refreshTimer;

		private bool IsDirty;

		private Cursor defaultCursor;

		private OptionChainTradingClassExpirySelection expirySelection;

		private PriceState priceState;

		private ChainViewMode _columnSorter;

		private beeSuperGrid grid;

		private ContextMenuStrip contextMenu;

		private ToolStripMenuItem clearMenuItem;

		private ToolStripMenuItem contextMenuItem;

		private ToolStripSeparator menuSeparator;

		private ToolStripMenuItem closeMenuItem;

		/// <summary>
		/// Holds the cursor, the up and down colors, the per-selection price cache, a menu item and
		/// a container, all set or read by this class.
		/// </summary>
		private FrmMissingUnderlyingPrice.SessionState _missingPriceForm;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StrategyContext Strategy
		{
			get
			{
				return base.Strategy;
			}
			set
			{
				// Assigning the same context again returns early, so no redraw is requested.
				if (base.Strategy == value)
				{
					return;
				}
				base.Strategy = value;
				OptionChainGridControl.RedrawControl<AbstractPartControl>(this, 'ȓ', 594);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionSeries Series
		{
			get
			{
				return optionSeries;
			}
			set
			{
				if (optionSeries == value)
				{
					return;
				}
				// The field is stored before the redraw call, so the redraw sees the new series.
				optionSeries = value;
				OptionChainGridControl.RedrawControl<AbstractPartControl>(this, 'w', 54);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionChainTradingClassExpirySelection TradingSelection
		{
			get
			{
				return expirySelection;
			}
			set
			{
				// Unlike Strategy and Series, there is no equality check here, so even the same
				// value flags a full redraw.
				expirySelection = value;
				ctlQuickComparison.SetFullRedrawRequired<AbstractPartControl>(this, true, 'ý', 211);
			}
		}

		/// <summary>
		/// Adds a handler without a lock. Combine builds a new delegate, and CompareExchange
		/// installs it only if priceState still holds the value read. If another thread changed it
		/// meanwhile, the returned value differs, and the loop retries from that newer value so
		/// neither update is lost.
		/// </summary>
		public void AddRenderHandler(PriceState handler)
		{
			PriceState current = priceState;
			PriceState original;
			PriceState combined;
			do
			{
				original = current;
				combined = (PriceState)Delegate.Combine(original, handler);
				current = Interlocked.CompareExchange(ref priceState, combined, original);
			}
			while (current != original);
		}

		/// <summary>
		/// Lock-free removal using the same retry loop. Delegate.Remove drops the last matching
		/// entry, leaves the list unchanged if the handler is absent, and yields null once the last
		/// handler is gone.
		/// </summary>
		public void RemoveRenderHandler(PriceState handler)
		{
			PriceState current = priceState;
			PriceState original;
			PriceState reduced;
			do
			{
				original = current;
				reduced = (PriceState)Delegate.Remove(original, handler);
				current = Interlocked.CompareExchange(ref priceState, reduced, original);
			}
			while (current != original);
		}

		/// <summary>
		/// Same compare-and-swap pattern as AddRenderHandler, applied to the _columnSorter
		/// delegate.
		/// </summary>
		public void AddRowHandler(ChainViewMode handler)
		{
			ChainViewMode current = _columnSorter;
			ChainViewMode original;
			ChainViewMode combined;
			do
			{
				original = current;
				combined = (ChainViewMode)Delegate.Combine(original, handler);
				current = Interlocked.CompareExchange(ref _columnSorter, combined, original);
			}
			while (current != original);
		}

		/// <summary>
		/// Same compare-and-swap removal as RemoveRenderHandler, applied to the _columnSorter
		/// delegate.
		/// </summary>
		public void RemoveRowHandler(ChainViewMode handler)
		{
			ChainViewMode current = _columnSorter;
			ChainViewMode original;
			ChainViewMode reduced;
			do
			{
				original = current;
				reduced = (ChainViewMode)Delegate.Remove(original, handler);
				current = Interlocked.CompareExchange(ref _columnSorter, reduced, original);
			}
			while (current != original);
		}

		public ChainGridPanel()
		{
			// The price cache must exist before any code reads prices by expiry selection.
			_missingPriceForm.priceCache = new ConcurrentDictionary<OptionChainTradingClassExpirySelection, double>();
			// These first colors are provisional; lines below overwrite all three once the base
			// color's brightness is known.
			_missingPriceForm.upColor = ctlQuickComparison.ResolveColor(43, '\n');
			highlightColor = ctlQuickComparison.ResolveColor(585, 'ɪ');
			_missingPriceForm.downColor = WhatIfPlannerControl.GetColorByIndex(367, 'ĩ');
			InitializeComponent();

			// Each cursor is loaded only if its file exists under the base directory; otherwise
			// the field stays null, and Dispose skips it.
			string baseDirectory = OptionChainGridControl.GetBaseDirectory<AppDomain>(PropertyGridCell.GetCurrentAppDomain(2, 83), 'ǩ', 'ǌ');
			string cursorPath = FrmExtendedChain.CombinePaths<string, string, string>(baseDirectory, FrmMissingUnderlyingPrice.DecodeString(null, 215175384, 0), WhatIfSettings.DecodeString(11L, 1052198429, 1), 643, 683);
			if (WhatIfSettings.FileExists<string>(cursorPath, 438, 430))
			{
				_missingPriceForm.cursor = new Cursor(cursorPath);
			}
			cursorPath = FrmExtendedChain.CombinePaths<string, string, string>(baseDirectory, FrmMissingUnderlyingPrice.DecodeString(null, 215175389, 5), ctlQuickComparison.DecodeString(966056371, null, 4), 934, 910);
			if (WhatIfSettings.FileExists<string>(cursorPath, 866, 890))
			{
				defaultCursor = new Cursor(cursorPath);
			}

			MetroColorGeneratorParameters colorParameters = ChainHelpers.GetDefaultColorGeneratorParameters(464, 418);
			int brightness = frmQuickComparison.GetColorBrightness(WhatIfSettings.ReadBaseColor(ref colorParameters, 24, 'M'), 56, 78);
			// A brightness above 127 selects the first color of each pair and anything else
			// selects the second, for example 200 takes the first set and 100 the second.
			_missingPriceForm.upColor = brightness > 127 ? ctlQuickComparison.ResolveColor(639, 'ɝ') : ctlQuickComparison.ResolveColor(340, 'ŵ');
			highlightColor = brightness > 127 ? FrmMissingUnderlyingPrice.GetStatusColor(51, 25) : ctlQuickComparison.ResolveColor(865, '͂');
			_missingPriceForm.downColor = brightness > 127 ? WhatIfPlannerControl.GetColorByIndex(501, 'Ʋ') : WhatIfPlannerControl.GetColorByIndex(929, 'ϧ');

			// Restores the expanded group set before BuildColumns runs at the end of the
			// constructor.
			expandedGroups = LoadHiddenColumns();
			refreshTimer = new System.Threading.Timer(new TimerCallback(PostRefreshMessage), null, Timeout.Infinite, Timeout.Infinite);

			FrmExtendedChain.SetFont<SuperGridControl, Font>(grid, PropertyGridCell.GetControlFont<Control>(this, 984, 937), 'Ϧ', 966);
			ChainHelpers.SetExpandButtonType<SuperGridControl>(grid, (ExpandButtonType)0, 265, 365);
			WhatIfPlannerForm.SetKeyboardEditMode<GridPanel>(WhatIfPlannerResources.ReadPrimaryGrid<SuperGridControl>(grid, 835, 769), (KeyboardEditMode)3, 125, 53);
			WhatIfPlannerResources.SetMouseEditMode<GridPanel>(WhatIfPlannerResources.ReadPrimaryGrid<SuperGridControl>(grid, 994, 928), (MouseEditMode)1, 'û', 'ø');
			ChainResources.SetExpandButtonType<GridPanel>(WhatIfPlannerResources.ReadPrimaryGrid<SuperGridControl>(grid, 448, 386), (ExpandButtonType)2, 623, 'ɘ');
			ImageResources.SetMultiSelect<GridPanel>(WhatIfPlannerResources.ReadPrimaryGrid<SuperGridControl>(grid, 948, 1014), false, '\u0017', 67);
			WhatIfPlannerResources.SetSelectionGranularity<GridPanel>(WhatIfPlannerResources.ReadPrimaryGrid<SuperGridControl>(grid, 425, 491), (SelectionGranularity)0, 'Ȑ', 'ȕ');
			ChainResources.SetNoRowsText<GridPanel, string>(WhatIfPlannerResources.ReadPrimaryGrid<SuperGridControl>(grid, 825, 891), ChainResources.GetChainString01(), 15, 42);
			WhatIfPlannerControl.ConfigureGridPanel<GridPanel>(WhatIfPlannerResources.ReadPrimaryGrid<SuperGridControl>(grid, 225, 163), true, 'ȍ', 'Ȍ');
			WhatIfPlannerControl.SetContainerReadOnly<GridContainer>(WhatIfPlannerResources.ReadPrimaryGrid<SuperGridControl>(grid, 19, 81), false, 267, 352);
			CtlSimpleChain.ConfigureGridPanel<GridPanel>(WhatIfPlannerResources.ReadPrimaryGrid<SuperGridControl>(grid, 576, 514), false, 1007, 960);
			WhatIfSettings.ApplyPanelSetting<GridPanel>(WhatIfPlannerResources.ReadPrimaryGrid<SuperGridControl>(grid, 121, 59), true, 'ϱ', 899);
			WhatIfSettings.ApplyContainerSetting<GridContainer>(WhatIfPlannerResources.ReadPrimaryGrid<SuperGridControl>(grid, 702, 764), false, 289, 301);
			CtlSimpleChain.ConfigureGridPanel<GridPanel>(WhatIfPlannerResources.ReadPrimaryGrid<SuperGridControl>(grid, 588, 526), false, 778, 826);
			WhatIfPlannerResources.ReadPrimaryGrid<SuperGridControl>(grid, 444, 510).ShowTreeLines = true;
			grid.PrimaryGrid.ShowToolTips = true;
			grid.PrimaryGrid.ColumnHeader.RowHeight = 24;
			// Virtual mode with zero rows: rows are created on demand through LoadVirtualRow, and
			// cell text and styles come from the handlers wired below rather than from stored cell
			// values.
			grid.PrimaryGrid.VirtualMode = true;
			grid.PrimaryGrid.VirtualRowCount = 0;
			grid.PrimaryGrid.ClearSort();

			grid.LoadVirtualRow += FillVirtualRow;
			grid.GetCellValue += ProvideCellValue;
			grid.GetCellFormattedValue += OnGridCellFormattedValue;
			grid.GetCellStyle += OnGetCellStyle;
			grid.Scroll += OnGridScroll;
			grid.BeginEdit += HandleEditBegin;
			grid.EndEdit += HandleEditCommit;
			grid.CellClick += HandleCellClick;
			grid.GetCellToolTip += ShowCellToolTip;
			grid.MouseUp += OnGridMouseDown;
			grid.CellMouseEnter += UpdateCursorForCell;
			grid.ColumnHeaderMouseEnter += OnColumnHeaderMouseEnter;
			grid.MouseLeave += OnGridMouseLeave;
			// Resizing the control runs the same handler used for refresh timer ticks.
			base.Resize += OnRefreshTimerTick;
			clearMenuItem.Click += OnExpandedRowsChanged;
			_missingPriceForm.menuItemFour.Click += OnViewHidden;
			closeMenuItem.Click += OnViewShown;
			contextMenu.Opening += OnFeedMenuOpening;
			// Columns are built only after the grid is configured and all handlers are attached.
			BuildColumns();
		}

		static ChainGridPanel()
		{
			WhatIfSettings.EnsureInitialized();
			// The five leading enum members, in ascending order.
			columnKeys = new ColumnId[]
			{
				ColumnId.First,
				ColumnId.Second,
				ColumnId.Third,
				ColumnId.Fourth,
				ColumnId.Fifth
			};
			DefaultKey = System.IO.Path.Combine(PropertyGridCell.GetAppDataPath('0', ','), ChainResources.DecodeString(null, 1182287558, null, 2));
		}

		protected override void Dispose(bool disposing)
		{
			// Managed resources are released only on an explicit dispose, not on the finalizer
			// path.
			if (disposing)
			{
				// The chain view is cleared before the timer, cursors and container are released.
				ClearChainView();
				if (refreshTimer != null)
				{
					ctlQuickComparison.DisposeTimer<System.Threading.Timer>(refreshTimer, 130, 165);
					refreshTimer = null;
				}
				// Each cursor is disposed only when it is not null and the field is then cleared,
				// so a second Dispose call does nothing to it.
				if (ComparisonResources.AreCursorsDifferent<Cursor, Cursor>(_missingPriceForm.cursor, null, '\u0010', 94))
				{
					PropertyGridCell.DisposeCursor<Cursor>(_missingPriceForm.cursor, 1006, 'λ');
					_missingPriceForm.cursor = null;
				}
				if (ComparisonResources.AreCursorsDifferent<Cursor, Cursor>(defaultCursor, null, 'ý', 179))
				{
					PropertyGridCell.DisposeCursor<Cursor>(defaultCursor, 813, '\u0378');
					defaultCursor = null;
				}
				// The container is disposed and set to null on the same guard-and-clear pattern.
				if (_missingPriceForm.container != null)
				{
					_missingPriceForm.container.Dispose();
					_missingPriceForm.container = null;
				}
			}
			// The base class is disposed last, after this class's own resources.
			base.Dispose(disposing);
		}

		/// <summary>
		/// WndProc runs on the thread that owns the window, so RefreshRows called from here runs on
		/// the UI thread even if the message was posted from the timer thread.
		/// </summary>
		protected override void WndProc(ref Message message)
		{
			if (PropertyResources.GetMessageId(ref message, '_', 38) == RefreshRowsMessage)
			{
				// The message is consumed here and never reaches the base handler.
				RefreshRows();
				return;
			}
			base.WndProc(ref message);
		}
	}
}
