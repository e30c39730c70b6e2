/*
 * A one-row horizontal grid shows the properties of one strategy context: each visible column is a
 * property, and the cell values are pulled from the strategy's value and formatted-text delegates.
 * The column order lives in the strategy's StrategyViewColumns list. It is applied to the grid,
 * rebuilt from user column moves, changed with a chooser dialog, saved to or loaded from a file as
 * integers, and shared with other views through the strategy's columns-changed event. A context
 * menu and cell double-clicks write some values back, such as profit/loss price mode, realized
 * equity points, colour and suspension. Height follows the grid's header, row, optional highlight
 * row and scrollbar, and a one-shot timer auto-sizes again after each full redraw.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Misc;

namespace IxroLio.UI.Controls.Parts
{
	public partial class CtlStrategyPropertiesHorizontal : AbstractPartControl
	{
		/// <summary>
		/// Private window message, WM_USER plus one. resizeToIdealHeight posts it and WndProc
		/// handles it, so the repaint runs from the message queue after the current handler
		/// returns.
		/// </summary>
		private const int WM_REDRAW_PROPERTIES = 0x0400 + 0x0001;

		private bool _highlight = false;
		/// <summary>
		/// Properties shown ahead of the strategy's own columns by applyPropertiesLayout. It stays
		/// null when the parameterless constructor is used, and then the strategy list is used as
		/// is.
		/// </summary>
		private List<StrategyContext.Properties> _forcedProperties;
		private IContainer components;
		private beeSuperGrid sg;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem chooseColumnsToolStripMenuItem;
		private ToolStripMenuItem loadGridLayoutToolStripMenuItem;
		private ToolStripMenuItem saveGridLayoutToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem highlightToolStripMenuItem;
		private ToolStripMenuItem profitLossPriceToolStripMenuItem;
		private ToolStripMenuItem lastPriceToolStripMenuItem;
		private ToolStripMenuItem bidAskPriceToolStripMenuItem;
		private ToolStripMenuItem clearRealizedEquityToolStripMenuItem;
		/// <summary>
		/// One-shot auto-size timer. init creates it disarmed, INT_FullRedraw arms it, and
		/// redrawProperties disarms it again.
		/// </summary>
		private System.Threading.Timer causingRedraw = null;

		/// <summary>
		/// The getter returns the flag, but the setter goes through showHighlight so the highlight
		/// row's visibility and the control height change with it.
		/// </summary>
		public bool Highlight
		{
			get
			{
				return _highlight;
			}
			set
			{
				showHighlight(value);
			}
		}

		public override StrategyContext Strategy
		{
			get
			{
				return base.strategy;
			}
			set
			{
				// Unsubscribe from the old context before the swap, so a layout change on a
				// strategy no longer shown does not re-layout this grid.
				if (base.strategy != null)
					base.strategy.OnPropertiesColumnsChanged -= OnPropertiesChanged;
				base.strategy = value;
				if (base.strategy != null)
				{
					// A strategy with no column list gets the saved or default layout before it is
					// subscribed.
					if (base.strategy.StrategyViewColumns == null || base.strategy.StrategyViewColumns.Count < 1)
					{
						loadLayoutGridProperties();
					}
					base.strategy.OnPropertiesColumnsChanged += OnPropertiesChanged;
				}
			}
		}
		public bool EnableContextMenu
		{
			get { return contextMenuStrip1.Enabled; }
			set { contextMenuStrip1.Enabled = value; }
		}

		public CtlStrategyPropertiesHorizontal()
		{
			InitializeComponent();
			this.Refresh();
			if (!this.IsHandleCreated)
			{
				 this.CreateHandle();
			}
			this.init();
		}

		public CtlStrategyPropertiesHorizontal(List<StrategyContext.Properties> forcedProperties)
		{
			InitializeComponent();
			this.Refresh();
			if (!this.IsHandleCreated)
			{
				 this.CreateHandle();
			}
			this._forcedProperties = forcedProperties;
			init();
		}

		/// <summary>
		/// Rows are built after the style pass has created the columns, because initTableRows makes
		/// one highlight cell per existing column. The timer is created with infinite delay and
		/// period, so it never fires until armed.
		/// </summary>
		private void init()
		{
			initGridStyle();
			initTableRows();
			sg.Font = this.Font;
			sg.PrimaryGrid.ShowRowHeaders = false;
			sg.PrimaryGrid.AllowEdit = true;
			sg.PrimaryGrid.ShowCheckBox = false;
			// A scrollbar appearing or disappearing changes GetIdealHeight by the system scrollbar
			// height, so the control resizes.
			sg.HScrollBar.VisibleChanged += this.resizeToIdealHeight;
			sg.BeginEdit += this.superGridControl1_BeginEdit;
			sg.EndEdit += this.superGridControl1_EndEdit;
			sg.ColumnMoved += this.super_ColumnMoved;
			AutoSizeAfterFullRedraw = true;
			causingRedraw = new System.Threading.Timer(redrawProperties, null, Timeout.Infinite, Timeout.Infinite);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Nulling the field lets redrawProperties, which runs on a thread-pool thread, see
				// that the timer is gone.
				if ( this.causingRedraw != null)
				{
					 this.causingRedraw.Dispose();
					 this.causingRedraw = null;
				}
				if (this.components != null)
				{
					this.components.Dispose();
				}
				this.components = null;
			}
			
			base.Dispose(disposing);
		}
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_REDRAW_PROPERTIES:
				{
					// Update paints at once instead of waiting for the next paint cycle. The
					// parent is repainted as well because a height change moves the area it must
					// redraw.
					this.Invalidate();
					this.Update();
					if (this.Parent != null)
					{
						this.Parent.Invalidate();
						this.Parent.Update();
					}
					break;
				}
				default:
				{
					base.WndProc(ref m);
					break;
				}
			}
		}
		/// <summary>
		/// Runs on scrollbar visibility changes, on full redraws and on highlight toggles. Null
		/// sender and args are passed by the internal callers.
		/// </summary>
		private void resizeToIdealHeight(object sender, EventArgs e)
		{
			int idealHeight = GetIdealHeight();
			if (this.Height != idealHeight)
			{
				this.Height = idealHeight;
			}
			UIExtensions.PostMessage(HWND, WM_REDRAW_PROPERTIES, IntPtr.Zero, IntPtr.Zero);
		}
		/// <summary>
		/// Only two properties are written back to the strategy, and any other edited column is
		/// ignored. The unboxing cast throws unless the editor value is a boxed double, and that
		/// case turns into NaN and is dropped.
		/// </summary>
		private void superGridControl1_EndEdit(object sender, GridEditEventArgs e)
		{
			if (strategy == null)
			{
				return;
			}
			if (e == null)
			{
				return;
			}
			if(e.GridCell == null)
			{
				return;
			}
			if (e.EditControl == null)
			{
				return;
			}
			if (e.GridCell.GridColumn == null)
			{
				return;
			}
			if (e.EditControl.EditorValue == null)
			{
				return;
			}
			GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (tag == null)
			{
				return;
			}
			StrategyContext.Properties editingProperty = (StrategyContext.Properties)tag.columnID;
			if ((int)editingProperty == (int)StrategyContext.Properties.UserDefinedRealized)
			{
				double val;
				try
				{
					val = (double) e.EditControl.EditorValue;
				}
				catch
				{
					val = double.NaN;
				}
				if (double.IsNaN(val) == true)
				{
					return;
				}
				else
				{
					strategy.UserDefinedRealized = val;
				}
			}
			else
				if ((int)editingProperty == (int)StrategyContext.Properties.CurrentExchangeRate)
			{
				double val;
				try
				{
					val = (double) e.EditControl.EditorValue;
				}
				catch
				{
					val = double.NaN;
				}
				// The exchange rate must also pass IsValidPrice, while a user realized value only
				// has to be non-NaN.
				if (val.IsValidPrice() == true)
				{

					strategy.CurrentExchangeRate = val;
				}
			}
		}
		/// <summary>
		/// Copies the grid's displayed order back into the strategy's list in place, so other
		/// holders of that list see the move. An empty result is ignored, so a move never wipes the
		/// column list.
		/// </summary>
		private void super_ColumnMoved(object sender, GridColumnEventArgs e)
		{
			if (strategy == null)
			{
				return;
			}
			if (strategy.StrategyViewColumns == null)
			{
				return;
			}
			object layout = GetColumnsLayout();

			if (layout is List<StrategyContext.Properties> == false)
			{
				return;
			}
			if((layout as List<StrategyContext.Properties>).Count <=0)
				{
					return;
				}
			strategy.StrategyViewColumns.Clear();
			strategy.StrategyViewColumns.AddRange(layout as List<StrategyContext.Properties>);
		}

		/// <summary>
		/// The field is read once into a local, so a concurrent Dispose that nulls it between the
		/// check and Change cannot cause a null dereference. Disarming first turns the periodic
		/// timer into a single auto-size.
		/// </summary>
		private void redrawProperties(object o)
		{
			System.Threading.Timer assystrategyLocalRedraw = causingRedraw;
			if(assystrategyLocalRedraw != null)
			{
				assystrategyLocalRedraw.Change(Timeout.Infinite, Timeout.Infinite);
			}
			ImmediateAutoSize();
		}

		
		private void initGridStyle()
		{
			GridStyle.SetDefault(sg.PrimaryGrid, null);
			GridStyle.AutoSizeColumns(sg.PrimaryGrid, this.Font);
		}
		/// <summary>
		/// Row 0 holds the values and row 1 holds one HighlightGridCell per column. Row 1 is 1
		/// pixel high and visible only while highlighting. INT_Redraw and showHighlight index these
		/// two rows by position, so the order must stay.
		/// </summary>
		private void initTableRows()
		{
			GridPanel grid = sg.PrimaryGrid;
			grid.Rows.Clear();
			GridRow row = new GridRow();
			GridStyle.CreateCells(row, grid);
			grid.Rows.Add(row);
			row = new GridRow();
			foreach (GridColumn gridColumn in grid.Columns)
			{
				GridCellCollection cells = row.Cells;
				HighlightGridCell cell = new HighlightGridCell();
				cell.Highlight = false;
				cells.Add(cell);
			}
			row.RowHeight = 1;
			grid.Rows.Add(row);
			grid.Rows[1].Visible = _highlight;
		}
		/// <summary>
		/// Header height plus one row plus 2, plus 6 when highlighting, plus the scrollbar height
		/// when it shows, with a floor of 50. Example: header 20 and row 20 give 42, or 48 with
		/// highlight, and both become 50. With a 17-pixel scrollbar, 48 becomes 65.
		/// </summary>
		public int GetIdealHeight()
		{
			int totalHeight = sg.PrimaryGrid.ColumnHeader.RowHeight + sg.PrimaryGrid.DefaultRowHeight + 2;
			if (_highlight == true)
			{
				totalHeight += 6;
			}
			if (sg.HScrollBar.Visible == true)
			{
				totalHeight += System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
			}
			totalHeight = Math.Max(totalHeight, 50);
			return totalHeight;
		}


		/// <summary>
		/// The layout goes first so the resize and value fill work on the final visible columns.
		/// </summary>
		protected override void INT_FullRedraw()
		{
			applyPropertiesLayout();
			resizeToIdealHeight(null, null);
			INT_Redraw();
			if(causingRedraw != null & this.strategy != null)
			{
				// Delay and period are 2.5 times the strategy's recalc interval in milliseconds,
				// truncated; an interval of 400 gives 1000 ms. The callback disarms the timer, so it
				// acts as a one-shot auto-size after a full redraw.
				int h = (int)(this.strategy.RecalcInterval * 2.5);
				causingRedraw.Change(h,h);
			}
		}
		/// <summary>
		/// Fills the visible columns of row 0, and row 1 too while highlighting, inside a
		/// data-update bracket. EndDataUpdate sits in finally so an exception, which is only
		/// logged, does not leave the grid in update state.
		/// </summary>
		protected override void INT_Redraw()
		{
			if (strategy == null)
			{
				return;
			}
			if (strategy.PropertiesMap == null)
			{
				return;
			}
			if (strategy.FormattedPropertiesMap == null)
			{
				return;
			}
			if (sg.PrimaryGrid.Rows.Count < 2)
			{
				return;
			}
			GridRow rowHighlight = sg.PrimaryGrid.Rows[1] as GridRow;
			GridRow rowValues = sg.PrimaryGrid.Rows[0] as GridRow;
			if (rowValues == null)
			{
				return;
			}
			if (rowHighlight == null)
			{
				return;
			}
			sg.PrimaryGrid.BeginDataUpdate();
			try 
			{
				foreach (object gridColumn in sg.PrimaryGrid.Columns)
				{
					GridColumn propertyCol = gridColumn as GridColumn;
					if (propertyCol == null)
					{
						continue;
					}
					if (propertyCol.Visible == false)
					{
						continue;
					}
					// The cell being edited is skipped so a refresh does not overwrite the user's
					// input before EndEdit reads it.
					if (sg.ActiveCell == rowValues.Cells[propertyCol])
					{
						continue;
					}
					GenericColumnTag tag = propertyCol.Tag as GenericColumnTag;
					if (tag == null || tag.columnID == null)
					{
						continue;
					}
					StrategyContext.Properties enumProperty = (StrategyContext.Properties)tag.columnID;
					if (strategy.PropertiesMap.ContainsKey(enumProperty) == false)
					{
						continue;
					}
					GridCell valueCell = rowValues.Cells[propertyCol];
					if (valueCell == null)
					{
						continue;
					}
					object value = null;
					bool customCellUsed = false;
					CurrencyGridCell currencyCell = valueCell as CurrencyGridCell;
					BooleanGridCell booleanCell = valueCell as BooleanGridCell;
					ColorGridCell colorCell = valueCell as ColorGridCell;
					// The raw value delegate is called only when a typed cell or the highlight row
					// needs it. Plain cells use only the formatted text.
					if (currencyCell != null || booleanCell != null || colorCell != null || _highlight == true)
					{
						value = strategy.PropertiesMap[enumProperty].Invoke();
					}
					if (currencyCell != null)
					{
						currencyCell.CurrencySymbol = strategy.GetPropertyCurrencySymbol(enumProperty);
						currencyCell.Value = value;
						customCellUsed = true;
					}
					if (booleanCell != null)
					{
						booleanCell.Value = value;
						customCellUsed = true;
					}
					if (colorCell != null)
					{
						colorCell.Value = value;
						customCellUsed = true;
					}
					if (customCellUsed == false)
					{
						string valueWithCurrency = strategy.FormattedPropertiesMap[enumProperty].Invoke();
						string currentText = valueCell.Value as string;
						// An unchanged text skips the rest of this iteration, the highlight cell
						// included, which avoids needless cell writes.
						if (currentText != null && valueWithCurrency == currentText)
						{
							continue;
						}
						valueCell.Value = valueWithCurrency;
					}
					if (_highlight == true)
					{
						rowHighlight.Cells[propertyCol].Value = value;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				sg.PrimaryGrid.EndDataUpdate();
			}
		}
		/// <summary>
		/// Column widths are fitted to the font first, because the scrollbar, and so the ideal
		/// height, depends on the total width.
		/// </summary>
		protected override void INT_AutoSize()
		{
			int heightOfTheGridControl = 0;
			GridStyle.AutoSizeColumns(sg.PrimaryGrid, this.Font);
			heightOfTheGridControl = GetIdealHeight();
			this.Height = heightOfTheGridControl;
		}

		void ChooseColumnsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			chooseLayoutGridProperties();
		}

		void LoadGridLayoutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LoadGridLayoutProperties();
		}

		void SaveGridLayoutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveGridLayoutProperties();
		}

		void HighlightToolStripMenuItem_Click(object sender, EventArgs e)
		{
			showHighlight(!_highlight);
		}

		void LastPriceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			setProfitLossPrice(ProfitLossPrice.Last);
		}

		void MidPriceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			setProfitLossPrice(ProfitLossPrice.Mid);
		}

		void BidAskPriceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			setProfitLossPrice(ProfitLossPrice.BidAsk);
		}

		void ClosePriceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			setProfitLossPrice(ProfitLossPrice.Close);
		}

		void TheoreticalPriceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			setProfitLossPrice(ProfitLossPrice.Theoretical);
		}

		/// <summary>
		/// Returning on an unchanged mode keeps Changed from being set when nothing changed.
		/// </summary>
		private void setProfitLossPrice(ProfitLossPrice price)
		{
			if (strategy == null)
			{
				return;
			}
			if (strategy.ProfitLossMode == price)
			{
				return;
			}
			strategy.ProfitLossMode = price;
			strategy.Changed = true;
		}

		/// <summary>
		/// Adds the realized P&amp;L to the equity points at the current time, once in asset
		/// currency and once in the other currency. If a point already exists at that exact time,
		/// the amount is added to it: 150 realized twice in the same tick gives 300. An amount
		/// below double.Epsilon in size counts as zero and adds nothing.
		/// </summary>
		void AddRealizedToEquity_Click(object sender, EventArgs e)
		{
			if (strategy == null)
			{
				return;
			}
			double realized = strategy.RealizedPnlWithCosts_AssetCurrency;
			if (Math.Abs(realized) < double.Epsilon)
			{
				return;
			}
			bool changed = false;
			object realizedPoints = strategy.RealizedEquityPoints_AssetCurrency;
			if (realizedPoints is ConcurrentDictionary<DateTime, double>)
			{
				try
				{
					(realizedPoints as ConcurrentDictionary<DateTime, double>).AddOrUpdate(DateTime.Now, realized, (date, value) => value + realized);
					changed = true;
				}
				catch (Exception ex)
				{
					Logger.Iceberg.Error(ex);
				}
			}
			realized = strategy.RealizedPnlWithCosts;
			if (Math.Abs(realized) < double.Epsilon)
			{
				return;
			}
			realizedPoints = strategy.RealizedEquityPoints;
			if (realizedPoints is ConcurrentDictionary<DateTime, double>)
			{
				try
				{
					(realizedPoints as ConcurrentDictionary<DateTime, double>).AddOrUpdate(DateTime.Now, realized, (date, value) => value + realized);
					changed = true;
				}
				catch (Exception ex)
				{
					Logger.Iceberg.Error(ex);
				}
			}
			strategy.Changed = changed;
		}

		void ClearRealizedEquity_Click(object sender, EventArgs e)
		{
			if (strategy == null)
			{
				return;
			}
			if (strategy.RealizedEquityPoints_AssetCurrency != null)
			{
				strategy.RealizedEquityPoints_AssetCurrency.Clear();
			}
			if (strategy.RealizedEquityPoints != null)
			{
				strategy.RealizedEquityPoints.Clear();
			}
			strategy.Changed = true;
		}

		/// <summary>
		/// Double-click opens the editor for the user realized value, where EndEdit saves it. For
		/// the colour property it opens a colour picker seeded with the current colour. For
		/// suspension it flips the flag and redraws fast. Other columns do nothing.
		/// </summary>
		void superGridControl1_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
		{
			if (e.GridCell == null)
			{
				return;
			}
			if (e.GridCell.GridColumn == null)
			{
				return;
			}
			if (strategy == null)
			{
				return;
			}
			GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;

			if (columnTag == null)
			{
				return;
			}
			var enumProperty = (StrategyContext.Properties)columnTag.columnID;
			switch ((int)enumProperty)
			{
				case (int)StrategyContext.Properties.UserDefinedRealized:
				{
					e.GridCell.BeginEdit(true);
				}
					break;

				case (int)StrategyContext.Properties.Color:
				{
					colorDialog.Color = strategy.Color;
					var r = colorDialog.ShowDialog();
					if (r == DialogResult.OK)
					{
						strategy.Color = colorDialog.Color;
						e.GridCell.Value = colorDialog.Color;
					}
				}
					break;

				case (int)StrategyContext.Properties.Suspended:
				{
					strategy.Suspended = !strategy.Suspended;
					FastRedraw();
				}
					break;
			}
			
		}


		/// <summary>
		/// Uses the stored layout's property list when it is a List of properties. Otherwise it
		/// takes the default layout, whose Monte Carlo choice comes from the main underlying's
		/// symbol and is false without one.
		/// </summary>
		void loadLayoutGridProperties()
		{
			if (strategy == null)
			{
				return;
			}
			object listProperties = null;
			StrategyLayout loadedLayout = new StrategyLayout(true, false);
			if (loadedLayout != null)
			{
				listProperties = loadedLayout.StrategyPropertiesList;
			}
			bool useMontecarlo = false;
			if (strategy.UserDefinedMainUnderlying != null && strategy.UserDefinedMainUnderlying.Symbol != null)
			{
				useMontecarlo = strategy.UserDefinedMainUnderlying.Symbol.UseMontecarloMaxProfitLossAsDefault;
			}
			strategy.StrategyViewColumns = listProperties is List<StrategyContext.Properties> ?

				(List<StrategyContext.Properties>)listProperties
								  : StrategyContext.GetDefaultLayout(useMontecarlo);
			this.applyPropertiesLayout();
		}

		/// <summary>
		/// Forced properties missing from the strategy list go first, then the strategy list.
		/// Forced [A,B] with view [B,C] gives [A,B,C]. All columns are hidden, the listed ones are
		/// shown with display indices 0, 1, 2..., and hidden columns take the indices after them,
		/// so every index stays distinct. A property with no column is skipped without using an
		/// index.
		/// </summary>
		void applyPropertiesLayout()
		{
			if (strategy == null)
			{
				return;
			}
			if (strategy.StrategyViewColumns == null)
			{
				return;
			}
			if (strategy.StrategyViewColumns.Count < 1)
			{
				return;
			}
			List<StrategyContext.Properties> layout = null;
			if(_forcedProperties != null)
			{
				layout = new List<StrategyContext.Properties>();
				foreach (StrategyContext.Properties newProp in _forcedProperties)
				{
					if(strategy.StrategyViewColumns.Contains(newProp) == true)
					{
						continue;
					}
					layout.Add(newProp);
				}
				foreach (StrategyContext.Properties viewProp in strategy.StrategyViewColumns)
				{
					layout.Add(viewProp);
				}
			}
			else
			{
				layout = strategy.StrategyViewColumns;
			}

			foreach (GridColumn gridColumn in sg.PrimaryGrid.Columns)
			{
				gridColumn.Visible = false;
			}
			int i = 0;
			foreach (var prop in layout)
			{
				GridColumn currentColumn = sg.GetColumnByID(prop, null) as GridColumn;
				if (currentColumn == null)
				{
					continue;
				}
				currentColumn.Visible = true;
				currentColumn.DisplayIndex = i++;
			}
			foreach (GridColumn gridColumn in sg.PrimaryGrid.Columns)
			{
				if (gridColumn.Visible == true)
				{
					continue;
				}
				gridColumn.DisplayIndex = i++;
			}
		}

		/// <summary>
		/// Visible tagged columns are keyed by display index, so the chooser starts with the
		/// current on-screen order. SortedDictionary.Add throws on a repeated index, so this relies
		/// on the distinct indices that the layout code assigns.
		/// </summary>
		void chooseLayoutGridProperties()
		{
			SortedDictionary<int, StrategyContext.Properties> visibleColumns = new SortedDictionary<int, StrategyContext.Properties>();
			foreach (GridColumn gridColumn in sg.PrimaryGrid.Columns)
			{
				if (gridColumn.Visible == false)
				{
					continue;
				}
				GenericColumnTag tag = gridColumn.Tag as GenericColumnTag;
				if (tag == null)
				{
					continue;
				}
				if (tag.columnID == null)
				{
					continue;
				}
				visibleColumns.Add(gridColumn.DisplayIndex, (StrategyContext.Properties)tag.columnID);
			}
			using (frmChoosePropertiesCategory<StrategyContext.Properties> chooser = new frmChoosePropertiesCategory<StrategyContext.Properties>(visibleColumns.Values.ToList(), StrategyContext.Categories, StrategyContext.PropertiesHeaders, StrategyContext.PropertiesTooltips))
			{
				chooser.HasDefault = true;
				DialogResult result = chooser.ShowDialog();
				// Retry is treated as a request to reload the saved or default layout instead of
				// applying a choice.
				if (result == DialogResult.Retry)
				{
					loadLayoutGridProperties();
					return;
				}
				if (result != DialogResult.OK)
				{
					return;
				}
				if (strategy == null)
				{
					return;
				}
				if (strategy.StrategyViewColumns == null)
				{
					return;
				}
				// Filled in place, then rows are rebuilt because the set of visible columns
				// changed. The event carries this control as sender, so OnPropertiesChanged here
				// ignores it while other views of the same strategy re-layout.
				strategy.StrategyViewColumns.Clear();
				foreach (Tuple<StrategyContext.Properties, string> chosen in chooser.result)
				{
					strategy.StrategyViewColumns.Add(chosen.Item1);
				}
				applyPropertiesLayout();
				initTableRows();
				FullRedraw();
				strategy.FireOnPropertiesColumnsChanged(this);
			}
		}

		private void showHighlight(bool show)
		{
			_highlight = show;
			// Row 1 exists only after initTableRows. Resizing follows because the ideal height
			// adds 6 while highlighting.
			if (sg.PrimaryGrid.Rows.Count > 1)
			{
				sg.PrimaryGrid.Rows[1].Visible = _highlight;
			}
			this.resizeToIdealHeight(null, null);
		}
		/// <summary>
		/// The layout is stored as the integer values of the enum, so renumbering the properties
		/// changes what a saved file means. On failure, the error dialog adds the library's last
		/// exception text when there is one.
		/// </summary>
		void SaveGridLayoutProperties()
		{
			string initialDir = beeDialogs.SelectSaveFile(Application.StartupPath, Global.layoutFolder, "kkmm.txt");
			if (string.IsNullOrEmpty(initialDir))
			{
				return;
			}
			object colsAsInt;
			{
				colsAsInt = GetColumnsLayout();
			}
			if (colsAsInt is List<StrategyContext.Properties> == false)
			{
				return;
			}
			List<int> colsAsListOfInt = new List<int>();
			foreach (StrategyContext.Properties colAsInt in (colsAsInt as List<StrategyContext.Properties>))
			{
				colsAsListOfInt.Add((int)colAsInt);
			}
			if (calneVo.LoadSave.SaveToFile<List<int>>(colsAsListOfInt, initialDir))
			{
				return;
			}
			Exception saveError = calneVo.LoadSave.GetLastException();
			if (saveError == null)
			{
				beeDialogs.ShowTaskError("Error", "Unable to save the columns layout.", true, null);
				return;
			}
			beeDialogs.ShowTaskError("Error", "Unable to save the columns layout." + Environment.NewLine + calneVo.Extensions.ExtendedMessage(saveError, -1), true, null);
		}
		/// <summary>
		/// Every integer is cast to the property enum without a range check, and SetColumnsLayout
		/// both shows the columns and stores the list on the strategy.
		/// </summary>
		void LoadGridLayoutProperties()
		{
			string initDir = beeDialogs.SelectOpenFile(Application.StartupPath, Global.layoutFolder, "kkmm.txt");
			if (string.IsNullOrEmpty(initDir))
			{
				return;
			}
			object columns = calneVo.LoadSave.LoadFromFile<List<int>>(initDir);
			if (columns is List<int> == false)
			{
				return;
			}
			List<StrategyContext.Properties> layout = new List<StrategyContext.Properties>();
			foreach (int columnInt in (columns as List<int>))
			{
				try
				{
					StrategyContext.Properties result = (StrategyContext.Properties)(columnInt);
					layout.Add(result);
				}
				catch
				{
					continue;
				}
			}
			SetColumnsLayout(layout);
		}
		/// <summary>
		/// Re-layout when another view changes the shared column list. Events raised by this
		/// control are skipped, because it has already applied its own change.
		/// </summary>
		void OnPropertiesChanged(object sender, EventArgs e)
		{
			if (sender == this)
			{
				return;
			}
			applyPropertiesLayout();
			initTableRows();
			FullRedraw();
		}
		/// <summary>
		/// Menu state is refreshed on each right-click before the menu is shown. The add item needs
		/// a non-zero asset-currency realized amount and a concurrent dictionary of points, the
		/// same test AddRealizedToEquity makes before adding. The clear item needs non-zero
		/// realized equity.
		/// </summary>
		private void sg_MouseDown(object sender, MouseEventArgs e)
		{
			if (strategy != null)
			{
				if (e.Button == MouseButtons.Right)
				{
					highlightToolStripMenuItem.Checked = _highlight;
					double realizedAssetCurrency = strategy.RealizedPnlWithCosts_AssetCurrency;
					object realizedPoints = strategy.RealizedEquityPoints_AssetCurrency;
					addRealizedToEquityToolStripMenuItem.Enabled = Math.Abs(realizedAssetCurrency) > double.Epsilon && realizedPoints is ConcurrentDictionary<DateTime, double>;
					clearRealizedEquityToolStripMenuItem.Enabled = Math.Abs(strategy.RealizedEquity_AssetCurrency) > double.Epsilon;
					contextMenuStrip1.Show(Cursor.Position);
				}

			}
		}
		/// <summary>
		/// Visible tagged columns in display order. It returns an empty list when none are visible.
		/// </summary>
		public List<StrategyContext.Properties> GetColumnsLayout()
		{
			SortedDictionary<int, StrategyContext.Properties> layout = new SortedDictionary<int, StrategyContext.Properties>();
			foreach (GridColumn gridColumn in sg.PrimaryGrid.Columns)
			{
				if (gridColumn.Visible == false)
				{
					continue;
				}
				GenericColumnTag tag = gridColumn.Tag as GenericColumnTag;
				if (tag == null || tag.columnID == null)
				{
					continue;
				}
				StrategyContext.Properties propertyEnum = (StrategyContext.Properties)tag.columnID;
				layout.Add(gridColumn.DisplayIndex, propertyEnum);
			}

			return layout.Values.ToList();

		}
		/// <summary>
		/// Columns without a tag keep their state, and each one moves the start index up by one, so
		/// shown columns are numbered after that count. The caller's list instance becomes the
		/// strategy's column list.
		/// </summary>
		public void SetColumnsLayout(List<StrategyContext.Properties> layout)
		{
			if (layout == null)
			{
				return;
			}
			int indexLayout = 0;
			foreach (GridColumn gridColumn in sg.PrimaryGrid.Columns)
			{
				GenericColumnTag tag = gridColumn.Tag as GenericColumnTag;
				if (tag == null || tag.columnID == null)
				{
					indexLayout++;
					continue;
				}
				gridColumn.Visible = false;
			}
			foreach (StrategyContext.Properties prop in layout)
			{
				GridColumn column = sg.GetColumnByID(prop, sg.PrimaryGrid) as GridColumn;
				if (column == null)
				{
					continue;
				}
				column.Visible = true;
				column.DisplayIndex = indexLayout++;
			}
			foreach (GridColumn gridColumn in sg.PrimaryGrid.Columns)
			{
				if (gridColumn.Visible == true)
				{
					continue;
				}
				gridColumn.DisplayIndex = indexLayout++;
			}
			m_autoSize = true;
			if (strategy != null)
			{
				strategy.StrategyViewColumns = layout;
			}
		}
		/// <summary>
		/// Unlike the enum overload, this one does nothing without a strategy. The integers are
		/// cast to the enum without validation.
		/// </summary>
		public void SetColumnsLayout(List<int> layout)
		{
			object layoutEnum = null;
			if (layout == null)
			{
				return;
			}
			if (strategy == null)
			{
				return;
			}
			{
				layoutEnum = new List<StrategyContext.Properties>();
				foreach (int layoutInt in layout)
				{
					(layoutEnum as List<StrategyContext.Properties>).Add((StrategyContext.Properties)layoutInt);
				}
			}
			SetColumnsLayout(layoutEnum as List<StrategyContext.Properties>);
		}

		/// <summary>
		/// Builds the panel, grid and context menu. The grid's double-click and mouse-down handlers
		/// are wired here, while the edit, column-move and scrollbar handlers are wired in init.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlStrategyPropertiesHorizontal));
			this.sg = new beeUI.beeSuperGrid();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.chooseColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadGridLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveGridLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.highlightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.profitLossPriceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lastPriceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.midPriceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bidAskPriceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closePriceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.theoreticalPriceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addRealizedToEquityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearRealizedEquityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.contextMenuStrip1.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// sg
			// 
			resources.ApplyResources(this.sg, "sg");
			this.sg.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
			this.sg.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
			this.sg.Name = "sg";
			this.sg.CellDoubleClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellDoubleClickEventArgs>(this.superGridControl1_CellDoubleClick);
			this.sg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sg_MouseDown);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.chooseColumnsToolStripMenuItem,
			this.loadGridLayoutToolStripMenuItem,
			this.saveGridLayoutToolStripMenuItem,
			this.toolStripSeparator1,
			this.highlightToolStripMenuItem,
			this.toolStripSeparator2,
			this.profitLossPriceToolStripMenuItem,
			this.addRealizedToEquityToolStripMenuItem,
			this.clearRealizedEquityToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			// 
			// chooseColumnsToolStripMenuItem
			// 
			this.chooseColumnsToolStripMenuItem.Name = "chooseColumnsToolStripMenuItem";
			resources.ApplyResources(this.chooseColumnsToolStripMenuItem, "chooseColumnsToolStripMenuItem");
			this.chooseColumnsToolStripMenuItem.Click += new System.EventHandler(this.ChooseColumnsToolStripMenuItem_Click);
			// 
			// loadGridLayoutToolStripMenuItem
			// 
			this.loadGridLayoutToolStripMenuItem.Name = "loadGridLayoutToolStripMenuItem";
			resources.ApplyResources(this.loadGridLayoutToolStripMenuItem, "loadGridLayoutToolStripMenuItem");
			this.loadGridLayoutToolStripMenuItem.Click += new System.EventHandler(this.LoadGridLayoutToolStripMenuItem_Click);
			// 
			// saveGridLayoutToolStripMenuItem
			// 
			this.saveGridLayoutToolStripMenuItem.Name = "saveGridLayoutToolStripMenuItem";
			resources.ApplyResources(this.saveGridLayoutToolStripMenuItem, "saveGridLayoutToolStripMenuItem");
			this.saveGridLayoutToolStripMenuItem.Click += new System.EventHandler(this.SaveGridLayoutToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// highlightToolStripMenuItem
			// 
			this.highlightToolStripMenuItem.Name = "highlightToolStripMenuItem";
			resources.ApplyResources(this.highlightToolStripMenuItem, "highlightToolStripMenuItem");
			this.highlightToolStripMenuItem.Click += new System.EventHandler(this.HighlightToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// profitLossPriceToolStripMenuItem
			// 
			this.profitLossPriceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lastPriceToolStripMenuItem,
			this.midPriceToolStripMenuItem,
			this.bidAskPriceToolStripMenuItem,
			this.closePriceToolStripMenuItem,
			this.theoreticalPriceToolStripMenuItem});
			this.profitLossPriceToolStripMenuItem.Name = "profitLossPriceToolStripMenuItem";
			resources.ApplyResources(this.profitLossPriceToolStripMenuItem, "profitLossPriceToolStripMenuItem");
			// 
			// lastPriceToolStripMenuItem
			// 
			this.lastPriceToolStripMenuItem.Name = "lastPriceToolStripMenuItem";
			resources.ApplyResources(this.lastPriceToolStripMenuItem, "lastPriceToolStripMenuItem");
			this.lastPriceToolStripMenuItem.Click += new System.EventHandler(this.LastPriceToolStripMenuItem_Click);
			// 
			// midPriceToolStripMenuItem
			// 
			this.midPriceToolStripMenuItem.Name = "midPriceToolStripMenuItem";
			resources.ApplyResources(this.midPriceToolStripMenuItem, "midPriceToolStripMenuItem");
			this.midPriceToolStripMenuItem.Click += new System.EventHandler(this.MidPriceToolStripMenuItem_Click);
			// 
			// bidAskPriceToolStripMenuItem
			// 
			this.bidAskPriceToolStripMenuItem.Name = "bidAskPriceToolStripMenuItem";
			resources.ApplyResources(this.bidAskPriceToolStripMenuItem, "bidAskPriceToolStripMenuItem");
			this.bidAskPriceToolStripMenuItem.Click += new System.EventHandler(this.BidAskPriceToolStripMenuItem_Click);
			// 
			// closePriceToolStripMenuItem
			// 
			this.closePriceToolStripMenuItem.Name = "closePriceToolStripMenuItem";
			resources.ApplyResources(this.closePriceToolStripMenuItem, "closePriceToolStripMenuItem");
			this.closePriceToolStripMenuItem.Click += new System.EventHandler(this.ClosePriceToolStripMenuItem_Click);
			// 
			// theoreticalPriceToolStripMenuItem
			// 
			this.theoreticalPriceToolStripMenuItem.Name = "theoreticalPriceToolStripMenuItem";
			resources.ApplyResources(this.theoreticalPriceToolStripMenuItem, "theoreticalPriceToolStripMenuItem");
			this.theoreticalPriceToolStripMenuItem.Click += new System.EventHandler(this.TheoreticalPriceToolStripMenuItem_Click);
			// 
			// addRealizedToEquityToolStripMenuItem
			// 
			this.addRealizedToEquityToolStripMenuItem.Name = "addRealizedToEquityToolStripMenuItem";
			resources.ApplyResources(this.addRealizedToEquityToolStripMenuItem, "addRealizedToEquityToolStripMenuItem");
			this.addRealizedToEquityToolStripMenuItem.Click += new System.EventHandler(this.AddRealizedToEquity_Click);
			// 
			// clearRealizedEquityToolStripMenuItem
			// 
			this.clearRealizedEquityToolStripMenuItem.Name = "clearRealizedEquityToolStripMenuItem";
			resources.ApplyResources(this.clearRealizedEquityToolStripMenuItem, "clearRealizedEquityToolStripMenuItem");
			this.clearRealizedEquityToolStripMenuItem.Click += new System.EventHandler(this.ClearRealizedEquity_Click);
			// 
			// colorDialog
			// 
			this.colorDialog.AnyColor = true;
			this.colorDialog.FullOpen = true;
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.sg);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// ctlStrategyPropertiesHorizontal
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.Name = "ctlStrategyPropertiesHorizontal";
			this.contextMenuStrip1.ResumeLayout(false);
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
	}
}
