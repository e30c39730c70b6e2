/*
 * Shows a list of preloaded symbols in a filterable SuperGrid running in virtual mode, and keeps
 * selection and lookup state for that grid. The constructor creates the control set, styles the
 * panels and grid, and wires grid events (virtual row loading, sorting, filter refresh,
 * double-click, scrolling, keys) and button clicks to handlers. ReloadData fetches the symbol
 * list, builds the filtered and sorted list, and resets the grid's virtual row count so rows load
 * on demand. Change handlers live in one delegate field that is updated by compare-and-swap, and
 * Dispose releases the column timer and the control set's components.
 */
using DevComponents.DotNetBar;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using beeUI;
using DevComponents.DotNetBar.SuperGrid.Style;
using LannoVia.Resources;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using static SymbolManagerConnector.UnderlyingGrid;
using LannoVia;

namespace App.OrderEntry {
	internal sealed partial class OrderEntryPanel : UserControl {
		/// <summary>
		/// Full symbol list from the last ReloadData; filteredSymbols starts as this same list
		/// reference before it is rebuilt, and its Count becomes the grid's virtual row count.
		/// </summary>
		private List<PreloadedSymbolData> preloadedSymbols;
		private List<PreloadedSymbolData> filteredSymbols;
		/// <summary>
		/// Starts at -1 and is written only by SetFocusedIndex, which skips the write when the
		/// value is unchanged.
		/// </summary>
		private int categoryId;
		/// <summary>
		/// Stored selection, where null means none is stored; UpdateSelectedRows replaces it by
		/// reference and does not copy it.
		/// </summary>
		private IList<int> selectedRowIds;
		/// <summary>
		/// Holds -1 until ApplySymbolSelection parses a numeric ID: "42" stores 42, while "abc"
		/// stores -1.
		/// </summary>
		private int loadAttempts;
		/// <summary>
		/// Created with due time and period both -1, so it stays idle and never calls
		/// ResizeGridColumns until it is rescheduled.
		/// </summary>
		private System.Threading.Timer refreshTimer;
		public Func<BrokerOrderParameters> OrderParametersProvider;
		private EventHandler changeHandler;
		private PanelEx mainPanel;
		private beeTableLayoutPanel filterLayout;
		private Panel filterPanel;
		private Panel contentPanel;
		private Label titleLabel;
		private PictureBox logoPictureBox;
		private Panel bodyPanel;
		private Label statusLabel;
		private Label countLabel;
		private beeTableLayoutPanel buttonLayout;
		private ButtonX submitButton;
		private ButtonX applyButton;
		private OrderTicketPanel.ControlSet controls;
		/// <summary>
		/// Reads the current delegate, combines it with b, and publishes the result only if the
		/// field still holds the value read; if another thread changed it in between, the loop
		/// retries with the newer value so no concurrent add is lost.
		/// </summary>
		public void AddChangeHandler(EventHandler b) {
			EventHandler a = changeHandler;
			EventHandler a2;
			do {
				a2 = a;
				a = Interlocked.CompareExchange(ref changeHandler, (EventHandler)Delegate.Combine(a2, b), a);
			} while (a != a2);
		}
		/// <summary>
		/// Uses the same retry loop as AddChangeHandler; Delegate.Remove returns the list unchanged
		/// when b is not in it, and returns null once the last handler is removed.
		/// </summary>
		public void RemoveChangeHandler(EventHandler b) {
			EventHandler a = changeHandler;
			EventHandler a2;
			do {
				a2 = a;
				a = Interlocked.CompareExchange(ref changeHandler, (EventHandler)Delegate.Remove(a2, b), a);
			} while (a != a2);
		}
		/// <summary>
		/// controls is created first because every later step reaches the grid, checkbox and apply
		/// button through it.
		/// </summary>
		public OrderEntryPanel() {
			controls = new OrderTicketPanel.ControlSet();
			categoryId = -1;
			loadAttempts = -1;
			InitializeComponent();
			DoubleBuffered = true;
			SubscriptionState.ShowControl(this, 781, 883);
			// Forces creation of the window handle whenever the readiness check fails.
			if (!OrderRecord.IsControlReady(this, 833, '\u0304'))
				CreateHandle();
			SetVisible(controls.EnableCheckBox, SubscriptionState.IsAdminUser(991, 'Θ'), 774, '\u035E');
			SymbolSelectionForm.SetChecked(controls.EnableCheckBox, SubscriptionState.IsAdminUser(836, '\u0303'), 779, 829);
			SubscriptionState.BindCheckedChanged(controls.EnableCheckBox, new EventHandler(HandleSettingsChanged), 783, 779);
			MetroColorGeneratorParameters colorParameters = AccountSummary.GetMetroColorParameters(500, 'Ƕ');
			// When the canvas colour's brightness is above 127 (for example 200), the first colour
			// is used; at 127 or below, the alternative is used.
			OrderRecord.SetBackColor(filterPanel, SocketExtensions.GetBrightness(OrderTicketPanel.GetCanvasColor(ref colorParameters, 'ǯ', 500), 482, 393) > 127 ? SocketExtensions.GetPanelColor(995, 'Ϸ') : PickSwatchColor('ď', 261), 64, 127);
			colorParameters = AccountSummary.GetMetroColorParameters(294, 'Ĥ');
			OrderRecord.SetBackColor(contentPanel, SocketExtensions.GetBrightness(OrderTicketPanel.GetCanvasColor(ref colorParameters, 'θ', 931), 981, 958) > 127 ? ComboHelpers.GetAlternateColor(112, 75) : ChooseColor(182, 222), 876, 851);
			OrderRecord.SetBackColor(bodyPanel, SocketExtensions.GetPanelColor(720, '˅'), 563, 524);
			OrderRecord.SetBackColor(controls.ContentPanel, OrderTicketPanel.GetBackColor(filterPanel, 257, 275), 346, 357);
			AccountSummary.SetGridFont(AccountSummary.GetPrimaryGridPanel(controls.Grid, 1019, 922), BracketOrderForm.GetControlFont(this, 429, 'ƥ'), 351, 'Ł');
			SetGridControlFont(controls.Grid, BracketOrderForm.GetControlFont(this, 758, '˾'), 'β', 1006);
			ComboHelpers.SetPanelOption(AccountSummary.GetPrimaryGridPanel(controls.Grid, 144, 241), true, ',', '\u0006');
			SocketExtensions.SetGridOption(AccountSummary.GetPrimaryGridPanel(controls.Grid, 543, 638), false, 869, 830);
			SubscriptionState.SetReadOnly(AccountSummary.GetPrimaryGridPanel(controls.Grid, 611, 514), true, 620, 519);
			SymbolSelectionPanel.ApplyGridPanelSettings(AccountSummary.GetPrimaryGridPanel(controls.Grid, 98, 3), false, 227, 229);
			OrderTicketPanel.SetExpandButtonType(AccountSummary.GetPrimaryGridPanel(controls.Grid, 894, 799), ExpandButtonType.Circle, 'Œ', 342);
			SetGridContainerFlags(AccountSummary.GetPrimaryGridPanel(controls.Grid, 980, 949), false, 947, 941);
			AccountSummary.ConfigureGridPanel(AccountSummary.GetPrimaryGridPanel(controls.Grid, 237, 140), false, 384, 428);
			AccountSummary.ConfigureGridPanel(AccountSummary.GetPrimaryGridPanel(controls.Grid, 222, 191), false, 150, 187);
			AccountSummary.ConfigureGridPanel(AccountSummary.GetPrimaryGridPanel(controls.Grid, 413, 508), false, 31, 49);
			BracketOrderForm.SetElementVisible(GetGroupByRow(AccountSummary.GetPrimaryGridPanel(controls.Grid, 166, 199), 47, 65), true, 387, 400);
			OrderTicketPanel.SetSelectionGranularity(AccountSummary.GetPrimaryGridPanel(controls.Grid, 658, 755), SelectionGranularity.Row, 91, 29);
			OrderRecord.SetNoRowsText(AccountSummary.GetPrimaryGridPanel(controls.Grid, 231, 134), global::LannoVia.Resources.LannoVia.NoRowsText(), 205, 182);
			BracketOrderForm.SetElementVisible(GetGroupByRow(AccountSummary.GetPrimaryGridPanel(controls.Grid, 24, 121), 810, 836), false, 540, 527);
			ErrCodes.SetRowHeaderVisibility(AccountSummary.GetPrimaryGridPanel(controls.Grid, 20, 117), RowHeaderVisibility.PanelControlled, 241, 140);
			SocketExtensions.SetGridOption(AccountSummary.GetPrimaryGridPanel(controls.Grid, 48, 81), true, 983, 907);
			SubscriptionState.SetRowFiltering(AccountSummary.GetPrimaryGridPanel(controls.Grid, 804, 837), true, 779, 820);
			SymbolSelectionPanel.ApplyGridPanelSettings(AccountSummary.GetPrimaryGridPanel(controls.Grid, 680, 713), true, 185, 190);
			AccountTabsControl.SetFilterLevel(AccountSummary.GetPrimaryGridPanel(controls.Grid, 348, 317), FilterLevel.All, 'ů', 289);
			AccountSummary.GetPrimaryGridPanel(controls.Grid, 873, 776).FilterMatchType = (FilterMatchType)3;
			controls.Grid.PrimaryGrid.Filter.RowHeight = 22;
			controls.Grid.PrimaryGrid.Filter.ShowToolTips = false;
			controls.Grid.PrimaryGrid.Filter.ShowPanelFilterExpr = false;
			controls.Grid.PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Font = new System.Drawing.Font(Font, Font.Style);
			controls.Grid.PrimaryGrid.Filter.Visible = true;
			// In virtual mode the grid asks for row contents through LoadVirtualRow, so only the
			// row count set in ReloadData determines how many rows exist.
			controls.Grid.PrimaryGrid.VirtualMode = true;
			controls.Grid.FilterPopupLoad += new EventHandler<GridFilterPopupLoadEventArgs>(PredicateCache.PredicateFactory.OnFilterPopupLoad);
			controls.Grid.FilterHelpOpening += new EventHandler<GridFilterHelpOpeningEventArgs>(PredicateCache.PredicateFactory.OnFilterHelpOpening);
			controls.Grid.RefreshFilter += new EventHandler<GridRefreshFilterEventArgs>(HandleGridRefreshFilter);
			controls.Grid.SortChanged += new EventHandler<GridEventArgs>(UpdateVirtualRowCount);
			controls.Grid.LoadVirtualRow += new EventHandler<GridVirtualRowEventArgs>(FillVirtualRow);
			controls.Grid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(PredicateCache.PredicateFactory.OnGetCellFormattedValue);
			controls.Grid.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(PredicateCache.PredicateFactory.OnGetCellStyle);
			controls.Grid.RowDoubleClick += new EventHandler<GridRowDoubleClickEventArgs>(HandleRowDoubleClick);
			controls.Grid.Scroll += new EventHandler<GridScrollEventArgs>(OnGridScroll);
			controls.Grid.KeyUp += new KeyEventHandler(OnGridKeyDown);
			// The timeouts of -1 keep the timer disabled when it is created.
			refreshTimer = new System.Threading.Timer(ResizeGridColumns, null, -1, -1);
			controls.ApplyButton.Click += new EventHandler(PredicateCache.PredicateFactory.OnApplyButtonClick);
			submitButton.Click += new EventHandler(HandleLoad);
			applyButton.Click += new EventHandler(OnRowDoubleClicked);
			logoPictureBox.Click += new EventHandler(HandleResize);
		}
		/// <summary>
		/// Managed resources are released only when b is true; nulling refreshTimer makes a second
		/// Dispose skip the timer.
		/// </summary>
		protected override void Dispose(bool b) {
			if (b) {
				if (refreshTimer != null) {
					DisposeTimer(refreshTimer, '˨', 696);
					refreshTimer = null;
				}
				if (controls.Components != null)
					controls.Components.Dispose();
				controls.Components = null;
			}
			base.Dispose(b);
		}
		/// <summary>
		/// Focuses the grid, then starts filter editing only when the column lookup finds
		/// something.
		/// </summary>
		internal void ActivateFilterEditor() {
			OrderTicketPanel.TryFocusControl(controls.Grid, 36, 104);
			IDisposable a = AccountSummary.FindGridColumn<beeSuperGrid, object, GridPanel>(controls.Grid, (SecuritiesColumns)1, null, 216, 147);
			if (a != null)
				controls.Grid.PrimaryGrid.Filter.ActivateFilterEdit(a as GridColumn);
		}
		public void SetMultiSelect(bool b) {
			AccountSummary.GetPrimaryGridPanel(controls.Grid, 538, 635).MultiSelect = b;
		}
		public void SetAllowEdit(bool b) {
			// Despite the method name, this sets controls.IsLoaded, and only when the value
			// differs.
			if (b != controls.IsLoaded)
				controls.IsLoaded = b;
		}
		public void SetFocusedIndex(int b) {
			if (b != categoryId)
				categoryId = b;
		}
		/// <summary>
		/// FilterState captures this panel and the new ids so its match predicates can compare the
		/// new selection with the stored one.
		/// </summary>
		public void UpdateSelectedRows(IList<int> b) {
			FilterState state = new FilterState();
			state.Owner = this;
			state.RowIds = b;
			// A null new selection is ignored when no selection is stored; an empty stored selection
			// is cleared like any other.
			if (state.RowIds == null && selectedRowIds == null)
				return;
			// When both lists exist and every element passes both predicates, the stored reference
			// is kept; Enumerable.All is true on an empty sequence, so two empty lists also count
			// as unchanged.
			if (state.RowIds != null && selectedRowIds != null && System.Linq.Enumerable.All(state.RowIds, new Func<int, bool>(state.MatchesNewId)) && System.Linq.Enumerable.All(selectedRowIds, new Func<int, bool>(state.MatchesCurrentId)))
				return;
			// Reached for a real change and for a null that clears an existing selection.
			selectedRowIds = state.RowIds;
		}
		/// <summary>
		/// A null selection or an empty ID returns early and leaves loadAttempts at its previous
		/// value.
		/// </summary>
		public void ApplySymbolSelection(SymbolSelection b) {
			if (ctlLogin.AreEqual<SymbolSelection, SymbolSelection>(b, null, 973, 1023))
				return;
			if (ErrCodes.IsNullOrEmptyText(b.ID, 370, 375))
				return;
			// Int32.TryParse writes 0 to the out field on failure, so without this reset an
			// unparsable ID would leave 0 instead of -1.
			if (!Int32.TryParse(b.ID, out loadAttempts))
				loadAttempts = -1;
		}
		/// <summary>
		/// Returns early while controls.IsBusy is set, unless b forces the reload; because the
		/// method sets IsBusy to true at the end, a later call without b returns early while it
		/// stays true.
		/// </summary>
		public void ReloadData(bool b = false) {
			if (!b && controls.IsBusy)
				return;
			preloadedSymbols = GetPreloadedSymbols(SubscriptionState.DecodeString(1606637345, 9L, null, 4));
			filteredSymbols = preloadedSymbols;
			BuildFilteredSymbols();
			ApplySortOrder();
			// Setting the count to 0 before the real value makes it change even when the new count
			// equals the old one, for example 50 to 0 and back to 50.
			ErrCodes.SetVirtualRowCount(AccountSummary.GetPrimaryGridPanel(controls.Grid, 598, 567), 0, 702, 670);
			// A null filtered list yields zero rows instead of throwing.
			ErrCodes.SetVirtualRowCount(AccountSummary.GetPrimaryGridPanel(controls.Grid, 1006, 911), filteredSymbols != null ? filteredSymbols.Count : 0, 498, 466);
			controls.IsBusy = true;
			GridStyle.AutoSizeColumns(controls.Grid.PrimaryGrid, Font);
		}
		/// <summary>
		/// A null value matches any filter; otherwise the value's text is trimmed and uppercased
		/// and must appear inside the transformed filter string. The test runs in that direction:
		/// the value " ab " becomes "AB" and matches a filter whose transformed form contains "AB".
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static bool IsFilterMatch(object b, string f) {
			return b == null || AccountSummary.GetUpperDirectory(f, 716, 675).Contains(OrderRecord.ToStringValue(b, 939, 'Ρ').Trim().ToUpper());
		}
	}
}
