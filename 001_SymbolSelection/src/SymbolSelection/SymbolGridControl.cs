/*
 * Hosts a DevComponents SuperGrid of symbols in virtual mode. The constructor styles the grid and
 * wires its events to handlers on this control and on the shared GridDelegates instance.
 * RefreshSymbols loads data from UnderlyingGrid.GetPreloadedSymbols into preloadedSymbols, runs
 * FilterSymbols and ApplyColumnSorting, then uses the count of filteredSymbols as the grid's
 * virtual row count. Most grid state lives on chartHost, which the constructor creates first, so
 * any member touching chartHost relies on construction having finished. The selection and filter
 * setters store values in fields or on chartHost for other members to read.
 */
namespace SymbolSelection
{
	using                   System;
	using                   System.Collections.Generic;
	using                   System.ComponentModel;
	using                   System.Drawing;
	using                   System.Linq;
	using                   System.Runtime.CompilerServices;
	using                   System.Threading;
	using                   System.Windows.Forms;
	using                   DevComponents.DotNetBar;
	using                   DevComponents.DotNetBar.Controls;
	using                   DevComponents.DotNetBar.Metro.ColorTables;
	using                   DevComponents.DotNetBar.SuperGrid;
	using                   DevComponents.DotNetBar.SuperGrid.Style;
	using                   SymbolManagerConnector;
	using                   beeUI;

	internal sealed partial class SymbolGridControl : UserControl
	{
		/// <summary>
		/// Full list from the last RefreshSymbols run; filteredSymbols starts as the same reference
		/// before filtering and sorting run.
		/// </summary>
		private List<UnderlyingGrid.PreloadedSymbolData> preloadedSymbols = null;
		/// <summary>
		/// Its Count becomes the grid's virtual row count, and a null list gives zero rows.
		/// </summary>
		private List<UnderlyingGrid.PreloadedSymbolData> filteredSymbols = null;
		private bool filterEnabled = false;
		/// <summary>
		/// -1 means no value has been set; SetSelectedRow writes it only when the value differs.
		/// </summary>
		private int pendingRowCount = -1;
		/// <summary>
		/// Holds the numeric ID from SelectSymbol, or -1 when that ID is not an integer.
		/// </summary>
		private int parsedId = -1;
		private bool isInitialized = false;
		private IContainer components = null;
		private CheckBoxX filterCheckBox = null;
		private ButtonX refreshButton = null;
		private Label statusLabel2 = null;
		private Label countLabel = null;
		private Label statusLabel = null;
		private BarChart.Resources.BarChart.ChartLayout chartHost = null;

		/// <summary>
		/// Lock-free add. Each pass builds a new delegate from the value last read plus b, and
		/// CompareExchange stores it only if chartHost.Changed still holds that value. If another
		/// thread changed the field in between, the loop retries with the newer value, so no
		/// concurrent change is lost.
		/// </summary>
		public void AddChangeHandler(EventHandler b)
		{
			EventHandler current = this.chartHost.Changed;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler combined = (EventHandler)AssemblyResolver.MergeDelegates<Delegate, Delegate>(previous, b, 718, 698);
				current = Interlocked.CompareExchange<EventHandler>(ref this.chartHost.Changed, combined, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Uses the same retry loop as AddChangeHandler, storing whatever MergeDelegates derives
		/// from the current value and b only if the field is unchanged.
		/// </summary>
		public void RemoveChangeHandler(EventHandler b)
		{
			EventHandler current = this.chartHost.Changed;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler remaining = (EventHandler)AssemblyResolver.MergeDelegates<Delegate, Delegate>(previous, b, 871, 786);
				current = Interlocked.CompareExchange<EventHandler>(ref this.chartHost.Changed, remaining, previous);
			}
			while (current != previous);
		}

		public SymbolGridControl()
		{
			this.chartHost = new BarChart.Resources.BarChart.ChartLayout();
			// Sets the -1 "not set" sentinels again before InitializeComponent runs.
			this.pendingRowCount = -1;
			this.parsedId = -1;
			this.InitializeComponent();
			AssemblyResolver.PrepareHiddenControl<Control>(this, 834, 867);
			// Forces the window handle to be created when the check returns false.
			if (!SymbolSettingsControl.IsControlAlive<Control>(this, '7', 29))
			{
				this.CreateHandle();
			}
			SymbolPickerWindow.SetControlCaption<Control>(this.filterCheckBox, BarChart.Resources.BarChart.ResolveText(125, 49), 'ʱ', 764);
			AssemblyResolver.SetCheckBoxChecked<CheckBoxX>(this.filterCheckBox, BarChart.Resources.BarChart.ResolveText(881, 829), 790, 792);
			SymbolSettingsControl.AddCheckedChangedHandler<CheckBoxX, EventHandler>(this.filterCheckBox, new EventHandler(this.OnDataRefreshRequested), 563, 538);
			MetroColorGeneratorParameters colorParameters = BarChart.Resources.BarChart.GetColorParameters(915, 'Ϸ');
			// The grid panel colour depends on the canvas colour's luminance. Above 127, the
			// midpoint of 0–255, PickColor is used; otherwise GetStatusColor is used. For example,
			// a luminance of 200 takes the PickColor branch.
			AssemblyResolver.SetBackColor<Control>(this.chartHost.GridPanel, (AssemblyResolver.GetColorLuminance(SymbolSettingsControl.GetCanvasColor(ref colorParameters, 920, 'ϱ'), 'Ϭ', 'Ϋ') > 127) ? AssemblyResolver.PickColor('\u0018', 87) : LoginSettingsPanel.GetStatusColor(769, '\u0379'), 'ͩ', 787);
			colorParameters = BarChart.Resources.BarChart.GetColorParameters(752, 'ʔ');
			// Same luminance test as the grid panel, but with the two colour sources swapped
			// between the branches.
			AssemblyResolver.SetBackColor<Control>(this.chartHost.LegendPanel, (AssemblyResolver.GetColorLuminance(SymbolSettingsControl.GetCanvasColor(ref colorParameters, 225, '\u0088'), 'à', '§') > 127) ? LoginSettingsPanel.GetStatusColor(824, '́') : AssemblyResolver.PickColor('Ǳ', 417), 'H', 50);
			AssemblyResolver.SetBackColor<Control>(this.chartHost.LegendLayout, LoginSettingsPanel.GetStatusColor(625, 'ȋ'), '̀', 826);
			// Copies the grid panel's back colour, so this must stay after the grid panel colour
			// is set.
			AssemblyResolver.SetBackColor<Control>(this.chartHost.PlainSwatch, SymbolPickerWindow.GetBackColor<Control>(this.chartHost.GridPanel, 201, 'Ô'), '\u0015', 111);
			LoginSettingsPanel.SetPanelFont<Font, GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 8, 125), SymbolSettingsControl.GetControlFont<Control>(this, 495, 'Ǩ'), 155, 167);
			LoginSettingsPanel.SetGridFont<Font, SuperGridControl>(this.chartHost.SymbolGrid, SymbolSettingsControl.GetControlFont<Control>(this, 398, 'Ɖ'), 'Ŧ', 'į');
			LoginSettingsPanel.SetGridPanelFlags<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 865, 788), true, 377, 'Ģ');
			LoginSettingsPanel.SetGridPanelFlags<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 404, 481), false, 401, 'Ǎ');
			SymbolPickerWindow.SetContainerOption<GridContainer>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 173, 216), true, 206, 244);
			AssemblyResolver.ApplyGridOptions<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 859, 814), false, 'ϙ', 898);
			SymbolSettingsControl.SetExpandButtonType<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 390, 499), ExpandButtonType.Circle, 832, 816);
			SymbolPickerWindow.SetContainerOption<GridContainer>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 1013, 896), false, 740, 735);
			AssemblyResolver.ApplyGridOptions<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 806, 851), false, 'ʑ', 717);
			AssemblyResolver.ApplyGridOptions<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 122, 15), false, '³', 238);
			LoginSettingsPanel.SetGridPanelFlags<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 310, 323), false, 437, 'Ǩ');
			SymbolPickerWindow.SetElementVisible<GridElement>(SymbolPickerWindow.GetPanelHeader<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 108, 25), 678, 675), true, 511, 'ǵ');
			LoginSettingsPanel.SetGridSelectionGranularity<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 382, 267), SelectionGranularity.Row, 911, 1003);
			SymbolPickerWindow.SetPanelText<string, GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 226, 151), BarChart.Resources.BarChart.GetPanelText(), 609, 'ȑ');
			SymbolPickerWindow.SetElementVisible<GridElement>(SymbolPickerWindow.GetPanelHeader<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 528, 613), 343, 338), false, 118, '|');
			AssemblyResolver.SetGroupRowHeaderVisibility<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 979, 934), RowHeaderVisibility.PanelControlled, 719, '˲');
			LoginSettingsPanel.SetGridPanelFlags<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 65, 52), true, 58, 'd');
			LoginSettingsPanel.SetGridPanelFlags<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 46, 91), true, 966, 'Ι');
			LoginSettingsPanel.SetGridPanelFlags<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 116, 1), true, 92, '<');
			// Sets up the filter row with root-level conditional filtering and regular-expression
			// matching; the row height is set to 22 below.
			BarChart.Resources.BarChart.SetFilterLevel<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 332, 313), FilterLevel.RootConditional, '͢', 884);
			SymbolSettingsControl.SetFilterMatchType<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 141, 248), FilterMatchType.RegularExpressions, 240, 'Ê');
			SymbolSettingsControl.SetRowHeight<GridFilter>(BarChart.Resources.BarChart.GetPanelFilter<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 223, 170), '{', 'o'), 22, 'ȓ', 'ȓ');
			this.chartHost.SymbolGrid.PrimaryGrid.Filter.ShowToolTips = false;
			this.chartHost.SymbolGrid.PrimaryGrid.Filter.ShowPanelFilterExpr = false;
			((VisualStyles<FilterColumnHeaderVisualStyle>)this.chartHost.SymbolGrid.PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles).Default.Font = new Font(this.Font, this.Font.Style);
			((GridElement)this.chartHost.SymbolGrid.PrimaryGrid.Filter).Visible = true;
			// In virtual mode the grid keeps no rows itself. It raises LoadVirtualRow, handled by
			// FillVirtualRow, for each row it needs, up to the count set in RefreshSymbols.
			this.chartHost.SymbolGrid.PrimaryGrid.VirtualMode = true;
			this.chartHost.SymbolGrid.FilterPopupOpening += GridDelegates.Instance.OnFilterPopupOpening;
			this.chartHost.SymbolGrid.FilterPopupLoad += GridDelegates.Instance.OnFilterPopupLoad;
			this.chartHost.SymbolGrid.FilterHelpOpening += GridDelegates.Instance.OnFilterHelpOpening;
			this.chartHost.SymbolGrid.RefreshFilter += new EventHandler<GridRefreshFilterEventArgs>(this.OnGridRefreshFilter);
			// SortChanged is wired to HandleGridCreated.
			this.chartHost.SymbolGrid.SortChanged += new EventHandler<GridEventArgs>(this.HandleGridCreated);
			this.chartHost.SymbolGrid.LoadVirtualRow += new EventHandler<GridVirtualRowEventArgs>(this.FillVirtualRow);
			this.chartHost.SymbolGrid.GetCellFormattedValue += GridDelegates.Instance.OnCellFormattedValue;
			this.chartHost.SymbolGrid.GetCellStyle += GridDelegates.Instance.OnGetCellStyle;
			this.chartHost.SymbolGrid.RowDoubleClick += new EventHandler<GridRowDoubleClickEventArgs>(this.OnGridRowDoubleClick);
			this.chartHost.SymbolGrid.Scroll += new EventHandler<GridScrollEventArgs>(this.HandleGridScroll);
			// Wired to KeyUp, so HandleKeyDown runs when a key is released.
			this.chartHost.SymbolGrid.KeyUp += new KeyEventHandler(this.HandleKeyDown);
			// Due time and period of -1 (Timeout.Infinite) keep the timer idle until Change is
			// called. Its AutoSizeGridColumns callback then runs on a thread-pool thread, not the
			// UI thread.
			System.Threading.Timer resizeTimer = new System.Threading.Timer(new TimerCallback(this.AutoSizeGridColumns), null, -1, -1);
			this.chartHost.ResizeTimer = resizeTimer;
			((Control)this.chartHost.RightButton).Click += GridDelegates.Instance.OpenSupportPage;
			((Control)this.chartHost.LeftButton).Click += new EventHandler(this.OnRefreshClick);
			((Control)this.refreshButton).Click += new EventHandler(this.RaiseSelectionChanged);
			((Control)this.chartHost.CloseButton).Click += new EventHandler(this.OnBusyStateChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is not part of components, so it is released here, and setting it to
				// null keeps a second Dispose call from touching it again.
				if (this.chartHost.ResizeTimer != null)
				{
					AssemblyResolver.DisposeTimer<System.Threading.Timer>(this.chartHost.ResizeTimer, 3, 122);
					this.chartHost.ResizeTimer = null;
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
		/// Focuses the grid and opens the filter editor on the SYMBOL column; nothing opens if that
		/// column is not found.
		/// </summary>
		internal void ShowColumnFilter()
		{
			AssemblyResolver.FocusControl<Control>(this.chartHost.SymbolGrid, 296, 'Ĥ');
			GridColumn column = AssemblyResolver.FindColumnById<beeSuperGrid, object, GridPanel>(this.chartHost.SymbolGrid, UnderlyingGrid.SecuritiesColumns.SYMBOL, null, 540, 'ɽ') as GridColumn;
			if (column != null)
			{
				this.chartHost.SymbolGrid.PrimaryGrid.Filter.ActivateFilterEdit(column);
			}
		}

		/// <summary>
		/// Writes the grid panel's MultiSelect directly. SetMultiSelectEnabled only stores a flag.
		/// </summary>
		public void ApplyMultiSelect(bool b)
		{
			SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 140, 249).MultiSelect = b;
		}

		public void SetMultiSelectEnabled(bool b)
		{
			if (b != this.filterEnabled)
			{
				this.filterEnabled = b;
			}
		}

		public void SetSelectedRow(int b)
		{
			if (b != this.pendingRowCount)
			{
				this.pendingRowCount = b;
			}
		}

		/// <summary>
		/// A null input returns early when the current filter is null or empty; otherwise it clears
		/// the filter. For example, null with a current filter of [3, 5] sets the filter to null.
		/// For a non-null input, the assignment is skipped when a current filter exists and the two
		/// All checks pass, testing each list's items with the SymbolFilterState predicates.
		/// </summary>
		public void SetSymbolFilter(IList<int> b)
		{
			SymbolFilterState state = new SymbolFilterState();
			state.Owner = this;
			state.SymbolIds = b;
			if (state.SymbolIds == null)
			{
				if (this.chartHost.SymbolFilter == null || this.chartHost.SymbolFilter.Count < 1)
				{
					return;
				}
			}
			else if (this.chartHost.SymbolFilter != null
				&& Enumerable.All<int>(state.SymbolIds, new Func<int, bool>(state.ContainsPreloaded))
				&& Enumerable.All<int>(this.chartHost.SymbolFilter, new Func<int, bool>(state.ContainsSymbolId)))
			{
				return;
			}
			this.chartHost.SymbolFilter = state.SymbolIds;
		}

		/// <summary>
		/// Returns without change when either of the two helper checks on the selection or its ID
		/// is true.
		/// </summary>
		public void SelectSymbol(DataFeed.SymbolSelection b)
		{
			if (AssemblyResolver.CompareSymbolSelections<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(b, null, 724, 'ʣ'))
			{
				return;
			}
			if (LoginSettingsPanel.PathIsUsable<string>(b.ID, '\u000E', 71))
			{
				return;
			}
			// TryParse writes the field directly and leaves 0 on failure, so that 0 is replaced
			// with -1. For example, "42" stores 42 and "ABC" stores -1.
			if (!int.TryParse(b.ID, out this.parsedId))
			{
				this.parsedId = -1;
			}
		}

		/// <summary>
		/// Does nothing once chartHost.IsLoaded is true, unless b forces a reload.
		/// </summary>
		public void RefreshSymbols(bool b = false)
		{
			if (!b && this.chartHost.IsLoaded)
			{
				return;
			}
			this.preloadedSymbols = UnderlyingGrid.GetPreloadedSymbols(LoginSettingsPanel.DecodeString(604231483, 0, 2L, 8L));
			this.filteredSymbols = this.preloadedSymbols;
			this.FilterSymbols();
			this.ApplyColumnSorting();
			// Setting the count to 0 first means the count always changes before the real value is
			// applied, even when the new count equals the old one.
			BarChart.Resources.BarChart.SetVirtualRowCount<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 459, 446), 0, 22, '\u000C');
			BarChart.Resources.BarChart.SetVirtualRowCount<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.chartHost.SymbolGrid, 601, 556), (this.filteredSymbols != null) ? this.filteredSymbols.Count : 0, 670, 'ʄ');
			this.chartHost.IsLoaded = true;
			// Column autosizing runs here synchronously, using the control's font.
			beeUI.GridStyle.AutoSizeColumns(this.chartHost.SymbolGrid.PrimaryGrid, base.Font);
		}

		/// <summary>
		/// A null value matches everything. Otherwise the value's text is trimmed and upper-cased,
		/// then looked for as a substring of the text GetDirectoryName derives from e.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static bool ContainsIgnoreCase(object b, string e)
		{
			if (b == null)
			{
				return true;
			}
			return SymbolSettingsControl.GetDirectoryName<string>(e, 'ͯ', 778).Contains(AssemblyResolver.ConvertToText<object>(b, 440, 457).Trim().ToUpper());
		}

		/// <summary>
		/// A null value matches everything.
		/// </summary>
		private static bool MatchesValue(object b, int e)
		{
			if (b == null)
			{
				return true;
			}
			int num2 = int.MinValue;
			try
			{
				// This is an unboxing cast, so it only succeeds for a boxed int. A long or a
				// string throws and falls back to int.MinValue.
				num2 = (int)b;
			}
			catch
			{
				num2 = int.MinValue;
			}
			// int.MinValue counts as a match, so values that cannot be unboxed, and an actual
			// int.MinValue, never filter anything out.
			if (num2 == int.MinValue)
			{
				return true;
			}
			// Compares as text. For example, b = 12 and e = 3125 test whether "12" appears in the
			// text derived from "3125".
			return SymbolGridControl.ContainsIgnoreCase(num2.ToString(), e.ToString());
		}
	}
}
