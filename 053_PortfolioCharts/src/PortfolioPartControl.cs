/*
 * Shows one portfolio's totals as a single-row editable grid whose visible columns, and their
 * order, come from the portfolio layout's TotalsColumns list. Setting Portfolio or changing the
 * layout calls ArrangeColumns, and INT_Redraw then fills row 0 from the portfolio's property maps.
 * Edits to Notes or UserDefinedRealized are written back to the portfolio, and the control posts
 * message 1025 to itself so that WndProc redraws and auto-sizes once the edit has finished. A full
 * redraw also arms a timer that auto-sizes the columns about 2.5 seconds later. The context menu
 * lets the user choose columns or load and save the layout as a binary file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioPartControl : AbstractPartControl
	{
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PortfolioData Portfolio
		{
			get
			{
				return this.portfolio;
			}
			set
			{
				// Assigning a portfolio asks the base for a full redraw and rebuilds column
				// visibility and order from the new portfolio's layout; a null portfolio leaves
				// the columns as they are.
				this.portfolio = value;
				this.m_fullRedrawRequired = true;
				this.ArrangeColumns();
			}
		}

		public PortfolioPartControl()
		{
			this.InitializeComponent();
			// In the designer the constructor stops after InitializeComponent, so the grid gets no
			// columns, row, handlers or timer there.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}
			HistogramSettingsControl.CreateGridColumns<GridPanel>(this.grid.PrimaryGrid, null, 885, '\u033B');
			// Exactly one data row is added here; INT_Redraw reads only Rows[0] and does nothing
			// if it is missing.
			GridContainer row = new GridRow();
			ctlPortfolio.ႨႷ<GridPanel, GridRow>(row as GridRow, this.grid.PrimaryGrid, 437, 441);
			this.grid.PrimaryGrid.Rows.Add(row as GridRow);
			ctlStrategiesQuickAlerts.ႥႰ<Font, GridPanel>(this.grid.PrimaryGrid, this.Font, 584, '\u0229');
			SetGridFont<Font, SuperGridControl>(this.grid, this.Font, 'S', 103);
			this.grid.PrimaryGrid.ColumnHeader.RowHeight = this.grid.PrimaryGrid.DefaultRowHeight;
			ControlTextResources.SetShowRowHeaders<GridPanel>(this.grid.PrimaryGrid, false, '\u0242', 634);
			this.grid.PrimaryGrid.AllowEdit = true;
			SeriesAccessor.SetAllowSelection<GridContainer>(this.grid.PrimaryGrid, false, 496, '\u0180');
			this.grid.HScrollBar.VisibleChanged += this.OnScrollBarVisibleChanged;
			this.grid.KeyPress += this.OnGridKeyPress;
			this.grid.BeginEdit += this.OnGridBeginEdit;
			this.grid.EndEdit += this.OnGridEndEdit;
			this.grid.DoubleClick += this.OnGridDoubleClick;
			this.grid.GetCellToolTip += this.OnGetCellToolTip;
			this.grid.GetColumnHeaderToolTip += this.OnGetColumnHeaderToolTip;
			this.grid.ColumnMoved += this.OnGridColumnMoved;
			this.ResetLayout();
			base.AutoSizeAfterFullRedraw = true;
			// Due time and period of -1 create the timer disabled; INT_FullRedraw is what starts
			// it.
			this.autoSizeTimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.OnAutoSizeTimer), null, -1, -1);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.autoSizeTimer != null)
				{
					// The timer is nulled after disposal; OnAutoSizeTimer and INT_FullRedraw test
					// for null before calling Change, so a late callback does not touch a disposed
					// timer.
					this.autoSizeTimer.Dispose();
					this.autoSizeTimer = null;
				}
				if (this.components != null)
				{
					this.components.Dispose();
					this.components = null;
				}
				this.portfolio = null;
			}
			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message m)
		{
			// Message 1025 is the one OnGridEndEdit posts to this window. Handling it through the
			// message queue runs the redraw and auto-size after the grid has finished its end-edit
			// processing, not inside it.
			if (m.Msg == 1025)
			{
				this.INT_Redraw();
				this.INT_AutoSize();
				return;
			}
			base.WndProc(ref m);
		}

		protected override void INT_FullRedraw()
		{
			// Passing nulls reuses the scroll-bar handler only to resize the control to
			// GetDesiredHeight before the cells are refilled.
			this.OnScrollBarVisibleChanged(null, null);
			this.INT_Redraw();
			if (this.autoSizeTimer != null)
			{
				// The first tick comes 2.5 s after the latest full redraw. Another full redraw
				// within that time pushes the tick back, and OnAutoSizeTimer disables the timer on
				// its first tick, so each burst of redraws ends in one auto-size.
				this.autoSizeTimer.Change(2500, 2500);
			}
		}

		protected override void INT_Redraw()
		{
			if (this.portfolio == null)
			{
				return;
			}
			if (this.grid.PrimaryGrid.Rows.Count < 1)
			{
				return;
			}
			GridRow gridRow = this.grid.PrimaryGrid.Rows[0] as GridRow;
			if (gridRow == null)
			{
				return;
			}
			this.grid.PrimaryGrid.BeginDataUpdate();
			try
			{
				// The custom format is built only when the portfolio has no currency symbol. With
				// digits = 2 the lookup text is combined with "00"; with digits = 0 a separate
				// resource string is used. When a symbol exists the format stays empty.
				string customFormat = string.Empty;
				string currencySymbol = this.portfolio.CurrencySymbol;
				int digits = this.portfolio.CurrencyDecimalDigits;
				if (string.IsNullOrEmpty(currencySymbol))
				{
					customFormat = (digits > 0)
						? AlignmentHelper.ႰႷ<string, string>(SecurityBuilder.BuildLookupText(998337666, 6, 5), new string('0', digits), 44, 'X')
						: ControlTextResources.Ⴐ(typeof(ExposureSettingsControl), 7, 2, 1164518483);
				}
				foreach (GridColumn gridColumn in this.grid.PrimaryGrid.Columns)
				{
					try
					{
						if (!(gridColumn is GridColumn))
						{
							continue;
						}
						// Group columns are filled even when hidden; other hidden columns are
						// skipped.
						if (!ctlSimulationSummary.GetIsGroupColumn<GridColumn>(gridColumn, 690, 658) && !gridColumn.Visible)
						{
							continue;
						}
						GridCell gridCell = gridRow.Cells[gridColumn];
						if (gridCell == null)
						{
							continue;
						}
						// The cell being edited is skipped while its editor is active, so a redraw
						// does not overwrite what the user is typing.
						if (gridCell == VarSettingsPanel.GetEditorCell<SuperGridControl>(this.grid, '\u033C', 833) && ValuePickerForm.GetEditorActive<SuperGridControl>(this.grid, '\u026A', '\u0247'))
						{
							continue;
						}
						GenericColumnTag genericColumnTag = gridColumn.Tag as GenericColumnTag;
						if (genericColumnTag == null)
						{
							continue;
						}
						PortfolioData.Properties property = (PortfolioData.Properties)genericColumnTag.columnID;
						// Columns whose property has no getter in PropertiesMap keep their current
						// value.
						if (!this.portfolio.PropertiesMap.ContainsKey(property))
						{
							continue;
						}
						object propertyValue;
						CurrencyGridCell currencyGridCell = gridCell as CurrencyGridCell;
						if (currencyGridCell != null)
						{
							// Currency cells get the raw value together with symbol and format, so
							// the cell does its own formatting. Every other cell gets the string
							// from FormattedPropertiesMap.
							currencyGridCell.CustomFormat = customFormat;
							currencyGridCell.CurrencySymbol = currencySymbol;
							propertyValue = this.portfolio.PropertiesMap[property]();
							currencyGridCell.Value = propertyValue;
						}
						else
						{
							propertyValue = this.portfolio.FormattedPropertiesMap[property]();
							// Both operands are typed object, so this is a reference comparison;
							// the cell is assigned only when a different object comes back.
							if (gridCell.Value != propertyValue)
							{
								gridCell.Value = propertyValue;
							}
						}
					}
					catch
					{
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				// EndDataUpdate is in finally so the grid always leaves update mode, even after an
				// exception.
				this.grid.PrimaryGrid.EndDataUpdate();
			}
		}

		protected override void INT_AutoSize()
		{
			GridStyle.AutoSizeColumns(this.grid.PrimaryGrid, this.Font);
		}

		private void OnAutoSizeTimer(object state)
		{
			if (this.autoSizeTimer != null)
			{
				// The timer is stopped before sizing, which makes the 2.5 s period a one-shot. The
				// callback runs on a thread-pool thread.
				this.autoSizeTimer.Change(-1, -1);
			}
			this.ImmediateAutoSize();
		}

		public int GetDesiredHeight()
		{
			// Height fits the header plus the single data row plus 2 pixels of border. With both
			// rows 20 px high the result is 42, or 42 plus the system scroll-bar height (often 17,
			// giving 59) when the horizontal bar is showing.
			int height = this.grid.PrimaryGrid.ColumnHeader.RowHeight + this.grid.PrimaryGrid.DefaultRowHeight + 2;
			if (this.grid.HScrollBar.Visible)
			{
				height += SystemInformation.HorizontalScrollBarHeight;
			}
			return height;
		}

		private void OnScrollBarVisibleChanged(object sender, EventArgs e)
		{
			int height = this.GetDesiredHeight();
			if (this.Height == height)
			{
				return;
			}
			// Height is written only when it differs, so repeated scroll-bar toggles with no net
			// change do not relayout the control.
			base.Height = height;
		}

		private void ResetLayout()
		{
			if (this.portfolio == null)
			{
				return;
			}
			if (this.portfolio.PortfolioLayout == null)
			{
				return;
			}
			// The stored layout is replaced by the default before the columns are rebuilt. The
			// constructor calls this before any portfolio is set, and then it returns at the first
			// check.
			this.portfolio.PortfolioLayout.UseDefault(true, true);
			this.ArrangeColumns();
		}

		public void ArrangeColumns()
		{
			if (this.portfolio == null)
			{
				return;
			}
			if (this.portfolio.PortfolioLayout == null)
			{
				return;
			}
			if (this.portfolio.PortfolioLayout.TotalsColumns == null || this.portfolio.PortfolioLayout.TotalsColumns.Count < 1)
			{
				// An empty or missing TotalsColumns list is replaced with the default layout, so
				// the grid never ends up with every column hidden.
				this.portfolio.PortfolioLayout.TotalsColumns = PortfolioData.GetDefaultLayout();
			}
			// All columns are hidden first, so only properties in TotalsColumns are shown.
			foreach (GridColumn gridColumn in this.grid.PrimaryGrid.Columns)
			{
				gridColumn.Visible = false;
			}
			int displayIndex = 0;
			foreach (PortfolioData.Properties property in this.portfolio.PortfolioLayout.TotalsColumns)
			{
				// Properties without a matching grid column are skipped and take no display index.
				GridColumn gridColumn = GallalorImport.GetColumnByID<GridPanel, beeSuperGrid, object>(this.grid, property, null, '\u02A0', 745) as GridColumn;
				if (gridColumn != null)
				{
					gridColumn.Visible = true;
					// Listed columns take display indexes 0..n-1 in list order. For layout [A, B]
					// over grid columns A, B, C, D this gives A=0 and B=1.
					gridColumn.DisplayIndex = displayIndex++;
				}
			}
			foreach (GridColumn gridColumn in this.grid.PrimaryGrid.Columns)
			{
				// Hidden columns follow the visible ones (C=2, D=3 in the example above), so every
				// display index stays distinct.
				if (!gridColumn.Visible)
				{
					gridColumn.DisplayIndex = displayIndex++;
				}
			}
		}

		private void ChooseColumns()
		{
			if (this.portfolio == null)
			{
				return;
			}
			// Keyed by DisplayIndex, so the dialog receives the visible properties in on-screen
			// order. Add throws on a repeated index; ArrangeColumns assigns distinct ones.
			SortedDictionary<int, PortfolioData.Properties> sortedDictionary = new SortedDictionary<int, PortfolioData.Properties>();
			foreach (GridColumn gridColumn in this.grid.PrimaryGrid.Columns)
			{
				if (!gridColumn.Visible)
				{
					continue;
				}
				GenericColumnTag genericColumnTag = gridColumn.Tag as GenericColumnTag;
				if (genericColumnTag == null)
				{
					continue;
				}
				PortfolioData.Properties properties = (PortfolioData.Properties)genericColumnTag.columnID;
				sortedDictionary.Add(gridColumn.DisplayIndex, properties);
			}
			using (frmChoosePropertiesCategory<PortfolioData.Properties> frmChoosePropertiesCategory = new frmChoosePropertiesCategory<PortfolioData.Properties>(sortedDictionary.Values.ToList<PortfolioData.Properties>(), PortfolioData.Categories, PortfolioData.PropertiesHeaders, PortfolioData.PropertiesTooltips))
			{
				frmChoosePropertiesCategory.HasDefault = true;
				// OK takes the user's list in the order the dialog returns it. Retry, the dialog's
				// default choice enabled by HasDefault, takes the default layout. Any other result
				// changes nothing.
				DialogResult result = frmChoosePropertiesCategory.ShowDialog();
				List<PortfolioData.Properties> list;
				if (result == DialogResult.OK)
				{
					list = new List<PortfolioData.Properties>();
					foreach (Tuple<PortfolioData.Properties, string> tuple in frmChoosePropertiesCategory.result)
					{
						list.Add(tuple.Item1);
					}
				}
				else if (result == DialogResult.Retry)
				{
					list = PortfolioData.GetDefaultLayout();
				}
				else
				{
					return;
				}
				// An empty selection is ignored, so the layout never becomes empty through this
				// dialog.
				if (list == null || list.Count <= 0)
				{
					return;
				}
				if (this.portfolio.PortfolioLayout == null)
				{
					return;
				}
				this.portfolio.PortfolioLayout.TotalsColumns = list;
				this.ArrangeColumns();
				// m_autoSize is set so the base can auto-size the columns after the new
				// arrangement.
				this.m_autoSize = true;
			}
		}

		private List<PortfolioData.Properties> GetVisibleColumns()
		{
			// Builds the visible properties in display order; OnGridColumnMoved and
			// ToggleTotalsColumn use it to read the current on-screen layout back into
			// TotalsColumns.
			SortedDictionary<int, PortfolioData.Properties> sortedDictionary = new SortedDictionary<int, PortfolioData.Properties>();
			foreach (GridColumn gridColumn in this.grid.PrimaryGrid.Columns)
			{
				if (!gridColumn.Visible)
				{
					continue;
				}
				GenericColumnTag genericColumnTag = gridColumn.Tag as GenericColumnTag;
				if (genericColumnTag == null)
				{
					continue;
				}
				PortfolioData.Properties properties = (PortfolioData.Properties)genericColumnTag.columnID;
				sortedDictionary.Add(gridColumn.DisplayIndex, properties);
			}
			return sortedDictionary.Select(pair => pair.Value).ToList<PortfolioData.Properties>();
		}

		public void ToggleTotalsColumn(PortfolioData.Properties property)
		{
			if (this.portfolio == null)
			{
				return;
			}
			if (this.portfolio.PortfolioLayout == null)
			{
				return;
			}
			List<PortfolioData.Properties> list = this.GetVisibleColumns();
			if (list == null)
			{
				return;
			}
			// This only adds: a property that is already visible leaves the layout unchanged, and
			// a new one is appended as the last visible column.
			if (list.Contains(property))
			{
				return;
			}
			list.Add(property);
			this.portfolio.PortfolioLayout.TotalsColumns = list;
			this.ArrangeColumns();
		}

		private void OnGridEndEdit(object sender, GridEditEventArgs e)
		{
			if (this.portfolio == null)
			{
				return;
			}
			if (e == null)
			{
				return;
			}
			if (e.GridCell == null)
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
			GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (genericColumnTag == null)
			{
				return;
			}
			PortfolioData.Properties properties = (PortfolioData.Properties)genericColumnTag.columnID;
			if (properties == PortfolioData.Properties.Notes)
			{
				string text = e.EditControl.EditorValue.ToString();
				// Notes are stored as the editor's text with no checking.
				ctlViewHistoryMesh.SetNotes<PortfolioData, string>(this.portfolio, text, 199, '\u0080');
			}
			else if (properties == PortfolioData.Properties.UserDefinedRealized)
			{
				double num;
				try
				{
					num = calneVo.Extensions.ConvertToDouble((object)e.EditControl.EditorValue);
				}
				catch
				{
					// Input that cannot be converted is treated the same as NaN.
					num = double.NaN;
				}
				if (double.IsNaN(num))
				{
					// A non-numeric UserDefinedRealized cancels the edit and leaves the portfolio
					// unchanged; the return also skips the redraw message.
					e.Cancel = true;
					return;
				}
				this.portfolio.UserDefinedRealized = num;
			}
			if (e.Cancel)
			{
				return;
			}
			// Every accepted edit, for any property, posts the redraw message to this control's
			// own handle.
			UIExtensions.PostMessage(HWND, 1025U, IntPtr.Zero, IntPtr.Zero);
		}

		private void OnGetCellToolTip(object sender, GridGetCellToolTipEventArgs e)
		{
			if (e == null)
			{
				return;
			}
			if (e.GridCell == null)
			{
				return;
			}
			if (e.GridCell.GridColumn == null)
			{
				return;
			}
			if (e.GridCell.GridPanel == null)
			{
				return;
			}
			// The header text with two substrings replaced serves as a fallback tooltip. It is
			// overwritten when PropertiesTooltips has an entry for the column's property.
			e.ToolTip = e.GridCell.GridColumn.HeaderText
				.Replace(AlignmentHelper.ႠႰ(typeof(AlertsPartControl.AlertGridPanel.AlertEditState), 7L, 0, 785071101), ctlPortfolio.DecodeString(1494299973, null, '\u00F9', 1))
				.Replace(AlignmentHelper.ႠႰ(typeof(ExposureChartControl.ExposureSnapshot), 3L, 3, 785070116), ctlPortfolio.DecodeString(1494299968, null, '\u0095', 4));
			GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (genericColumnTag == null)
			{
				return;
			}
			string text;
			if (!PortfolioData.PropertiesTooltips.TryGetValue((PortfolioData.Properties)genericColumnTag.columnID, out text))
			{
				return;
			}
			e.ToolTip = text;
		}

		private void OnGetColumnHeaderToolTip(object sender, GridGetColumnHeaderToolTipEventArgs e)
		{
			if (e == null)
			{
				return;
			}
			if (e.GridColumn == null)
			{
				return;
			}
			if (e.GridPanel == null)
			{
				return;
			}
			// Same fallback-then-override scheme as the cell tooltip, applied to the column
			// header.
			e.ToolTip = e.GridColumn.HeaderText
				.Replace(AlignmentHelper.ႠႰ(typeof(RegionNames), 3L, 8, 785071093), ctlPortfolio.DecodeString(1494299973, null, '\u0082', 1))
				.Replace(AlignmentHelper.ႠႰ(typeof(ChartStripLineStyles), 8L, 8, 785070127), ctlPortfolio.DecodeString(1494299972, null, '(', 0));
			GenericColumnTag genericColumnTag = e.GridColumn.Tag as GenericColumnTag;
			if (genericColumnTag == null)
			{
				return;
			}
			string text;
			if (!PortfolioData.PropertiesTooltips.TryGetValue((PortfolioData.Properties)genericColumnTag.columnID, out text))
			{
				return;
			}
			e.ToolTip = text;
		}

		private void OnGridKeyPress(object sender, KeyPressEventArgs e)
		{
			// Both ',' and '.' are turned into the first character of the current culture's
			// decimal separator, so either key types a valid separator. In a culture that uses ','
			// as the separator, '.' becomes ','.
			if (e.KeyChar == ',')
			{
				e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
				return;
			}
			if (e.KeyChar == '.')
			{
				e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
			}
		}

		private void ShowGrid()
		{
			try
			{
				// Shows the grid, brings it to the front and forces it to render at once; failures
				// are logged and not rethrown.
				AlignmentHelper.SetVisible<Control>(this.grid, true, 666, 733);
				this.grid.BringToFront();
				this.grid.PrimaryGrid.Visible = true;
				this.grid.PrimaryGrid.InvalidateRender();
				this.grid.Invalidate();
				this.grid.Update();
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		private void OnGridMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// The context menu opens at the cursor's screen position on right-click only.
				this.contextMenu.Show(Cursor.Position);
			}
		}

		private void OnChooseColumnsClick(object sender, EventArgs e)
		{
			this.ChooseColumns();
		}

		private void OnLoadLayoutClick(object sender, EventArgs e)
		{
			if (this.portfolio == null)
			{
				return;
			}
			if (this.portfolio.PortfolioLayout == null)
			{
				return;
			}
			string path = OptionPanelState.ShowOpenDialog<string, string, string>(BloombergRateRow.DecodeString(1526011604, null, 1, typeof(ResourceLookup.ႠႤႤ)), IxroLio.UI.Global.layoutFolder, ctlPortfolio.DecodeString(1494300027, null, '\u00DE', 7), 766, 667);
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			Exception error = null;
			// The loaded object must be a List of properties; anything else, including a failed
			// read, is reported as an error and the layout stays unchanged.
			object layout = PortfolioData.LayoutLoadFromFileBinary(path, true, out error);
			List<PortfolioData.Properties> list = layout as List<PortfolioData.Properties>;
			if (list == null)
			{
				string message = ctlStrategiesQuickAlerts.ႣႰ();
				if (error != null)
				{
					// When the loader returned an exception, its extended message is appended to
					// the base message and the exception itself is logged; otherwise only the base
					// message is logged.
					message = frmHedgeSettings.ႨႠ<string, string, string>(message, PortfolioView2.DecodeString(0, 2, 7, 499293288), PayoffChartControl.GetExtendedMessage<Exception>(error, -1, 895, 834), 51, 120);
					Logger.Iceberg.Error(error);
				}
				else
				{
					Logger.Iceberg.Error(message);
				}
				beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.ႣႠ(), message, true, null);
				return;
			}
			this.portfolio.PortfolioLayout.TotalsColumns = list;
			this.ArrangeColumns();
			this.m_autoSize = true;
		}

		private void OnSaveLayoutClick(object sender, EventArgs e)
		{
			if (this.portfolio == null)
			{
				return;
			}
			string path = PortfolioChartControl4.SaveDialogPath<string, string, string>(BloombergRateRow.DecodeString(1526011605, null, 0, typeof(MontecarloSettingsPanel)), IxroLio.UI.Global.layoutFolder, ctlPortfolio.DecodeString(1494300024, null, '\u00C0', 4), '\u0370', 778);
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			// Save failures are reported only through the Boolean result and shown as a task
			// error.
			if (!ControlBinder.LayoutSaveToFileBinary<PortfolioData, string>(this.portfolio, path, 915, 1009))
			{
				beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.ႣႠ(), ctlStrategiesQuickAlerts.ႣႳ(), true, null);
			}
		}

		/// <summary>
		/// Designer-style setup: the grid sits inside a styled panel, right-clicking the grid opens
		/// the context menu, and the three menu items are wired to the choose, load and save
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioPartControl));
			this.grid = new beeSuperGrid();
			this.contextMenu = new ContextMenuStrip(this.components);
			this.chooseColumnsMenuItem = new ToolStripMenuItem();
			this.loadLayoutMenuItem = new ToolStripMenuItem();
			this.saveLayoutMenuItem = new ToolStripMenuItem();
			this.panel = new PanelEx();
			this.contextMenu.SuspendLayout();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.grid, SecurityBuilder.BuildLookupText(998338165, 1, 14));
			PortfolioChartControl4.SetExpandButtonType<SuperGridControl>(this.grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 190, '\u008F');
			this.grid.LicenseKey = PortfolioView2.DecodeString(4, 7, 6, 499294175);
			this.grid.Name = SecurityBuilder.BuildLookupText(998338162, 6, 3);
			this.grid.MouseUp += new MouseEventHandler(this.OnGridMouseUp);
			this.contextMenu.Items.AddRange(new ToolStripItem[] { this.chooseColumnsMenuItem, this.loadLayoutMenuItem, this.saveLayoutMenuItem });
			this.contextMenu.Name = PortfolioView2.DecodeString(6, 9, 1, 499293655);
			resources.ApplyResources(this.contextMenu, PortfolioView2.DecodeString(1, 14, 6, 499293648));
			this.chooseColumnsMenuItem.Name = PortfolioChartControl2.DecodeString(1773932436, 2, '\u00A8', null);
			resources.ApplyResources(this.chooseColumnsMenuItem, HistogramSettingsControl.DecryptString(1, 0, 388007605));
			this.chooseColumnsMenuItem.Click += new EventHandler(this.OnChooseColumnsClick);
			this.loadLayoutMenuItem.Name = AlignmentHelper.ႠႰ(typeof(PieChartSettingsPanel), 11L, 8, 785070223);
			resources.ApplyResources(this.loadLayoutMenuItem, AlignmentHelper.ႠႰ(typeof(CsvImport.ႠႠႨ), 8L, 7, 785070513));
			this.loadLayoutMenuItem.Click += new EventHandler(this.OnLoadLayoutClick);
			this.saveLayoutMenuItem.Name = HistogramSettingsControl.DecryptString(0, 4, 388007672);
			resources.ApplyResources(this.saveLayoutMenuItem, ControlTextResources.Ⴐ(typeof(AlertsPartControl.LambdaCache), 2, 6, 1164519273));
			this.saveLayoutMenuItem.Click += new EventHandler(this.OnSaveLayoutClick);
			this.panel.CanvasColor = Color.Empty;
			this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panel.Controls.Add(this.grid);
			this.panel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panel, PortfolioChartControl2.DecodeString(1773931705, 7, '\u00DF', null));
			this.panel.Name = PortfolioChartControl2.DecodeString(1773931707, 5, '\u00D6', null);
			this.panel.Style.Alignment = StringAlignment.Center;
			this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panel.Style.Border = eBorderType.SingleLine;
			this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panel.Style.GradientAngle = 90;
			base.Controls.Add(this.panel);
			resources.ApplyResources(this, ControlTextResources.Ⴐ(typeof(PortfolioHistogramControl.KeySelectors), 12, 0, 1164518489));
			base.Name = BloombergRateRow.DecodeString(1526011521, null, 3, typeof(ChartPartControl.OptionGreekSample));
			this.contextMenu.ResumeLayout(false);
			this.panel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void OnGridDoubleClick(object sender, EventArgs e)
		{
			this.ShowGrid();
		}

		private void OnGridColumnMoved(object sender, GridColumnEventArgs e)
		{
			if (this.portfolio == null)
			{
				return;
			}
			// After the user drags a column, the new on-screen order is written back to the
			// layout. An empty result is ignored so the layout is not cleared.
			List<PortfolioData.Properties> table = this.GetVisibleColumns();
			if (table == null)
			{
				return;
			}
			if (table.Count <= 0)
			{
				return;
			}
			if (this.portfolio.PortfolioLayout == null)
			{
				return;
			}
			this.portfolio.PortfolioLayout.TotalsColumns = table;
		}

		private IContainer components;

		private beeSuperGrid grid;

		private ContextMenuStrip contextMenu;

		private ToolStripMenuItem saveLayoutMenuItem;

		/// <summary>
		/// The portfolio shown by this control. It may be null; every method that reads it returns
		/// early in that case.
		/// </summary>
		private PortfolioData portfolio;

		/// <summary>
		/// Delayed auto-size timer. It is created disabled, started by INT_FullRedraw and disabled
		/// again by its own callback.
		/// </summary>
		private System.Threading.Timer autoSizeTimer;

		private ToolStripMenuItem chooseColumnsMenuItem;

		private ToolStripMenuItem loadLayoutMenuItem;

		private PanelEx panel;

		/// <summary>
		/// Groups a window handle, evaluator inputs, payoff ranges, a cancellation source and
		/// layout controls into one object; the constructor sets none of them.
		/// </summary>
		internal sealed class PartState
		{
			internal System.Runtime.InteropServices.HandleRef Handle;
			internal OptionEvaluatorInput PrimaryEvaluatorInput;
			internal OptionEvaluatorInput SecondaryEvaluatorInput;
			internal AnalysisMeasureType MeasureType;
			internal ThreadSafeBool IsBusy;
			internal PayoffRange PriceRange;
			internal PayoffRange ProfitRange;
			internal PayoffRange RiskRange;
			internal System.Threading.CancellationTokenSource CancelSource;
			internal FontData FontSettings;
			internal PanelEx HostPanel;
			internal beeTableLayoutPanel LayoutPanel;
			internal System.Windows.Forms.Timer RefreshTimer;
			internal System.Windows.Forms.Panel ContentPanel;
			internal System.Windows.Forms.Label StatusLabel;

			internal PartState()
			{
			}
		}

		/// <summary>
		/// Holds a set of labels, a swatch panel and color picker buttons as fields; the
		/// constructor creates none of them.
		/// </summary>
		internal sealed class ColorPickers
		{
			internal System.Windows.Forms.Label TitleLabel;
			internal System.Windows.Forms.Label SubtitleLabel;
			internal System.Windows.Forms.Label CaptionLabel;
			internal PanelEx SwatchPanel;
			internal ColorPickerButton BackColorButton;
			internal ColorPickerButton ForeColorButton;
			internal ColorPickerButton BorderColorButton;
			internal ColorPickerButton GridLineColorButton;
			internal ColorPickerButton SelectionColorButton;
			internal ColorPickerButton HoverColorButton;
			internal ColorPickerButton AccentColorButton;
			internal ColorPickerButton TextColorButton;
			internal ColorPickerButton ShadowColorButton;
			internal ColorPickerButton HighlightColorButton;

			internal ColorPickers()
			{
			}
		}
	}
}
