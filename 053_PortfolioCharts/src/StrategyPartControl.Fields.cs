/*
 * Holds the fields of a strategy grid control and two grid event handlers: one copies the grid's
 * current columns into the portfolio layout, the other passes the first selected row's strategy
 * context to the close handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class StrategyPartControl : AbstractPartControl
	{
		private static Color InactiveColor;
		private bool isBusy;
		private StrategyPartControl.LayoutState layoutState;
		private StrategyPartControl.CellCloseHandler closeHandler;
		private System.ComponentModel.IContainer components;
		private ContextMenuStrip gridContextMenu;
		private PayoffChartControl.PayoffViewControls gridHost;

		private void HandleStrategyColumnsChanged(object sender, GridColumnEventArgs e)
		{
			List<StrategyContext.Properties> props = ReadColumnsFromGrid();

			// An empty or missing column list leaves the stored layout unchanged.
			if (props == null || props.Count <= 0)
				return;

			// The write below needs both a portfolio and a layout, so either being null stops
			// here.
			if (this.gridHost.Portfolio == null || ChartPointRangeForm.GetPortfolioLayout(this.gridHost.Portfolio, 149, '\u0092') == null)
				return;

			ChartPointRangeForm.GetPortfolioLayout(this.gridHost.Portfolio, 581, 'ɂ').StrategiesColumns = props;
		}

		private void HandleGridSelectionChanged(object sender, GridEventArgs e)
		{
			SelectedElementCollection se = this.gridHost.ResultGrid.PrimaryGrid.GetSelectedRows();
			if (se == null)
				return;

			foreach (GridElement element in se)
			{
				GridRow r = element as GridRow;
				if (r == null) continue;
				// A row inside a nested panel maps to the top-level row that owns the panel, so a
				// detail row resolves to its parent's strategy.
				if (r.GridPanel != this.gridHost.ResultGrid.PrimaryGrid)
				{
					GridPanel parent = r.GridPanel;
					r = (parent == null ? null : parent.Parent) as GridRow;
					if (r == null) continue;
				}

				SuspendedStrategyPair context = r.Tag as SuspendedStrategyPair;
				if (context != null && context.GetContext() != null)
				{
					// Only the first row with a context is reported, even when several rows are
					// selected.
					closeHandler?.Invoke(this, context.GetContext());
					return;
				}
			}
		}
	}
}
