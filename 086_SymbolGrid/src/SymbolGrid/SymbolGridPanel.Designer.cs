using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using System.Linq;
using SymbolManagerConnector;
using static SymbolManagerConnector.UnderlyingGrid;
using DataFeed;
using beeUI;

namespace SymbolGrid
{
	sealed partial class SymbolGridPanel : UserControl
	{
		#region Fields
		private List<PreloadedSymbolData> allSymbols;
		private List<PreloadedSymbolData> filteredSymbols;
		private bool isReady;

		private int lastRowIndex;
		private int rowCount;

		private PanelEx actionPanel;
		private ButtonX addButton;
		private ButtonX cancelButton;
		private CheckBoxX ShowAllCheckBox;
		private PanelEx checkPanel;
		private beeTableLayoutPanel tableLayout;
		private Panel headerPanel;
		private Label titleLabel;
		private Panel footerPanel;
		private Label statusLabel;
		private Panel bottomPanel;
		private SymbolEditor.ViewControls controlSet;
		#endregion

		#region Public Props
		public Func<SymbolStore.SymbolContext> ModelFactory;

		public event EventHandler StateChanged
		{
			add { this.controlSet.Changed += value; }
			remove { this.controlSet.Changed -= value; }
		}
		#endregion

		#region Ctor. Initialize. Dispose
		public SymbolGridPanel()
		{
			this.controlSet = new SymbolEditor.ViewControls();

			this.lastRowIndex = -1;
			this.rowCount = -1;

			InitializeComponent();
			this.DoubleBuffered = true;

			this.PerformLayout();

			if (!this.Focus())
			{
				this.CreateHandle();
			}

			this.ShowAllCheckBox.ForeColor = SystemColors.ControlText;
			this.ShowAllCheckBox.TextColor = SystemColors.ControlText;
			this.ShowAllCheckBox.CheckedChanged += this.OnSourceChanged;

			this.controlSet.HeaderPanel.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127 ? Color.White : Color.Black;
			this.headerPanel.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127 ? SystemColors.Control : Color.Black;
			this.footerPanel.BackColor = Color.Transparent;
			this.bottomPanel.BackColor = this.controlSet.HeaderPanel.BackColor;

			this.controlSet.Grid.PrimaryGrid.Columns.DefaultFont = this.Font;
			this.controlSet.Grid.Font = this.Font;
			this.controlSet.Grid.PrimaryGrid.ShowRowHeaders = true;
			this.controlSet.Grid.PrimaryGrid.AutoInsertNewRow = false;
			this.controlSet.Grid.PrimaryGrid.ReadOnly = true;
			this.controlSet.Grid.PrimaryGrid.AllowRowInsert = false;
			this.controlSet.Grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
			this.controlSet.Grid.PrimaryGrid.ShowTreeButtons = false;
			this.controlSet.Grid.PrimaryGrid.ShowInsertRow = false;
			this.controlSet.Grid.PrimaryGrid.AllowRowDelete = false;
			this.controlSet.Grid.PrimaryGrid.AllowRowResize = false;
			this.controlSet.Grid.PrimaryGrid.GroupByRow.Visible = true;
			this.controlSet.Grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
			this.controlSet.Grid.PrimaryGrid.NoRowsText = Obbeno.Resources.Obbeno.GetNoRowsText();
			this.controlSet.Grid.PrimaryGrid.GroupByRow.Visible = false;
			this.controlSet.Grid.PrimaryGrid.ColumnHeader.RowHeaderVisibility = RowHeaderVisibility.PanelControlled;
			this.controlSet.Grid.PrimaryGrid.EnableFiltering = true;
			this.controlSet.Grid.PrimaryGrid.EnableColumnFiltering = true;
			this.controlSet.Grid.PrimaryGrid.EnableRowFiltering = true;
			this.controlSet.Grid.PrimaryGrid.FilterLevel = FilterLevel.Root | FilterLevel.Expanded;
			this.controlSet.Grid.PrimaryGrid.FilterMatchType = FilterMatchType.RegularExpressions;

			this.controlSet.Grid.PrimaryGrid.Filter.RowHeight = 22;
			this.controlSet.Grid.PrimaryGrid.Filter.ShowToolTips = false;
			this.controlSet.Grid.PrimaryGrid.Filter.ShowPanelFilterExpr = false;
			this.controlSet.Grid.PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Font = new Font(this.Font, this.Font.Style);
			this.controlSet.Grid.PrimaryGrid.Filter.Visible = true;

			this.controlSet.Grid.PrimaryGrid.VirtualMode = true;
			this.controlSet.Grid.FilterPopupLoad += PredicateCache.DefaultInstance.OnFilterPopupLoad;
			this.controlSet.Grid.FilterHelpOpening += PredicateCache.DefaultInstance.OnFilterHelpOpening;

			this.controlSet.Grid.RefreshFilter += this.OnGridRefreshFilter;
			this.controlSet.Grid.SortChanged += this.OnGridDataChanged;
			this.controlSet.Grid.LoadVirtualRow += this.PopulateVirtualRow;
			this.controlSet.Grid.GetCellFormattedValue += PredicateCache.DefaultInstance.OnGetCellFormattedValue;
			this.controlSet.Grid.GetCellStyle += PredicateCache.DefaultInstance.OnGetCellStyle;
			this.controlSet.Grid.RowDoubleClick += this.OnRowDoubleClick;
			this.controlSet.Grid.Scroll += this.OnGridScrolled;
			this.controlSet.Grid.KeyUp += this.OnKeyDown;

			this.controlSet.RefreshTimer = new System.Threading.Timer(this.RefreshColumnSizes, null, Timeout.Infinite, Timeout.Infinite);

			this.controlSet.ActionButton.Click += PredicateCache.DefaultInstance.OpenSupportLink;
			this.addButton.Click += this.LoadSymbols;
			this.cancelButton.Click += this.RaiseChanged;
			this.controlSet.Logo.Click += this.OnFooterResize;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.controlSet.RefreshTimer != null)
				{
					this.controlSet.RefreshTimer.Dispose();
					this.controlSet.RefreshTimer = null;
				}

				if (this.controlSet.Components != null)
				{
					this.controlSet.Components.Dispose();
					this.controlSet.Components = null;
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Interface
		internal void ActivateColumnFilter()
		{
			this.controlSet.Grid.Focus();
			var gc = this.controlSet.Grid.GetColumn(SecuritiesColumns.SYMBOL, null) as GridColumn;
			if (gc != null)
				this.controlSet.Grid.PrimaryGrid.Filter.ActivateFilterEdit(gc);
		}

		public void SetMultiSelect(bool value)
		{
			this.controlSet.Grid.PrimaryGrid.MultiSelect = value;
		}

		public void SetVirtualMode(bool b)
		{
			if (b == this.controlSet.Loaded)
				return;

			this.controlSet.Loaded = b;
		}

		public void SetSelectedRow(int row)
		{
			if (row == this.lastRowIndex)
				return;

			this.lastRowIndex = row;
		}

		public void ApplyRowFilter(IList<int> selectedRows)
		{
			if (selectedRows == null && this.controlSet.ColumnIds == null)
				return;

			if (selectedRows != null && this.controlSet.ColumnIds != null && selectedRows.All(this.controlSet.ColumnIds.Contains) && this.controlSet.ColumnIds.All(selectedRows.Contains))
				return;

			this.controlSet.ColumnIds = selectedRows;
		}

		public void SelectSymbol(DataFeed.SymbolSelection ss)
		{
			if (ss == null || string.IsNullOrWhiteSpace(ss.ID))
				return;

			if (!int.TryParse(ss.ID, out this.rowCount))
				this.rowCount = -1;
		}

		public void LoadSymbols(bool force = false)
		{
			if (this.isReady && !force)
				return;

			this.allSymbols = UnderlyingGrid.GetPreloadedSymbols("SELECT ID, name, idate, type, prevRestDate, halfDaysOff, neverStrike, paysDivs, index_tick FROM symbol WHERE enabled = 1");
			this.filteredSymbols = this.allSymbols;

			FilterSymbols();
			ApplySortOrder();

			this.controlSet.Grid.PrimaryGrid.VirtualRowCount = 0;
			this.controlSet.Grid.PrimaryGrid.VirtualRowCount = this.filteredSymbols != null ? this.filteredSymbols.Count : 0;

			this.isReady = true;
			beeUI.GridStyle.AutoSizeColumns(this.controlSet.Grid.PrimaryGrid, this.Font);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)] private static bool MatchesFilterText(object value, string filter)
			=> value == null || (!string.IsNullOrWhiteSpace(filter) && filter.Split('¶').Contains(value.ToString().Trim().ToUpper()));
		#endregion
	}
}
