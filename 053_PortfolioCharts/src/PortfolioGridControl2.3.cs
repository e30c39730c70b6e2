/*
 * Handles two grid events. On a selection change, each selected row is followed up through its
 * parent rows to the level of the grid's primary panel, and the context of that row's
 * SuspendedStrategyPair tag is passed to cellEventHandler. On a column event, the column
 * properties read back are stored in the portfolio's settings.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;

using galdaLio;
using IxroLio.UI;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	sealed partial class PortfolioGridControl2 : AbstractPartControl
	{
		private void NotifySelectionChanged(object sender, GridEventArgs e)
		{
			SelectedElementCollection selected = KeyHelpers.GetSelectedElements<SuperGridControl>(strategyGrid, 188, 192) as SelectedElementCollection;
			if (selected == null)
				return;

			foreach (GridElement element in selected)
			{
				GridRow row = element as GridRow;
				if (row == null)
					continue;

				// Nested rows are climbed until the row's panel equals the grid's primary panel,
				// so the tag is read from the top-level row.
				while ((object)LabelStyleSetter.GetGridPanel<GridElement>(row, 'Ș', 516) != (object)ColorSettingsControl.GetPrimaryGridPanel<SuperGridControl>(strategyGrid, 217, 212))
				{
					GridPanel panel = LabelStyleSetter.GetGridPanel<GridElement>(row, '\u0090', 140);
					GridElement parent = panel != null ? PortfolioAnalysisControl2.GetParentElement<GridElement>(panel, 'ɩ', 544) : null;
					row = parent as GridRow;
					if (row == null)
						break;
				}

				SuspendedStrategyPair pair = PortfolioHistoryControl.GetTag<GridElement>(row, '̓', 'ͮ') as SuspendedStrategyPair;
				if (pair == null)
					continue;

				if (pair.GetContext() == null)
					continue;

				// Only the first element that yields a non-null context is reported, because the
				// return skips the rest.
				cellEventHandler?.Invoke(this, pair.GetContext());
				return;
			}
		}

		private void ApplyStrategyColumns(object sender, GridColumnEventArgs e)
		{
			List<StrategyContext.Properties> columns = ReadColumnProperties();
			// A null or empty column list leaves the stored settings unchanged.
			if (columns == null || columns.Count <= 0)
				return;

			if (portfolioData == null)
				return;

			if (PortfolioForm.GetSettings<PortfolioData>(portfolioData, 849, 'ͧ') == null)
				return;

			PortfolioForm.GetSettings<PortfolioData>(portfolioData, 548, 'Ȓ').StrategiesColumns = columns;
		}
	}
}
