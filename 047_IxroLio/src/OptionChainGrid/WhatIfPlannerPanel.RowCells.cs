/*
 * Writes one cell of a grid row for a given column kind, sets its text and draws it as a button
 * whose color depends on which pair of kinds it belongs to. A second method fills a row's color
 * cells with the same pair-to-palette mapping, using the kind stored in each column's tag. An
 * event handler keeps the panel's height equal to the computed grid height.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using IxroLio.UI;
using IxroLio.Chain.Controls;

namespace OptionChainGrid
{
	internal sealed partial class WhatIfPlannerPanel : AbstractPartControl
	{
		void FormatRowCells(GridRow row, ColumnKind kind, string text)
		{
			// A null row, a missing column or a missing cell each end the method silently, leaving
			// the row unchanged.
			if (row == null) return;

			GridColumn column = IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeSuperGrid, object>(settings.Grid, kind, null, 'Ƅ', 'Ǻ') as GridColumn;
			if (column == null) return;

			GridCell cell = IxroLio.Chain.Resources.ctlWhatIfPlanner.GetCellForColumn<GridColumn, GridCellCollection>(row.Cells, column, 387, 'Ǚ') as GridCell;
			if (cell == null) return;

			cell.Value = text;
			// Default color, kept for any kind not listed below.
			Color color = ctlQuickComparison.ResolveColor(69, 'd');
			// Each pair of kinds shares the first color of one palette, e.g. VolatilityButton and
			// VolatilityChangeButton both get ChartFillColors[0].
			switch (kind)
			{
				case ColumnKind.UnderlyingPriceButton:
				case ColumnKind.UnderlyingPriceChangeButton:
					color = ctlComparison.SecondaryColors[0];
					break;
				case ColumnKind.VolatilityButton:
				case ColumnKind.VolatilityChangeButton:
					color = ctlComparison.ChartFillColors[0];
					break;
				case ColumnKind.DaysButton:
				case ColumnKind.DaysToExpiryButton:
					color = ctlComparison.AccentColors2[0];
					break;
				case ColumnKind.InterestRateButton:
				case ColumnKind.DividendYieldButton:
					color = ctlComparison.AccentColors[0];
					break;
			}
			beeSuperGrid.DisplayAsButton(cell, color);
		}

		/// <summary>
		/// Stores a Color, not text, as each matching cell's value.
		/// </summary>
		static void BindCellValues(GridRow row)
		{
			if (row == null) return;

			// Cells are skipped unless they are ColorGridCell with a column carrying a
			// GenericColumnTag.
			foreach (GridCell gridCell in row.Cells)
			{
				ColorGridCell cell = gridCell as ColorGridCell;
				if (cell == null)
				{
					continue;
				}
				if (cell.GridColumn == null)
				{
					continue;
				}
				GenericColumnTag columnTag = WhatIfPlannerForm.GetTag<GridElement>(cell.GridColumn, 819, '\u035D') as GenericColumnTag;
				if (columnTag == null)
				{
					continue;
				}
				ColumnKind kind = (ColumnKind)columnTag.columnID;
				// Same pairs and palettes as in FormatRowCells, for the non-button kinds; other
				// kinds keep their current value.
				switch (kind)
				{
					case ColumnKind.UnderlyingPrice:
					case ColumnKind.UnderlyingPriceChange:
						cell.Value = ctlComparison.SecondaryColors[0];
						break;
					case ColumnKind.Volatility:
					case ColumnKind.VolatilityChange:
						cell.Value = ctlComparison.ChartFillColors[0];
						break;
					case ColumnKind.Days:
					case ColumnKind.DaysToExpiry:
						cell.Value = ctlComparison.AccentColors2[0];
						break;
					case ColumnKind.InterestRate:
					case ColumnKind.DividendYield:
						cell.Value = ctlComparison.AccentColors[0];
						break;
				}
			}
		}

		void AdjustHeight(object sender, EventArgs e)
		{
			int height = ComputeGridHeight();
			// Assigns only when the height actually differs.
			if (this.Height != height)
				this.Height = height;
		}
	}
}
