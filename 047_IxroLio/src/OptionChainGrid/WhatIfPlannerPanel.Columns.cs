/*
 * Creates the fourteen columns of the what-if planner grid and styles their headers. The layout is
 * a description column, a result column, and four groups, each made of a narrow decrease column,
 * an editable integer value column and a narrow increase column. BuildColumns turns the tag list
 * into grid columns in list order and gives each one a display index. It turns sorting off, adds
 * the columns to the primary grid, auto-sizes them using the widths collected in
 * settings.ColumnWidths, colors the headers by group and then widens the minimum width of the
 * value columns. ApplyHeaderColors does the header coloring and is used only by BuildColumns.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.UI;

namespace OptionChainGrid
{
	internal sealed partial class WhatIfPlannerPanel : AbstractPartControl
	{
		/// <summary>
		/// Rebuilds the grid's columns from scratch: the existing columns are cleared first, and
		/// the tags' list order becomes the display order.
		/// </summary>
		private void BuildColumns() {
			// Only the four value columns set ReadOnly = false and an integer editor. The decrease
			// and increase columns set neither property, so they keep whatever GenericColumnTag
			// defaults to. Value columns start 60 wide and step columns 24.
			List<GenericColumnTag> columnTags = new List<GenericColumnTag> {
				new GenericColumnTag {
					// The description column is the only left-aligned one; every other column is
					// centered. Header texts and tooltips all come from resource lookups.
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
					columnID = ColumnKind.Description,
					HeaderText = IxroLio.Chain.Controls.CtlSimpleChain.ReadResourceString(null, 6, 193703341),
					ReadOnly = true,
					Tooltip = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 25, 7, 1264984547)
				},
				new GenericColumnTag {
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
					columnID = ColumnKind.Result,
					HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287691, null, 1),
					Tooltip = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 17, 0, 1264984330),
					ReadOnly = true,
					FixedWidth = true,
					Width = 60
				},
				new GenericColumnTag {
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
					columnID = ColumnKind.FirstDecrease,
					HeaderText = IxroLio.Chain.Controls.WhatIfSettings.DecodeString(3L, 1052198170, 3),
					Tooltip = IxroLio.Chain.Controls.ctlQuickComparison.DecodeString(966056701, null, 6),
					FixedWidth = true,
					Width = 24
				},
				new GenericColumnTag {
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
					columnID = ColumnKind.FirstValue,
					HeaderText = IxroLio.Chain.Controls.CtlSimpleChain.ReadResourceString(null, 0, 193703390),
					Tooltip = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287688, null, 8),
					ReadOnly = false,
					EditorType = typeof(GridIntegerInputEditControl),
					FixedWidth = true,
					Width = 60
				},
				new GenericColumnTag {
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
					columnID = ColumnKind.FirstIncrease,
					HeaderText = IxroLio.Chain.Controls.ctlQuickComparison.DecodeString(966056601, null, 1),
					Tooltip = IxroLio.Chain.Controls.CtlSimpleChain.ReadResourceString(null, 2, 193703363),
					FixedWidth = true,
					Width = 24
				},
				new GenericColumnTag {
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
					columnID = ColumnKind.SecondDecrease,
					HeaderText = IxroLio.Chain.Controls.WhatIfSettings.DecodeString(5L, 1052198174, 7),
					Tooltip = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 22, 5, 1264984339),
					FixedWidth = true,
					Width = 24
				},
				new GenericColumnTag {
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
					columnID = ColumnKind.SecondValue,
					HeaderText = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175246, 7),
					Tooltip = IxroLio.Chain.Controls.WhatIfSettings.DecodeString(13L, 1052198172, 1),
					ReadOnly = false,
					EditorType = typeof(GridIntegerInputEditControl),
					FixedWidth = true,
					Width = 60
				},
				new GenericColumnTag {
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
					columnID = ColumnKind.SecondIncrease,
					HeaderText = IxroLio.Chain.Controls.ctlQuickComparison.DecodeString(966056605, null, 5),
					Tooltip = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175261, 7),
					FixedWidth = true,
					Width = 24
				},
				new GenericColumnTag {
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
					columnID = ColumnKind.ThirdDecrease,
					HeaderText = IxroLio.Chain.Controls.WhatIfSettings.DecodeString(12L, 1052198172, 5),
					Tooltip = IxroLio.Chain.Controls.ctlQuickComparison.DecodeString(966056581, null, 1),
					FixedWidth = true,
					Width = 24
				},
				new GenericColumnTag {
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
					columnID = ColumnKind.ThirdValue,
					HeaderText = IxroLio.Chain.Controls.CtlSimpleChain.ReadResourceString(null, 3, 193703395),
					Tooltip = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287727, null, 5),
					ReadOnly = false,
					EditorType = typeof(GridIntegerInputEditControl),
					FixedWidth = true,
					Width = 60
				},
				new GenericColumnTag {
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
					columnID = ColumnKind.ThirdIncrease,
					HeaderText = IxroLio.Chain.Controls.ctlQuickComparison.DecodeString(966056604, null, 4),
					Tooltip = IxroLio.Chain.Controls.CtlSimpleChain.ReadResourceString(null, 8, 193703195),
					FixedWidth = true,
					Width = 24
				},
				new GenericColumnTag {
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
					columnID = ColumnKind.FourthDecrease,
					HeaderText = IxroLio.Chain.Controls.WhatIfSettings.DecodeString(4L, 1052198174, 7),
					Tooltip = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 3, 3, 1264984374),
					FixedWidth = true,
					Width = 24
				},
				new GenericColumnTag {
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
					columnID = ColumnKind.FourthValue,
					HeaderText = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175226, 1),
					Tooltip = IxroLio.Chain.Controls.WhatIfSettings.DecodeString(10L, 1052198259, 4),
					ReadOnly = false,
					EditorType = typeof(GridIntegerInputEditControl),
					FixedWidth = true,
					Width = 60
				},
				new GenericColumnTag {
					Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
					columnID = ColumnKind.FourthIncrease,
					HeaderText = IxroLio.Chain.Controls.ctlQuickComparison.DecodeString(966056606, null, 6),
					Tooltip = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175221, 1),
					FixedWidth = true,
					Width = 24
				}
			};
			// Counts up once per tag. Description gets 0, Result 1, FirstDecrease 2, and so on up
			// to FourthIncrease at 13.
			int displayIndex = 0;
			// Clears the primary grid's column collection before the loop, so calling BuildColumns
			// again does not stack a second set of columns on the first.
			IxroLio.Chain.Forms.frmQuickComparison.ClearColumns<GridColumnCollection>(IxroLio.Chain.Forms.FrmExtendedChain.GetGridColumns<GridPanel>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 1023, 957), 823, 818), 585, 637);
			using (List<GenericColumnTag>.Enumerator tagEnumerator = columnTags.GetEnumerator())
			{
				while (tagEnumerator.MoveNext())
				{
					GenericColumnTag tag = tagEnumerator.Current;
					// Applied to every tag whatever its initializer says. Sizing then comes from
					// Width, FixedWidth and the AutoSizeColumns pass below rather than from
					// per-column auto-sizing.
					tag.AutoSize = false;
					// The tag holds the id in a form that needs a cast back to ColumnKind before
					// the switch can match on it.
					ColumnKind columnID = (ColumnKind)tag.columnID;
					// Each tag produces one GridColumn. This object is the key stored in
					// settings.ColumnWidths and the column added to the grid.
					GridColumn column = IxroLio.Chain.Controls.ctlQuickComparison.GetGridColumn<GenericColumnTag>(tag, 245, 198);
					switch (columnID)
					{
						// Only the eight decrease and increase columns are registered with a width
						// of 24, matching their tag Width. The description, result and value
						// columns are left out of the map, so AutoSizeColumns treats them
						// differently.
						case ColumnKind.FirstDecrease:
						case ColumnKind.FirstIncrease:
						case ColumnKind.SecondDecrease:
						case ColumnKind.SecondIncrease:
						case ColumnKind.ThirdDecrease:
						case ColumnKind.ThirdIncrease:
						case ColumnKind.FourthDecrease:
						case ColumnKind.FourthIncrease:
							settings.ColumnWidths.Add(column, 24);
							break;
					}
					// Post-increment: the column gets the current index and the counter moves on
					// to the next one.
					IxroLio.Chain.Controls.ctlQuickComparison.SetColumnDisplayIndex<GridColumn>(column, displayIndex++, 459, 488);
					// Sorting is turned off on every column, so clicking a header never reorders
					// the planner rows.
					PropertyGridCell.SetColumnSortMode<GridColumn>(column, ColumnSortMode.None, 773, 'ͥ');
					// Added in the same order as the display indexes, so the collection order and
					// the display order agree.
					IxroLio.Chain.Resources.ctlWhatIfPlanner.AddColumn<GridColumnCollection, GridColumn>(IxroLio.Chain.Forms.FrmExtendedChain.GetGridColumns<GridPanel>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 370, 304), 363, 366), column, 'ί', 933);
				}
			}
			// Must run after every column is in the grid. It sizes them with this control's font
			// and uses settings.ColumnWidths for the step columns.
			GridStyle.AutoSizeColumns(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 741, 679), PropertyGridCell.GetControlFont<System.Windows.Forms.Control>(this, 550, 599), settings.ColumnWidths);
			// Header text colors are set per group. Result uses ColorPalette, group one
			// SecondaryColors, group two ChartFillColors, group three AccentColors2 and group four
			// AccentColors. Within a group the value, decrease and increase headers share one
			// palette. The description header is not colored.
			ApplyHeaderColors(IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeSuperGrid, object>(settings.Grid, ColumnKind.Result, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 874, 808), 'ː', 'ʮ'), IxroLio.Chain.Controls.ctlComparison.ColorPalette);
			ApplyHeaderColors(IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeSuperGrid, object>(settings.Grid, ColumnKind.FirstValue, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 811, 873), 'Ş', 'Ġ'), IxroLio.Chain.Controls.ctlComparison.SecondaryColors);
			ApplyHeaderColors(IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeSuperGrid, object>(settings.Grid, ColumnKind.FirstDecrease, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 345, 283), '2', 'L'), IxroLio.Chain.Controls.ctlComparison.SecondaryColors);
			ApplyHeaderColors(IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeSuperGrid, object>(settings.Grid, ColumnKind.FirstIncrease, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 765, 703), 'ė', 'ũ'), IxroLio.Chain.Controls.ctlComparison.SecondaryColors);
			ApplyHeaderColors(IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeSuperGrid, object>(settings.Grid, ColumnKind.SecondValue, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 714, 648), '\u0375', '\u030B'), IxroLio.Chain.Controls.ctlComparison.ChartFillColors);
			ApplyHeaderColors(IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeSuperGrid, object>(settings.Grid, ColumnKind.SecondDecrease, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 719, 653), 'e', '\u001B'), IxroLio.Chain.Controls.ctlComparison.ChartFillColors);
			ApplyHeaderColors(IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeSuperGrid, object>(settings.Grid, ColumnKind.SecondIncrease, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 791, 853), '\t', 'w'), IxroLio.Chain.Controls.ctlComparison.ChartFillColors);
			ApplyHeaderColors(IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeSuperGrid, object>(settings.Grid, ColumnKind.ThirdValue, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 487, 421), 'Ƈ', 'ǹ'), IxroLio.Chain.Controls.ctlComparison.AccentColors2);
			ApplyHeaderColors(IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeSuperGrid, object>(settings.Grid, ColumnKind.ThirdDecrease, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 878, 812), '\u0309', 'ͷ'), IxroLio.Chain.Controls.ctlComparison.AccentColors2);
			ApplyHeaderColors(IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeSuperGrid, object>(settings.Grid, ColumnKind.ThirdIncrease, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 178, 240), 'Ɓ', 'ǿ'), IxroLio.Chain.Controls.ctlComparison.AccentColors2);
			ApplyHeaderColors(IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeSuperGrid, object>(settings.Grid, ColumnKind.FourthValue, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 844, 782), '\u0351', '\u032F'), IxroLio.Chain.Controls.ctlComparison.AccentColors);
			// The last two fourth-group columns are fetched directly with GetColumnByID on the
			// primary grid instead of going through the helper lookup used above.
			ApplyHeaderColors(settings.Grid.GetColumnByID(ColumnKind.FourthDecrease, settings.Grid.PrimaryGrid), IxroLio.Chain.Controls.ctlComparison.AccentColors);
			ApplyHeaderColors(settings.Grid.GetColumnByID(ColumnKind.FourthIncrease, settings.Grid.PrimaryGrid), IxroLio.Chain.Controls.ctlComparison.AccentColors);
			// Runs after auto-sizing, so each value column's Width is its sized width. The minimum
			// width below is derived from that width.
			using (List<GridColumn>.Enumerator inputColumnEnumerator = new List<GridColumn> {
				settings.Grid.GetColumnByID(ColumnKind.FirstValue, null),
				settings.Grid.GetColumnByID(ColumnKind.SecondValue, null),
				settings.Grid.GetColumnByID(ColumnKind.ThirdValue, null),
				settings.Grid.GetColumnByID(ColumnKind.FourthValue, null)
			}.GetEnumerator())
			{
				while (inputColumnEnumerator.MoveNext())
				{
					// Typed as object so that the type test below can filter entries.
					object inputColumn = inputColumnEnumerator.Current;
					// A lookup that found no column yields null, and null fails the `is
					// GridColumn` test, so a missing column is skipped instead of throwing.
					if (inputColumn is GridColumn)
					{
						((GridColumn)inputColumn).MinimumWidth = (int)((double)((GridColumn)inputColumn).Width * 1.33);
					}
				}
			}
		}

		/// <summary>
		/// Sets a column header's text color from entry 0 of a palette. It does nothing when the
		/// column or the palette is null, or when the palette has fewer than two entries, even
		/// though only entry 0 is read.
		/// </summary>
		private static void ApplyHeaderColors(GridColumn c, Color[] e) {
			if (c == null)
			{
				return;
			}
			if (e == null)
			{
				return;
			}
			if (e.Length < 2)
			{
				return;
			}
			// The Default and Selected header styles both receive e[0], so the header text keeps
			// the same color when the column is selected.
			IxroLio.Chain.Resources.ctlComparison.SetTextColor<VisualStyle>(((VisualStyles<ColumnHeaderVisualStyle>)IxroLio.Chain.Resources.ctlChain.GetColumnHeaderStyles<GridColumn>(c, 225, '÷')).Default, e[0], 297, 367);
			((VisualStyles<ColumnHeaderVisualStyle>)IxroLio.Chain.Resources.ctlChain.GetColumnHeaderStyles<GridColumn>(c, 177, '§')).Selected.TextColor = e[0];
		}
	}
}
