/*
 * Handles the end of a mouse action on the chart through a chain of checks, where the first
 * matching state usually consumes the event and returns. Legend drag end and axis release come
 * first and then run pointer handling; a hidden crosshair or a pinned renderer only reset the
 * cursor. Symbol cursors place a symbol, an expanded renderer records or applies a zoom selection,
 * and a text cursor adds a text annotation. A selected renderer finishes a panel resize, and the
 * event then goes to panels under the pointer.
 */
using System;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using Charting;

namespace StockChartDX
{
	public partial class StockChartControl : D2DControl
	{
		private void HandleMouseAction(Keys a, D2DPoint c)
		{
			try
			{
				// While isMouseDown is set the whole handler is skipped.
				if (isMouseDown)
				{
					return;
				}
				RaiseMouseMove(c.x, c.y);
				// Deferred so pointer handling runs only on the two early exits below, after the
				// legend or axis has taken the event.
				var f = new Action(() => HandlePointer(c));
				if (Legend.EndDrag(c))
				{
					f();
					return;
				}
				if (AxisHelper.OnMouseUp(c))
				{
					f();
					return;
				}
				if (isCrossHairHidden)
				{
					cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_DEFAULT);
					return;
				}
				if (renderer.IsPinned)
				{
					ApplyToggle(ChartMode.Drawing, false);
					cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_DEFAULT);
					activeChart?.OnMouseUp(c);
					return;
				}
				// Any of the four symbol cursors means a pending symbol placement; other cursors
				// fall through to the checks after the switch.
				switch (cursorManager.GetCurrentCursor())
				{
				case MouseCursorEnum.MOUSE_SYMBOL:
				case MouseCursorEnum.MOUSE_SYMBOL_BUY:
				case MouseCursorEnum.MOUSE_SYMBOL_SELL:
				case MouseCursorEnum.MOUSE_SYMBOL_EXIT:
					{
						ChartObjectStore movedPosition = null;
						#region Apply new positions
						// Takes the first visible panel whose band strictly contains c.y; a
						// pointer exactly on a boundary matches none and nothing is placed.
						foreach (var item in seriesList)
						{
							if (item.IsCrosshairVisible)
							{
								if (c.y > item.LowerBound && c.y < item.Height)
								{
									movedPosition = item;
									break;
								}
							}
						}
						#endregion

						if (movedPosition == null)
						{
							return;
						}
						// Price comes from the panel's y mapping and the period from x, so the
						// symbol lands where the pointer was released.
						var newPosition = movedPosition.YToPrice(c.y);
						var newIndex = PeriodAtPixel(c.x);
						isDragging = false;
						AddSymbolObject(movedPosition.ActiveIndex, newPosition, newIndex, objectType, pendingKey, infoText);
						cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_DEFAULT);
						return;
					}
				}
				if (renderer.IsExpanded)
				{
					#region Change Chart Selection
					// A dragEndIndex of zero or below means no drag end is recorded yet, so this
					// release only stores the start x and returns.
					if (dragEndIndex > 0)
					{
						var left = dragEndIndex;
						// Swaps the ends so SelectionStart is the left pixel, e.g. start 300 and
						// end 120 become start 120 and end 300.
						if (dragEndIndex < chartState.SelectionStart)
						{
							left = chartState.SelectionStart;
							chartState.SelectionStart = dragEndIndex;
							dragEndIndex = left;
						}
						#region Time Data
						// The end index is computed before FirstVisibleIndex is overwritten, so
						// both ends use the old offset.
						var used = (int)Math.Truncate(XValueFromPixel(dragEndIndex) + FirstVisibleIndex);
						FirstVisibleIndex = (int)Math.Truncate(XValueFromPixel(chartState.SelectionStart) + FirstVisibleIndex);
						LastIndex = used;
						// Keeps at least five periods visible: first 40 and last 42 give last 45;
						// otherwise last is capped at RecordCount.
						if (LastIndex - FirstVisibleIndex < 5)
						{
							LastIndex = FirstVisibleIndex + 5;
						}
						else if (LastIndex > RecordCount)
						{
							LastIndex = RecordCount;
						}
						#endregion
						RefreshChartItems();
						// Selection state goes back to -1 and an empty rect so the next release
						// starts a new selection.
						chartState.SelectionStart = -1;
						dragEndIndex = -1;
						chartState.SelectionRect.top = 0f;
						chartState.SelectionRect.left = 0f;
						chartState.SelectionRect.right = 0f;
						chartState.SelectionRect.bottom = 0f;
						ApplyToggle(ChartMode.Zooming, false);
						cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_DEFAULT);
						RaiseLayoutChanged();
						Update();
					}
					else
					{
						chartState.SelectionStart = (int)Math.Truncate(c.x);
						return;
					}
					#endregion
				}
				// Text entry mode is cleared on every release that gets here, whether or not a
				// text object is made.
				ApplyToggle(ChartMode.TextEntry, false);
				if (cursorManager.GetCurrentCursor() == MouseCursorEnum.MOUSE_TEXT)
				{
					int index = -1;
					for (int i = 0; i < seriesList.Count; i++)
					{
						if (seriesList[i].LowerBound < c.y && seriesList[i].Height > c.y)
						{
							index = i;
							break;
						}
					}
					if (index != -1)
					{
						#region Edit Text
						var newStyle = DrawingObjectBase.GetDefaultColor(this, ObjectType.otTextArea);
						var newX = XValueFromPixel(c.x) + FirstVisibleIndex;
						var newY = seriesList[index].YToPrice(c.y);
						var textObject = new EmbeddedAssemblyLoader(newX, newY, seriesList[index], newStyle);
						#region Text
						// The key is made once and reused, so later placements replace the same
						// annotation through AddOrUpdate.
						if (string.IsNullOrEmpty(chartState.TextKey))
						{
							chartState.TextKey = Guid.NewGuid().ToString(PriceStyleParameters.LookupString(251988859, ':', 9L, 7));
						}
						textObject.Key = chartState.TextKey;
						#endregion
						textObject.Text = LocalizedStrings.GetTimeframeTextTwo();
						seriesList[index].Annotations2.AddOrUpdate(textObject.Key, textObject, (key, existing) => textObject);

						cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_DEFAULT);
						isDragging = false;
						ResetDirtyFlags();
						textObject.IsEditing = true;
						// Sent to the control's window only after the object is marked as editing.
						MathHelpers.SendMessage(windowHandle, 1025u, IntPtr.Zero, IntPtr.Zero);
						#endregion
					}
				}
				if (renderer.IsSelected)
				{
					ApplyToggle(ChartMode.PanelResize, false);
					lastMousePoint = new D2DPoint(float.NaN, float.NaN);
					cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_DEFAULT);
					#region Clean up
					// -1 means no panel is being resized.
					if (chartState.ResizingPanelIndex != -1)
					{
						var panelIndex = chartState.ResizingPanelIndex;
						// The boundary is clamped to ChartWidth minus the margins, then to each
						// neighbour's limit with Offset, so neither panel shrinks past its offset.
						if (c.y > ChartWidth - topMargin - bottomMargin)
						{
							c.y = ChartWidth - topMargin - bottomMargin;
						}
						if (seriesList[panelIndex].IsCrosshairVisible && seriesList[panelIndex].LowerBound + seriesList[panelIndex].Offset >= c.y)
						{
							c.y = (float)(seriesList[panelIndex].LowerBound + seriesList[panelIndex].Offset);
						}
						if (seriesList[panelIndex + 1].IsCrosshairVisible && seriesList[panelIndex + 1].Height - seriesList[panelIndex + 1].Offset <= c.y)
						{
							c.y = (float)(seriesList[panelIndex + 1].Height - seriesList[panelIndex + 1].Offset);
						}
						// Both panels share this boundary: the upper one's Height and the lower
						// one's LowerBound get the same value.
						seriesList[panelIndex].Height = c.y;
						seriesList[panelIndex + 1].LowerBound = c.y;
						var lastPanel = GetIndexOfMaxValue();
						if (lastPanel == -1)
						{
							lastPanel = CountVisibleSeries();
						}
						// Stretches the last panel to ChartWidth if it ends more than two pixels
						// short.
						if (seriesList[lastPanel].Height < ChartWidth - 2)
						{
							seriesList[lastPanel].Height = ChartWidth;
						}
						Update();
						RaiseEndPanelResize(panelIndex, seriesList[panelIndex].LowerBound, seriesList[panelIndex].Height);
					}
					#endregion
				}
				// Each visible panel whose band contains the pointer gets the key state and the
				// point.
				foreach (var item in seriesList)
				{
					if (item.IsCrosshairVisible && c.y > item.LowerBound && c.y < item.Height)
					{
						item.HandleKeyDown(a, c);
					}
				}
				cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_DEFAULT);
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}
		}
	}
}
