/*
 * Fills a SuperGrid panel with one row per entry, sorted by title. Entries with a nested panel
 * become collapsed parent rows, and the rest show their title and value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using beeUI;
using zalneBex;
using DevComponents.AdvTree;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace App.SymbolSelection
{
	internal sealed class GridRowBuilder
	{
		public GridPanel Panel = null;
		public string Title = string.Empty;
		public string Value = string.Empty;
		public string Key = string.Empty;

		/// <summary>
		/// Does nothing for a null or empty list or a null grid. Otherwise it replaces all existing
		/// rows between BeginDataUpdate and EndDataUpdate.
		/// </summary>
		public static void Populate(List<GridRowBuilder> list, GridPanel gp) {
			if(null == list) return;
			if(list.Count < 1) return;
			if(null == gp) return;
			gp.BeginDataUpdate();
			gp.Rows.Clear();
			// Null entries are skipped, and each row's Tag keeps its source entry.
			foreach(GridRowBuilder up in list.OrderBy(x => x.Title)) {
				if(null == up) continue;
				if(null != up.Panel) {
					// The value cell stays null here. The nested panel is added only after the row
					// joins the grid, and it starts collapsed.
					GridRow grw = new GridRow(new object[] { up.Title, null });
					(grw as GridRow).Tag = up as GridRowBuilder;
					gp.Rows.Add(grw as GridRow);
					(grw as GridRow).Rows.Add(up.Panel);
					(grw as GridRow).Expanded = false;
				} else {
					GridRow grw = new GridRow(new object[] { up.Title, up.Value });
					(grw as GridRow).Tag = up as GridRowBuilder;
					gp.Rows.Add(grw as GridRow);
				}
			}
			gp.EndDataUpdate();
		}

		internal sealed class PanelControls
		{
			internal beeTableLayoutPanel LayoutPanel;
			internal ComboItem FirstItem;
			internal ComboItem SecondItem;
			internal CheckBoxX Checkbox;
		}
	}
}
