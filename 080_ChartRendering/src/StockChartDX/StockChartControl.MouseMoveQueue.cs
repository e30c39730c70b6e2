/*
 * Handles pointer movement for the chart control and drains a queue of deferred work.
 * ProcessMouseMove scales the pointer by dpiScale and stores a timestamp in lastFrameTicks. With
 * drawing frozen, it then updates the crosshair, cursor, selection rectangle, splitter point and
 * per-panel drag state, before unfreezing, calling Update and forwarding to the base handler.
 * DrainActionQueue runs queued actions and takes the pending mouse arguments under
 * chartState.SyncRoot, then sends them on to windowHandle. Once more than 750 ms have passed since
 * the last timestamp, it posts a message to every instance, using frameCounter so each timestamp
 * triggers that broadcast once.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using Charting;

namespace StockChartDX
{
	public partial class StockChartControl : D2DControl
	{
		private void ProcessMouseMove(MouseEventArgs a)
		{
			var mouseLoc = new D2DPoint(a.X * dpiScale, a.Y * dpiScale);
			bool frozen = false;
			try
			{
				// When this comparison of the scaled point with origin returns true, the method
				// exits before writing a timestamp or freezing.
				if (OnChangeBarsCountArgs.ArePointsEqual(mouseLoc, origin, 981, 'ϭ'))
					return;

				// DrainActionQueue reads this value with Volatile.Read, so it is written with
				// Volatile.Write.
				Volatile.Write(ref lastFrameTicks, DateTimeConversions.ToUnixMilliseconds(SpeedLinesTool.GetTimestamp(434, 'Ƙ')));

				var series = GetFirstSeries() as ChartIndicator2;
				if (series == null)
					return;

				// The result is kept so that a move already handled by the axis helper does not
				// reset the cursor to default below.
				bool pointerHandled = AxisHelper.OnMouseMove(mouseLoc);
				if (AxisHelper.IsDragging)
					return;

				Legend.UpdateDrag(mouseLoc);
				// Freeze(true) is balanced by Freeze(false) on the normal path, on the early
				// return in the selection branch and on any exception.
				Freeze(true);
				frozen = true;
				var indicator = series as AverageTrueRangeIndicator;
				// The crosshair branch runs only for an AverageTrueRangeIndicator that reports at
				// least one bar; any other series skips straight to unfreezing.
				bool hasBars = indicator != null
					&& indicator.GetLineWidth() != null
					&& OnOpenColoredAreasSettingsArgs.GetBarCount(indicator.GetLineWidth(), 'Ş', 343) > 0;

				if (IsCrosshairVisible && !isMouseDown && !isCrossHairHidden && hasBars)
				{
					// The old origin is saved first because dragStartIndex is taken from it on the
					// first move with the left button down.
					chartState.PreviousPoint = origin;
					origin = mouseLoc;

					if (CountIndicatorEntries() == 0
						&& !renderer.IsExpanded
						&& !renderer.IsSelected
						&& !renderer.IsLocked
						&& !isDragging
						&& !renderer.IsPinned
						&& !pointerHandled)
					{
						MouseCursorEnum mouseCursor = cursorManager.GetCurrentCursor();
						if (mouseCursor != MouseCursorEnum.MOUSE_PENCIL &&
							mouseCursor != MouseCursorEnum.MOUSE_CONTEXTMENU &&
							mouseCursor != MouseCursorEnum.MOUSE_HAND &&
							mouseCursor != MouseCursorEnum.MOUSE_TEXT &&
							mouseCursor != MouseCursorEnum.MOUSE_CROSSHAIR)
							cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_DEFAULT);
					}

					if (cursorManager.IsLeftButtonDown() && dragStartIndex == -1)
						dragStartIndex = (int)OhlcSeriesPainter.RoundValue(chartState.PreviousPoint.x, 'Ů', 313);

					// The rectangle is clamped on the right, e.g. plotWidth 800 and rightPadding
					// 50 cap both edges at 750. This path returns without calling Update or
					// base.OnMouseMove.
					if (renderer.IsExpanded && chartState.SelectionStartX > -1)
					{
						dragEndIndex = (int)OhlcSeriesPainter.RoundValue(mouseLoc.x, 'ʒ', 709);
						chartState.SelectionRect.top = 0f;
						chartState.SelectionRect.bottom = ChartWidth;
						chartState.SelectionRect.left = chartState.SelectionStartX;
						chartState.SelectionRect.right = dragEndIndex;
						if (chartState.SelectionRect.left > plotWidth - rightPadding)
						{
							chartState.SelectionRect.left = plotWidth - rightPadding;
						}
						if (chartState.SelectionRect.right > plotWidth - rightPadding)
						{
							chartState.SelectionRect.right = plotWidth - rightPadding;
						}
						chartState.LastSelectionRect = chartState.SelectionRect;
						// frozen is cleared before Freeze(false), so an exception thrown there
						// does not lead to a second unfreeze in the catch.
						frozen = false;
						Freeze(false);
						return;
					}

					if (!renderer.IsSelected && CountVisibleSeries() > 1)
					{
						bool overSeparator = false;
						int topPanelIdx = GetIndexOfMaxValue();
						// A hit means a crosshair-visible panel other than topPanelIdx whose
						// Height is within 3 pixels of the pointer, e.g. Height 200 matches y
						// strictly between 197 and 203.
						for (int i = 0; i < seriesList.Count; i++)
						{
							ChartObjectStore panel = seriesList[i];
							if (panel.IsCrosshairVisible
								&& mouseLoc.y > panel.Height - 3d
								&& mouseLoc.y < panel.Height + 3d
								&& i != topPanelIdx)
							{
								overSeparator = true;
								break;
							}
						}

						if (overSeparator && cursorManager.GetCurrentCursor() == MouseCursorEnum.MOUSE_DEFAULT)
							cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_SPLIT);
					}

					// SplitterIndex must be below Count - 1 because the next panel is indexed as
					// well.
					if (renderer.IsSelected
						&& chartState.SplitterIndex != -1
						&& chartState.SplitterIndex < seriesList.Count - 1
						&& seriesList[chartState.SplitterIndex].LowerBound + seriesList[chartState.SplitterIndex].Offset < mouseLoc.y
						&& seriesList[chartState.SplitterIndex + 1].Height - seriesList[chartState.SplitterIndex + 1].Offset > mouseLoc.y)
					{
						lastMousePoint = mouseLoc;
					}

					int barIndex = PeriodAtPixel(mouseLoc.x);
					double value = double.NaN;
					// Every panel receives HandleDrag with true when the pointer lies outside it.
					// If several panels contain the pointer, the last one sets PanelIndex and
					// value.
					for (int i = 0; i < seriesList.Count; i++)
					{
						ChartObjectStore panel = seriesList[i];
						bool inPanel = panel.IsCrosshairVisible && mouseLoc.y > panel.LowerBound && mouseLoc.y < panel.Height;
						if (inPanel)
						{
							chartState.PanelIndex = i;
							value = panel.YToPrice(mouseLoc.y);
						}
						panel.HandleDrag(mouseLoc, !inPanel);
					}

					// value stays NaN when no panel contains the pointer, and the IsSignificant
					// check then skips SetCrosshair.
					if (HasCrossHairs
						&& Timestamps != null
						&& barIndex >= 0
						&& barIndex < Timestamps.Count
						&& DateTimeConversions.IsSignificant(value))
					{
						SetCrosshair(DateTimeConversions.ToJulianDate(Timestamps[barIndex]), value, chartState.PanelIndex);
					}

					RaiseMouseMoved(mouseLoc.x, mouseLoc.y, barIndex);
				}

				frozen = false;
				Freeze(false);
				Update();
				base.OnMouseMove(a);
			}
			catch (Exception ex)
			{
				if (frozen)
					Freeze(false);
				HandleException(ex);
			}
		}

		private void DrainActionQueue(object obj)
		{
			while (pendingActions.TryDequeue(out Action action))
			{
				if (action != null)
					action();
			}

			MouseEventArgs en = null;

			// The arguments are taken and cleared under the lock, so each stored event is consumed
			// once.
			lock (chartState.SyncRoot)
			{
				en = pendingMouseArgs;
				pendingMouseArgs = null;
			}

			if (en != null)
			{
				chartState.PendingMouseMove.Value = en;
				MathHelpers.SendMessage(windowHandle, 1030u, IntPtr.Zero, IntPtr.Zero);
			}

			ulong now = DateTimeConversions.ToUnixMilliseconds(SpeedLinesTool.GetTimestamp(533, 'ȿ'));
			ulong lastFrame = Volatile.Read(ref lastFrameTicks);
			// Zero means no move has been recorded yet.
			if (lastFrame == 0)
				return;
			if (Volatile.Read(ref frameCounter) == lastFrame)
				return;
			if (now - lastFrame <= 750ul)
				return;

			// For example, with lastFrame 10000 and now 10800, 800 exceeds 750 and the broadcast
			// runs. Later calls with the same lastFrame stop at the frameCounter check.
			Volatile.Write(ref frameCounter, lastFrame);
			foreach (StockChartControl control in Instances)
			{
				if (control != null)
					MathHelpers.PostMessage(control.windowHandle, 1025u, IntPtr.Zero, IntPtr.Zero);
			}
		}
	}
}
