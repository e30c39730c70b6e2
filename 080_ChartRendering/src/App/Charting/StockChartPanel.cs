/*
 * Draws a navigation strip under the chart, with left and right scroll buttons, date labels spread
 * across every candle, and two handles that mark the first and last visible candle, with the range
 * between them shaded. Draw stores the button, strip and handle rectangles in fields, and the
 * mouse handlers hit-test against them, so Draw must run before any click can hit anything.
 * HandleMouseDown records the drag target and the starting x. HandleMouseMove turns horizontal
 * movement into whole-candle steps, using the candle width from the last Draw, and changes the
 * parent's TopCandleIndex and LastVisibleIndex. HandleMouseUp ends the drag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
	internal sealed partial class StockChartPanel
	{
		/// <summary>
		/// Supplies the records, layout sizes, colours, font and visible-range indexes; every
		/// public method returns early when it is null.
		/// </summary>
		private readonly StockChartControl _parent;

		/// <summary>
		/// Which element is being dragged; it stays Nothing outside a drag, is set by SetState and
		/// is cleared by HandleMouseUp.
		/// </summary>
		private DragTarget _state;

		/// <summary>
		/// Strip area between the two scroll buttons, captured in Draw; a press inside it that
		/// misses both handles drags the whole range.
		/// </summary>
		private D2DRect _barRectangle;

		private D2DRect _scrollRight;

		private D2DRect _barLastPosition;

		/// <summary>
		/// Pointer x at which the last applied move was measured; it is moved only when a move
		/// changes the indexes.
		/// </summary>
		private float _startDragPosition;

		/// <summary>
		/// True from a press that starts a drag until the next mouse-up; scroll-button presses
		/// never set it.
		/// </summary>
		private bool _mouseCaptured;

		/// <summary>
		/// Width in pixels of one candle slot from the last completed Draw, used to turn pointer
		/// travel into candle counts.
		/// </summary>
		private float _candleWidth;

		private D2DRect _scrollLeft;

		private D2DRect _barTopPosition;

		public StockChartPanel(StockChartControl parent)
		{
			_parent = parent;
		}

		public bool IsDragTargetActive { get { return _state != DragTarget.Nothing; } }

		public void Draw(D2DGraphics g)
		{
			if (g == null) return;
			if (_parent == null) return;
			if (_parent.Records == null) return;
			if (_parent.Records.Count < 1) return;

			int candleCount = _parent.GetCandleCount();
			if (candleCount < 1) return;

			CandleCursorHandler mainSeries = FindMainSeries();
			if (mainSeries == null) return;

			// The strip spans the full chart width and sits below the chart and time-row areas,
			// BottomInfoHeight tall.
			D2DRect labelsRect = new D2DRect(0f, _parent.ChartHeight + _parent.TimeRowHeight, (float)_parent.ChartWidth, _parent.BottomInfoHeight);

			g.FillRectangle(labelsRect, _parent.BackGradientTop);
			g.DrawRectangle(labelsRect, _parent.AxisColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

			// Buttons are square, 5 px shorter than the strip and inset 3 px from its top.
			float buttonSize = labelsRect.Height - 5f;
			_scrollLeft = new D2DRect(2f, labelsRect.top + 3f, buttonSize, buttonSize);

			labelsRect.left = _scrollLeft.right + 1f;
			float centerY = _scrollLeft.top + _scrollLeft.Height / 2f;

			float inset = buttonSize * 0.33f;
			// A left-pointing triangle with its apex at the left inset; repeating the first point
			// closes the outline.
			D2DPoint[] p = new[]
							{
								new D2DPoint(_scrollLeft.left + inset, centerY),
								new D2DPoint(_scrollLeft.right - inset, _scrollLeft.top + 2f),
								new D2DPoint(_scrollLeft.right - inset, _scrollLeft.bottom - 2f),
								new D2DPoint(_scrollLeft.left + inset, centerY)
							};

			g.DrawLines(p, _parent.AxisColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

			// The right button sits 2 px from the strip's right end, and the strip is then
			// narrowed to stop just before it.
			_scrollRight = new D2DRect(labelsRect.right - 2f - buttonSize, labelsRect.top + 3f, buttonSize, buttonSize);

			labelsRect.right = _scrollRight.left - 1f;
			centerY = _scrollRight.top + _scrollRight.Height / 2f;

			p = new[]
					{
						new D2DPoint(_scrollRight.right - inset, centerY),
						new D2DPoint(_scrollRight.left + inset, _scrollLeft.top + 2f),
						new D2DPoint(_scrollRight.left + inset, _scrollLeft.bottom - 2f),
						new D2DPoint(_scrollRight.right - inset, centerY)
					};

			g.DrawLines(p, _parent.AxisColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

			// Date labels
			string dateFormat = mainSeries.GetPeriodLabel();
			// Each label slot is one and a half times the measured width of the format string
			// itself, leaving padding between labels.
			float labelWidth = _parent.MeasureString(g, dateFormat, _parent.Font).width * 1.5f;

			_barRectangle = labelsRect;

			DateTime lastDate = DateTime.MinValue;
			float nextLabelX = _scrollLeft.right + 3f;
			float candleX = labelsRect.left;
			// For example, a 600 px strip holding 200 candles gives 3 px per candle.
			float candleWidth = labelsRect.Width / candleCount;
			// Width goes negative only when the strip is narrower than its two buttons; nothing
			// else is drawn then and _candleWidth keeps its earlier value.
			if (candleWidth < 0f) return;

			_candleWidth = candleWidth;

			for (int i = 0; i < candleCount; i++)
			{
				// A label is tried only once the candle passes nextLabelX, which moves 3 px past
				// each drawn label, so labels never overlap.
				if (candleX > nextLabelX)
				{
					D2DRect labelRect = new D2DRect(candleX + 3f, labelsRect.top, labelWidth, labelsRect.Height);

					// Labels stop at the first one that would cross the strip's right end, so
					// later candles get none.
					if (labelRect.right >= labelsRect.right)
					{
						break;
					}

					DateTime date = CJulian.ToDateTime(_parent.GetJDate(i));
					// lastDate changes only when a label is drawn, so each candle is compared with
					// the last labelled date, not with the previous candle.
					if (mainSeries.IsDifferentPeriod(lastDate, date))
					{
						string label = date.ToString(dateFormat);
						g.DrawLine(candleX, labelsRect.top, candleX, labelsRect.bottom, _parent.AxisColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
						g.DrawString(label, _parent.AxisColor, _parent.Font, labelRect, DWriteTextAlignment.Leading,
									 DWriteParagraphAlignment.Center,
									 _parent.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
									 _parent.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
									 DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
						nextLabelX = labelRect.right + 3f;
						lastDate = date;
					}
				}

				candleX += candleWidth;
			}

			D2DColor barColor = new D2DColor(0.6f, _parent.AxisColor);

			// The indexes are clamped to 0..candleCount-1 only for drawing; the parent's values
			// are left unchanged.
			int topCandleIndex = _parent.TopCandleIndex;
			if (topCandleIndex < 0) topCandleIndex = 0;
			if (topCandleIndex >= candleCount) topCandleIndex = candleCount - 1;

			float topCandleX = labelsRect.left + topCandleIndex * candleWidth;
			// The handle is 5 px wide and starts 2 px right of its candle's left edge.
			_barTopPosition = new D2DRect(topCandleX + 2f, labelsRect.top + 1f, 5f, labelsRect.Height - 2f);

			g.FillRectangle(_barTopPosition, barColor);

			int lastVisibleIndex = _parent.LastVisibleIndex;
			if (lastVisibleIndex < 0) lastVisibleIndex = 0;
			if (lastVisibleIndex >= candleCount) lastVisibleIndex = candleCount - 1;

			float lastCandleX = labelsRect.left + lastVisibleIndex * candleWidth;
			_barLastPosition = new D2DRect(lastCandleX + 2f, labelsRect.top + 1f, 5f, labelsRect.Height - 2f);

			g.FillRectangle(_barLastPosition, barColor);

			D2DColor selectionColor = new D2DColor(0.6f, _parent.SelectionColor);
			// The shading runs from the top handle's right edge to the last handle's left edge.
			g.FillRectangle(_barTopPosition.right, labelsRect.top + 1f, _barLastPosition.left - _barTopPosition.right, labelsRect.Height - 2f, selectionColor);
		}

		/// <summary>
		/// Hit tests run in a fixed order: scroll buttons, top handle, last handle, then the strip.
		/// The first three allow 8 px of slack and the strip none. It returns true when the press
		/// was used.
		/// </summary>
		public bool HandleMouseDown(D2DPoint point)
		{
			if (_parent == null) return false;

			if (_scrollLeft.Contains(point, 8f))
			{
				_parent.ScrollLeft(1);
				return true;
			}
			if (_scrollRight.Contains(point, 8f))
			{
				_parent.ScrollRight(1);
				return true;
			}
			if (_barTopPosition.Contains(point, 8f))
			{
				SetState(DragTarget.BarTopPosition, point.x);
				return true;
			}
			if (_barLastPosition.Contains(point, 8f))
			{
				SetState(DragTarget.LastVisiblePosition, point.x);
				return true;
			}
			if (_barRectangle.Contains(point))
			{
				SetState(DragTarget.BarRectangle, point.x);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Any mouse-up clears the drag, but the cursor is reset only when a drag was active.
		/// </summary>
		public bool HandleMouseUp(D2DPoint point)
		{
			var captured = _mouseCaptured;
			_mouseCaptured = false;
			_state = DragTarget.Nothing;
			if (captured && _parent != null)
			{
				_parent.CursorManager.SetCursor(MouseCursorEnum.MOUSE_DEFAULT);
			}

			return captured;
		}

		public bool HandleMouseMove(D2DPoint point)
		{
			if (_parent == null) return false;

			// With no drag active, it only shows the split cursor over either handle.
			if (_state == DragTarget.Nothing)
			{
				if (_barTopPosition.Contains(point, 8f) || _barLastPosition.Contains(point, 8f))
				{
					_parent.CursorManager.SetCursor(MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);
					return true;
				}

				return false;
			}

			// Avoids dividing by zero before any Draw has set a width.
			if (Math.Abs(_candleWidth) < float.Epsilon) return false;

			int cnt = _parent.GetCandleCount();
			if (cnt < 1) return false;

			// At 3 px per candle, 5 px of travel rounds 1.67 to 2 candles, while 1 px rounds to 0.
			// Because _startDragPosition stays put in that case, small moves add up.
			var candleDelta = (int)Math.Round((point.x - _startDragPosition) / _candleWidth);
			if (candleDelta == 0) return false;

			switch (_state)
			{
				case DragTarget.BarTopPosition:
					{
						_parent.CursorManager.SetCursor(MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);
						// The top handle is clamped at 0 and kept at least one candle before the
						// last visible one.
						_parent.TopCandleIndex = Math.Max(_parent.TopCandleIndex + candleDelta, 0);
						if (_parent.TopCandleIndex >= _parent.LastVisibleIndex)
						{
							_parent.TopCandleIndex = _parent.LastVisibleIndex - 1;
						}
						break;
					}
				case DragTarget.LastVisiblePosition:
					{
						_parent.CursorManager.SetCursor(MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);
						// The last handle is clamped to the final candle and kept at least one
						// candle after the top.
						_parent.LastVisibleIndex = Math.Min(_parent.LastVisibleIndex + candleDelta, cnt - 1);
						if (_parent.LastVisibleIndex <= _parent.TopCandleIndex)
						{
							_parent.LastVisibleIndex = _parent.TopCandleIndex + 1;
						}
						break;
					}
				case DragTarget.BarRectangle:
					{
						// The whole range shifts only while the edge it moves toward has room, and
						// the shift is cut to that room, so the range slides without shrinking.
						if (candleDelta < 0 && _parent.TopCandleIndex > 0
							|| candleDelta > 0 && _parent.LastVisibleIndex < cnt - 1)
						{
							_parent.CursorManager.SetCursor(MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);
							// With the top at 2 and a delta of -5, the delta is cut to -2, so both
							// indexes move back by 2.
							candleDelta = candleDelta < 0 ? Math.Max(candleDelta, -_parent.TopCandleIndex) : Math.Min(candleDelta, cnt - 1 - _parent.LastVisibleIndex);
							_parent.TopCandleIndex = Math.Max(_parent.TopCandleIndex + candleDelta, 0);
							_parent.LastVisibleIndex = Math.Min(_parent.LastVisibleIndex + candleDelta, cnt - 1);
						}
						break;
					}
			}

			// Locked panels are flagged before the parent re-splits the panels and updates its
			// states.
			foreach (ChartCache panel in _parent.Panels)
			{
				if (panel != null && panel.IsLocked)
				{
					panel.NeedsRedraw2 = true;
				}
			}

			// Re-anchors so the next move is measured from here.
			_startDragPosition = point.x;

			_parent.SplitPanels(true);
			_parent.UpdateStates();

			return true;
		}

		/// <summary>
		/// Scans only locked panels for candle cursor handlers that have a selection. The first one
		/// found becomes the main series, and a later one replaces it when ComparePeriodicity
		/// returns true against the current main. It returns null when there is none, and Draw then
		/// draws nothing.
		/// </summary>
		private CandleCursorHandler FindMainSeries()
		{
			CandleCursorHandler mainSeries = null;
			PeriodicityPair mainPeriodicity = null;

			foreach (ChartCache panel in _parent.Panels)
			{
				if (panel == null || !panel.IsLocked) continue;

				foreach (KeyValuePair<string, ChartDrawingObject> item in panel.Series)
				{
					CandleCursorHandler handler = item.Value as CandleCursorHandler;
					ChartSelection selection = handler != null ? handler.ChartSelection() : null;
					if (selection == null) continue;

					PeriodicityPair periodicity = new PeriodicityPair(handler.ChartSelection().Periodicity, handler.ChartSelection().Interval);

					ChartSelection mainSelection = mainSeries != null ? mainSeries.ChartSelection() : null;
					if (mainSelection == null || ChartState.ComparePeriodicity(periodicity, mainPeriodicity, 435, 'Ʒ'))
					{
						mainSeries = handler;
						mainPeriodicity = periodicity;
					}
				}
			}

			return mainSeries;
		}

		/// <summary>
		/// Starts a drag. Capturing the mouse here is what lets HandleMouseUp later report the drag
		/// and reset the cursor.
		/// </summary>
		private void SetState(DragTarget state, float x)
		{
			_state = state;
			_startDragPosition = x;
			_mouseCaptured = true;
		}

		/// <summary>
		/// Returns the connection's State.
		/// </summary>
		internal static ConnectionState GetConnectionState<T0>(T0 connection, short key, char salt) where T0 : DbConnection
		{
			return connection.State;
		}

		/// <summary>
		/// The text is cast to string, so a T0 that is not a string throws InvalidCastException.
		/// TryParse always overwrites result, setting it to 0 on failure.
		/// </summary>
		internal static bool TryParseFloat<T0, T1>(T0 text, NumberStyles styles, T1 provider, ref float result, int key, char salt) where T0 : class where T1 : IFormatProvider
		{
			return float.TryParse((string)(object)text, styles, provider, out result);
		}
	}
}
