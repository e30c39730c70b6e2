/*
 * A WinForms user control that lists preloaded symbols in a SuperGrid set to filtering, read-only,
 * row-selection and virtual mode. The constructor builds the child controls, then picks colors
 * from the metro canvas brightness, configures the grid and wires its events to handlers kept in
 * other parts of the class. RefreshGrid fetches the symbol list, stores it in filteredSymbols and
 * sets the grid's VirtualRowCount from it, so the grid asks for each row through FillVirtualRow.
 * Selection state (selectedIndex, SelectedIds, PendingSymbolId) is only stored by the setters
 * here. Selection-changed subscribers live in changedHandler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using LannoVia;
using static SymbolManagerConnector.UnderlyingGrid;

namespace SecuritiesGrid
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		/// <summary>
		/// Symbol list from the latest RefreshGrid; null until the first load.
		/// </summary>
		private List<PreloadedSymbolData> preloadedSymbols;

		/// <summary>
		/// List the virtual grid counts its rows from; RefreshGrid points it at the same list
		/// object as preloadedSymbols before LoadFilteredSymbols runs.
		/// </summary>
		private List<PreloadedSymbolData> filteredSymbols;

		private bool isLoaded;

		/// <summary>
		/// -1 means no index is set; SetSelectedIndex only writes when the value differs.
		/// </summary>
		private int selectedIndex;

		public Func<BrokerOrderParameters> OrderParametersProvider;

		/// <summary>
		/// Backing delegate for selection-changed subscribers, changed only through
		/// AddSelectionChanged and RemoveSelectionChanged.
		/// </summary>
		private EventHandler changedHandler;

		private IContainer components;

		private beeTableLayoutPanel detailsLayout;

		private Panel gridHost;

		private Label titleLabel;

		private Label labelStatus;

		private Label captionLabel;

		private PanelEx filterPanel;

		private beeTableLayoutPanel buttonLayout;

		private CheckBoxX checkBoxShowAll;

		private ButtonX applyButton;

		private ButtonX closeButton;

		private ControlUtil.ControlSet controlSet;

		/// <summary>
		/// Lock-free subscribe: combines the handler with a snapshot and installs the result only
		/// if the field still holds that snapshot; if another thread changed it first,
		/// CompareExchange returns the newer value and the loop retries from it.
		/// </summary>
		public void AddSelectionChanged(EventHandler handler)
		{
			EventHandler eventHandler = changedHandler;
			EventHandler eventHandler2;
			EventHandler eventHandler3;
			do
			{
				EventHandler eventHandler4 = eventHandler;
				eventHandler2 = (EventHandler)Delegate.Combine(eventHandler4, handler);
				eventHandler = Interlocked.CompareExchange(ref changedHandler, eventHandler2, eventHandler4);
				eventHandler3 = eventHandler;
			}
			while (eventHandler3 != eventHandler4);
		}

		/// <summary>
		/// Same retry loop as AddSelectionChanged; if the handler is not subscribed,
		/// Delegate.Remove returns the snapshot unchanged, so the loop ends after one pass.
		/// </summary>
		public void RemoveSelectionChanged(EventHandler handler)
		{
			EventHandler eventHandler = changedHandler;
			EventHandler eventHandler2;
			EventHandler value2;
			do
			{
				value2 = eventHandler;
				eventHandler2 = (EventHandler)Delegate.Remove(value2, handler);
				eventHandler = Interlocked.CompareExchange(ref changedHandler, eventHandler2, value2);
			}
			while ((object)eventHandler != value2);
		}

		/// <summary>
		/// Child controls must exist before any styling below touches them; CreateHandle makes the
		/// window handle exist even before the control is first shown.
		/// </summary>
		public SymbolGridPanel()
		{
			controlSet = new ControlUtil.ControlSet();
			selectedIndex = -1;
			// -1 marks that no symbol from SelectSymbol is waiting.
			controlSet.PendingSymbolId = -1;
			InitializeControls();
			DoubleBuffered = true;
			StyleManager.UpdateAmbientColors(this);
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			checkBoxShowAll.ForeColor = Color.LightGray;
			checkBoxShowAll.TextColor = Color.LightGray;
			checkBoxShowAll.CheckedChanged += HandleRefreshRequested;
			MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
			// A canvas red channel above 127 counts as a light theme and brightens the base color
			// by 15; for example R = 240 gives +15, and R = 30 gives -15.
			gridHost.BackColor = HEXColors.ColorFromHex("#1E3029").BrightnessModified((colorParameters.CanvasColor.R > 127) ? 15 : (-15));
			colorParameters = StyleManager.MetroColorGeneratorParameters;
			// Light themes reuse the shared symbols background; dark themes use a fixed grey.
			controlSet.HeaderPanel.BackColor = (colorParameters.CanvasColor.R > 127) ? ConnectionPanel.SymbolsUserControlBgColor : HEXColors.ColorFromHex("#404040");
			controlSet.StatusPanel.BackColor = ConnectionPanel.SymbolsUserControlBgColor;
			controlSet.ContentPanel.BackColor = gridHost.BackColor;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.DefaultVisualStyles.CellStyles.Default.Font = base.Font;
			((SuperGridControl)controlSet.Grid).Font = base.Font;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.EnableFiltering = true;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.AllowEdit = false;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.ReadOnly = true;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.ShowTreeLines = false;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.ShowTreeButtons = false;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.ShowInsertRow = false;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.ShowRowGridIndex = false;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.EnterKeySelectsNextRow = false;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.ColumnHeader.Visible = true;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.NoRowsText = LannoVia.Resources.LannoVia.NoSymbolsText;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.GroupByRow.Visible = false;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.RowHeaderVisibility = RowHeaderVisibility.PanelControlled;
			ApplyGridPanelOptions(((SuperGridControl)controlSet.Grid).PrimaryGrid, true, 984, 974);
			((SuperGridControl)controlSet.Grid).PrimaryGrid.UseAlternateRowStyle = true;
			ApplyGridPanelOptions(((SuperGridControl)controlSet.Grid).PrimaryGrid, true, 767, 744);
			((SuperGridControl)controlSet.Grid).PrimaryGrid.FilterLevel = FilterLevel.All;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.FilterMatchType = FilterMatchType.Wildcards;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.Filter.RowHeight = 22;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.Filter.ShowToolTips = false;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.Filter.ShowPanelFilterExpr = false;
			((VisualStyles<FilterColumnHeaderVisualStyle>)((SuperGridControl)controlSet.Grid).PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles).Default.Font = new Font(base.Font, base.Font.Style);
			((GridElement)((SuperGridControl)controlSet.Grid).PrimaryGrid.Filter).Visible = true;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.VirtualMode = true;
			((SuperGridControl)controlSet.Grid).FilterPopupLoad += (object sender, GridFilterPopupLoadEventArgs e) =>
			{
			};
			((SuperGridControl)controlSet.Grid).FilterHelpOpening += (object sender, GridFilterHelpOpeningEventArgs e) =>
			{
			};
			((SuperGridControl)controlSet.Grid).RefreshFilter += HandleGridRefreshFilter;
			((SuperGridControl)controlSet.Grid).SortChanged += UpdateVirtualRowCount;
			((SuperGridControl)controlSet.Grid).LoadVirtualRow += FillVirtualRow;
			((SuperGridControl)controlSet.Grid).GetCellFormattedValue += (object sender, GridGetCellFormattedValueEventArgs e) =>
			{
			};
			((SuperGridControl)controlSet.Grid).GetCellStyle += (object sender, GridGetCellStyleEventArgs e) =>
			{
			};
			((SuperGridControl)controlSet.Grid).RowDoubleClick += HandleRowDoubleClick;
			((SuperGridControl)controlSet.Grid).Scroll += HandleGridScroll;
			((Control)controlSet.Grid).KeyUp += HandleKeyDown;
			// Created stopped, with both due time and period infinite, so ResetColumnSizing runs
			// only after something calls Change on the timer.
			controlSet.RefreshTimer = new System.Threading.Timer(ResetColumnSizing, null, Timeout.Infinite, Timeout.Infinite);
			closeButton.Click += (object sender, EventArgs e) =>
			{
			};
			// Apply loads, Select raises row activation, and Clear goes through
			// HandleEnabledChanged.
			applyButton.Click += HandleLoad;
			controlSet.SelectButton.Click += RaiseRowActivated;
			controlSet.ClearButton.Click += HandleEnabledChanged;
		}

		/// <summary>
		/// The timer is released only on an explicit dispose; nulling it makes a repeat dispose
		/// skip it through the null-conditional call.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				controlSet.RefreshTimer?.Dispose();
				controlSet.RefreshTimer = null;
			}
			if (components != null)
			{
				components.Dispose();
				components = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Force setting focus at symbol column filter field
		/// </summary>
		internal void ShowColumnFilter()
		{
			// Focus moves to the grid first; if GetColumn returns anything other than a
			// GridColumn, only the focus changes.
			controlSet.Grid.Focus();
			object obj = controlSet.Grid.GetColumn(SecuritiesColumns.Symbol, null);
			if (obj is GridColumn gridColumn)
			{
				((SuperGridControl)controlSet.Grid).PrimaryGrid.Filter.ActivateFilterEdit(gridColumn);
			}
		}

		public void SetMultiSelect(bool multiSelect)
		{
			((SuperGridControl)controlSet.Grid).PrimaryGrid.MultiSelect = multiSelect;
		}

		public void SetMultiSelectEnabled(bool enabled)
		{
			// Stores the flag into isLoaded.
			if (enabled != isLoaded)
			{
				isLoaded = enabled;
			}
		}

		public void SetSelectedIndex(int index)
		{
			if (index != selectedIndex)
			{
				selectedIndex = index;
			}
		}

		/// <summary>
		/// Sets list of ID representing symbols that should be selected (in filter impact as well)
		/// </summary>
		public void SetSelectedRows(IList<int> ids)
		{
			// A null list is ignored when nothing is selected; when a selection exists, it falls
			// through and sets SelectedIds to null.
			if (ids == null && (controlSet.SelectedIds == null || controlSet.SelectedIds.Count < 1))
			{
				return;
			}
			// Order-insensitive equality: each list must contain every id of the other. Duplicates
			// are not counted, so [1, 1, 2] matches [2, 1] and the call returns without storing.
			if (ids != null && controlSet.SelectedIds != null
				&& ids.All((int id) => controlSet.SelectedIds.Contains(id))
				&& controlSet.SelectedIds.All((int id) => ids.Contains(id)))
			{
				return;
			}
			controlSet.SelectedIds = ids;
		}

		public void SelectSymbol(SymbolSelection selection)
		{
			// A null selection or empty ID leaves any earlier pending id in place.
			if (selection == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(selection.ID))
			{
				return;
			}
			// TryParse writes straight into the pending id and leaves 0 on failure, so that 0 is
			// replaced with -1. For example, "42" stores 42 and "ABC" stores -1.
			if (!int.TryParse(selection.ID, out controlSet.PendingSymbolId))
			{
				controlSet.PendingSymbolId = -1;
			}
		}

		/// <summary>
		/// Applies current filter settings and presents symbols in the grid
		/// </summary>
		public void RefreshGrid(bool force = false)
		{
			// Once symbols are loaded, later calls do nothing unless force is true.
			if (!force && controlSet.SymbolsLoaded)
			{
				return;
			}
			// The whole list is fetched again on each load; the count set on the grid below comes
			// from filteredSymbols as it stands after LoadFilteredSymbols and ApplyGridSort.
			preloadedSymbols = SymbolManagerConnector.UnderlyingGrid.GetPreloadedSymbols("");
			filteredSymbols = preloadedSymbols;
			LoadFilteredSymbols();
			ApplyGridSort();
			((SuperGridControl)controlSet.Grid).PrimaryGrid.VirtualRowCount = 0;
			((SuperGridControl)controlSet.Grid).PrimaryGrid.VirtualRowCount = (filteredSymbols != null) ? filteredSymbols.Count : 0;
			// Marks the load as done, which is the flag the early return above checks.
			controlSet.SymbolsLoaded = true;
			GridStyle.AutoSizeColumns(((SuperGridControl)controlSet.Grid).PrimaryGrid, base.Font);
		}
	}
}
