using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace unvell.D2DLib
{
	[Serializable]
	public struct D2DPoint
	{
		public float x;
		public float y;

		public static readonly D2DPoint Zero = new D2DPoint(0f, 0f);
		public static readonly D2DPoint NaN = new D2DPoint(float.NaN, float.NaN);

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DPoint(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float X { get { return x; } set { x = value; } }
		public float Y { get { return y; } set { y = value; } }

		public void SetXY(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public bool IsNaN()
		{
			return float.IsNaN(x) || float.IsNaN(y);
		}

		/// <summary>
		/// The point moved by (dx, dy) from the given origin: origin + (dx, dy).
		/// </summary>
		public static D2DPoint OffsetFrom(D2DPoint origin, float dx, float dy)
		{
			return new D2DPoint(origin.x + dx, origin.y + dy);
		}

		/// <summary>
		/// True when (px, py) lies within tolerance on both axes.
		/// </summary>
		public bool IsClicked(float px, float py, int tolerance)
		{
			return Math.Abs(px - x) <= tolerance && Math.Abs(py - y) <= tolerance;
		}

		public static bool operator ==(D2DPoint p1, D2DPoint p2)
		{
			return p1.x == p2.x && p1.y == p2.y;
		}

		public static bool operator !=(D2DPoint p1, D2DPoint p2)
		{
			return !(p1 == p2);
		}

		public override bool Equals(object obj)
		{
			return obj is D2DPoint && (D2DPoint)obj == this;
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ y.GetHashCode() * 31;
		}

		public override string ToString()
		{
			return string.Format("({0}, {1})", x, y);
		}

		public static implicit operator D2DPoint(PointF p)
		{
			return new D2DPoint(p.X, p.Y);
		}

		public static implicit operator D2DPoint(Point p)
		{
			return new D2DPoint(p.X, p.Y);
		}

		public static implicit operator PointF(D2DPoint p)
		{
			return new PointF(p.x, p.y);
		}
	}

	[Serializable]
	public struct D2DSize
	{
		public float width;
		public float height;

		public static readonly D2DSize Empty = new D2DSize(0f, 0f);
		public static readonly D2DSize NaN = new D2DSize(float.NaN, float.NaN);

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DSize(float width, float height)
		{
			this.width = width;
			this.height = height;
		}

		public bool IsEmpty
		{
			get { return width == 0f && height == 0f; }
		}

		public bool IsNaN()
		{
			return float.IsNaN(width) || float.IsNaN(height);
		}

		public override string ToString()
		{
			return string.Format("({0}, {1})", width, height);
		}

		public static implicit operator D2DSize(SizeF s)
		{
			return new D2DSize(s.Width, s.Height);
		}

		public static implicit operator D2DSize(Size s)
		{
			return new D2DSize(s.Width, s.Height);
		}

		public static implicit operator SizeF(D2DSize s)
		{
			return new SizeF(s.width, s.height);
		}
	}

	/// <summary>
	/// Rectangle kept as its four edges; the constructors take position and size.
	/// </summary>
	[Serializable]
	public struct D2DRect
	{
		public float left;
		public float top;
		public float right;
		public float bottom;

		public static readonly D2DRect NaN = new D2DRect(float.NaN, float.NaN, float.NaN, float.NaN);

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DRect(float x, float y, float width, float height)
		{
			this.left = x;
			this.top = y;
			this.right = x + width;
			this.bottom = y + height;
		}

		public D2DRect(D2DPoint origin, D2DSize size)
			: this(origin.x, origin.y, size.width, size.height)
		{
		}

		public D2DRect(D2DRect rect)
		{
			this = rect;
		}

		public float X
		{
			get { return left; }
			set { float w = Width; left = value; right = value + w; }
		}

		public float Y
		{
			get { return top; }
			set { float h = Height; top = value; bottom = value + h; }
		}

		public float Width
		{
			get { return right - left; }
			set { right = left + value; }
		}

		public float Height
		{
			get { return bottom - top; }
			set { bottom = top + value; }
		}

		public float width
		{
			get { return Width; }
			set { Width = value; }
		}

		public float height
		{
			get { return Height; }
			set { Height = value; }
		}

		public D2DPoint Location
		{
			get { return new D2DPoint(left, top); }
			set { X = value.x; Y = value.y; }
		}

		public D2DSize Size
		{
			get { return new D2DSize(Width, Height); }
			set { Width = value.width; Height = value.height; }
		}

		public D2DPoint Center
		{
			get { return CenterPoint(); }
		}

		public D2DPoint CenterPoint()
		{
			return new D2DPoint((left + right) / 2f, (top + bottom) / 2f);
		}

		/// <summary>
		/// Edges count as inside.
		/// </summary>
		public bool Contains(float x, float y)
		{
			return x >= left && x <= right && y >= top && y <= bottom;
		}

		public bool Contains(D2DPoint p)
		{
			return Contains(p.x, p.y);
		}

		/// <summary>
		/// Contains with the rectangle grown by tolerance on every side.
		/// </summary>
		public bool Contains(D2DPoint p, float tolerance)
		{
			return p.x >= left - tolerance && p.x <= right + tolerance && p.y >= top - tolerance && p.y <= bottom + tolerance;
		}

		public void Offset(float dx, float dy)
		{
			left += dx;
			right += dx;
			top += dy;
			bottom += dy;
		}

		public bool IsNaN()
		{
			return float.IsNaN(left) || float.IsNaN(top) || float.IsNaN(right) || float.IsNaN(bottom);
		}

		public bool IsZero()
		{
			return left == 0f && top == 0f && right == 0f && bottom == 0f;
		}

		public static bool operator ==(D2DRect r1, D2DRect r2)
		{
			return r1.left == r2.left && r1.top == r2.top && r1.right == r2.right && r1.bottom == r2.bottom;
		}

		public static bool operator !=(D2DRect r1, D2DRect r2)
		{
			return !(r1 == r2);
		}

		public override bool Equals(object obj)
		{
			return obj is D2DRect && (D2DRect)obj == this;
		}

		public override int GetHashCode()
		{
			return left.GetHashCode() ^ top.GetHashCode() * 7 ^ right.GetHashCode() * 31 ^ bottom.GetHashCode() * 127;
		}

		public override string ToString()
		{
			return string.Format("(x={0}, y={1}, w={2}, h={3})", left, top, Width, Height);
		}

		public static implicit operator D2DRect(RectangleF r)
		{
			return new D2DRect(r.X, r.Y, r.Width, r.Height);
		}

		public static implicit operator D2DRect(Rectangle r)
		{
			return new D2DRect(r.X, r.Y, r.Width, r.Height);
		}

		public static implicit operator RectangleF(D2DRect r)
		{
			return new RectangleF(r.left, r.top, r.Width, r.Height);
		}
	}
}
