/*
 * Drives the right-click menus for chart panels and their indicators. ShowPanelMenu and
 * ShowSeriesMenu store the clicked panel in chartState.SelectedPanel and the indicator in
 * chartRenderer, clear chartData, then show a menu at the click point. The click handlers read
 * that shared selection, so they act on whatever the last menu opening stored. Reordering goes
 * through MoveSeriesUp, which swaps a panel with its predecessor in both seriesList and vertical
 * extent and reports the index map. MoveSeriesDown reuses it on the following panel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Charting;
using unvell.D2DLib.WinForm;
namespace StockChartDX;

public partial class StockChartControl : D2DControl
{
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void ResetPanelIndex(object sender, EventArgs e)
	{
		// Passes -1 only while a panel is selected; ResetToNoSelection below is identical.
		if (chartState.SelectedPanel != null)
		{
			RaiseAddIndicatorRequested(-1);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void ToggleOverlay(object sender, EventArgs e)
	{
		if (chartData != null)
		{
			// Both menu openers set chartData to null, so after either menu opens this toggle does
			// nothing until chartData is assigned again.
			chartData.SetIsLoaded(!chartData.GetIsLoaded());
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void SelectSeriesIndex(object sender, EventArgs e)
	{
		ChartObjectStore selected = chartState.SelectedPanel;
		if (selected != null)
		{
			// ActiveIndex is the panel's slot in seriesList, the same value MoveSeriesUp rewrites.
			RaiseColoredAreasSettingsOpen(chartState.SelectedPanel.ActiveIndex);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void MoveSeriesUpClicked(object sender, EventArgs e)
	{
		MoveSeriesUp(chartState.SelectedPanel);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void MoveSeriesDownClicked(object sender, EventArgs e)
	{
		MoveSeriesDown(chartState.SelectedPanel);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void ActivateSelectedSeries(object sender, EventArgs e)
	{
		// A null selection makes these maximize, minimize and restore handlers no-ops.
		chartState.SelectedPanel?.MaximizeAndRefresh();
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void EnableSelectedSeries(object sender, EventArgs e)
	{
		chartState.SelectedPanel?.Minimize(true);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void LockSelectedSeries(object sender, EventArgs e)
	{
		ChartObjectStore selected = chartState.SelectedPanel;
		if (selected != null)
		{
			selected.Restore(true);
		}
	}

	internal bool ShowPanelMenu(ChartObjectStore panel, ChartIndicator indicator, int x, int y)
	{
		if (panel == null)
		{
			return false;
		}
		if (indicator != null)
		{
			// When an indicator was clicked, propertiesMenuItem is passed false. With no
			// indicator, its visibility is left as the previous opening set it.
			IndicatorDrawer.SetItemVisible<ToolStripItem>(propertiesMenuItem, false, 989, '\u03FF');
		}
		// Selection is recorded before Show so the menu's handlers see this panel and indicator.
		chartState.SelectedPanel = panel;
		chartData = null;
		chartRenderer = indicator;
		chartState.PanelMenu.Show(PointToScreen(new Point(x, y)));
		return true;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void RefreshPanelOrder(object sender, EventArgs e)
	{
		if (chartRenderer != null)
		{
			// The properties and script handlers identify the indicator by Name and need the
			// chartRenderer stored by a menu opening.
			RaiseIndicatorPropertiesClicked(chartRenderer.Name);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void RefreshPanelLayout(object sender, EventArgs e)
	{
		if (chartRenderer != null)
		{
			RaiseEditIndicatorScript(chartRenderer.Name);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void ToggleSelectedPanelFlag(object sender, EventArgs e)
	{
		if (chartRenderer != null)
		{
			// Flips IsEnabled in place; ToggleSelectedPanelAndReset does the same.
			chartRenderer.IsEnabled = !chartRenderer.IsEnabled;
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void QueueRedraw(object sender, EventArgs e)
	{
		if (chartRenderer != null)
		{
			// Enqueued rather than called, so the removal runs when pendingActions is drained and
			// not inside the menu click itself.
			pendingActions.Enqueue(RemoveSeriesSelection);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void ApplySeriesIndexChanged(object sender, EventArgs e)
	{
		if (chartState.SelectedPanel != null)
		{
			RaiseColoredAreasSettingsOpen(chartState.SelectedPanel.ActiveIndex);
		}
	}

	internal bool ShowSeriesMenu(ChartObjectStore panel, ChartIndicator indicator, int x, int y)
	{
		if (panel == null || indicator == null)
		{
			return false;
		}
		// State is written before the membership check, so a false return below still leaves this
		// panel and indicator selected.
		chartState.SelectedPanel = panel;
		chartData = null;
		chartRenderer = indicator;
		List<ChartObjectStore> orderedSeries = GetOrderedSeries();
		// A panel without IsCrosshairVisible is absent from the ordered list, so no menu is shown
		// for it.
		if (orderedSeries == null || !orderedSeries.Contains(panel))
		{
			return false;
		}
		// For example, with 3 ordered panels and num 2, drawingMenuItem is shown and the move-down
		// item hidden; with num 0 the reverse holds.
		int num = orderedSeries.IndexOf(panel);
		// Any nonzero PanelStatus hides both delete items and shows propertiesMenuItem2; a lone
		// panel also never offers deletion.
		bool flag = panel.PanelStatus != 0;
		IndicatorDrawer.SetItemVisible<ToolStripItem>(colorMenuItem, false, 892, '\u035E');
		IndicatorDrawer.SetItemVisible<ToolStripItem>(drawingMenuItem, num != 0, 745, '\u02CB');
		IndicatorDrawer.SetItemVisible<ToolStripItem>(chartState.MoveDownMenuItem, num != orderedSeries.Count - 1, 307, '\u0111');
		IndicatorDrawer.SetItemVisible<ToolStripItem>(deleteMenuItem2, orderedSeries.Count > 1 && !flag, 328, '\u016A');
		IndicatorDrawer.SetItemVisible<ToolStripItem>(chartState.RemoveMenuItem, orderedSeries.Count > 1 && !flag, 858, '\u0378');
		propertiesMenuItem2.Visible = flag;
		chartState.SeriesMenu.Show(PointToScreen(new Point(x, y)));
		return true;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void RefreshPanelVisibility(object sender, EventArgs e)
	{
		if (chartRenderer != null)
		{
			RaiseIndicatorPropertiesClicked(chartRenderer.Name);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void RefreshPanelScale(object sender, EventArgs e)
	{
		if (chartRenderer != null)
		{
			RaiseEditIndicatorScript(chartRenderer.Name);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void ResetToNoSelection(object sender, EventArgs e)
	{
		if (chartState.SelectedPanel != null)
		{
			RaiseAddIndicatorRequested(-1);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void ToggleSelectedPanelAndReset(object sender, EventArgs e)
	{
		if (chartRenderer != null)
		{
			chartRenderer.IsEnabled = !chartRenderer.IsEnabled;
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void ApplySeriesIndexOnClick(object sender, EventArgs e)
	{
		if (chartState.SelectedPanel != null)
		{
			RaiseColoredAreasSettingsOpen(chartState.SelectedPanel.ActiveIndex);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void MoveSeriesUpOnClick(object sender, EventArgs e)
	{
		MoveSeriesUp(chartState.SelectedPanel);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void MoveSeriesDownOnClick(object sender, EventArgs e)
	{
		MoveSeriesDown(chartState.SelectedPanel);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void ActivateSeriesOnClick(object sender, EventArgs e)
	{
		chartState.SelectedPanel?.MaximizeAndRefresh();
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void EnableSeriesOnClick(object sender, EventArgs e)
	{
		chartState.SelectedPanel?.Minimize(true);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void LockSeriesOnClick(object sender, EventArgs e)
	{
		chartState.SelectedPanel?.Restore(true);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void QueueRelayout(object sender, EventArgs e)
	{
		if (chartRenderer != null)
		{
			pendingActions.Enqueue(RemoveSeriesCollection);
		}
	}

	internal List<ChartObjectStore> GetOrderedSeries()
	{
		List<ChartObjectStore> result = new List<ChartObjectStore>();
		// Null entries and panels with IsCrosshairVisible false are dropped after sorting. The
		// result may be empty but is never null.
		foreach (ChartObjectStore panel in seriesList.OrderBy(ComparerCache.Instance.OpenOf))
		{
			if (panel != null && panel.IsCrosshairVisible)
			{
				result.Add(panel);
			}
		}
		return result;
	}

	private void MoveSeriesUp(ChartObjectStore panel)
	{
		// Index 0 has no predecessor, so the top panel cannot move up.
		if (panel == null || !panel.IsCrosshairVisible || panel.ActiveIndex < 1)
		{
			return;
		}
		ChartObjectStore previous = FindPanel(panel.ActiveIndex - 1);
		if (previous == null)
		{
			return;
		}
		// The map is filled before indices change: old index to new index for both panels.
		Dictionary<int, int> indexChanges = new Dictionary<int, int>();
		indexChanges.Add(panel.ActiveIndex, panel.ActiveIndex - 1);
		indexChanges.Add(panel.ActiveIndex - 1, panel.ActiveIndex);
		previous.ActiveIndex = panel.ActiveIndex;
		panel.ActiveIndex = panel.ActiveIndex - 1;
		// Each panel is written back into seriesList at its new ActiveIndex, keeping list position
		// and ActiveIndex in step.
		seriesList[panel.ActiveIndex] = panel;
		seriesList[previous.ActiveIndex] = previous;
		// Height acts as the upper edge here. Example: previous spans 0–100 and panel 100–150.
		// Panel becomes 0–50 and previous 50–150, so each span length is kept and the pair still
		// covers 0–150.
		double previousLower = previous.LowerBound;
		double previousUpper = previous.Height;
		double lower = panel.LowerBound;
		double upper = panel.Height;
		panel.LowerBound = previousLower;
		panel.Height = panel.LowerBound + (upper - lower);
		previous.LowerBound = panel.Height;
		previous.Height = previous.LowerBound + (previousUpper - previousLower);
		RaisePanelsIndexesChanged(indexChanges);
	}

	private void MoveSeriesDown(ChartObjectStore panel)
	{
		if (panel == null || !panel.IsCrosshairVisible)
		{
			return;
		}
		ChartObjectStore next = FindPanel(panel.ActiveIndex + 1);
		if (next != null)
		{
			// Moving down is done as the next panel moving up, so it is a no-op when that panel is
			// missing or its IsCrosshairVisible is false.
			MoveSeriesUp(next);
		}
	}
}
