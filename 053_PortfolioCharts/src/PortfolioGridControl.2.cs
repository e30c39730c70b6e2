/*
 * Shows one portfolio's totals as a single-row grid whose visible columns and their order come
 * from the portfolio's totals layout. RefreshColumns applies that layout to the grid, while column
 * moves, the column chooser and layout files write back into it. INT_Redraw fills the one data row
 * from the portfolio's property getters. In-place edits of the name or user-defined realized value
 * are written to the portfolio, then a redraw is posted to the control's own window. A one-shot
 * timer armed by a full redraw triggers a later autosize, and the control's height tracks the
 * header, the row and the scroll bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioGridControl : IxroLio.UI.AbstractPartControl
	{
		#region Private fields
		/// <summary>
		/// Private window message that this control posts to itself; WndProc answers it with a
		/// redraw and an autosize.
		/// </summary>
		private const int WM_REDRAW = 0x0401;
		private const string LAYOUT_FILTER = "Layout files (*.layout)|*.layout";

		/// <summary>
		/// Backing field for Portfolio; every redraw and layout method returns early while it is
		/// null.
		/// </summary>
		private PortfolioData m_portfolio = null;
		private System.ComponentModel.IContainer components = null;
		private beeUI.beeSuperGrid m_grid;
		/// <summary>
		/// Created stopped; INT_FullRedraw arms it and its callback stops it again, so it fires
		/// once per arming.
		/// </summary>
		private System.Threading.Timer m_timerResizeRow;
		private System.Windows.Forms.ContextMenuStrip m_menuLayout;
		private System.Windows.Forms.ToolStripMenuItem m_menuItemChooseColumns;
		private System.Windows.Forms.ToolStripMenuItem m_menuItemLoadLayout;
		private System.Windows.Forms.ToolStripMenuItem m_menuItemSaveLayout;
		private DevComponents.DotNetBar.PanelEx m_mainPanel;
		#endregion

		#region Public properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)]
		public galdaLio.Portfolio.PortfolioData Portfolio
		{
			get { return m_portfolio; }
			set{
				// Setting the portfolio flags a full redraw and applies its layout to the columns
				// at once.
				m_portfolio = value;
				m_fullRedrawRequired = true;
				this.RefreshColumns();
			}
		}
		#endregion Public Properties

		#region Public methods
		public PortfolioGridControl()
		{
			this.InitializeComponent();
			// In the designer the grid stays without columns, rows or handlers.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				SetAfterInitialization();
			}
		}

		private void SetAfterInitialization()
		{
			// The grid holds exactly one data row, created here. INT_Redraw always reads row 0.
			PortfolioData.CreateGridColumns(this.m_grid.PrimaryGrid, null);
			GridRow dataRow = new GridRow();
			beeUI.GenericColumnTag.CreateRowCells(dataRow, this.m_grid.PrimaryGrid);
			this.m_grid.PrimaryGrid.Rows.Add(dataRow);
			this.m_grid.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.Font = this.Font;
			this.m_grid.DefaultVisualStyles.ColumnHeaderStyles.Default.Font = this.Font;
			this.m_grid.PrimaryGrid.ColumnHeader.RowHeight = this.m_grid.PrimaryGrid.DefaultRowHeight;
			this.m_grid.PrimaryGrid.ShowRowHeaders = false;
			this.m_grid.PrimaryGrid.ShowToolTips = true;
			this.m_grid.PrimaryGrid.AllowSelection = false;
			// When the horizontal scroll bar appears or disappears, the control height is
			// recomputed so the bar does not cover the data row.
			this.m_grid.HScrollBar.VisibleChanged += this.OnGetPortfolioHeigth;
			this.m_grid.KeyPress += this.OnGridKeyPress;
			this.m_grid.BeginEdit += this.OnBeginEdit;
			this.m_grid.EndEdit += this.OnInplaceEdited;
			this.m_grid.DoubleClick += this.GridCell_DoubleClick;
			this.m_grid.GetCellToolTip += this.ToolTip;
			this.m_grid.GetColumnHeaderToolTip += this.ColumnHeaderToolTip;
			this.m_grid.ColumnMoved += columnMoved_Action;
			INT_LoadDefaultLayout();
			this.AutoSizeAfterFullRedraw = true;
			this.m_timerResizeRow = new System.Threading.Timer(onResizeTimerEvent, null, -1, -1);
		}

		private void onResizeTimerEvent(object state)
		{
			// Runs on a thread-pool thread. Stopping the timer first makes the 2500 ms period act
			// as a single delayed call.
			if (m_timerResizeRow != null) m_timerResizeRow.Change(-1, -1);
			ImmediateAutoSize();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is disposed and set to null first, because the callback and
				// INT_FullRedraw both skip it when it is null.
				if (m_timerResizeRow != null)
				{
					m_timerResizeRow.Dispose();
					m_timerResizeRow = null;
				}
				this.m_grid.PrimaryGrid.Rows.Clear();
				if (components != null)
				{
					components.Dispose();
				}
				components = null;
				m_portfolio = null;
			}
			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message m)
		{
			// The redraw is handled here and not passed to the base procedure.
			if (m.Msg == WM_REDRAW)
			{
				this.INT_Redraw();
				this.INT_AutoSize();
				return;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Computes the height needed to show the column header, the data row and the horizontal scroll bar.
		/// </summary>
		public int CalculateGridHeight()
		{
			// Header height plus one row plus 2 pixels; for example 20 + 20 + 2 = 42, plus the
			// system scroll-bar height while the bar is visible.
			int height = this.m_grid.PrimaryGrid.ColumnHeader.RowHeight +
				this.m_grid.PrimaryGrid.DefaultRowHeight + 2;
			if (this.m_grid.HScrollBar.Visible)
				height += System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
			return height;
		}

		/// <summary>
		/// Shows the grid columns listed in the portfolio layout, in their order.
		/// </summary>
		public void RefreshColumns()
		{
			if (this.Portfolio == null) return;
			if (this.Portfolio.PortfolioLayout == null) return;
			// An absent or empty layout is replaced by the default one and stored back into the
			// portfolio.
			if (this.Portfolio.PortfolioLayout.TotalsColumns == null || this.Portfolio.PortfolioLayout.TotalsColumns.Count < 1)
				this.Portfolio.PortfolioLayout.TotalsColumns = PortfolioData.GetDefaultLayout();
			// Every column is hidden first, so any column not named in the layout ends up hidden.
			foreach (GridColumn col in this.m_grid.PrimaryGrid.Columns)
				col.Visible = false;
			int i = 0;
			foreach (var columnID in this.Portfolio.PortfolioLayout.TotalsColumns)
			{
				// IDs with no matching column are skipped without taking a display index.
				GridColumn col = this.m_grid.GetColumnByID(columnID, null) as GridColumn;
				if (col == null) continue;
				col.Visible = true;
				col.DisplayIndex = i++;
			}
			// Hidden columns go after the shown ones. For grid columns A, B, C, D and layout [C,
			// A], the indices are C=0, A=1, B=2, D=3.
			foreach (GridColumn gridColumn in this.m_grid.PrimaryGrid.Columns)
				if (!gridColumn.Visible) gridColumn.DisplayIndex = i++;
		}

		/// <summary>
		/// Adds a column to the totals layout when it is not shown yet.
		/// </summary>
		public void ToggleTotalsColumn(PortfolioData.Properties property)
		{
			if (this.Portfolio == null) return;
			if (this.Portfolio.PortfolioLayout == null) return;
			// Starts from the visible columns in their current display order, so the layout also
			// picks up any column moves.
			List<PortfolioData.Properties> layoutList = LayoutGetFromGrid();
			if (layoutList == null) return;
			if (layoutList.Contains(property)) return;
			layoutList.Add(property);
			this.Portfolio.PortfolioLayout.TotalsColumns = layoutList;
			this.RefreshColumns();
		}
		#endregion Public methods

		#region Protected methods
		protected override void INT_FullRedraw()
		{
			// Fits the height first, then fills the row, then arms a single autosize 2.5 seconds
			// later.
			OnGetPortfolioHeigth(null, null);
			this.INT_Redraw();
			if (m_timerResizeRow != null) m_timerResizeRow.Change(2500, 2500);
		}

		protected override void INT_Redraw()
		{
			if (this.Portfolio == null) return;
			// Without the data row created at initialization there is nothing to fill.
			if (this.m_grid.PrimaryGrid.Rows.Count < 1) return;
			GridRow dataRow = this.m_grid.PrimaryGrid.Rows[0] as GridRow;
			if (dataRow == null) return;
			this.m_grid.PrimaryGrid.BeginDataUpdate();
			try
			{
				string numberFormat = string.Empty;
				string currencySymbol = this.Portfolio.CurrencySymbol;
				int decimalDigits = this.Portfolio.CurrencyDecimalDigits;
				// A number format is built only when there is no currency symbol. With 2 decimal
				// digits it is "#,###0.00", with 0 it is "#,###0", and otherwise it stays empty.
				if (string.IsNullOrEmpty(currencySymbol))
				{
					numberFormat = decimalDigits > 0
						? "#,###0." + new string('0', decimalDigits)
						: "#,###0";
				}
				foreach (GridColumn col in this.m_grid.PrimaryGrid.Columns)
				{
					// Each cell has its own try, so one property getter that throws leaves the
					// other cells to be filled.
					try
					{
						if (!col.Visible) continue;
						GridCell cell = dataRow.Cells[col];
						if (cell == null) continue;
						// leave the cell being edited untouched
						if (cell == this.m_grid.ActiveCell && this.m_grid.IsEditorActive) continue;
						beeUI.GenericColumnTag tag = col.Tag as beeUI.GenericColumnTag;
						if (tag == null) continue;
						PortfolioData.Properties columnProperty = (PortfolioData.Properties)tag.columnID;
						// Columns whose property has no getter in the map keep their old value.
						if (!this.Portfolio.PropertiesMap.ContainsKey(columnProperty)) continue;
						object value = null;
						CurrencyGridCell currencyCell = cell as CurrencyGridCell;
						if (currencyCell != null)
						{
							currencyCell.CustomFormat = numberFormat;
							currencyCell.CurrencySymbol = currencySymbol;
							value = this.Portfolio.PropertiesMap[columnProperty]();
							currencyCell.Value = value;
						}
						else
						{
							// Other cells show the portfolio's preformatted value.
							value = this.Portfolio.FormattedPropertiesMap[columnProperty]();
							if (cell.Value != value) cell.Value = value;
						}
					}
					catch { }
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				// Always paired with BeginDataUpdate, even when filling throws.
				this.m_grid.PrimaryGrid.EndDataUpdate();
			}
		}

		/// <summary>
		/// Performs an executing time full autosizing.
		/// </summary>
		protected override void INT_AutoSize()
		{
			GridStyle.AutoSizeColumns(this.m_grid.PrimaryGrid, this.Font);
		}
		#endregion

		#region Private methods
		private void INT_LoadDefaultLayout()
		{
			if (this.Portfolio == null) return;
			if (this.Portfolio.PortfolioLayout == null) return;
			// Resets the portfolio layout to its defaults before applying it to the grid.
			this.Portfolio.PortfolioLayout.UseDefault(true, true, true);
			this.RefreshColumns();
		}

		private void LayoutTotalsModify()
		{
			if (this.Portfolio == null) return;
			// Keyed by display index, so Values lists the visible columns from left to right.
			var GridColsToList = new SortedDictionary<int, PortfolioData.Properties>();
			foreach (GridColumn col in this.m_grid.PrimaryGrid.Columns)
			{
				if (!col.Visible) continue;
				GenericColumnTag tag = col.Tag as GenericColumnTag;
				if (tag == null) continue;
				GridColsToList.Add(col.DisplayIndex, (PortfolioData.Properties)tag.columnID);
			}
			using (var form = new beeUI.frmChoosePropertiesCategory<PortfolioData.Properties>(GridColsToList.Values.ToList(), PortfolioData.Categories, PortfolioData.PropertiesHeaders, PortfolioData.PropertiesTooltips))
			{
				form.HasDefault = true;
				// OK takes the user's choice, Retry takes the default layout, and any other result
				// leaves the layout unchanged.
				DialogResult dialogRetult = form.ShowDialog();
				List<PortfolioData.Properties> result = null;
				switch (dialogRetult)
				{
					case DialogResult.OK:
						result = new List<PortfolioData.Properties>();
						foreach (var properties in form.result) result.Add(properties.Item1);
						break;
					case DialogResult.Retry:
						result = PortfolioData.GetDefaultLayout();
						break;
					default:
						return;
				}
				if (result == null) return;
				// An empty choice is ignored, so the layout is never emptied here.
				if (result.Count <= 0) return;
				if (this.Portfolio.PortfolioLayout == null) return;
				this.Portfolio.PortfolioLayout.TotalsColumns = result;
				this.RefreshColumns();
				// Flags the base class to autosize the columns for the new set.
				m_autoSize = true;
			}
		}

		private List<PortfolioData.Properties> LayoutGetFromGrid()
		{
			var GridColsToList = new SortedDictionary<int, PortfolioData.Properties>();
			foreach (GridColumn col in this.m_grid.PrimaryGrid.Columns)
			{
				if (!col.Visible) continue;
				GenericColumnTag tag = col.Tag as GenericColumnTag;
				if (tag == null) continue;
				// Display indices are distinct after RefreshColumns, which the dictionary's Add
				// relies on.
				GridColsToList.Add(col.DisplayIndex, (PortfolioData.Properties)tag.columnID);
			}
			return GridColsToList.Select((prop) => prop.Value).ToList();
		}

		private void RedrawGrid()
		{
			try
			{
				// Forces the grid visible and repaints it synchronously: Invalidate marks the
				// area, and Update paints it before returning.
				this.m_grid.Visible = true;
				this.m_grid.Refresh();
				this.m_grid.PrimaryGrid.Visible = true;
				this.m_grid.PrimaryGrid.InvalidateRender();
				this.m_grid.Invalidate();
				this.m_grid.Update();
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}
		#endregion // private methods

		#region Event handlers
		/// <summary>
		/// Shows the layout context menu on a right click.
		/// </summary>
		private void OnGridMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right) return;
			// Placed at the screen cursor position, not relative to the grid.
			m_menuLayout.Show(Cursor.Position);
		}

		private void OnDisplayLayoutTotalsQuickSelectorMenu(object sender, EventArgs e)
		{
			this.LayoutTotalsModify();
		}

		/// <summary>
		/// Loads a column layout from a file.
		/// </summary>
		private void loadFromUserSettingsFolder_Click(object sender, EventArgs e)
		{
			string path;

			// check for valid value
			if (this.Portfolio == null)
				return;
			// The loaded layout is stored in PortfolioLayout, so without one there is nowhere to
			// put it.
			if (this.Portfolio.PortfolioLayout == null)
				return;

			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = LAYOUT_FILTER;
				dialog.InitialDirectory = IxroLio.UI.Global.layoutFolder;
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				// The file name is read before the dialog is disposed at the end of the using
				// block.
				path = dialog.FileName;
			}
			if (string.IsNullOrEmpty(path))
				return;

			Exception loadException;
			object layout = PortfolioData.LayoutLoadFromFileBinary(path, true, out loadException);
			// Only a list of properties is accepted; any other or null result falls through to the
			// error report.
			if (layout is List<PortfolioData.Properties>)
			{
				this.Portfolio.PortfolioLayout.TotalsColumns = layout as List<PortfolioData.Properties>;
				this.RefreshColumns();
				m_autoSize = true;
				return;
			}

			string message = beeBaseItemsResx.Prop_LoadLayoutError;
			if (loadException != null)
			{
				// The exception text, when there is one, is appended on a new line after the
				// localized message.
				message = string.Concat(message, Environment.NewLine, loadException.Message);
				Logger.Iceberg.Error(loadException);
			}
			else
			{
				Logger.Iceberg.Error(message);
			}
			beeUI.beeDialogs.ShowTaskError(beeBaseItemsResx.Label_Error, message, true, null);
		}

		/// <summary>
		/// Saves the column layout to a file.
		/// </summary>
		private void saveInUserSettingsFolder_Click(object sender, EventArgs e)
		{
			string path;

			// check for valid value
			if (this.Portfolio == null)
				return;

			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = LAYOUT_FILTER;
				dialog.InitialDirectory = IxroLio.UI.Global.layoutFolder;
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				path = dialog.FileName;
			}
			if (string.IsNullOrEmpty(path))
				return;

			// Saving is delegated to the portfolio, which reports failure only through its return
			// value.
			if (this.Portfolio.LayoutSaveToFileBinary(path) == false)
			{
				beeUI.beeDialogs.ShowTaskError(beeBaseItemsResx.Label_Error,
												beeBaseItemsResx.Prop_SaveLayoutError,
												true,
												null);
			}
		}

		private void ToolTip(object sender, GridGetCellToolTipEventArgs e)
		{
			if (e == null) return;
			if (e.GridCell == null) return;
			if (e.GridCell.GridColumn == null) return;
			if (e.GridCell.GridRow == null) return;
			// The header text with its line breaks turned into spaces is the fallback. "\r\n" is
			// replaced first so each break becomes one space, not two.
			e.ToolTip = e.GridCell.GridColumn.HeaderText.Replace("\r\n", " ").Replace("\n", " ");
			GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (tag == null) return;
			string tooltip;
			// A property-specific tooltip, when defined, replaces the header text.
			if (PortfolioData.PropertiesTooltips.TryGetValue((PortfolioData.Properties)tag.columnID, out tooltip))
				e.ToolTip = tooltip;
		}

		private void ColumnHeaderToolTip(object sender, GridGetColumnHeaderToolTipEventArgs e)
		{
			if (e == null) return;
			if (e.GridColumn == null) return;
			// Same fallback and override as the cell tooltip, for the column header.
			e.ToolTip = e.GridColumn.HeaderText.Replace("\r\n", " ").Replace("\n", " ");
			GenericColumnTag tag = e.GridColumn.Tag as GenericColumnTag;
			if (tag == null) return;
			string tooltip;
			if (PortfolioData.PropertiesTooltips.TryGetValue((PortfolioData.Properties)tag.columnID, out tooltip))
				e.ToolTip = tooltip;
		}

		private void GridCell_DoubleClick(object sender, EventArgs e)
		{
			RedrawGrid();
		}

		private void columnMoved_Action(object sender, GridColumnEventArgs e)
		{
			List<PortfolioData.Properties> GridColsToList = LayoutGetFromGrid();
			if (GridColsToList == null) return;
			if (GridColsToList.Count <= 0) return;
			if (Portfolio == null) return;
			if (Portfolio.PortfolioLayout == null) return;
			// Dragging a column stores the new visible order as the portfolio's totals layout.
			Portfolio.PortfolioLayout.TotalsColumns = GridColsToList;
		}

		private void OnBeginEdit(object sender, GridEditEventArgs gea)
		{
			if (this.Portfolio == null) return;
			if (gea == null) return;
			if (gea.GridCell == null) return;
			if (gea.EditControl == null) return;
			if (gea.GridCell.GridColumn == null) return;
			GenericColumnTag tag = gea.GridCell.GridColumn.Tag as GenericColumnTag;
			if (tag == null) return;
			// Only the user-defined realized column gets a prepared editor; other columns keep the
			// grid's default.
			if ((PortfolioData.Properties)tag.columnID != PortfolioData.Properties.UserDefinedRealized) return;
			var control = gea.EditControl as GridDoubleInputEditControl;
			if (control == null) return;
			// Shows one digit more than the currency uses; with 2 decimal digits the format is
			// "#,###0.000".
			control.DisplayFormat = "#,###0." + new string('0', Portfolio.CurrencyDecimalDigits + 1);
			control.MinValue = Double.NegativeInfinity;
			control.MaxValue = Double.PositiveInfinity;
			// The editor starts from the portfolio's stored value, not from the text in the cell.
			control.Value = this.Portfolio.UserDefinedRealized;
		}

		private void OnInplaceEdited(object sender, GridEditEventArgs gea)
		{
			if (this.Portfolio == null) return;
			if (gea == null) return;
			if (gea.GridCell == null) return;
			if (gea.EditControl == null) return;
			if (gea.GridCell.GridColumn == null) return;
			if (gea.EditControl.EditorValue == null) return;
			GenericColumnTag tag = gea.GridCell.GridColumn.Tag as GenericColumnTag;
			if (tag == null) return;
			PortfolioData.Properties columnProperty = (PortfolioData.Properties)tag.columnID;
			if (columnProperty == PortfolioData.Properties.Name)
			{
				this.Portfolio.Name = gea.EditControl.EditorValue.ToString();
			}
			else if (columnProperty == PortfolioData.Properties.UserDefinedRealized)
			{
				double result = double.NaN;
				try
				{
					// A value that cannot be converted becomes NaN and cancels the edit, so the
					// portfolio keeps its previous value.
					result = gea.EditControl.EditorValue.ConvertToDouble();
				}
				catch
				{
					result = double.NaN;
				}
				if (double.IsNaN(result))
				{
					gea.Cancel = true;
					return;
				}
				this.Portfolio.UserDefinedRealized = result;
			}
			if (gea.Cancel == false)
				beeUI.UIExtensions.PostMessage(HWND, (uint)WM_REDRAW, IntPtr.Zero, IntPtr.Zero);
		}

		private void OnGetPortfolioHeigth(object sender, EventArgs e)
		{
			int h = CalculateGridHeight();
			// Assigning Height only on change avoids needless layout passes.
			if (Height != h) Height = h;
		}

		private void OnGridKeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case ',':
				case '.':
					// Both ',' and '.' become the current culture's decimal separator; in a
					// culture using ',', typing '.' enters ','.
					e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
					break;
			}
		}
		#endregion

		#region Component designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioGridControl));
			this.m_grid = new beeUI.beeSuperGrid();
			this.m_menuLayout = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.m_menuItemChooseColumns = new System.Windows.Forms.ToolStripMenuItem();
			this.m_menuItemLoadLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.m_menuItemSaveLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.m_mainPanel = new DevComponents.DotNetBar.PanelEx();
			this.m_menuLayout.SuspendLayout();
			this.m_mainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_grid
			// 
			resources.ApplyResources(this.m_grid, "m_grid");
			this.m_grid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
			this.m_grid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
			this.m_grid.Name = "m_grid";
			this.m_grid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseUp);
			// 
			// m_menuLayout
			// 
			this.m_menuLayout.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_menuItemChooseColumns,
			this.m_menuItemLoadLayout,
			this.m_menuItemSaveLayout});
			this.m_menuLayout.Name = "m_menuLayout";
			resources.ApplyResources(this.m_menuLayout, "m_menuLayout");
			// 
			// m_menuItemChooseColumns
			// 
			this.m_menuItemChooseColumns.Name = "m_menuItemChooseColumns";
			resources.ApplyResources(this.m_menuItemChooseColumns, "m_menuItemChooseColumns");
			this.m_menuItemChooseColumns.Click += new System.EventHandler(this.OnDisplayLayoutTotalsQuickSelectorMenu);
			// 
			// m_menuItemLoadLayout
			// 
			this.m_menuItemLoadLayout.Name = "m_menuItemLoadLayout";
			resources.ApplyResources(this.m_menuItemLoadLayout, "m_menuItemLoadLayout");
			this.m_menuItemLoadLayout.Click += new System.EventHandler(this.loadFromUserSettingsFolder_Click);
			// 
			// m_menuItemSaveLayout
			// 
			this.m_menuItemSaveLayout.Name = "m_menuItemSaveLayout";
			resources.ApplyResources(this.m_menuItemSaveLayout, "m_menuItemSaveLayout");
			this.m_menuItemSaveLayout.Click += new System.EventHandler(this.saveInUserSettingsFolder_Click);
			// 
			// m_mainPanel
			// 
			this.m_mainPanel.CanvasColor = System.Drawing.Color.Empty;
			this.m_mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_mainPanel.Controls.Add(this.m_grid);
			this.m_mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.m_mainPanel, "m_mainPanel");
			this.m_mainPanel.Name = "m_mainPanel";
			this.m_mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.m_mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.m_mainPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.m_mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.m_mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.m_mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.m_mainPanel.Style.GradientAngle = 90;
			// 
			// PortfolioGridControl
			// 
			this.Controls.Add(this.m_mainPanel);
			resources.ApplyResources(this, "$this");
			this.Name = "PortfolioGridControl";
			this.m_menuLayout.ResumeLayout(false);
			this.m_mainPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	} // class
} // namespace
