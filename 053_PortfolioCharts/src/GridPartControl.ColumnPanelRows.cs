/*
 * Keeps this grid panel's rows in step with the securities of the holder's context, and formats
 * each row for an analysis date. Rows are tied to securities through their Tag. RefreshRows
 * reloads grid data when the context's redraw mode is FULL and it is not suspended. It then walks
 * all rows, nested ones included, drops rows whose security is disposed, and resizes and formats
 * the rest. SyncRows matches top-level rows against the context's ordered list, removing stale
 * rows and appending new ones before formatting them all.
 */
using System;
using System.Collections.Generic;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
	internal sealed partial class GridPartControl : IxroLio.UI.AbstractPartControl
	{
		internal sealed partial class ColumnGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			public void RefreshRows()
			{
				if (this.holder.Context == null)
				{
					return;
				}
				// EndDataUpdate sits in the finally block, so the grid leaves update mode even
				// when formatting throws.
				try
				{
					if (this.holder.Context.RedrawMode == galdaLio.Strategies.StrategyRedrawMode.FULL && !this.holder.Context.Suspended)
					{
						this.RefreshGridData();
					}
					System.DateTime dateTime = this.holder.Context.AnalysisDate;
					// MinValue, MaxValue or any date in 1970 counts as unset, and the current time
					// is used in its place.
					if (dateTime == System.DateTime.MinValue || dateTime == System.DateTime.MaxValue || dateTime.Year == 1970)
					{
						dateTime = System.DateTime.Now;
					}
					int rowHeight = this.DefaultRowHeight;
					// A row height of zero or less would hide rows, so 22 is used instead.
					if (rowHeight < 1)
					{
						rowHeight = 22;
					}
					this.BeginDataUpdate();
					System.Collections.Generic.List<DevComponents.DotNetBar.SuperGrid.GridRow> list = new System.Collections.Generic.List<DevComponents.DotNetBar.SuperGrid.GridRow>();
					this.CollectRows(this.Rows, ref list);
					// Disposed rows are gathered here and removed after the loop, because removing
					// them while enumerating would break the iteration.
					System.Collections.Generic.List<DevComponents.DotNetBar.SuperGrid.GridRow> toRemove = new System.Collections.Generic.List<DevComponents.DotNetBar.SuperGrid.GridRow>();
					foreach (DevComponents.DotNetBar.SuperGrid.GridRow gridRow in list)
					{
						if (gridRow == null)
						{
							continue;
						}
						galdaLio.Security security = gridRow.Tag as galdaLio.Security;
						if (security == null)
						{
							continue;
						}
						if (security.IsDisposed)
						{
							toRemove.Add(gridRow);
							continue;
						}
						// Rows whose security the context does not find are left as they are: they
						// are neither removed nor reformatted.
						if (this.holder.Context.FindSecurity(security) == null)
						{
							continue;
						}
						gridRow.RowHeight = rowHeight;
						this.FormatRow(gridRow, security, dateTime);
					}
					foreach (DevComponents.DotNetBar.SuperGrid.GridRow gridRow in toRemove)
					{
						this.Rows.Remove(gridRow);
					}
				}
				finally
				{
					base.EndDataUpdate();
				}
			}

			public void ApplyFont()
			{
				this.DefaultVisualStyles.CellStyles.Default.Font = this.titleFont;
			}

			/// <summary>
			/// Works depth first: each row is added before the rows of any container it holds, so
			/// nested rows follow their parent.
			/// </summary>
			private void CollectRows(DevComponents.DotNetBar.SuperGrid.GridItemsCollection items, ref System.Collections.Generic.List<DevComponents.DotNetBar.SuperGrid.GridRow> rows)
			{
				if (items == null || rows == null)
				{
					return;
				}
				foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in items)
				{
					DevComponents.DotNetBar.SuperGrid.GridRow gridRow = element as DevComponents.DotNetBar.SuperGrid.GridRow;
					if (gridRow != null)
					{
						rows.Add(gridRow);
					}
					DevComponents.DotNetBar.SuperGrid.GridContainer gridContainer = element as DevComponents.DotNetBar.SuperGrid.GridContainer;
					if (gridContainer != null)
					{
						this.CollectRows(gridContainer.Rows, ref rows);
					}
				}
			}

			/// <summary>
			/// Works only on the top-level Rows collection.
			/// </summary>
			private void SyncRows()
			{
				if (this.holder.Context == null)
				{
					return;
				}
				var list = this.holder.Context.GetOrderedSecuritiesList();
				if (list == null)
				{
					return;
				}
				// An empty list clears every row, while a null list leaves the rows untouched.
				if (list.Count < 1)
				{
					this.Rows.Clear();
					return;
				}
				System.DateTime dateTime = this.holder.Context.AnalysisDate;
				if (dateTime == System.DateTime.MinValue || dateTime == System.DateTime.MaxValue || dateTime.Year == 1970)
				{
					dateTime = System.DateTime.Now;
				}
				System.Collections.Generic.List<DevComponents.DotNetBar.SuperGrid.GridRow> toRemove = new System.Collections.Generic.List<DevComponents.DotNetBar.SuperGrid.GridRow>();
				foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in this.Rows)
				{
					DevComponents.DotNetBar.SuperGrid.GridRow gridRow = element as DevComponents.DotNetBar.SuperGrid.GridRow;
					if (gridRow == null)
					{
						continue;
					}
					galdaLio.Security security = gridRow.Tag as galdaLio.Security;
					// Matched securities are taken out of the list, so what is left afterwards are
					// securities with no row. For example, with rows tagged A, A, B and a list of
					// A, C, the second A row and the B row are removed, and a row for C is
					// appended.
					if (security != null && list.Contains(security))
					{
						list.Remove(security);
					}
					else
					{
						toRemove.Add(gridRow);
					}
				}
				foreach (DevComponents.DotNetBar.SuperGrid.GridRow gridRow in toRemove)
				{
					this.Rows.Remove(gridRow);
				}
				foreach (galdaLio.Security security in list)
				{
					DevComponents.DotNetBar.SuperGrid.GridRow gridRow = new DevComponents.DotNetBar.SuperGrid.GridRow();
					// Each new row gets one blank cell per column, so FormatRow has a cell for
					// every column.
					for (int i = 0; i < this.Columns.Count; i++)
					{
						gridRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell());
					}
					gridRow.Tag = security;
					this.Rows.Add(gridRow);
				}
				// Existing rows are formatted here too, not only the appended ones.
				foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in this.Rows)
				{
					DevComponents.DotNetBar.SuperGrid.GridRow gridRow = element as DevComponents.DotNetBar.SuperGrid.GridRow;
					if (gridRow == null)
					{
						continue;
					}
					galdaLio.Security security = gridRow.Tag as galdaLio.Security;
					if (security != null)
					{
						this.FormatRow(gridRow, security, dateTime);
					}
				}
			}
		}
	}
}
