/*
 * Implements a rectangle drawing tool for a chart: mouse input picks a corner handle or the body,
 * dragging moves the two points bs and bt, and Draw fills the shape and adds handle markers while
 * cj is set. HandleMouseDown or BeginDrag must set pressState to Pressed and choose an anchor in
 * dragState before UpdateDrag changes anything, and HandleMouseUp clears both. Every pointer move
 * is turned into chart values in cg and ch through cf.ႷႭႷ for x and ce.YToValue for y.
 */
using System.Windows.Forms;
using unvell.D2DLib;
namespace ChartRendering
{
	internal sealed class RectangleTool : BrushCache
	{
		/// <summary>
		/// Only Pressed lets UpdateDrag act; HandleMouseUp and the miss path of HandleMouseDown set
		/// it back to Released.
		/// </summary>
		private AnchorSide pressState;
		/// <summary>
		/// Pointer y of the last applied move, paired with the pointer x that this class keeps in
		/// dragState.Ⴃ.
		/// </summary>
		private float lastY;
		/// <summary>
		/// dragState.Ⴈ holds the anchor being dragged (None, Body or a corner) and dragState.Ⴃ
		/// holds the last pointer x.
		/// </summary>
		private StockChartDX.AlertLineDirectionExtensions.DragState dragState;
		/// <summary>
		/// Color and calculator go to the base and are also stored here, and cf comes from
		/// calculator.Chart; with bu false, Draw paints nothing until bu is set elsewhere.
		/// </summary>
		public RectangleTool(D2DColor color, string name, AxisScaleCalculator calculator)
			: base(color, calculator)
		{
			ႤႰ();
			cd = StockChartDX.ObjectType.otRectangle;
			ce = calculator;
			cf = calculator.Chart;
			bz = color;
			bu = false;
			dragState.Ⴈ = AnchorShape.None;
			pressState = AnchorSide.Released;
			dragState.Ⴃ = 0f;
			lastY = 0f;
			bx = name;
		}
		protected override void SetSelected(bool selected)
		{
			base.SetSelected(selected);
		}
		/// <summary>
		/// Zeroes the stored pointer position, updates cf's flags only when cf exists, then clears
		/// cj and bu so Draw stops painting.
		/// </summary>
		public override void Reset()
		{
			dragState.Ⴃ = 0f;
			lastY = 0f;
			if (cf != null)
			{
				cf.ႤႰႨ = false;
				cf.ႷႠႥ();
				cf.ႤႤႠ = true;
			}
			cj = false;
			ႤႠ();
			bu = false;
		}
		/// <summary>
		/// Does nothing unless cj is set, whatever point is passed.
		/// </summary>
		public override void RefreshChart(D2DPoint point)
		{
			if (!cj || cf == null)
			{
				return;
			}
			cf.ႠႷႣ(cd, bx);
		}
		/// <summary>
		/// A press that hits the shape while ci is set, and either cf.ႷႠႷ() returns 0 or cj is
		/// already set, starts a drag; any other press clears cj and releases.
		/// </summary>
		public override void HandleMouseDown(D2DPoint point)
		{
			if (cf == null || ce == null)
			{
				return;
			}
			if (HitTest(point) && ci)
			{
				cf.ႷႠႠ();
				if (cf.ႷႠႷ() == 0 || cj)
				{
					cf.ႤႰႨ = true;
					// A repeated press while already Pressed still sets cf.ႤႰႨ but keeps the
					// current anchor and drag origin.
					if (pressState == AnchorSide.Pressed)
					{
						return;
					}
					dragState.Ⴃ = point.x;
					lastY = point.y;
					D2DPoint topLeft = new D2DPoint(StockChartDX.CandlesParameters.Ⴓ(bs.x, bt.x, '\u0019', ' '), StockChartDX.CandlesParameters.Ⴓ(bs.y, bt.y, 'ĉ', 'İ'));
					D2DPoint topRight = new D2DPoint(StockChartDX.OnChangeChartStyleParametersEventArgs.Ⴅ(bs.x, bt.x, 688, 640), StockChartDX.CandlesParameters.Ⴓ(bs.y, bt.y, 'ɉ', 'ɰ'));
					D2DPoint bottomLeft = new D2DPoint(StockChartDX.CandlesParameters.Ⴓ(bs.x, bt.x, '͔', 'ͭ'), StockChartDX.OnChangeChartStyleParametersEventArgs.Ⴅ(bs.y, bt.y, 381, 333));
					D2DPoint bottomRight = new D2DPoint(StockChartDX.OnChangeChartStyleParametersEventArgs.Ⴅ(bs.x, bt.x, 156, 172), StockChartDX.OnChangeChartStyleParametersEventArgs.Ⴅ(bs.y, bt.y, 331, 379));
					// Handles are tested in the order TopLeft, TopRight, BottomLeft, BottomRight,
					// so where handles overlap on a tiny rectangle the earlier one wins; a hit
					// that misses all four drags the Body.
					if (RenderSurface.IsPointClicked(ref topLeft, point.x, point.y, 8, 224, 221))
					{
						dragState.Ⴈ = AnchorShape.TopLeft;
					}
					else if (RenderSurface.IsPointClicked(ref topRight, point.x, point.y, 8, 229, 216))
					{
						dragState.Ⴈ = AnchorShape.TopRight;
					}
					else if (RenderSurface.IsPointClicked(ref bottomLeft, point.x, point.y, 8, 728, 741))
					{
						dragState.Ⴈ = AnchorShape.BottomLeft;
					}
					else if (RenderSurface.IsPointClicked(ref bottomRight, point.x, point.y, 8, 412, 417))
					{
						dragState.Ⴈ = AnchorShape.BottomRight;
					}
					else
					{
						dragState.Ⴈ = AnchorShape.Body;
					}
					cf.ႷႠႠ();
					cj = true;
					pressState = AnchorSide.Pressed;
					cf.ႷႥႼ(InvalidateMode.Overlay, true);
					return;
				}
			}
			// cf.ႷႠႥ runs only when cj was set before this press, but ce is marked dirty on every
			// miss.
			bool wasSelected = cj;
			cj = false;
			ce.MarkDirty();
			if (wasSelected)
			{
				cf.ႷႠႥ();
			}
			pressState = AnchorSide.Released;
			cf.ႷႥႼ(InvalidateMode.Overlay, true);
		}
		public override void UpdateDrag(D2DPoint point)
		{
			if (cf == null || ce == null)
			{
				return;
			}
			if (!cj)
			{
				return;
			}
			if (pressState != AnchorSide.Pressed)
			{
				return;
			}
			// When BrushCache.Ⴃ returns true, only the left/right side of a corner anchor is
			// mirrored; Body and None are left as they are.
			if (BrushCache.Ⴃ(ref bs, ref bt))
			{
				switch (dragState.Ⴈ)
				{
				case AnchorShape.TopLeft:
					dragState.Ⴈ = AnchorShape.TopRight;
					break;
				case AnchorShape.TopRight:
					dragState.Ⴈ = AnchorShape.TopLeft;
					break;
				case AnchorShape.BottomLeft:
					dragState.Ⴈ = AnchorShape.BottomRight;
					break;
				case AnchorShape.BottomRight:
					dragState.Ⴈ = AnchorShape.BottomLeft;
					break;
				}
			}
			float dx = point.x - dragState.Ⴃ;
			float dy = point.y - lastY;
			// The stored pointer is not updated on this early return, so several moves below
			// float.Epsilon add up until one delta passes the test.
			if (!(ScoreTracker.ToAbsolute(dx, 'Ȗ', 578) > float.Epsilon) && !(ScoreTracker.ToAbsolute(dy, '\u0098', 204) > float.Epsilon))
			{
				return;
			}
			switch (dragState.Ⴈ)
			{
			// In the Body case both points move and both x values are recomputed; the y values
			// take one of the two paths below.
			case AnchorShape.Body:
				StockChartDX.OnFlatOpenPositionArgs.Ⴄ(ref bs, dx, dy, 'ǭ', 'Ƅ');
				StockChartDX.OnFlatOpenPositionArgs.Ⴄ(ref bt, dx, dy, '\u0011', 'x');
				cg.X = cf.ႷႭႷ(bs.x);
				ch.X = cf.ႷႭႷ(bt.x);
				// When cg.Y is nonzero, ch.Y is shifted by the change in cg.Y rather than
				// recomputed from bt.y; for example cg.Y going from 100 to 105 moves ch.Y from 120
				// to 125.
				if (!DateConversionExtensions.IsZero(cg.Y))
				{
					double previousY = cg.Y;
					cg.Y = ce.YToValue(bs.y);
					double shift = cg.Y - previousY;
					ch.Y += shift;
				}
				else
				{
					cg.Y = ce.YToValue(bs.y);
					ch.Y = ce.YToValue(bt.y);
				}
				break;
			// Each corner case moves whichever point has the matching x (smaller for left, larger
			// for right) and y (smaller for top, larger for bottom). On a tie the strict
			// comparison fails, so bt moves: with bs.x = bt.x = 50, TopLeft shifts bt.x.
			case AnchorShape.TopLeft:
				if (bs.x < bt.x)
				{
					bs.x += dx;
					cg.X = cf.ႷႭႷ(bs.x);
				}
				else
				{
					bt.x += dx;
					ch.X = cf.ႷႭႷ(bt.x);
				}
				if (bs.y < bt.y)
				{
					bs.y += dy;
					cg.Y = ce.YToValue(bs.y);
				}
				else
				{
					bt.y += dy;
					ch.Y = ce.YToValue(bt.y);
				}
				break;
			case AnchorShape.TopRight:
				if (bs.x > bt.x)
				{
					bs.x += dx;
					cg.X = cf.ႷႭႷ(bs.x);
				}
				else
				{
					bt.x += dx;
					ch.X = cf.ႷႭႷ(bt.x);
				}
				if (bs.y < bt.y)
				{
					bs.y += dy;
					cg.Y = ce.YToValue(bs.y);
				}
				else
				{
					bt.y += dy;
					ch.Y = ce.YToValue(bt.y);
				}
				break;
			case AnchorShape.BottomLeft:
				if (bs.x < bt.x)
				{
					bs.x += dx;
					cg.X = cf.ႷႭႷ(bs.x);
				}
				else
				{
					bt.x += dx;
					ch.X = cf.ႷႭႷ(bt.x);
				}
				if (bs.y > bt.y)
				{
					bs.y += dy;
					cg.Y = ce.YToValue(bs.y);
				}
				else
				{
					bt.y += dy;
					ch.Y = ce.YToValue(bt.y);
				}
				break;
			case AnchorShape.BottomRight:
				if (bs.x > bt.x)
				{
					bs.x += dx;
					cg.X = cf.ႷႭႷ(bs.x);
				}
				else
				{
					bt.x += dx;
					ch.X = cf.ႷႭႷ(bt.x);
				}
				if (bs.y > bt.y)
				{
					bs.y += dy;
					cg.Y = ce.YToValue(bs.y);
				}
				else
				{
					bt.y += dy;
					ch.Y = ce.YToValue(bt.y);
				}
				break;
			}
			// The pointer is stored only after a move is applied, so the next delta is measured
			// from here.
			dragState.Ⴃ = point.x;
			lastY = point.y;
			cf.Update();
		}
		/// <summary>
		/// Ends any drag: the anchor is cleared first, and the value it held decides whether cf.ႠႰႣ
		/// is called.
		/// </summary>
		public override void HandleMouseUp(D2DPoint point)
		{
			if (cf == null || ce == null)
			{
				return;
			}
			AnchorShape previousAnchor = dragState.Ⴈ;
			dragState.Ⴈ = AnchorShape.None;
			// keepSelected is read before cf.ႤႰႨ is cleared below, so a flag set by
			// HandleMouseDown keeps cj set even when the release misses the shape.
			bool keepSelected = HitTest(point) || cf.ႤႰႨ;
			if (cj)
			{
				cf.ႤႰႨ = false;
				dragState.Ⴈ = AnchorShape.None;
				// When MathHelpers.Ⴄ returns true, bt goes through the same
				// OnFlatOpenPositionArgs.Ⴄ call that Body drags use.
				if (MathHelpers.Ⴄ(bs, bt, 11, 82))
				{
					StockChartDX.OnFlatOpenPositionArgs.Ⴄ(ref bt, 20f, 10f, 'ˡ', 'ʈ');
				}
				ႤႠ();
				cf.ႷႠႠ();
				cj = keepSelected;
				cf.ႤႤႠ = true;
				if (previousAnchor != AnchorShape.None)
				{
					cf.ႠႰႣ(bx, cd);
				}
				cf.ႷႠႥ();
			}
			pressState = AnchorSide.Released;
			cf.ႷႥႼ(InvalidateMode.Overlay, false);
		}
		/// <summary>
		/// Sets the BottomRight anchor and Pressed so the next UpdateDrag calls act on that corner;
		/// cj and the press state are set even if cf is null. If bs ends up equal to bt, the tie
		/// rule in UpdateDrag sends both deltas to bt.
		/// </summary>
		public override void BeginDrag()
		{
			cj = ci;
			dragState.Ⴈ = AnchorShape.BottomRight;
			pressState = AnchorSide.Pressed;
			if (cf == null)
			{
				return;
			}
			dragState.Ⴃ = cf.ႷႣႠ();
			lastY = cf.ႷႣႷ();
			StockChartDX.OnItemMouseEventArgs.ႷႷ(ref bs, dragState.Ⴃ, lastY, 192, 'Ñ');
			bt.SetXY(dragState.Ⴃ, lastY);
		}
		public override bool HitTest(D2DPoint point)
		{
			// HitTest counts hits within the 8-pixel handle radius of one of the four corners,
			// and a click inside the body is also a hit.
			BrushCache.Ⴃ(ref bs, ref bt);
			float top = StockChartDX.CandlesParameters.Ⴓ(bs.y, bt.y, '˃', '˺');
			float bottom = StockChartDX.OnChangeChartStyleParametersEventArgs.Ⴅ(bs.y, bt.y, 775, 823);
			D2DPoint[] corners = new D2DPoint[4]
			{
				new D2DPoint(bs.x, top),
				new D2DPoint(bt.x, top),
				new D2DPoint(bs.x, bottom),
				new D2DPoint(bt.x, bottom)
			};
			for (int i = 0; i < corners.Length; i++)
			{
				D2DPoint corner = corners[i];
				if (RenderSurface.IsPointClicked(ref corner, point.x, point.y, 8, 210, 239))
				{
					return true;
				}
			}
			// The x range uses Math.Min and Math.Max, so either point may be on the left; the y
			// range relies on top and bottom as computed above.
			if (point.x >= System.Math.Min(bs.x, bt.x) && point.x <= System.Math.Max(bs.x, bt.x) && point.y >= top && point.y <= bottom)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Paints only when g, cf and ce are all present and bu is set.
		/// </summary>
		protected override void Draw(D2DGraphics g)
		{
			if (g == null || cf == null || ce == null)
			{
				return;
			}
			if (!bu)
			{
				return;
			}
			// Same anchor mirroring as in UpdateDrag, applied when BrushCache.Ⴃ returns true.
			if (BrushCache.Ⴃ(ref bs, ref bt))
			{
				switch (dragState.Ⴈ)
				{
				case AnchorShape.TopLeft:
					dragState.Ⴈ = AnchorShape.TopRight;
					break;
				case AnchorShape.TopRight:
					dragState.Ⴈ = AnchorShape.TopLeft;
					break;
				case AnchorShape.BottomLeft:
					dragState.Ⴈ = AnchorShape.BottomRight;
					break;
				case AnchorShape.BottomRight:
					dragState.Ⴈ = AnchorShape.BottomLeft;
					break;
				}
			}
			ႤႤ();
			float width = ႤႷ();
			float height = ႤႭ();
			cb = new D2DRect(bs.x, bs.y, width, height);
			// cc is cb inset by 5 on every side: a 100 by 40 cb gives a 90 by 30 cc starting 5 in
			// from bs.
			cc = new D2DRect(bs.x + 5f, bs.y + 5f, width - 10f, height - 10f);
			if (bv == StockChartDX.FillStyle.fsOpaque)
			{
				StockChartDX.VolumeByPriceParameters.BarColoringEnumExtensions.Ⴈ(g, cb, bz, 'Ȗ', 609);
			}
			else
			{
				Ⴓ(g, cb);
			}
			// While cj is set, bs, bt and the two mixed corners are passed to cf.ႷႰႤ with bz and
			// Ⴅ.
			if (cj)
			{
				D2DPoint[] pts = new D2DPoint[4]
				{
					bs,
					bt,
					new D2DPoint(bs.x, bt.y),
					new D2DPoint(bt.x, bs.y)
				};
				cf.ႷႰႤ(g, pts, bz, Ⴅ);
			}
		}
	}
}
