/*
 * Hosts a virtual-mode symbol grid whose rows come from a preloaded symbol list, fetched and
 * counted in Reload and supplied row by row through the LoadVirtualRow handler. The constructor
 * styles the grid, wires its events and creates an idle refresh timer. The public setters only
 * write into the shared gridAccessor state when a value changes. Most grid objects, flags and the
 * timer live in gridAccessor, so the constructor, Reload and Dispose all work on the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using beeUI;

namespace App.Trading
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		public void AddStateChanged(EventHandler value)
		{
			// Lock-free subscribe: read the delegate, combine, then swap it in only if no other
			// thread replaced it meanwhile; if one did, CompareExchange returns the newer delegate
			// and the loop retries with it, so no concurrent subscription is lost.
			EventHandler current = gridAccessor.RefreshRequested;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
				current = Interlocked.CompareExchange(ref gridAccessor.RefreshRequested, combined, previous);
			}
			while (current != previous);
		}

		public void RemoveStateChanged(EventHandler value)
		{
			// Same retry loop as AddStateChanged, using Delegate.Remove; removing a handler that
			// was never added leaves the delegate unchanged and the loop ends after one pass.
			EventHandler current = gridAccessor.RefreshRequested;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange(ref gridAccessor.RefreshRequested, remaining, previous);
			}
			while (current != previous);
		}

		public SymbolGridPanel()
		{
			// Both values start at -1 before any designer code runs; SetSymbolSelection also uses
			// -1 as its "no usable ID" result.
			gridAccessor.RetryCount = -1;
			gridAccessor.PollInterval = -1;
			InitializeComponent();
			DoubleBuffered = true;
			CharTableControl.EnsureControlCreated(this, '˷', 643);
			// The handle is forced to exist so the grid can be set up and handlers attached before
			// the panel is shown.
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			gridAccessor.EnableCheckBox.Visible = GridFlagHelper.GetFlag(858, '̚');
			gridAccessor.EnableCheckBox.Checked = GridFlagHelper.GetFlag(102, '&');
			FloatHelper.AttachHandler(gridAccessor.EnableCheckBox, new EventHandler(HandleRefreshRequested), 372, 357);
			MetroColorGeneratorParameters colorParameters = CultureFormatHelper.GetColorParameters('Ŵ', 'ť');
			gridAccessor.ContentPanel.BackColor = ContractPropertySetters.GetColorLevel(ContainerHelper.GetBaseColor(ref colorParameters, 479, 479), 916, 1011) > 127 ? ContractPropertySetters.GetBrightPanelColor(807, '̑') : CheckHelpers.GetDarkPanelColor('Ÿ', 311);
			colorParameters = CultureFormatHelper.GetColorParameters('Λ', 'Ί');
			contentPanel.BackColor = ContractPropertySetters.GetColorLevel(ContainerHelper.GetBaseColor(ref colorParameters, 357, 357), 260, 355) > 127 ? CharTableControl.PickHighlightColor(537, 609) : CharTableControl.PickHighlightColor(930, 981);
			footerPanel.BackColor = CultureFormatHelper.GetFooterColor(121, 73);
			ContentPanel.BackColor = gridAccessor.ContentPanel.BackColor;
			IB.ctlBookSettings.ApplyGridFont(gridAccessor.ResultGrid.PrimaryGrid, Font, 304, 295);
			gridAccessor.ResultGrid.Font = Font;
			gridAccessor.ResultGrid.PrimaryGrid.ShowRowHeaders = true;
			ApplyGridOptions(gridAccessor.ResultGrid.PrimaryGrid, false, 277, 336);
			SelectionSerializer.ConfigureContainer(gridAccessor.ResultGrid.PrimaryGrid, true, 711, '˩');
			SelectionSerializer.ConfigurePanel(gridAccessor.ResultGrid.PrimaryGrid, false, 'Ϋ', 956);
			gridAccessor.ResultGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
			SelectionSerializer.ConfigureContainer(gridAccessor.ResultGrid.PrimaryGrid, false, 607, 'ɰ');
			GridFlagHelper.SetPanelFlag(gridAccessor.ResultGrid.PrimaryGrid, false, 'μ', 918);
			ContainerHelper.SetGridOption(gridAccessor.ResultGrid.PrimaryGrid, false, '\u0007', '\u0004');
			CultureFormatHelper.SetGridFlag(gridAccessor.ResultGrid.PrimaryGrid, false, 'ď', 361);
			CheckHelpers.SetElementFlag(CharTableControl.GetGroupByRow(gridAccessor.ResultGrid.PrimaryGrid, 'ĩ', 'Ľ'), true, '͓', 861);
			gridAccessor.ResultGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
			FloatHelper.SetPanelText(gridAccessor.ResultGrid.PrimaryGrid, IB.Resources.IntLookup.GetPanelText(), 'ļ', 310);
			CheckHelpers.SetElementFlag(CharTableControl.GetGroupByRow(gridAccessor.ResultGrid.PrimaryGrid, 'Ě', 'Ď'), false, 'ˌ', 706);
			ContractSerializer.SetGroupRowHeaderVisibility(gridAccessor.ResultGrid.PrimaryGrid, RowHeaderVisibility.PanelControlled, '̈', '̳');
			ApplyGridOptions(gridAccessor.ResultGrid.PrimaryGrid, true, 119, 49);
			SelectionSerializer.ConfigurePanel(gridAccessor.ResultGrid.PrimaryGrid, true, 'ÿ', 231);
			IB.frmLoginNotice.SetGridFlag(gridAccessor.ResultGrid.PrimaryGrid, true, 357, 'ĭ');
			gridAccessor.ResultGrid.PrimaryGrid.FilterLevel = FilterLevel.Root | FilterLevel.RootConditional;
			gridAccessor.ResultGrid.PrimaryGrid.FilterMatchType = FilterMatchType.Wildcards;
			gridAccessor.ResultGrid.PrimaryGrid.Filter.RowHeight = 22;
			gridAccessor.ResultGrid.PrimaryGrid.Filter.ShowToolTips = false;
			gridAccessor.ResultGrid.PrimaryGrid.Filter.ShowPanelFilterExpr = false;
			gridAccessor.ResultGrid.PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Font = new Font(Font, Font.Style);
			gridAccessor.ResultGrid.PrimaryGrid.Filter.Visible = true;
			// Virtual mode means rows are not stored in the grid; it asks FillVirtualRow for each
			// visible row, up to the count set in Reload.
			gridAccessor.ResultGrid.PrimaryGrid.VirtualMode = true;
			gridAccessor.ResultGrid.FilterPopupLoad += DelegateCache.Instance.OnFilterPopupLoad;
			gridAccessor.ResultGrid.FilterHelpOpening += DelegateCache.Instance.OnFilterHelpOpening;
			gridAccessor.ResultGrid.RefreshFilter += HandleGridRefreshFilter;
			gridAccessor.ResultGrid.SortChanged += OnGridInitialized;
			gridAccessor.ResultGrid.LoadVirtualRow += FillVirtualRow;
			gridAccessor.ResultGrid.GetCellFormattedValue += DelegateCache.Instance.OnGetCellFormattedValue;
			gridAccessor.ResultGrid.GetCellStyle += DelegateCache.Instance.OnGetCellStyle;
			gridAccessor.ResultGrid.RowDoubleClick += HandleRowDoubleClick;
			gridAccessor.ResultGrid.Scroll += OnGridScrolled;
			gridAccessor.ResultGrid.KeyUp += OnKeyPressed;
			// Due time and period are both Infinite, so the timer never fires until something
			// calls Change on it.
			gridAccessor.RefreshTimer = new System.Threading.Timer(RefreshLayout, null, Timeout.Infinite, Timeout.Infinite);
			gridAccessor.OkButton.Click += DelegateCache.Instance.OnOpenSignUp;
			gridAccessor.CancelButton.Click += HandleFormLoad;
			gridAccessor.ApplyButton.Click += OnCategoryChanged;
			logoBox.Click += HandleResizeEnd;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Each resource is nulled after disposal, so a second Dispose call skips it
				// instead of disposing it again.
				if (gridAccessor.RefreshTimer != null)
				{
					gridAccessor.RefreshTimer.Dispose();
					gridAccessor.RefreshTimer = null;
				}
				if (gridAccessor.Components != null)
				{
					gridAccessor.Components.Dispose();
					gridAccessor.Components = null;
				}
			}
			base.Dispose(disposing);
		}

		internal void ActivateColumnFilter()
		{
			// The grid is activated before the filter editor opens. If the symbol column is not
			// found, the method does nothing.
			ContainerHelper.ActivateControl(gridAccessor.ResultGrid, 849, '̨');
			GridColumn gridColumn = IB.FrmDisclaimer.FindColumn<beeSuperGrid, GridPanel, object>(gridAccessor.ResultGrid, SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SymbolVal, null, 'ž', 283) as GridColumn;
			if (gridColumn != null)
			{
				gridAccessor.ResultGrid.PrimaryGrid.Filter.ActivateFilterEdit(gridColumn);
			}
		}

		public void SetMultiSelect(bool value)
		{
			gridAccessor.ResultGrid.PrimaryGrid.MultiSelect = value;
		}

		public void SetAllowEdit(bool value)
		{
			// The change check avoids rewriting the flag when it already holds the requested
			// value.
			if (value != gridAccessor.IsPaused)
			{
				gridAccessor.IsPaused = value;
			}
		}

		public void SetSortColumn(int value)
		{
			if (value != gridAccessor.RetryCount)
			{
				gridAccessor.RetryCount = value;
			}
		}

		/// <summary>
		/// Null rows with no current selection, whether null or empty, is a no-op. Otherwise the
		/// filter checks each incoming id with MatchesOwnerIds and each current id with
		/// MatchesAllowedIds. When both checks pass, the selection counts as unchanged and is not
		/// reassigned.
		/// </summary>
		public void SetSelectedRows(IList<int> rows)
		{
			IdFilter filter = new IdFilter();
			filter.OwnerControl = this;
			filter.AllowedIds = rows;
			if (filter.AllowedIds == null)
			{
				if (SelectedRows == null || SelectedRows.Count < 1)
				{
					return;
				}
			}
			else if (SelectedRows != null && filter.AllowedIds.All(filter.MatchesOwnerIds) && SelectedRows.All(filter.MatchesAllowedIds))
			{
				return;
			}
			// The incoming list is stored as given, not copied; null clears the selection.
			SelectedRows = filter.AllowedIds;
		}

		public void SetSymbolSelection(SymbolSelection selection)
		{
			if (selection == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(selection.ID))
			{
				return;
			}
			// The parsed ID goes straight into PollInterval. If parsing fails, TryParse writes 0
			// there, and the next line replaces it with -1. For example, "42" stores 42, while
			// "abc" ends as -1. A null selection or empty ID returns early and keeps the previous
			// value.
			if (int.TryParse(selection.ID, out gridAccessor.PollInterval))
			{
				return;
			}
			gridAccessor.PollInterval = -1;
		}

		public void Reload(bool force = false)
		{
			// Without force, a reload is skipped once the grid has loaded, because IsRunning is
			// only set at the end of this method.
			if (!force && gridAccessor.IsRunning)
			{
				return;
			}
			preloadedSymbols = SymbolManagerConnector.UnderlyingGrid.GetPreloadedSymbols(TwsRequestQueue.LookupCachedString(15, 7, 222258892, 'Ì'));
			PreloadedSymbols = preloadedSymbols;
			ApplyColumnFilters();
			ApplySortOrder();
			// Dropping the count to zero first means the count always changes, even when the new
			// list is the same length, so the grid requests its rows again.
			gridAccessor.ResultGrid.PrimaryGrid.VirtualRowCount = 0;
			// A null list yields zero rows instead of an exception.
			gridAccessor.ResultGrid.PrimaryGrid.VirtualRowCount = (PreloadedSymbols != null) ? PreloadedSymbols.Count : 0;
			gridAccessor.IsRunning = true;
			beeUI.GridStyle.AutoSizeColumns(gridAccessor.ResultGrid.PrimaryGrid, Font);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		private static bool MatchesFilterText(object value, string filterText)
		{
			// A null cell value always passes the filter.
			if (value == null)
			{
				return true;
			}
			// The test is reversed from a usual search: the normalized filter text must contain
			// the value's trimmed, upper-cased text. For example, value " ibm " becomes "IBM" and
			// matches any normalized filter text containing "IBM".
			return ContainerHelper.NormalizeFilterText(filterText, 65, 59).Contains(ContractRecord.ConvertToText(value, 358, 355).Trim().ToUpper());
		}

		/// <summary>
		/// Reload assigns this field and PreloadedSymbols the same list instance.
		/// </summary>
		private List<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData> preloadedSymbols;

		private List<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData> PreloadedSymbols;

		/// <summary>
		/// Null and an empty list both mean no selection in SetSelectedRows.
		/// </summary>
		private IList<int> SelectedRows;

		private bool isFilterActive;

		public Func<BrokerOrderParameters> OrderParametersProvider;

		private DevComponents.DotNetBar.PanelEx mainPanel;

		private Panel contentPanel;

		private Label titleLabel;

		private Label subtitleLabel;

		private PictureBox logoBox;

		private Panel footerPanel;

		private Label statusLabel;

		private Panel ContentPanel;

		private Label hintLabel;

		private DevComponents.DotNetBar.PanelEx bottomPanel;

		private beeTableLayoutPanel layoutPanel;

		/// <summary>
		/// Shared state for the whole panel: the grid, buttons, refresh timer, flags and the
		/// RefreshRequested delegate that AddStateChanged and RemoveStateChanged edit.
		/// </summary>
		private ContractRecord.GridFormControls gridAccessor;
	}
}
