/*
 * Both methods prepare a grid combo-box editor before a cell is edited. Each checks that the
 * primary connection is open, loads a cached item list using the cell's font, refills the combo
 * with those items, preselects the item whose integer value equals a current value, copies the
 * cell's colours and sets the dropdown width. The first method reads the current value from a grid
 * cell, the second from a record's Limit.
 */
#region Using directives

using System.Data;
using System.Drawing;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using beeUI;

#endregion

namespace App.GridEditing
{
	internal static partial class ComboEditHelper
	{

		public static void FillComboBoxFromCell(GridEditEventArgs m, GridCell gc)
		{
			// Cancel is set first so that every early return below refuses the edit; it is cleared
			// only once every step has completed.
			m.Cancel = true;
			//
			if (AppSettings.ConnectionPrimary == null) return;
			if (AppSettings.ConnectionPrimary.State != ConnectionState.Open) return;
			//
			if (m == null) return;
			if (m.GridCell == null) return;
			if (m.GridCell.GridRow == null) return;
			if (m.GridCell.GridColumn == null) return;
			if (m.GridPanel == null) return;
			if (m.EditControl == null) return;
			if (gc == null) return;
			//
			GridComboBoxExEditControl cb = m.EditControl as GridComboBoxExEditControl;
			if (cb == null) return;
			//
			VisualStyle vs = m.GridCell.GetEffectiveStyle(StyleType.Default);
			// Font is null when the effective style is not a CellVisualStyle, and it is passed to
			// LoadComboSource either way.
			Font font = (vs is CellVisualStyle) ? (vs as CellVisualStyle).Font : null;
			ComboCache actItem = LoadComboSource(font);
			if (actItem == null) return;
			if (actItem.Items == null) return;
			//
			int gcV = -1;
			// A cell value that is not a boxed int, such as null or a string, throws here and
			// cancels the edit.
			try { gcV = (int)gc.Value; }
			catch
			{
				m.Cancel = true;
				return;
			};
			//
			cb.Items.Clear();
			cb.StretchBehavior = StretchBehavior.Both;
			//
			int selOldId = -1;
			int iId = 0;
			foreach (var item in actItem.Items)
			{
				int id;
				try { id = (int)item.Value; }
				catch { id = int.MinValue; }
				// If several items share the value, the last one wins because selOldId is
				// overwritten.
				if (id == gcV) selOldId = iId;
				cb.Items.Add(item);
				iId++;
			};
			//
			if (selOldId >= 0) cb.SelectedIndex = selOldId;
			//
			if (vs is CellVisualStyle cvs)
			{
				if (cvs.Background != null)
					cb.BackColor = cvs.Background.Color1;
				cb.ForeColor = cvs.TextColor;
			};
			// The cache's Position value is used as the dropdown width.
			cb.DropDownWidth = actItem.Position;
			//
			m.Cancel = false;
		}

		public static void FillComboBoxFromState(GridEditEventArgs m, RecordCopier.SecurityRecord record)
		{
			m.Cancel = true;
			//
			if (AppSettings.ConnectionPrimary == null) return;
			if (AppSettings.ConnectionPrimary.State != ConnectionState.Open) return;
			//
			if (m == null) return;
			if (m.GridCell == null) return;
			if (m.GridCell.GridRow == null) return;
			if (m.GridCell.GridColumn == null) return;
			if (m.GridPanel == null) return;
			if (m.EditControl == null) return;
			if (record == null) return;
			//
			GridComboBoxExEditControl cb = m.EditControl as GridComboBoxExEditControl;
			if (cb == null) return;
			//
			VisualStyle vs = m.GridCell.GetEffectiveStyle(StyleType.Default);
			Font font = (vs is CellVisualStyle) ? (vs as CellVisualStyle).Font : null;
			ComboCache actItem = LoadComboSource(font);
			if (actItem == null) return;
			if (actItem.Items == null) return;
			//
			int limit = record.Limit;
			cb.Items.Clear();
			cb.StretchBehavior = StretchBehavior.Both;
			//
			int selOldId = -1;
			int iId = 0;
			foreach (var item in actItem.Items)
			{
				int id;
				try { id = (int)item.Value; }
				catch { id = int.MinValue; }
				// Matching works as in the cell variant, and the last item with an equal value is
				// the one selected.
				if (id == limit) selOldId = iId;
				cb.Items.Add(item);
				iId++;
			};
			//
			if (selOldId >= 0) cb.SelectedIndex = selOldId;
			//
			if (vs is CellVisualStyle cvs)
			{
				if (cvs.Background != null)
					cb.BackColor = cvs.Background.Color1;
				cb.ForeColor = cvs.TextColor;
			};
			cb.DropDownWidth = actItem.Position;
			//
			m.Cancel = false;
		}

	}
}
