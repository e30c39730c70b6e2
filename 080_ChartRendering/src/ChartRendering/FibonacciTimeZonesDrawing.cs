/*
 * Draws vertical time-zone lines between two anchor points, ay and Ⴀ. There is one line at each of
 * seven fractional offsets across their span, plus one at each edge. The user can drag the whole
 * figure or one of its four corners. The constructor fills levels and a parallel levelLines list
 * of equal length, and each paint writes the drawn x positions into levelLines for HitTest to
 * read, so hit testing reflects the last Draw. OnMouseDown picks a drag stage, OnMouseMove shifts
 * the anchors by the pointer delta and recomputes bk and bl from them, and OnMouseUp resets the
 * stage to None.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed class FibonacciTimeZonesDrawing : DrawingObject3
    {
		/// <summary>
		/// Fractions of the span at which level lines sit; index i matches levelLines[i].
		/// </summary>
		private readonly List<double> levels;
		private readonly List<LineSegment> levelLines;
		
		/// <summary>
		/// Which corner, or the whole figure, the current drag changes; chosen in OnMouseDown and
		/// read in OnMouseMove.
		/// </summary>
		private DrawingStage stage;
		/// <summary>
		/// Last pointer position; OnMouseMove measures its delta from here.
		/// </summary>
		private float lastMouseX;
		private float lastMouseY;
		
		private KagiParameters.FibonacciParameters parameters;
		
		/// <summary>
		/// The seven placeholder segments let DrawLevels assign levelLines[i] by index, so their
		/// count must stay equal to levels.Count or that assignment throws.
		/// </summary>
		public FibonacciTimeZonesDrawing(D2DColor color, string id, ChartBackgroundRenderer chart) : base(color, chart)
		{
			parameters = new KagiParameters.FibonacciParameters();
			levels = new List<double>();
			levelLines = new List<LineSegment>();
			int i;
			parameters.Ⴄ = DragTarget.Released;
			ႣႥ();
			bh = ObjectType.otFibonacciTimeZones;
			for (i = 0; i < 7; i++)
			{
				levelLines.Add(new LineSegment(0, 0, 0, 0));
			}//end for
			levels.Add(0.048);
			levels.Add(0.095);
			levels.Add(0.143);
			levels.Add(0.238);
			levels.Add(0.381);
			levels.Add(0.619);
			levels.Add(1);
			bi = chart;
			// bj stays null without a chart, and all three mouse handlers and Draw then return
			// early.
			bj = chart?.Chart;
			bc = color;
			ay = new D2DPoint(0, 0);
			az = false;
			stage = DrawingStage.None;
			parameters.Ⴄ = DragTarget.None;
			lastMouseX = 0;
			lastMouseY = 0;
			bb = id;
		}//end FibonacciTimeZonesDrawing

		protected override void OnSelectionChanged(bool selected)
		{
			base.OnSelectionChanged(selected);
		}

		public override void Reset()
		{
			lastMouseX = 0;
			lastMouseY = 0;
			if (bj != null)
			{
				bj.ႣႰႠ = false;
				bj.ႷႷႠ();
				bj.ႣႣႤ = true;
			}
			bn = false;
			ႭႷ();
			az = false;
		}

        public override void RequestRedraw(D2DPoint point)
        {
			if (bn)
			{
				bj?.ႭႰႥ(bh, bb);
			}
		}

		public override void OnMouseDown(D2DPoint point)
		{
			if (bj == null)
				return;

			if (az)
				return;

			// A click off the figure, or while bm is false, clears bn; bj.ႷႷႠ is called only if bn
			// was set beforehand.
			if (!HitTest(point) || !bm)
			{
				bool wasSelected = bn;
				bn = false;
				bi.MarkDirty();
				if (wasSelected)
					bj.ႷႷႠ();
				parameters.Ⴄ = DragTarget.Dragging;
				bj.ႷႭႼ(RedrawMode.XY, true);
				return;
			}

			bj.ႷႷႭ();
			if (bj.ႷႷႷ() == 0)
			{
				bj.ႣႰႠ = true;
				bj.ႷႷႠ();
			}
			else if (!bn)
			{
				bj.ႷႷႠ();
			}

			lastMouseX = point.x;
			lastMouseY = point.y;

			// Handle points for the four corners: x comes from the two anchors, and y is either
			// MinValue plus PriceStep or BaseLine, the same two rows DrawLevels spans.
			D2DPoint topLeft = new D2DPoint(CustomCursors.ႳႣ(ay.x, Ⴀ.x, 542, '\u0236'), (float)(bi.MinValue + bi.PriceStep));
			D2DPoint topRight = new D2DPoint(AreaDrawingModeExtensions.Ⴍ(ay.x, Ⴀ.x, '\u0362', 824), (float)(bi.MinValue + bi.PriceStep));
			D2DPoint bottomLeft = new D2DPoint(CustomCursors.ႳႣ(ay.x, Ⴀ.x, 0, '('), (float)bi.BaseLine);
			D2DPoint bottomRight = new D2DPoint(AreaDrawingModeExtensions.Ⴍ(ay.x, Ⴀ.x, '\u0220', 634), (float)bi.BaseLine);

			// Corners are tested in the order top-left, top-right, bottom-left, bottom-right, and
			// the first within tolerance wins; a click on no handle moves the whole figure.
			if (ChartFontSerializationSupport.Ⴓ(ref topLeft, point.x, point.y, 8, 480, '\u018B'))
				stage = DrawingStage.TopLeft;
			else if (ChartFontSerializationSupport.Ⴓ(ref topRight, point.x, point.y, 8, 421, '\u01CE'))
				stage = DrawingStage.TopRight;
			else if (ChartFontSerializationSupport.Ⴓ(ref bottomLeft, point.x, point.y, 8, 432, '\u01DB'))
				stage = DrawingStage.BottomLeft;
			else if (ChartFontSerializationSupport.Ⴓ(ref bottomRight, point.x, point.y, 8, 53, '^'))
				stage = DrawingStage.BottomRight;
			else
				stage = DrawingStage.Move;

			bj.ႷႷႭ();
			bn = true;
			parameters.Ⴄ = DragTarget.Dragging;
			bj.ႷႭႼ(RedrawMode.XY, true);
        }

        public override void OnMouseMove(D2DPoint point)
		{
			if (bj == null)
				return;

			if (bi == null)
				return;

			if (!bn)
				return;

			if (parameters.Ⴄ != DragTarget.Dragging)
				return;

			float deltaX, deltaY;

			deltaX = point.x - lastMouseX;
			deltaY = point.y - lastMouseY;
			// A move whose deltas both come out at or below float.Epsilon is ignored without
			// advancing lastMouseX or lastMouseY.
			if (TradesAndVolumesDisplayItemExtensions.Ⴍ(deltaX, 216, 212) <= float.Epsilon && TradesAndVolumesDisplayItemExtensions.Ⴍ(deltaY, 915, 927) <= float.Epsilon)
				return;

			switch (stage)
			{
				case DrawingStage.Move:
					// Both anchors shift by the same delta, so the span width is kept; bk.X and
					// bl.X are then recomputed from the new pixel x through bj.ႷႨႷ.
					VerticalLineDrawing.Ⴓ(ref ay, deltaX, deltaY, 795, '\u0359');
					VerticalLineDrawing.Ⴓ(ref Ⴀ, deltaX, deltaY, 695, '\u02F5');
					bk.X = bj.ႷႨႷ(ay.x);
					bl.X = bj.ႷႨႷ(Ⴀ.x);
					// When DoubleUtil.ႳႠ(bk.Y) holds, both prices come fresh from pixels;
					// otherwise bl.Y moves by bk.Y's change, e.g. bk.Y going 100 to 102 takes bl.Y
					// from 110 to 112.
					if (DoubleUtil.ႳႠ(bk.Y))
					{
						bk.Y = bi.PixelToPrice(ay.y);
						bl.Y = bi.PixelToPrice(Ⴀ.y);
					}
					else
					{
						double previousPrice = bk.Y;
						bk.Y = bi.PixelToPrice(ay.y);
						bl.Y = bl.Y + (bk.Y - previousPrice);
					}
					break;
				case DrawingStage.TopLeft:
					// The corner cases choose the anchor to move by comparing x and y. Here the
					// anchor with the smaller x jumps to the pointer, and the one with the smaller
					// y moves by deltaY. The other three corners differ only in these comparisons.
					if (ay.x < Ⴀ.x)
					{
						ay.x = point.x;
						bk.X = bj.ႷႨႷ(ay.x);
					}
					else
					{
						Ⴀ.x = point.x;
						bl.X = bj.ႷႨႷ(Ⴀ.x);
					}
					if (ay.y < Ⴀ.y)
					{
						ay.y = ay.y + deltaY;
						bk.Y = bi.PixelToPrice(ay.y);
					}
					else
					{
						Ⴀ.y = Ⴀ.y + deltaY;
						bl.Y = bi.PixelToPrice(Ⴀ.y);
					}
					break;
				case DrawingStage.TopRight:
					if (ay.x > Ⴀ.x)
					{
						ay.x = point.x;
						bk.X = bj.ႷႨႷ(ay.x);
					}
					else
					{
						Ⴀ.x = point.x;
						bl.X = bj.ႷႨႷ(Ⴀ.x);
					}
					if (ay.y < Ⴀ.y)
					{
						ay.y = ay.y + deltaY;
						bk.Y = bi.PixelToPrice(ay.y);
					}
					else
					{
						Ⴀ.y = Ⴀ.y + deltaY;
						bl.Y = bi.PixelToPrice(Ⴀ.y);
					}
					break;
				case DrawingStage.BottomLeft:
					if (ay.x < Ⴀ.x)
					{
						ay.x = point.x;
						bk.X = bj.ႷႨႷ(ay.x);
					}
					else
					{
						Ⴀ.x = point.x;
						bl.X = bj.ႷႨႷ(Ⴀ.x);
					}
					if (ay.y > Ⴀ.y)
					{
						ay.y = ay.y + deltaY;
						bk.Y = bi.PixelToPrice(ay.y);
					}
					else
					{
						Ⴀ.y = Ⴀ.y + deltaY;
						bl.Y = bi.PixelToPrice(Ⴀ.y);
					}
					break;
				case DrawingStage.BottomRight:
					if (ay.x > Ⴀ.x)
					{
						ay.x = point.x;
						bk.X = bj.ႷႨႷ(ay.x);
					}
					else
					{
						Ⴀ.x = point.x;
						bl.X = bj.ႷႨႷ(Ⴀ.x);
					}
					if (ay.y > Ⴀ.y)
					{
						ay.y = ay.y + deltaY;
						bk.Y = bi.PixelToPrice(ay.y);
					}
					else
					{
						Ⴀ.y = Ⴀ.y + deltaY;
						bl.Y = bi.PixelToPrice(Ⴀ.y);
					}
					break;
			}//end switch
			// Advanced only after a move is applied, so small ignored moves still add up into a
			// later delta.
			lastMouseX = point.x;
			lastMouseY = point.y;
			bj.Update();
		}

        public override void OnMouseUp(D2DPoint point)
		{
			if (bj == null)
				return;

			if (az)
				return;

			DrawingStage previousStage;
			bool keepSelected;
			previousStage = stage;
			stage = DrawingStage.None;
			// Selection survives release while the pointer is on the figure or bj.ႣႰႠ is set; this
			// is read before ႣႰႠ is cleared below.
			keepSelected = HitTest(point) || bj.ႣႰႠ;

			if (bn)
			{
				bj.ႣႰႠ = false;
				stage = DrawingStage.None;
				ႭႷ();
				bn = keepSelected;
				bj.ႷႷႭ();
				bn = keepSelected;
				bj.ႣႣႤ = true;
				// bj.ႭႤႥ is called only when a drag stage was active at release.
				if (previousStage != DrawingStage.None)
					bj.ႭႤႥ(bb, bh);
				bj.ႷႷႠ();
			}

			parameters.Ⴄ = DragTarget.Released;
			bj.ႷႭႼ(RedrawMode.XY, false);
		}
        
        /// <summary>
        /// Starts in the BottomRight stage with Dragging set, so the next OnMouseMove calls move a
        /// corner; the starting pointer position is derived from values read from bj.
        /// </summary>
        public override void ApplyDefaults()
		{
			bn = bm;
			stage = DrawingStage.BottomRight;
			parameters.Ⴄ = DragTarget.Dragging;

            lastMouseX = (int) OnPaintEventArgs.Ⴐ(bj.ႷႣႭ(), 796, 821);
            lastMouseY = (int) OnPaintEventArgs.Ⴐ(bj.ႷႣႷ(), 401, 440);
		}

        protected override void Draw(D2DGraphics graphics)
        {
            if (graphics == null)
                return;
            if (bj == null)
                return;
            if (bi == null)
                return;
            if (az)
                return;
            float width, height;
            LevelLineBuilder builder;
            Action<float> addLine;
            float x;
            // DrawingObject3.Ⴐ is applied to both anchors before width and height are taken, the
            // same first step HitTest makes.
            DrawingObject3.Ⴐ(ref ay, ref Ⴀ);
            ႭႭ();
            width = ႣႰ();
            height = ႣႤ();
            bf = new D2DRect(ay.x, ay.y, width, height);
            // bg is bf inset by 5 on every side, hence 10 off each dimension.
            bg = new D2DRect(ay.x + 5, ay.y + 5, width - 10, height - 10);
            
            // Level lines are drawn, and levelLines refreshed, on every paint; the handles below
            // follow only when bn is set.
            DrawLevels(graphics, bf);
            if (!bn)
                return;

            // selection handles along every level line and both ends
            builder = new LevelLineBuilder();
            builder.Bottom = (float)(bi.MinValue + bi.PriceStep + 1);
            builder.Top = (float)(bi.BaseLine - 1);
            builder.Points = new List<D2DPoint>();
            addLine = builder.BuildLevelPoints;
            for (int index = 0; index != levels.Count; index++)
            {
                // Same x formula as DrawLevels; e.g. with left 100 and ႳႨ returning 500, level
                // 0.381 lands at 290.5.
                x = (float)(bf.left + CustomCursors.ႳႨ(ref bf, 1016, 922) * levels[index]);
                addLine(x);
            }
            // Handle columns also go on both anchor x positions, so there are levels.Count plus
            // two columns.
            addLine(ay.x);
            addLine(Ⴀ.x);
            bj.ႷႤႣ(graphics, builder.Points, bc, be);
	    }
        
        public override bool HitTest(D2DPoint point)
		{
			float left, right;
			DrawingObject3.Ⴐ(ref ay, ref Ⴀ);
			left = ay.x;
			right = Ⴀ.x;

			// A point within 8 of either anchor's x is a hit before the level lines are checked.
			if (TradesAndVolumesDisplayItemExtensions.Ⴍ(point.x - left, 552, 548) < 8)
				return true;

			if (TradesAndVolumesDisplayItemExtensions.Ⴍ(point.x - right, 315, 311) < 8)
				return true;

			// levelLines holds x positions from the last DrawLevels; before the first paint all
			// are the zero placeholders.
			foreach (var line in levelLines)
			{
				if (line != null && ChartMath.AbsoluteOffset(line.X1 - point.x, '\u01A7', 408) < 8)
					return true;
			}//end foreach

			return false;
		}

		private void DrawLevels(D2DGraphics graphics, D2DRect bounds)
		{
			float top, bottom, x;
			if (graphics == null)
				return;

			top = (float)(bi.MinValue + bi.PriceStep + 1);
			bottom = (float)(bi.BaseLine - 1);
			LineDrawer.Ⴈ(graphics, bounds.left, top, bounds.left, bottom, bc, be, DoubleUtil.ႳႭ(bd), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 814, 798);
			LineDrawer.Ⴈ(graphics, bounds.right, top, bounds.right, bottom, bc, be, DoubleUtil.ႳႭ(bd), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 888, 840);

			for (int i = 0; i != levels.Count; i++)
			{
				x = (float)(bounds.left + CustomCursors.ႳႨ(ref bounds, 491, 393) * levels[i]);
				LineDrawer.Ⴈ(graphics, x, top, x, bottom, bc, be, DoubleUtil.ႳႭ(bd), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 872, 856);
				// The stored segment spans bounds.top to bounds.bottom, not the drawn top and
				// bottom; HitTest reads only X1.
				levelLines[i] = new LineSegment(x, bounds.top, x, bounds.bottom);
			}//end for
		}

		private sealed class LevelLineBuilder
		{
			public float Top;
			public float Bottom;
			public List<D2DPoint> Points;
			internal void BuildLevelPoints(float x)
			{
				int segments;
				float step;
				// If the count comes out as 4 over a span of 720, step is 180 and five points are
				// added at 0, 180, 360, 540 and 720 above Bottom.
				segments = (int)OnPaintEventArgs.Ⴐ((Top - Bottom) / 180f, 815, 774);
				// Two or fewer segments give just the two end points.
				if (segments <= 2)
				{
					Points.Add(new D2DPoint(x, Bottom));
					Points.Add(new D2DPoint(x, Top));
					return;
				}

				step = (Top - Bottom) / segments;
				for (int i = 0; i <= segments; i++)
				{
					Points.Add(new D2DPoint(x, Bottom + i * step));
				}//end for
			}//end BuildLevelPoints
		}//end sealed class LevelLineBuilder

        /// <summary>
        /// Passes the arrays by ref so barSeries.GetArrays can set them for the given index.
        /// </summary>
        internal static void LoadBarArrays<T>(T barSeries, int index, ref double[] dates, ref double[] opens, ref double[] highs, ref double[] lows, ref double[] closes, ref double[] volumes, int tag1, short tag2) where T : BarSerieInterface
        {
            barSeries.GetArrays(index, ref dates, ref opens, ref highs, ref lows, ref closes, ref volumes);
        }

        internal static Color GetLevelColor(char tag1, int tag2)
        {
            // Returns DarkOrange whatever the arguments are.
            return Color.DarkOrange;
        }

        internal static Graphics GetDrawGraphics<T>(T args, int tag1, char tag2) where T : DrawItemEventArgs
        {
            return args.Graphics;
        }

        /// <summary>
        /// Uses the &lt; operator defined for PeriodicityPair.
        /// </summary>
        internal static bool IsPeriodicityBefore<T0, T1>(T0 first, T1 second, char tag1, char tag2) where T0 : PeriodicityPair where T1 : PeriodicityPair
        {
            bool result = first < second;

            return result;
        }

        /// <summary>
        /// True while Ctrl is held, as reported by KeyEventArgs.Control.
        /// </summary>
        internal static bool IsControlPressed<T>(T args, short tag1, int tag2) where T : KeyEventArgs
        {
            return args.Control;
        }//end IsControlPressed
    }//end FibonacciTimeZonesDrawing
}//end ChartRendering
