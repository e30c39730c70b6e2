/*
 * Keeps the grid panel's security rows in step with the owner context. One routine reconciles
 * top-level rows against the context's ordered securities list, adding and dropping rows, while
 * the other walks all nested rows, drops expired or unmatched ones and refreshes the rest. Both
 * treat an unset analysis date as today, and both fill cells through one binding helper that uses
 * the presenter's header font.
 */
using galdaLio;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioGridControl2 : AbstractPartControl
	{
		private sealed partial class ColumnCacheEntry : GridPanel
		{
			public void RebuildRows()
			{
				if (chooserPresenter.OwnerContext == null)
				{
					return;
				}
				try
				{
					// In manual redraw mode the data is refreshed first, unless the recalc flag
					// call returns true.
					if (chooserPresenter.OwnerContext.RedrawMode == galdaLio.Strategies.StrategyRedrawMode.Manual && !RenameDialog.GetFullRecalcFlag(chooserPresenter.OwnerContext, 923, 'Α'))
					{
						RefreshData();
					}
					DateTime dt = chooserPresenter.OwnerContext.AnalysisDate;
					// MinValue, MaxValue or any date in 1970 counts as unset and is replaced by
					// today.
					if (dt == DateTime.MinValue || dt == DateTime.MaxValue || dt.Year == 1970)
					{
						dt = DateTime.Today;
					}
					int height = ChartPointRangeForm.GetGridRowHeight(this, 'ͷ', '͓');
					// A height below 1 from the lookup falls back to 22.
					if (height < 1)
					{
						height = 22;
					}
					BeginDataUpdate();
					List<GridRow> list = new List<GridRow>();
					// Flattening through nested containers means rows inside groups are checked
					// and resized too.
					CollectRows(Rows, ref list);
					// Rows to drop are gathered here and removed only after the loop has finished.
					List<GridRow> list2 = new List<GridRow>();
					foreach (GridRow gridRow in list)
					{
						Security s = gridRow.Tag as Security;
						if (s == null || s.IsExpired || PortfolioChartControl3.FindStrategySecurity(chooserPresenter.OwnerContext, s, 21, '\r') == null)
						{
							list2.Add(gridRow);
							continue;
						}
						gridRow.RowHeight = height;
						BindRowDetails(gridRow, s, dt);
					}
					foreach (GridRow current in list2)
					{
						Rows.Remove(current);
					}
				}
				finally
				{
					// EndDataUpdate sits in finally so it still runs when binding or removal
					// throws.
					EndDataUpdate();
				}
			}

			public void ApplyFont()
			{
				DefaultVisualStyles.CellStyles.Default.Font = chooserPresenter.HeaderFont;
			}

			/// <summary>
			/// Depth-first: each row is added before the rows of any container it holds; a null
			/// collection or list adds nothing.
			/// </summary>
			private void CollectRows(GridItemsCollection items, ref List<GridRow> rowsCollection)
			{
				if (items == null)
				{
					return;
				}
				if (rowsCollection == null)
				{
					return;
				}
				foreach (GridElement element in items)
				{
					GridRow row = element as GridRow;
					if (row != null)
					{
						rowsCollection.Add(row);
					}
					GridContainer gridContainer = element as GridContainer;
					if (gridContainer != null)
					{
						CollectRows(gridContainer.Rows, ref rowsCollection);
					}
				}
			}

			private void ReloadSecurityRows()
			{
				if (chooserPresenter.OwnerContext == null)
				{
					return;
				}
				List<Security> securities = chooserPresenter.OwnerContext.GetOrderedSecuritiesList();
				if (securities == null)
				{
					return;
				}
				// An empty list clears every row, while a null list leaves the rows untouched.
				if (securities.Count < 1)
				{
					Rows.Clear();
					return;
				}
				DateTime dt = chooserPresenter.OwnerContext.AnalysisDate;
				if (dt == DateTime.MinValue || dt == DateTime.MaxValue || dt.Year == 1970)
				{
					dt = DateTime.Today;
				}
				List<GridRow> toRemove = new List<GridRow>();
				foreach (GridElement element in Rows)
				{
					GridRow row = element as GridRow;
					if (row == null)
					{
						continue;
					}
					Security s = row.Tag as Security;
					if (s == null)
					{
						toRemove.Add(row);
						continue;
					}
					// Each match is taken out of the list, so only securities without a row remain
					// to be appended below, and a second row for the same security is removed.
					if (securities.Contains(s))
					{
						securities.Remove(s);
					}
					else
					{
						toRemove.Add(row);
					}
				}
				foreach (GridRow row in toRemove)
				{
					Rows.Remove(row);
				}
				foreach (Security s in securities)
				{
					GridRow row = new GridRow();
					ctlStrategiesQuickAlerts.InitializeRow(row, this);
					row.Tag = s;
					Rows.Add(row);
				}
				// Every remaining row that has a security is rebound, existing rows as well as new
				// ones.
				foreach (GridElement element in Rows)
				{
					GridRow row = element as GridRow;
					if (row == null)
					{
						continue;
					}
					Security s = row.Tag as Security;
					if (s != null)
					{
						BindRowDetails(row, s, dt);
					}
				}
			}

			private void BindRowDetails(GridRow row, Security security, DateTime date)
			{
				PortfolioTabView.FillSecurityRow(row, security, date, chooserPresenter.HeaderFont);
			}
		}
	}
}
