/*
 * PointD is a mutable pair of double coordinates with Zero, One and NaN presets and conversions to
 * and from System.Drawing points. Equality compares each coordinate within double.Epsilon, which
 * is in effect exact comparison.
 */
namespace StockChartDX
{
    using System;
    using System.Runtime.CompilerServices;

    public struct PointD
    {

        public static readonly PointD Zero = new PointD(0.0, 0.0);

        public static readonly PointD One = new PointD(1.0, 1.0);

        /// <summary>
        /// Used as a "no point" value; IsNaN reports on it through the helper check.
        /// </summary>
        public static readonly PointD NaN = new PointD(double.NaN, double.NaN);

        public double X;

        public double Y;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PointD(double x, double y)
        {
            X = x;
            Y = y;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Offset(double offx, double offy)
        {
            X += offx;
            Y += offy;
        }

        /// <summary>
        /// Both coordinates must differ by less than double.Epsilon. The smallest positive double
        /// means only identical values pass, so 0.1+0.2 never equals 0.3 here.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is PointD))
            {
                return false;
            }

            var other = (PointD)obj;
            if (!(Math.Abs(X - other.X) < double.Epsilon))
            {
                return false;
            }

            return Math.Abs(Y - other.Y) < double.Epsilon;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool operator ==(PointD p1, PointD p2)
        {
            if (!(Math.Abs(p1.X - p2.X) < double.Epsilon))
            {
                return false;
            }

            return Math.Abs(p1.Y - p2.Y) < double.Epsilon;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool operator !=(PointD p1, PointD p2)
        {
            // Returns true once either coordinate differs by more than double.Epsilon.
            if (Math.Abs(p1.X - p2.X) > double.Epsilon)
            {
                return true;
            }

            return Math.Abs(p1.Y - p2.Y) > double.Epsilon;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static implicit operator PointD(System.Drawing.Point p)
        {
            return new PointD(p.X, p.Y);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static implicit operator PointD(System.Drawing.PointF p)
        {
            return new PointD(p.X, p.Y);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static implicit operator System.Drawing.PointF(PointD p)
        {
            // Narrowing to float can lose precision for large or finely spaced coordinates.
            return new System.Drawing.PointF((float)p.X, (float)p.Y);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static explicit operator System.Drawing.Point(PointD p)
        {
            // Goes through the float PointF conversion first, then the helper forms the integer
            // Point.
            return Charting.ChartIndicator.ToPoint((System.Drawing.PointF)p, 811, 894);
        }

        public override int GetHashCode()
        {
            // Truncated linear mix of the coordinates. Example: (1, 2) hashes to 257; points
            // within 1 of each other often share a hash.
            return (int)(X * 255.0 + Y);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsNaN()
        {
            // Either coordinate flagged by the helper makes the whole point count.
            if (VolumeOverlayParameters.IsInvalidValue(X, 643, 732))
            {
                return true;
            }

            return VolumeOverlayParameters.IsInvalidValue(Y, 725, 650);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsZero()
        {
            // Both coordinates must be exactly zero.
            if (!(Math.Abs(X) < double.Epsilon))
            {
                return false;
            }

            return Math.Abs(Y) < double.Epsilon;
        }
    }
}
