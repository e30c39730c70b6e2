/*
 * Shows a read-only grid of symbol selections, one row per item sorted by expiry, with an expiry
 * column and a name column. The constructor creates the grid host, lets InitializeComponent build
 * and style the grid control, adds the two columns, then fills the rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using SymbolManager2.Resources.Forms;

namespace ComboEditing
{
	internal sealed partial class SymbolSelectionForm : MetroForm
	{
		private IContainer components;

		private SymbolManager2.Resources.Forms.FormCategories.SuperGridHost gridHost;

		public SymbolSelectionForm(IList<SymbolSelection> gridData)
		{
			// The host has to exist before InitializeComponent, which assigns its dataGrid;
			// otherwise that method would dereference null.
			this.gridHost = new SymbolManager2.Resources.Forms.FormCategories.SuperGridHost();
			this.InitializeComponent();
			string iconPath = string.Concat(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Properties.Resources.DecodeString(2042843757, null, 5), ComboItemLookup.DecodeString(8, 1083013942, 0));
			// If the icon file is absent, the form keeps its default icon.
			if (File.Exists(iconPath))
			{
				base.Icon = new Icon(iconPath);
			}
			// Columns must be added before any rows, because GetCell finds cells by column key.
			this.InitializeGridIB();
			this.gridHost.dataGrid.Font = this.Font;
			if (gridData != null)
			{
				// OrderBy is a stable sort, so entries with equal expiries keep their input order;
				// a null list leaves the grid empty.
				foreach (SymbolSelection referenceSymbol in gridData.OrderBy(x => x.Expiry))
				{
					GridRow gridRow = new GridRow();
					FuturesSymbolEditor.FillGridRowCells(gridRow, this.gridHost.dataGrid.PrimaryGrid, 'Ď', 366);
					GridCell gridCell = this.gridHost.dataGrid.GetCell(gridRow, ColumnKey.Expiry) as GridCell;
					if (gridCell != null)
					{
						// Year-month-day text keeps string order the same as date order in the
						// read-only column.
						gridCell.Value = referenceSymbol.Expiry.ToString("yyyy-MM-dd");
					}
					gridCell = this.gridHost.dataGrid.GetCell(gridRow, ColumnKey.Name) as GridCell;
					if (gridCell != null)
					{
						gridCell.Value = referenceSymbol.Name;
					}
					this.gridHost.dataGrid.PrimaryGrid.Rows.Add(gridRow);
				}
				// Columns are auto-sized only when rows were added.
				GridStyle.AutoSizeColumns(this.gridHost.dataGrid.PrimaryGrid, this.Font);
			}
		}

		private void InitializeGridIB()
		{
			GenericColumnTag genericColumnTag = new GenericColumnTag
			{
				columnID = ColumnKey.Expiry,
				HeaderText = FormLegend.DecodeString(7, 13L, null, 539263507),
				Alignment = Alignment.MiddleLeft,
				Nome = "Expiry",
				ReadOnly = true
			};
			// Each column's key is what the constructor later passes to GetCell to find its cell.
			this.gridHost.dataGrid.PrimaryGrid.Columns.Add(genericColumnTag.GetColum());
			genericColumnTag = new GenericColumnTag
			{
				columnID = ColumnKey.Name,
				HeaderText = ComboItemLookup.DecodeString(7, 1083011545, 1),
				Alignment = Alignment.MiddleLeft,
				Nome = "Name",
				ReadOnly = true
			};
			this.gridHost.dataGrid.PrimaryGrid.Columns.Add(genericColumnTag.GetColum());
		}

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SymbolSelectionForm));
			this.gridHost.dataGrid = new beeSuperGrid();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.gridHost.dataGrid, "GridDataIB");
			this.gridHost.dataGrid.DefaultVisualStyles.GridPanelStyle.HeaderHLinePattern = LinePattern.None;
			this.gridHost.dataGrid.DefaultVisualStyles.GridPanelStyle.HorizontalLinePattern = LinePattern.None;
			this.gridHost.dataGrid.DefaultVisualStyles.GridPanelStyle.TreeLinePattern = LinePattern.Dash;
			this.gridHost.dataGrid.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern = LinePattern.None;
			this.gridHost.dataGrid.ExpandButtonType = ExpandButtonType.None;
			this.gridHost.dataGrid.LicenseKey = FormLegend.DecodeString(7, 11L, null, 539264458);
			this.gridHost.dataGrid.Name = ComboItemLookup.DecodeString(1, 1083013670, 14);
			this.gridHost.dataGrid.PrimaryGrid.AllowEdit = false;
			this.gridHost.dataGrid.PrimaryGrid.AllowRowHeaderResize = true;
			this.gridHost.dataGrid.PrimaryGrid.AllowRowResize = true;
			this.gridHost.dataGrid.PrimaryGrid.Caption.Text = componentResourceManager.GetString(ParameterNames.DecodeString(7, 376849458, null));
			this.gridHost.dataGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
			this.gridHost.dataGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			this.gridHost.dataGrid.PrimaryGrid.DefaultRowHeight = 24;
			this.gridHost.dataGrid.PrimaryGrid.EnableFiltering = true;
			this.gridHost.dataGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
			this.gridHost.dataGrid.PrimaryGrid.Footer.Text = componentResourceManager.GetString(SymbolManager2.Properties.Resources.DecodeString(2042845729, null, 1));
			this.gridHost.dataGrid.PrimaryGrid.GroupByRow.Text = componentResourceManager.GetString(ColumnMappingWizard.DecodeString(3, null, 1188770136));
			this.gridHost.dataGrid.PrimaryGrid.Header.Text = componentResourceManager.GetString(ParameterNames.DecodeString(7, 376849602, null));
			this.gridHost.dataGrid.PrimaryGrid.MultiSelect = false;
			this.gridHost.dataGrid.PrimaryGrid.NoRowsText = componentResourceManager.GetString("Esporta.noRowsText.Text");
			this.gridHost.dataGrid.PrimaryGrid.NullString = componentResourceManager.GetString("Esporta.nullString.Text");
			this.gridHost.dataGrid.PrimaryGrid.ReadOnly = true;
			this.gridHost.dataGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
			this.gridHost.dataGrid.PrimaryGrid.RowHeaderWidth = 40;
			this.gridHost.dataGrid.PrimaryGrid.ShowCheckBox = false;
			this.gridHost.dataGrid.PrimaryGrid.ShowDropShadow = false;
			this.gridHost.dataGrid.PrimaryGrid.ShowRowGridIndex = true;
			this.gridHost.dataGrid.PrimaryGrid.ShowTreeButton = false;
			this.gridHost.dataGrid.PrimaryGrid.Title.Text = componentResourceManager.GetString("Esporta.bs_dati.Title");
			this.gridHost.dataGrid.PrimaryGrid.VirtualRowHeight = 24;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.gridHost.dataGrid);
			this.DoubleBuffered = true;
			base.MinimizeBox = false;
			base.Name = SymbolManager2.Properties.Resources.DecodeString(2042845726, null, 2);
			base.ResumeLayout(false);
		}
	}
}
