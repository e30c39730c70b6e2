/*
 * Fills a grid combo-box editor with one of two fixed four-item code lists chosen by type, selects
 * the entry matching the cell's integer value, colors the editor from the cell's effective style,
 * and sizes the drop-down to the widest label. The edit stays cancelled unless the primary
 * connection is open and all grid and editor objects are present, and only a fully prepared editor
 * clears the cancel flag.
 */
using System.Data.Common;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace App.GridEditing
{
	internal static partial class ComboEditHelper
	{

		public static void RefreshComboEditor(GridEditEventArgs m, int type)
		{
			// Cancel is set first so that every early return leaves the edit refused.
			m.Cancel = true;
			if ((AppSettings.ConnectionPrimary != null) && (AppSettings.ConnectionPrimary.State == System.Data.ConnectionState.Open))
			{
				if (m == null || m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null || m.GridPanel == null || m.EditControl == null)
					return;

				var cbo = m.EditControl as GridComboBoxExEditControl;
				if (cbo == null)
					return;

				cbo.Items.Clear();
				cbo.StretchBehavior = StretchBehavior.VerticalOnly;

				VisualStyle style = m.GridCell.GetEffectiveStyle(StyleType.Default);

				int value = 4;
				int maxWidth = 0;
				int idx = 0;
				int selectedIndex = -1;

				cbo.Items.Clear();

				if (type == 0)
				{
					cbo.Items.Add(new beeUI.ComboItem(ComboBoxHelpers.GetCachedString('¯', 8, 1185772099, null), 0));
					cbo.Items.Add(new beeUI.ComboItem(MainForm2.DecodeString(null, 30, 1025423059, 0), 1));
					cbo.Items.Add(new beeUI.ComboItem(SymbolManager2.DataManagerExt.ResolveText(5, 1, null, 62026029), 2));
					cbo.Items.Add(new beeUI.ComboItem(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069680339, 16, 6, 6), 3));
					value = 1;
				}
				else
				{
					cbo.Items.Add(new beeUI.ComboItem(MainForm2.DecodeString(null, 29, 1025423062, 5), 1));
					cbo.Items.Add(new beeUI.ComboItem(BrokerCostsWizardForm.DecodeString(1329791582, 'á', 0), 4));
					cbo.Items.Add(new beeUI.ComboItem(DataFeedForm.DecodeString(0, 13L, 1083103193), 5));
					cbo.Items.Add(new beeUI.ComboItem(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069680339, 29, 16, 6), 3));
					value = 4;
				}

				try
				{
					// A cell value that is not a boxed int, including null, falls back to the
					// list's default code: 1 for type 0, otherwise 4.
					value = (int)m.GridCell.Value;
				}
				catch
				{
					if (type == 0)
						value = 1;
					else
						value = 4;
				}


				foreach (beeUI.ComboItem item in cbo.Items)
				{
					if (item is beeUI.ComboItem)
					{
						if ((style as CellVisualStyle).Font != null)
						{
							// The widest label in the cell font sets the drop-down width, and with
							// no font the width stays 0.
							System.Drawing.Size size = TextRenderer.MeasureText(item.Text, (style as CellVisualStyle).Font);
							if (size.Width > maxWidth)
								maxWidth = size.Width;
						}

						int val = -1;
						try
						{
							val = (int)item.Value;
						}
						catch { val = -1; }
						// If codes repeat, the last matching item wins, and with no match the
						// selection is left unchanged.
						if (val == value)
						{
							selectedIndex = idx;
						}
						idx++;
					}
				}

				if (selectedIndex >= 0)
					cbo.SelectedIndex = selectedIndex;

				if (style is CellVisualStyle)
				{
					if ((style as CellVisualStyle).Background != null)
						cbo.BackColor = (style as CellVisualStyle).Background.Color1;
					cbo.ForeColor = (style as CellVisualStyle).TextColor;
				}

				// With no measured width, a 17-pixel scroll bar gives 100 + 17 + 8 = 125 pixels.
				if (maxWidth < 1)
					maxWidth = 100;

				maxWidth += SystemInformation.VerticalScrollBarWidth + 8;
				cbo.DropDownWidth = maxWidth;

				m.Cancel = false;
				return;
			}
		}
	}
}
