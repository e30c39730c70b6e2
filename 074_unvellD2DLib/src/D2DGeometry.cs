using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace unvell.D2DLib
{
    /// <summary>
    /// Direct2D Geometry component
    /// </summary>
    public class D2DGeometry : D2DObject
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal D2DGeometry(IntPtr p, IntPtr tp) : base(tp)
        {
            // The geometry pointer goes into handle while tp goes to the base class.
            handle = p;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public D2DRect GetBounds()
        {
            D2DRect rt;
            // The bounds are filled in by the native call through the out parameter.
            D2DAPI.ID2D1Geometry_GetBounds(handle, out rt);
            return rt;
        }

        public override void Dispose()
        {
            if (handle != IntPtr.Zero)
            {
                D2DAPI.ID2D1Geometry_Release(handle);
            }
            // Cleared after release so a second Dispose call skips the native release.
            handle = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Extensional method for D2DDashStyle enumeration
    /// </summary>
    public static class D2DDashStyleExtensions
    {
        /// <summary>
        /// Return the descrption about specified style with text
        /// </summary>
        /// <param name="style">specified dash style</param>
        /// <returns>text of style</returns>
        public static string AsText(D2DDashStyle style)
        {
            switch (style)
            {
                case D2DDashStyle.Solid: return nameof(D2DDashStyle.Solid);
                case D2DDashStyle.Dash: return nameof(D2DDashStyle.Dash);
                case D2DDashStyle.Dot: return nameof(D2DDashStyle.Dot);
                case D2DDashStyle.DashDot: return nameof(D2DDashStyle.DashDot);
                case D2DDashStyle.DashDotDot: return nameof(D2DDashStyle.DashDotDot);
                case D2DDashStyle.Custom: return nameof(D2DDashStyle.Custom);
                // Only reached for a value outside the declared members, such as a cast integer.
                default: return string.Empty;
            }
        }


        /// <summary>
        /// Get all available dash styles
        /// </summary>
        /// <param name="withCustom">include custom dash style or not</param>
        /// <returns>sorted dictionary of dash styles</returns>
        public static System.Collections.Generic.SortedDictionary<string, D2DDashStyle> GetAvailableItems(bool withCustom = false)
        {
            var styles = new System.Collections.Generic.SortedDictionary<string, D2DDashStyle>();

            foreach (D2DDashStyle style in System.Enum.GetValues(typeof(D2DDashStyle)).Cast<D2DDashStyle>())
            {
                // Custom is the last enum member, so ">=" drops only Custom; a style added after
                // Custom would also be left out unless withCustom is true.
                if (!withCustom && style >= D2DDashStyle.Custom) continue;

                // Keys come from AsText and must stay unique, because SortedDictionary.Add throws
                // on a duplicate key; the result is ordered by name, not by enum value.
                styles.Add(AsText(style), style);
            }

            return styles;
        }
    }
}
