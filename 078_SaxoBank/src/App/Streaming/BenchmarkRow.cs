/*
 * Loads BenchmarkRow items into a SuperGrid panel, sorted by Name. Plain items show Name and
 * Value, while an item that has its own Panel gets an empty value cell and that panel as a
 * collapsed child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Streaming
{
	internal sealed partial class BenchmarkRow
	{
		public GridPanel Panel;
		public string Name	= string.Empty;
		public string Value	= string.Empty;
		public string Note	= string.Empty;
		public static void PopulateGrid (List<BenchmarkRow> l, GridPanel g)
		{
			// A null or empty list returns early, so the grid keeps whatever rows it already had.
			if (l == null || l.Count < 1 || g == null) return;
			g.BeginDataUpdate();
			g.Rows.Clear();
			foreach (var ti in l.OrderBy(t => t.Name))
				{
					if (ti == null) continue;
					if (ti.Panel == null)
					{
						GridRow i = new GridRow(new object[] { ti.Name, ti.Value }) { Tag = ti };
						g.Rows.Add(i);
					}
					else
					{
						GridRow i = new GridRow(new object[] { ti.Name, null }) { Tag = ti };
						g.Rows.Add(i);
						i.Rows.Add(ti.Panel);
						i.Expanded = false;
					}
				}
			g.EndDataUpdate();
		}
	}
}
