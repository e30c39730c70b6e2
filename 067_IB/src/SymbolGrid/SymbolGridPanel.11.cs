using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using SymbolManagerConnector;
using DataFeed;

namespace SymbolGrid
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		/// <summary>
		///     The symbols list before the column filters are applied
		/// </summary>
		private List<UnderlyingGrid.PreloadedSymbolData> allSymbols;

		/// <summary>
		///     The symbols list shown in the grid
		/// </summary>
		private List<UnderlyingGrid.PreloadedSymbolData> filteredSymbols;

		/// <summary>
		///     The selected row
		/// </summary>
		private int selectedRow;

		/// <summary>
		///     The identifiers used to restrict the symbols list
		/// </summary>
		private IList<int> categoryIds;

		/// <summary>
		///     The selected symbol identifier
		/// </summary>
		private int selectedSymbolId;

		/// <summary>
		///     The refresh timer
		/// </summary>
		private System.Threading.Timer refreshTimer;

		/// <summary>
		///     Provides the broker order parameters
		/// </summary>
		public Func<BrokerOrderParameters> OrderParametersProvider;

		private IContainer components;

		private Label infoLabel;

		private Panel headerPanel;

		private Label statusLabel;

		private PanelEx bottomPanel;

		private CheckBoxX autoRefreshCheckBox;

		private ButtonX applyButton;

		private beeUI.beeSuperGrid symbolGrid;

		private BookSettingsPanel.PanelControls controlSet;

		/// <summary>
		///     Raised when a refresh is requested
		/// </summary>
		public event EventHandler RefreshRequested
		{
			// Lock-free add: retries the compare-exchange until no other thread has swapped the
			// handler between the read and the write, so concurrent subscribers are never lost.
			// The handler list itself lives on controlSet, not on this panel.
			add
			{
				EventHandler value2 = this.controlSet.ClickHandler;
				EventHandler eventHandler;
				do
				{
					eventHandler = value2;
					value2 = Interlocked.CompareExchange(ref this.controlSet.ClickHandler, (EventHandler)Delegate.Combine(eventHandler, value), eventHandler);
				}
				while ((object)value2 != eventHandler);
			}
			// Same retry loop as add, using Delegate.Remove; removing a handler that was never
			// added leaves the list unchanged.
			remove
			{
				EventHandler value2 = this.controlSet.ClickHandler;
				EventHandler eventHandler;
				do
				{
					eventHandler = value2;
					value2 = Interlocked.CompareExchange(ref this.controlSet.ClickHandler, (EventHandler)Delegate.Remove(eventHandler, value), eventHandler);
				}
				while ((object)value2 != eventHandler);
			}
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="SymbolGridPanel" /> class
		/// </summary>
		public SymbolGridPanel()
		{
			this.controlSet = new BookSettingsPanel.PanelControls();
			this.selectedRow = -1;
			this.selectedSymbolId = -1;
			this.InitializeComponent();
			this.DoubleBuffered = true;
			this.Font = GetMessageBoxFont();
			// Forcing handle creation in the constructor lets the grid and child controls accept
			// settings and events before the panel is first shown.
			if (!this.IsHandleCreated)
			{
				this.CreateHandle();
			}
			this.autoRefreshCheckBox.Text = IB.frmLoginNotice.GetText('\u0001', 'm');
			this.autoRefreshCheckBox.CheckValueChecked = IB.frmLoginNotice.GetText('\u0092', 'þ');
			this.autoRefreshCheckBox.CheckedChanged += this.HandleSettingsChanged;
			MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
			// A canvas red channel of 127 or lower is taken as a dark theme and given a white
			// body; otherwise the body is black.
			this.controlSet.BodyPanel.BackColor = ((colorParameters.CanvasColor.R <= 127) ? Color.White : Color.Black);
			colorParameters = StyleManager.MetroColorGeneratorParameters;
			this.controlSet.FooterPanel.BackColor = ((colorParameters.CanvasColor.R <= 127) ? Color.FromArgb(220, 254, 2) : Color.Black);
			this.controlSet.ButtonPanel.BackColor = SystemColors.Control;
			this.headerPanel.BackColor = this.controlSet.BodyPanel.BackColor;
			this.symbolGrid.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.Font = this.Font;
			this.symbolGrid.Font = this.Font;
			// Toggling on and then off leaves auto-generation disabled; columns are expected to be
			// defined explicitly.
			this.symbolGrid.PrimaryGrid.AutoGenerateColumns = true;
			this.symbolGrid.PrimaryGrid.AutoGenerateColumns = false;
			this.symbolGrid.PrimaryGrid.ReadOnly = true;
			this.symbolGrid.PrimaryGrid.ShowRowDirtyMarker = false;
			this.symbolGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
			this.symbolGrid.PrimaryGrid.Expanded = false;
			this.symbolGrid.PrimaryGrid.ShowTreeButtons = false;
			this.symbolGrid.PrimaryGrid.ShowTreeLines = false;
			this.symbolGrid.PrimaryGrid.ShowInsertRow = false;
			this.symbolGrid.PrimaryGrid.GroupByRow.Visible = true;
			this.symbolGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
			this.symbolGrid.PrimaryGrid.NoRowsText = IB.Resources.IB.GetNoRowsText();
			this.symbolGrid.PrimaryGrid.GroupByRow.Visible = false;
			this.symbolGrid.PrimaryGrid.RowHeaderVisibility = RowHeaderVisibility.PanelControlled;
			this.symbolGrid.PrimaryGrid.UseAlternateRowStyle = true;
			this.symbolGrid.PrimaryGrid.EnableRowFiltering = true;
			this.symbolGrid.PrimaryGrid.FilterIgnoreMatchCase = true;
			this.symbolGrid.PrimaryGrid.FilterLevel = FilterLevel.Root | FilterLevel.RootConditional;
			this.symbolGrid.PrimaryGrid.FilterMatchType = FilterMatchType.RegularExpressions;
			this.symbolGrid.PrimaryGrid.Filter.RowHeight = 22;
			this.symbolGrid.PrimaryGrid.Filter.ShowToolTips = false;
			this.symbolGrid.PrimaryGrid.Filter.ShowPanelFilterExpr = false;
			((VisualStyles<FilterColumnHeaderVisualStyle>)this.symbolGrid.PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles).Default.Font = new Font(this.Font, this.Font.Style);
			((GridElement)this.symbolGrid.PrimaryGrid.Filter).Visible = true;
			// In virtual mode rows are not stored in the grid; PopulateVirtualRow fills each row
			// from filteredSymbols on demand, using VirtualRowCount.
			this.symbolGrid.PrimaryGrid.VirtualMode = true;
			this.symbolGrid.FilterPopupLoad += GridDelegateCache.Instance.OnFilterPopupLoad;
			this.symbolGrid.FilterHelpOpening += GridDelegateCache.Instance.OnFilterHelpOpening;
			this.symbolGrid.RefreshFilter += this.HandleGridRefreshFilter;
			this.symbolGrid.SortChanged += this.OnGridLoaded;
			this.symbolGrid.LoadVirtualRow += this.PopulateVirtualRow;
			this.symbolGrid.GetCellFormattedValue += GridDelegateCache.Instance.OnCellFormattedValue;
			this.symbolGrid.GetCellStyle += GridDelegateCache.Instance.OnGetCellStyle;
			this.symbolGrid.RowDoubleClick += this.HandleRowDoubleClick;
			this.symbolGrid.Scroll += this.OnGridScroll;
			((Control)this.symbolGrid).KeyUp += this.OnGridKeyDown;
			// Created with due time and period of -1, so the timer stays stopped until it is
			// changed elsewhere.
			this.refreshTimer = new System.Threading.Timer(this.ResetColumnWidths, null, -1, -1);
			this.applyButton.Click += GridDelegateCache.Instance.LaunchExternalPage;
			this.controlSet.SubmitButton.Click += this.HandleLoad;
			this.controlSet.CancelButton.Click += this.RaiseSelectionChanged;
			this.controlSet.IconBox.Click += this.HandleGridShown;
		}

		/// <summary>
		///     Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl" /> and optionally
		///     releases the managed resources
		/// </summary>
		/// <param name="disposing">
		///     true to release both managed and unmanaged resources; false to release only unmanaged
		///     resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is cleared to null so a second Dispose call does nothing.
				this.refreshTimer?.Dispose();
				this.refreshTimer = null;
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			this.components = null;
			base.Dispose(disposing);
		}

		/// <summary>
		///     Opens the filter editor of the symbol column.
		/// </summary>
		internal void ShowColumnFilter()
		{
			// Focus must be in the grid before the filter editor is activated.
			this.symbolGrid.Focus();
			GridColumn gridColumn = this.symbolGrid.GetColumn(UnderlyingGrid.SecuritiesColumns.Symbol, null) as GridColumn;
			if (gridColumn != null)
			{
				this.symbolGrid.PrimaryGrid.Filter.ActivateFilterEdit(gridColumn);
			}
		}

		/// <summary>
		///     Sets the multi select.
		/// </summary>
		/// <param name="value">if set to <c>true</c> [value].</param>
		public void SetMultiSelect(bool value)
		{
			this.symbolGrid.PrimaryGrid.MultiSelect = value;
		}

		/// <summary>
		///     Sets the auto refresh.
		/// </summary>
		/// <param name="value">if set to <c>true</c> [value].</param>
		public void SetAutoRefresh(bool value)
		{
			// IsCollapsed is only written when the value changes.
			if (value != this.controlSet.IsCollapsed)
			{
				this.controlSet.IsCollapsed = value;
			}
		}

		/// <summary>
		///     Sets the selected row.
		/// </summary>
		/// <param name="row">The row.</param>
		public void SetSelectedRow(int row)
		{
			if (row != this.selectedRow)
			{
				this.selectedRow = row;
			}
		}

		/// <summary>
		///     Sets the identifiers used to restrict the symbols list.
		/// </summary>
		/// <param name="symbolIds">The identifiers.</param>
		public void ApplySymbolFilter(IList<int> symbolIds)
		{
			FilterContext context = new FilterContext();
			context.Panel = this;
			context.AllowedIds = symbolIds;
			// Nothing to change when no restriction is requested and none is active. A null list
			// clears the restriction, an empty stored list included.
			if (context.AllowedIds == null && this.categoryIds == null)
			{
				return;
			}
			// The new and stored lists hold the same members in both directions, so the stored
			// list is kept. Order and duplicates are ignored by this comparison.
			if (context.AllowedIds != null && this.categoryIds != null && context.AllowedIds.All(context.IsInAllowedSet) && this.categoryIds.All(context.IsInRequestedSet))
			{
				return;
			}
			this.categoryIds = context.AllowedIds;
		}

		/// <summary>
		///     Selects the symbol.
		/// </summary>
		/// <param name="selection">The selection.</param>
		public void SelectSymbol(SymbolSelection selection)
		{
			if (selection == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(selection.ID))
			{
				return;
			}
			// TryParse writes 0 to the field on failure, so the field is reset to -1, the "no
			// selection" value also used by the constructor.
			if (!int.TryParse(selection.ID, out this.selectedSymbolId))
			{
				this.selectedSymbolId = -1;
			}
		}

		/// <summary>
		///     Loads the symbols and fills the grid.
		/// </summary>
		/// <param name="forceReload">True : load the symbols even if they were loaded before</param>
		public void RefreshSymbols(bool forceReload = false)
		{
			// IsExpanded doubles as the "already loaded" flag, set after the first successful load
			// below.
			if (!forceReload && this.controlSet.IsExpanded)
			{
				return;
			}
			this.allSymbols = UnderlyingGrid.GetPreloadedSymbols(CommandHelper.GetString(4, 731007990, null));
			// Starts from the full list; ApplyColumnFilters and ApplySorting then narrow and
			// reorder filteredSymbols, so they must run before the row count is set.
			this.filteredSymbols = this.allSymbols;
			this.ApplyColumnFilters();
			this.ApplySorting();
			// Dropping the count to zero first makes the grid discard its cached virtual rows even
			// when the new count equals the old one.
			this.symbolGrid.PrimaryGrid.VirtualRowCount = 0;
			this.symbolGrid.PrimaryGrid.VirtualRowCount = ((this.filteredSymbols != null) ? this.filteredSymbols.Count : 0);
			this.controlSet.IsExpanded = true;
			beeUI.GridStyle.AutoSizeColumns(this.symbolGrid.PrimaryGrid, this.Font);
		}

		/// <summary>
		/// Determines whether the text contains the value.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static bool ObjectContainsText(object instance, string str)
		{
			if (instance == null)
			{
				return true;
			}
			// The argument order is reversed from the name: this checks whether str contains the
			// trimmed text of instance, case-insensitively. A null instance always matches, so an
			// empty filter value never hides a row.
			return str.ToUpper().Contains(instance.ToString().Trim().ToUpper());
		}

		/// <summary>
		/// Determines whether the integer value matches the specified value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="expected">The expected value.</param>
		/// <returns><c>true</c> if the value matches or cannot be read as an integer; otherwise, <c>false</c>.</returns>
		private static bool ObjectEqualsInt(object value, int expected)
		{
			if (value == null)
			{
				return true;
			}
			// int.MinValue serves as the "not an integer" marker. A value that is a boxed int
			// equal to int.MinValue is therefore treated as unreadable and matches too.
			int result = int.MinValue;
			try
			{
				// The unboxing cast only succeeds for a boxed int; a boxed long, string or other
				// type throws and falls through to the marker.
				result = (int)value;
			}
			catch
			{
				result = int.MinValue;
			}
			if (result == int.MinValue)
			{
				return true;
			}
			// The comparison is a substring test on the decimal text, not equality: with value 12
			// and expected 123, "123" contains "12", so it matches.
			return ObjectContainsText(result.ToString(), expected.ToString());
		}
	}
}
