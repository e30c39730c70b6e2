/*
 * Turns AreaDrawingMode values into display text and lists them for a picker. It also holds small
 * drawing helpers: a Guid check, a zero-size rectangle test, and a plain holder for a position,
 * thickness, bounds and dash style.
 */
namespace StockChartDX
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Charting;

    public static class AreaDrawingModeExtensions
    {
        /// <summary>
        /// Key and salt are not read, so the result is plain Guid equality.
        /// </summary>
        internal static bool AreGuidsEqual(global::System.Guid first, global::System.Guid second, int key, int salt) => first == second;
        /// <summary>
        /// True only when both sides are zero, so a 0 by 5 rectangle is not zero.
        /// </summary>
        internal static bool IsRectZero(ref global::unvell.D2DLib.D2DRect rect, char key, char salt) => rect.Width == 0f && rect.Height == 0f;

        public static string AsText(this AreaDrawingMode mode)
        {
            // Only these two members get localized text, and every other value falls back to its
            // enum name.
            if (mode == AreaDrawingMode.Smart) return LocalizedStrings.GetTooltipText();
            if (mode == AreaDrawingMode.GreaterOrLess) return LocalizedStrings.GetPriceStyleText();
            return mode.ToString();
        }

        public static IEnumerable<AreaDrawingMode> GetAvailableDrawingModes()
        {
            var values = Enum.GetValues(typeof(AreaDrawingMode));
            return values.Cast<AreaDrawingMode>();
        }

        #region Nested types

        internal sealed class GetControlSize
        {
            #region Declarations

            internal DataFeed.OpenPosition Position;
            internal float Thickness;
            internal unvell.D2DLib.D2DRect Bounds;
            internal unvell.D2DLib.D2DDashStyle DashStyle;

            #endregion

            internal GetControlSize()
            {
            }
        }
        #endregion | Nested types |
    }
}
