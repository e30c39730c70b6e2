/*
 * Shows a strategy snapshot's trades in a read-only grid, one row per trade, and lets the user
 * choose, load and save which columns are visible and in what order. Setting Snapshot first
 * applies a column layout, taken from the snapshot's own column list or else from a layout file,
 * and then posts a full-redraw message. INT_FullRedraw rebuilds the rows from the snapshot's
 * ordered trade list and per-trade property dictionaries, then posts an auto-size message. Grid
 * events supply each cell's display text and tooltips, and shade the row whose DTEdt falls within
 * a minute of TradesHighlightDateTime. A column layout is a list of Trade.Properties ids; a
 * column's position in that list becomes its DisplayIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using beeUI;
using zalneBex;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

// ReSharper disable CheckNamespace


namespace IxroLio.UI.Controls.Parts
{
	public class ctlStrategyTradesSnapshot : AbstractPartControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnuDisplayProperties;
		private System.Windows.Forms.ToolStripMenuItem mnuLoadColumnsLayout;
		private System.Windows.Forms.ToolStripMenuItem mnuSaveColumnsLayout;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private beeUI.beeSuperGrid superGridControl1;

		/// <summary>
		/// Source of the rows. While it is null, a full redraw leaves the grid empty.
		/// </summary>
		private StrategyContextSnapshot snapshot;
		/// <summary>
		/// Read only by superGridControl1_GetCellStyle. Setting it does not trigger a repaint by
		/// itself.
		/// </summary>
		private DateTime? tradesHighlightDateTime;

		/// <summary>
		/// Columns must exist before the sort is set, because the DTEdt column is looked up by id.
		/// </summary>
		public ctlStrategyTradesSnapshot()
		{
			InitializeComponent();

			CreateColumns();

			this.superGridControl1.Font = this.Font;
			this.superGridControl1.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
			this.superGridControl1.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.NotSet;
			this.superGridControl1.PrimaryGrid.GroupByRow.Visible = false;
			this.superGridControl1.PrimaryGrid.ReadOnly = true;
			this.superGridControl1.PrimaryGrid.ShowRowHeaders = false;
			this.superGridControl1.PrimaryGrid.ShowRowDirtyMarker = false;

			this.superGridControl1.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(superGridControl1_GetCellFormattedValue);
			this.superGridControl1.GetCellToolTip += new EventHandler<GridGetCellToolTipEventArgs>(superGridControl1_GetCellToolTip);
			this.superGridControl1.GetColumnHeaderToolTip += new EventHandler<GridGetColumnHeaderToolTipEventArgs>(superGridControl1_GetColumnHeaderToolTip);
			this.superGridControl1.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(superGridControl1_GetCellStyle);

			// The lookup can return null when the default layout has no DTEdt column; the sort is
			// then skipped and rows keep the order in which they were added.
			var c = this.superGridControl1.GetColumnByID(Trade.Properties.DTEdt, null);
			if (c != null)
				this.superGridControl1.PrimaryGrid.SetSort(c as GridColumn, DevComponents.DotNetBar.SuperGrid.SortDirection.Descending);

			m_fullRedrawRequired = true;
		}

		/// <summary>
		/// Clears the grid's rows and cells before the designer components are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				strategy = null;
				this.superGridControl1.PrimaryGrid.ClearAll();
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
			}
			base.Dispose(disposing);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public StrategyContextSnapshot Snapshot
		{
			get
			{
				return this.snapshot;
			}
			set
			{
				// Layout priority: a non-empty TradesColumns list on the snapshot wins. Otherwise
				// the shared layout file is loaded, and its path is built once and cached in the
				// static initialLayoutFile.
				this.snapshot = value;

				if (this.snapshot != null && this.snapshot.TradesColumns != null && this.snapshot.TradesColumns.Count > 0)
					ApplyColumnsLayout(this.snapshot.TradesColumns);
				else
				{
					if (string.IsNullOrWhiteSpace(initialLayoutFile))
						initialLayoutFile = System.IO.Path.Combine(Global.layoutFolder, "tradeslayout.txt");

					LoadColumnsLayout(initialLayoutFile);
				}

				// The redraw is posted rather than run here, so it happens after the setter
				// returns, on the window's message loop.
				UIExtensions.PostMessage(HWND, WM_FULL_REDRAW, IntPtr.Zero, IntPtr.Zero);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public DateTime? TradesHighlightDateTime
		{
			get
			{
				return this.tradesHighlightDateTime;
			}
			set
			{
				this.tradesHighlightDateTime = value;
			}
		}

		/// <summary>
		/// DataSource is cleared because rows are built by hand in INT_FullRedraw.
		/// </summary>
		protected virtual void CreateColumns()
		{
			this.superGridControl1.PrimaryGrid.DataSource = null;
			SetColumnsLayout(Trade.GetDefaultLayout(false));
		}

		/// <summary>
		/// Each early return still runs the finally block, so EndDataUpdate always pairs with
		/// BeginDataUpdate and an auto-size is posted even when the grid ends up empty.
		/// </summary>
		protected override void INT_FullRedraw()
		{
			try
			{
				this.superGridControl1.PrimaryGrid.BeginDataUpdate();
				this.superGridControl1.PrimaryGrid.ClearAll();
				this.superGridControl1.PrimaryGrid.Rows.Clear();

				if (this.snapshot == null)
					return;

				if (this.snapshot.StrategyOrderedTradesList == null)
					return;
				if (this.snapshot.StrategyOrderedTradesList.Count < 1)
					return;
				if (this.snapshot.TradesProperties == null)
					return;

				// Only properties whose element type is exactly double are converted to numbers
				// below.
				Type converter = typeof(double);

				// Rows follow StrategyOrderedTradesList. A trade with no entry, or a null entry,
				// in TradesProperties gets no row. The row Tag holds the whole property
				// dictionary, which superGridControl1_GetCellStyle reads back.
				foreach (var period in this.snapshot.StrategyOrderedTradesList)
				{
					if (!this.snapshot.TradesProperties.TryGetValue(period, out var properties))
						continue;
					if (properties == null)
						continue;

					GridRow gridRow = new GridRow();
					gridRow.Tag = properties;
					gridRow.CreateCells(this.superGridControl1.PrimaryGrid);

					foreach (var col in this.superGridControl1.PrimaryGrid.Columns)
					{
						// Cells are matched to columns by column name.
						GridCell gridCell = gridRow.Cells[(col as GridColumn).Name] as GridCell;
						if (gridCell == null)
							continue;

						// Price cells have their own highlight switched off, so only the DTEdt row
						// highlight in GetCellStyle colours these rows.
						if (gridCell is PriceGridCell pcell)
							pcell.EnableHighlight = false;

						if (col == null)
							continue;

						// A column's Tag carries its property id as an integer, which is cast to
						// Trade.Properties to look up the value.
						var tag = (col as GridColumn).Tag as GenericColumnTag;
						if (tag == null)
							continue;

						if (!properties.TryGetValue((Trade.Properties)tag.columnID, out var p))
							p = null;

						if (p == null)
							continue;

						// Double values are stored as numbers, so the column sorts numerically.
						// Price cells instead keep the raw value.
						if (p.ElementType == converter && !(gridCell is PriceGridCell))
						{
							var d = Convert.ToDouble(p.ElementValue);
							gridCell.Value = d;
						}
						else
							gridCell.Value = p.ElementValue;

						// The cell Tag keeps the element, so GetCellFormattedValue can show
						// ElementString while Value stays the number the grid sorts on.
						gridCell.Tag = p;
					}

					this.superGridControl1.PrimaryGrid.Rows.Add(gridRow);
				}
			}
			catch (Exception exc)
			{
				// An exception is logged and swallowed. Rows added before the failure remain in
				// the grid.
				Logger.Iceberg.Error(exc);
			}
			finally
			{
				this.superGridControl1.PrimaryGrid.EndDataUpdate();
				UIExtensions.PostMessage(HWND, WM_AUTO_SIZE, IntPtr.Zero, IntPtr.Zero);
			}
		}

		protected override void INT_Redraw()
		{
		}

		/// <summary>
		/// Columns are sized using the control's font, which the constructor also gave to the grid.
		/// </summary>
		protected override void INT_AutoSize()
		{
			GridStyle.AutoSizeColumns(this.superGridControl1.PrimaryGrid, this.Font);
		}

		/// <summary>
		/// Static, so every instance shares the same fallback layout path once it has been set.
		/// </summary>
		static string initialLayoutFile;

		static Color highlightColor;

		/// <summary>
		/// The highlight colour is chosen once per process from the theme base colour. If its
		/// luminance is above 127 (a light theme), LightSkyBlue is used; otherwise DarkSlateBlue. A
		/// later theme change does not update it.
		/// </summary>
		static ctlStrategyTradesSnapshot()
		{
			initialLayoutFile = string.Empty;

			var mcgp = StyleManager.MetroColorGeneratorParameters;
			highlightColor = mcgp.BaseColor.Luminance() > 127 ? Color.LightSkyBlue : Color.DarkSlateBlue;
		}

		/// <summary>
		/// The display text comes from the element's ElementString. Cells with a null Value or
		/// without an element in their Tag keep the grid's default formatting.
		/// </summary>
		private void superGridControl1_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
		{
			if (e == null)
				return;
			if (e.GridCell == null)
				return;
			if (e.GridCell.GridColumn == null)
				return;
			if (e.GridCell.GridRow == null)
				return;

			if ((e.GridCell as GridCell).Value == null)
				return;

			SnapshotPropertyElement p = (e.GridCell.Tag is SnapshotPropertyElement) ? e.GridCell.Tag as SnapshotPropertyElement : null;
			if (p == null)
				return;

			e.FormattedValue = p.ElementString;
		}

		/// <summary>
		/// The column header text is the fallback; a Trade.PropertiesTooltips entry for the
		/// column's id replaces it.
		/// </summary>
		private void superGridControl1_GetCellToolTip(object sender, GridGetCellToolTipEventArgs e)
		{
			if (e == null)
				return;
			if (e.GridCell == null)
				return;

			if (e.GridCell.GridColumn == null)
				return;

			if (e.GridCell.GridRow == null)
				return;

			e.ToolTip = e.GridCell.GridColumn.HeaderText;

			var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (tag == null)
				return;

			if (Trade.PropertiesTooltips.TryGetValue((Trade.Properties)tag.columnID, out var tooltip))
				e.ToolTip = tooltip;
		}
		/// <summary>
		/// Same fallback rule as cell tooltips, applied to column headers.
		/// </summary>
		private void superGridControl1_GetColumnHeaderToolTip(object sender, GridGetColumnHeaderToolTipEventArgs e)
		{
			if (e == null)
				return;
			if (e.GridColumn == null)
				return;

			e.ToolTip = e.GridColumn.HeaderText;

			var tag = e.GridColumn.Tag as GenericColumnTag;
			if (tag == null)
				return;

			if (Trade.PropertiesTooltips.TryGetValue((Trade.Properties)tag.columnID, out var tooltip))
				e.ToolTip = tooltip;
		}
		/// <summary>
		/// Every cell of a row asks for its style, and each reads the row's DTEdt, so the whole row
		/// is shaded together. No highlight time, or DateTime.MinValue or MaxValue, means nothing
		/// is highlighted. Selected styles are left alone so the selection colour still shows.
		/// </summary>
		private void superGridControl1_GetCellStyle(object sender, GridGetCellStyleEventArgs e)
		{
			if (e == null)
				return;
			if (e.Style == null)
				return;
			if (e.GridCell == null)
				return;

			if (e.GridCell.GridRow == null)
				return;

			DateTime? highlightDateTime = this.TradesHighlightDateTime;
			if (!highlightDateTime.HasValue)
				return;
			if (highlightDateTime.Value == DateTime.MinValue)
				return;
			if (highlightDateTime.Value == DateTime.MaxValue)
				return;

			switch (e.StyleType)
			{
				case StyleType.Selected:
				case StyleType.SelectedMouseOver:
				case StyleType.ReadOnlySelected:
				case StyleType.ReadOnlySelectedMouseOver:
					return;
			}

			// Rows are only highlighted when the DTEdt element exists, is non-null and has element
			// type DateTime.
			var tag = e.GridCell.GridRow.Tag as Dictionary<Trade.Properties, SnapshotPropertyElement>;
			if (!(tag is Dictionary<Trade.Properties, SnapshotPropertyElement>))
				return;
			if (!tag.TryGetValue(Trade.Properties.DTEdt, out var p))
				return;
			if (p == null)
				return;
			if (p.ElementValue == null)
				return;
			if (p.ElementType != typeof(DateTime))
				return;

			DateTime dt = DateTime.MinValue;
			try
			{
				dt = (DateTime)p.ElementValue;
			}
			catch
			{
				return;
			}

			if (dt == DateTime.MinValue)
				return;
			if (dt == DateTime.MaxValue)
				return;

			// Strictly within one minute. With the highlight at 10:00:00, a trade at 10:00:45
			// differs by 0.75 minutes and is shaded; a trade at 10:01:00 differs by exactly 1 and
			// is not.
			if (Math.Abs((dt - highlightDateTime.Value).TotalMinutes) < 1)
			{
				(e.Style as VisualStyle).Background.Color1 = highlightColor;
				(e.Style as VisualStyle).Background.Color2 = highlightColor;
				(e.Style as VisualStyle).TextColor = highlightColor.InverseBW();
			}
		}

		/// <summary>
		/// Returns the visible, tagged columns ordered by DisplayIndex. SortedDictionary.Add throws
		/// if two visible columns share a DisplayIndex.
		/// </summary>
		public virtual List<Trade.Properties> GetColumnsLayout()
		{
			var d = new SortedDictionary<int, Trade.Properties>();
			foreach (var col in this.superGridControl1.PrimaryGrid.Columns)
			{
				if ((col as GridColumn).Visible == false)
					continue;

				var tag = (col as GridColumn).Tag as GenericColumnTag;
				if (tag == null)
					continue;

				var p = (Trade.Properties)tag.columnID;
				d.Add((col as GridColumn).DisplayIndex, p);
			}
			return d.Values.ToList();
		}
		/// <summary>
		/// Hides every column, then shows the listed ids in list order with indexes 0, 1, 2…, and
		/// finally places the hidden columns after them. Example: layout [A, C] over columns A, B,
		/// C gives A=0, C=1 and hidden B=2. Ids without a matching GridColumn are skipped and use
		/// no index. A null or empty layout leaves the columns unchanged.
		/// </summary>
		public virtual void SetColumnsLayout(List<Trade.Properties> layout)
		{
			try
			{
				if (layout == null)
					return;
				if (layout.Count < 1)
					return;

				int r = 0;

				foreach (var col in this.superGridControl1.PrimaryGrid.Columns)
					(col as GridColumn).Visible = false;

				foreach (var p in layout)
				{
					var element = this.superGridControl1.GetColumnByID(p, null);
					if (!(element is GridColumn))
						continue;

					(element as GridColumn).Visible = true;
					(element as GridColumn).DisplayIndex = r++;
				}

				foreach (var col in this.superGridControl1.PrimaryGrid.Columns)
				{
					var c = col as GridColumn;
					if (c.Visible)
						continue;

					c.DisplayIndex = r++;
				}

				FastRedraw();

				// m_autoSize is set after the redraw call.
				m_autoSize = true;
			}
			catch (Exception exc)
			{
				Logger.Iceberg.Error(exc);
			}
		}

		/// <summary>
		/// Applies the snapshot's stored column ids. Casting an int to the enum never throws, so
		/// every id reaches SetColumnsLayout, which skips the ones with no column.
		/// </summary>
		private void ApplyColumnsLayout(List<int> columnIds)
		{
			try
			{
				if (columnIds == null)
					return;

				var list = new List<Trade.Properties>();
				foreach (int item in columnIds)
					list.Add((Trade.Properties)item);

				SetColumnsLayout(list);
			}
			catch (Exception exc)
			{
				Logger.Iceberg.Error(exc);
			}
		}

		/// <summary>
		/// Same steps as SetColumnsLayout but without its try/catch; Item2 of each tuple is
		/// ignored. LoadColumnsLayout feeds this overload.
		/// </summary>
		private void ApplyColumnsLayout(List<Tuple<object, string>> layout)
		{
			if (layout == null)
				return;
			if (layout.Count < 1)
				return;

			int r = 0;

			foreach (var col in this.superGridControl1.PrimaryGrid.Columns)
				(col as GridColumn).Visible = false;

			foreach (var item in layout)
			{
				var element = this.superGridControl1.GetColumnByID(item.Item1, null);
				if (!(element is GridColumn))
					continue;

				(element as GridColumn).Visible = true;
				(element as GridColumn).DisplayIndex = r++;
			}

			foreach (var col in this.superGridControl1.PrimaryGrid.Columns)
			{
				var c = col as GridColumn;
				if (c.Visible)
					continue;

				c.DisplayIndex = r++;
			}

			FastRedraw();

			m_autoSize = true;
		}

		/// <summary>
		/// Same steps again, keyed by Trade.Properties; Item2 is ignored.
		/// </summary>
		private void ApplyColumnsLayout(List<Tuple<Trade.Properties, string>> layout)
		{
			if (layout == null)
				return;
			if (layout.Count < 1)
				return;

			int r = 0;

			foreach (var col in this.superGridControl1.PrimaryGrid.Columns)
				(col as GridColumn).Visible = false;

			foreach (var item in layout)
			{
				var element = this.superGridControl1.GetColumnByID(item.Item1, null);
				if (!(element is GridColumn))
					continue;

				(element as GridColumn).Visible = true;
				(element as GridColumn).DisplayIndex = r++;
			}

			foreach (var col in this.superGridControl1.PrimaryGrid.Columns)
			{
				var c = col as GridColumn;
				if (c.Visible)
					continue;

				c.DisplayIndex = r++;
			}

			FastRedraw();

			m_autoSize = true;
		}

		/// <summary>
		/// The file holds a List&lt;int&gt; of property ids, in the format SaveColumnsLayout
		/// writes. If the load yields null, the current layout stays. Each id is boxed as
		/// Trade.Properties in a tuple so GetColumnByID receives the enum value.
		/// </summary>
		public void LoadColumnsLayout(string fileName)
		{
			if (string.IsNullOrWhiteSpace(fileName))
				return;

			object content = calneVo.LoadSave.LoadFromFile<List<int>>(fileName);
			if (content == null)
				return;

			List<Trade.Properties> list = new List<Trade.Properties>();  
			foreach (int item in (content as List<int>))
			{
				try
				{
					list.Add((Trade.Properties)item);
				}
				catch
				{
				}
			}

			var sg = new List<Tuple<object, string>>();
			foreach (var item in list)
				sg.Add(new Tuple<object, string>(item, string.Empty));

			ApplyColumnsLayout(sg);
		}

		/// <summary>
		/// Writes the visible columns' ids in display order as ints. A failed save is logged using
		/// LoadSave.GetLastException and the method returns without error.
		/// </summary>
		public void SaveColumnsLayout(string fileName)
		{
			if (string.IsNullOrWhiteSpace(fileName))
				return;

			var layout = GetColumnsLayout();
			if (layout == null)
				return;

			var content = new List<int>();
			foreach (var p in layout)
				content.Add((int)p);

			if (!calneVo.LoadSave.SaveToFile<List<int>>(content, fileName))
				Logger.Iceberg.Error(calneVo.LoadSave.GetLastException());
		}

		/// <summary>
		/// Passes the currently visible columns, in display order, to the chooser. A Retry result
		/// reloads the shared layout file, OK applies the chosen list, and any other result changes
		/// nothing.
		/// </summary>
		private void OnDisplayTradesProperties(object sender, EventArgs e)
		{
			var m = new SortedDictionary<int, Trade.Properties>();
			foreach (var col in this.superGridControl1.PrimaryGrid.Columns)
			{
				var c = col as GridColumn;	
				if (!c.Visible)
					continue;

				var tag = c.Tag as GenericColumnTag;
				if (tag == null)
					continue;

				var p = (Trade.Properties)tag.columnID;
				m.Add(c.DisplayIndex, p);
			}

			var dlg = new beeUI.frmChoosePropertiesCategory<Trade.Properties>(m.Values.ToList(), 
																			Trade.Categories, 
																			Trade.PropertiesHeaders,
																			null);

			try
			{
				dlg.HasDefault = true;
				DialogResult r = dlg.ShowDialog();
				if (r == DialogResult.Retry)
				{
					if (string.IsNullOrWhiteSpace(initialLayoutFile))
						initialLayoutFile = System.IO.Path.Combine(Global.layoutFolder, "tradeslayout.txt");

					LoadColumnsLayout(initialLayoutFile);
					return;
				}

				if (r != DialogResult.OK)
					return;

				ApplyColumnsLayout(dlg.result);
			}
			finally
			{
				if (dlg is beeUI.frmChoosePropertiesCategory<Trade.Properties>)
				    dlg.Dispose();
			}
		}


		/// <summary>
		/// A cancelled file dialog returns an empty string, which stops the load here.
		/// </summary>
		public void MnuLoadColumnsLayout_Click(object sender, EventArgs e)
		{
			var fileName = GetLayoutFileToLoad();
			if (string.IsNullOrWhiteSpace(fileName))
				return;

			LoadColumnsLayout(fileName);
		}

		/// <summary>
		/// A cancelled file dialog returns an empty string, which stops the save here.
		/// </summary>
		public void MnuSaveColumnsLayout_Click(object sender, EventArgs e)
		{
			var fileName = GetLayoutFileToSave();
			if (string.IsNullOrWhiteSpace(fileName))
				return;

			SaveColumnsLayout(fileName);
		}

		/// <summary>
		/// Returns string.Empty on cancel; the callers treat blank as "no file".
		/// </summary>
		private static string GetLayoutFileToLoad()
		{
			using (var dlg = new OpenFileDialog())
			{
				dlg.InitialDirectory = Global.layoutFolder;
				if (dlg.ShowDialog() != DialogResult.OK)
					return string.Empty;
				return dlg.FileName;
			}
		}

		/// <summary>
		/// Returns string.Empty on cancel, like GetLayoutFileToLoad.
		/// </summary>
		private static string GetLayoutFileToSave()
		{
			using (var dlg = new SaveFileDialog())
			{
				dlg.InitialDirectory = Global.layoutFolder;
				if (dlg.ShowDialog() != DialogResult.OK)
					return string.Empty;
				return dlg.FileName;
			}
		}

		/// <summary>
		/// Builds the grid inside a bordered panel and a context menu whose three items open the
		/// column chooser, load a layout and save a layout.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlStrategyTradesSnapshot));
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuDisplayProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLoadColumnsLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSaveColumnsLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.superGridControl1 = new beeUI.beeSuperGrid();
			this.contextMenuStrip1.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuDisplayProperties,
			this.mnuLoadColumnsLayout,
			this.mnuSaveColumnsLayout});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			// 
			// mnuDisplayProperties
			// 
			this.mnuDisplayProperties.Name = "mnuDisplayProperties";
			resources.ApplyResources(this.mnuDisplayProperties, "mnuDisplayProperties");
			this.mnuDisplayProperties.Click += new System.EventHandler(this.OnDisplayTradesProperties);
			// 
			// mnuLoadColumnsLayout
			// 
			this.mnuLoadColumnsLayout.Name = "mnuLoadColumnsLayout";
			resources.ApplyResources(this.mnuLoadColumnsLayout, "mnuLoadColumnsLayout");
			this.mnuLoadColumnsLayout.Click += new System.EventHandler(this.MnuLoadColumnsLayout_Click);
			// 
			// mnuSaveColumnsLayout
			// 
			this.mnuSaveColumnsLayout.Name = "mnuSaveColumnsLayout";
			resources.ApplyResources(this.mnuSaveColumnsLayout, "mnuSaveColumnsLayout");
			this.mnuSaveColumnsLayout.Click += new System.EventHandler(this.MnuSaveColumnsLayout_Click);
			// 
			// panelEx1
			// 
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.superGridControl1);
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
			// superGridControl1
			// 
			this.superGridControl1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.superGridControl1, "superGridControl1");
			this.superGridControl1.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
			this.superGridControl1.ForeColor = System.Drawing.Color.Black;
			this.superGridControl1.LicenseKey = "YOUR-LICENSE-KEY";
			this.superGridControl1.Name = "superGridControl1";
			this.superGridControl1.PrimaryGrid.Footer.Visible = false;
			this.superGridControl1.PrimaryGrid.Title.Visible = false;
			// 
			// ctlStrategyTradesSnapshot
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.Name = "ctlStrategyTradesSnapshot";
			this.contextMenuStrip1.ResumeLayout(false);
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
