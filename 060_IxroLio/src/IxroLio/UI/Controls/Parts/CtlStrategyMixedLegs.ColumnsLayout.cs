/*
 * Saves and restores the order and visibility of the grid's configurable columns, which are the
 * columns whose tag carries a Security.Properties id. GetColumnsLayout returns visible tagged
 * columns in on-screen order. SetColumnsLayout hides every tagged column, then shows the listed
 * ones in list order, then moves hidden columns to the end, and stores the list on the strategy.
 * Helpers zero one leg option and switch price cell highlighting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using calneVo;
using galdaLio;
using DataFeed;
using galdaLio.Options;
using GridColumn = DevComponents.DotNetBar.SuperGrid.GridColumn;

namespace IxroLio.UI.Controls.Parts
{
	public partial class CtlStrategyMixedLegs : AbstractPartControl
	{
		private void ZeroLegOption(string ticker, OptionSeries series, double strike, DateTime expirationDate, string CP)
		{
			if (strategy == null) return;
			// With no strategy or no matching option, nothing is zeroed and no error is raised.
			Option op = strategy.FindOption(ticker, CP, series, strike, expirationDate);
			if (op == null) return;
			op.Zero(false);
		}
		public List<Security.Properties> GetColumnsLayout()
		{
			// Keyed by DisplayIndex so Values come out in on-screen order; two visible columns
			// sharing an index would make Add throw.
			SortedDictionary<int, Security.Properties> layout = new SortedDictionary<int, Security.Properties>();
			foreach(GridColumn c in grid.PrimaryGrid.Columns)
			{
				if (!c.Visible)
					continue;
				GenericColumnTag tag = c.Tag as GenericColumnTag;
				if (tag == null || tag.columnID == null)
					continue;
				Security.Properties colid = (Security.Properties)tag.columnID;
				layout.Add(c.DisplayIndex,colid);
			}
			return layout.Values.ToList();
		}
		public void SetColumnsLayout(List<Security.Properties> layout)
		{
			if (layout == null)
				return;
			// Starts at the count of untagged columns, so with 2 fixed columns the first listed
			// one gets index 2.
			int di = 0;
			// first - hide the configurable columns, fixed ones keep their positions
			foreach(GridColumn c in grid.PrimaryGrid.Columns)
			{	
				GenericColumnTag tag = c.Tag as GenericColumnTag;
				if (tag == null || tag.columnID == null)
				{
					di++;
					continue;
				}
				c.Visible = false;
			}
			// then - set visibility and positions
			foreach(Security.Properties colid in layout)
			{
				GridColumn c = grid.GetColumnByID(colid, grid.PrimaryGrid);
				if (c == null)
					continue;
				// Skipped ids stay hidden but are still saved in MixedViewColumns.
				if (!UserInfo.HasPermission(UserPermissions.AdvancedAnalysis) && colid == Security.Properties.OptionState)
					continue;
				// Inclusive range relies on enum ordering between the two barrier values.
				if ((colid >= Security.Properties.LiveBarrierLevel) && (colid <= Security.Properties.IBBarrierLevel))
					continue;
				c.Visible = true;
				c.DisplayIndex = di++;
			}
			// finally - hidden columns go after the visible ones
			foreach(GridColumn c in grid.PrimaryGrid.Columns)
			{
				if (c.Visible)
					continue;
				c.DisplayIndex = di++;
			}
			m_autoSize = true;
			if (strategy!=null)
				strategy.MixedViewColumns = layout;
		}	
		public void SetColumnsLayout(List<int> layout)
		{
			if (layout == null)
				return;
			if (strategy == null)
				return;
			// Unlike the list overload, this one does nothing when there is no strategy.
			var l = new List<Security.Properties>();
			foreach(int p in layout)
				l.Add((Security.Properties) p);
			SetColumnsLayout(l);
		}
		private void ApplyPriceCellHighlight(bool EnableHighlight)
		{
			isInitialized = EnableHighlight;
			foreach (GridColumn c in grid.PrimaryGrid.Columns)
			{
				if (c == null) continue;
				GenericColumnTag tag = c.Tag as GenericColumnTag;
				if (!(tag is GenericColumnTag)) continue;
				// Updating the tag covers cells created later; the row loop updates existing
				// cells.
				if (tag.CellType == typeof(PriceGridCell))
				{
					tag.PriceGridCellEnableHighlight = EnableHighlight;
				}
			}
			foreach (GridRow r in grid.PrimaryGrid.Rows)
			{
				if (r == null) continue;
				foreach (GridCell c in r.Cells)
				{
					GridCell cell = c as GridCell;
					if (cell != null)
					{
						PriceGridCell pgc = cell as PriceGridCell;
						if (pgc != null)
						{
							pgc.EnableHighlight = EnableHighlight;
						}
					}
				}
			}
		}
	}
}
