/*
 * Value types for 2D drawing: an ellipse with point hit-testing, a three-point Bezier segment with
 * a helper that splits a link between two points into two such segments, a six-float matrix, and
 * clamping helpers for integers, floats and colours.
 */
using System;
using System.Runtime.CompilerServices;

namespace unvell.D2DLib
{
	[Serializable]
	public struct D2DEllipse
	{
		public D2DPoint origin;
		public float radiusX;
		public float radiusY;

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DEllipse(D2DPoint center, float radiusX, float radiusY)
		{
			this.origin = center;
			this.radiusX = radiusX;
			this.radiusY = radiusY;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DEllipse(D2DPoint center, D2DSize radius)
			: this(center, radius.width, radius.height)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DEllipse(float x, float y, float rx, float ry)
			: this(new D2DPoint(x, y), rx, ry)
		{
		}
        public float X { get { return origin.x; } set { origin.x = value; } }
        public float Y { get { return origin.y; } set { origin.y = value; } }

        #region Methods
        /// <summary>
        /// Uses the ellipse equation dx²/rx² + dy²/ry² ≤ 1, so the edge counts as inside. Example:
        /// origin (0,0), rx 2, ry 1 and point (1, 0.5) give 1/4 + 0.25/1 = 0.5, so the point is
        /// inside.
        /// </summary>
        public bool PtInRegion(float x, float y)
		{
			float a = radiusX * radiusX;
			float b = radiusY * radiusY;

			// A near-zero radius would divide by zero below, so a flat ellipse never contains any
			// point, not even its own origin.
			if (a < float.Epsilon || b < float.Epsilon)
			{
				return false;
			}

			float deltaX = x - origin.x;
			float deltaY = y - origin.y;

			float firstEllipseCheck = deltaX * deltaX / a;
			float secondEllipseCheck = deltaY * deltaY / b;

			return firstEllipseCheck + secondEllipseCheck <= 1f;
		}

		/// <summary>
		/// Checks the exact test at every integer offset in a (2t+1)×(2t+1) grid around the point
		/// and returns on the first hit; t = 2 means up to 25 checks. A tolerance of zero or less
		/// falls back to the exact test.
		/// </summary>
		public bool PtInRegion(float x, float y, int tolerance)
		{
			if (tolerance <= 0)
			{
				return PtInRegion(x, y);
			}

			for (int offsetX = -tolerance; offsetX <= tolerance; offsetX++)
			{
				for (int offsetY = -tolerance; offsetY <= tolerance; offsetY++)
				{
					if (PtInRegion(x + offsetX, y + offsetY))
					{
						return true;
					}
				}
			}

			return false;
		}
        #endregion
    }

	[Serializable]
	public struct D2DBezierSegment
	{
		public D2DPoint point1;
		public D2DPoint point2;
		public D2DPoint point3;

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DBezierSegment(D2DPoint point1, D2DPoint point2, D2DPoint point3)
		{
			this.point1 = point1;
			this.point2 = point2;
			this.point3 = point3;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DBezierSegment(float x1, float y1, float x2, float y2, float x3, float y3)
		{
			this.point1 = new D2DPoint(x1, y1);
			this.point2 = new D2DPoint(x2, y2);
			this.point3 = new D2DPoint(x3, y3);
		}

		#region Static Methods
		/// <summary>
		/// Both control points take the midpoint's x and the y of their end, so each curve leaves
		/// its end horizontally. Example: (0,0) to (10,4) gives mid (5,2), vec1 (5,0) and vec2
		/// (5,4).
		/// </summary>
		public static D2DBezierSegment[] CreateSegments(D2DPoint point1, D2DPoint point2)
		{
			D2DPoint vecMid = new D2DPoint((point1.x + point2.x) * 0.5f, (point1.y + point2.y) * 0.5f);
			D2DPoint vec1 = new D2DPoint(vecMid.x, point1.y);
			D2DPoint vec2 = new D2DPoint(vecMid.x, point2.y);

			return new D2DBezierSegment[]
			{
				new D2DBezierSegment(point1, vec1, vecMid),
				new D2DBezierSegment(vecMid, vec2, point2)
			};
		}
		#endregion
	}

	[Serializable]
	public struct D2DMatrix3x2
	{
		public float a1, b1, a2, b2, a3, b3;

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DMatrix3x2(float a1, float b1, float a2, float b2, float a3, float b3)
		{
			this.a1 = a1;
			this.b1 = b1;

			this.a2 = a2;
			this.b2 = b2;

			this.a3 = a3;
			this.b3 = b3;
		}
	}

	public class MathFunctions
	{
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static int Clamp(int v, int min = 0, int max = 255)
		{
			if (v < min)
			{
				return min;
			}

			if (v > max)
			{
				return max;
			}

			return v;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static float Clamp(float v, float min = 0f, float max = 1f)
		{
			if (v < min)
			{
				return min;
			}

			if (v > max)
			{
				return max;
			}

			return v;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static D2DColor Clamp(D2DColor c)
		{
			return new D2DColor(
				Clamp(c.a, 0f, 1f),
				Clamp(c.r, 0f, 1f),
				Clamp(c.g, 0f, 1f),
				Clamp(c.b, 0f, 1f));
		}
	}
}
