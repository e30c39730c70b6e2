/*
 * Gives AreaOpacityEnum members localized labels and converts between them and alpha. Each
 * member's numeric value is read as an alpha on a 0–255 scale: GetNearestOpacity finds the closest
 * member and ToAlpha scales to 0–1.
 */
namespace StockChartDX
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Charting;

    public static class AreaOpacityEnumExtensions
    {
        /// <summary>
        /// Passes every style argument through to D2DGraphics.DrawRectangle, and key and salt go
        /// unused.
        /// </summary>
        internal static void DrawRectangleStyled<T0>(T0 g, global::unvell.D2DLib.D2DRect rect, global::unvell.D2DLib.D2DColor color, float weight, global::unvell.D2DLib.D2DDashStyle dash, global::unvell.D2DLib.D2DCapStyle startCap, global::unvell.D2DLib.D2DCapStyle endCap, global::unvell.D2DLib.D2DCapStyle dashCap, global::unvell.D2DLib.D2DLineJoinStyle join, float[] dashes, int key, int salt) where T0 : global::unvell.D2DLib.D2DGraphics => g.DrawRectangle(rect, color, weight, dash, startCap, endCap, dashCap, join, dashes);

        public static string AsText(this AreaOpacityEnum op)
        {
            // An undefined numeric value falls past all seven checks to ToString, which yields its
            // number.
            if (op == AreaOpacityEnum.DontDraw) return LocalizedStrings.GetRequestText();
            if (op == AreaOpacityEnum.VeryLow) return LocalizedStrings.GetDirectoryText();
            if (op == AreaOpacityEnum.Low) return LocalizedStrings.GetAbsorptionText();
            if (op == AreaOpacityEnum.Medium) return LocalizedStrings.GetPriceStyleAltText();
            if (op == AreaOpacityEnum.High) return LocalizedStrings.GetChartSelectionText();
            if (op == AreaOpacityEnum.VeryHigh) return LocalizedStrings.GetTimeframeText();
            if (op == AreaOpacityEnum.Opaque) return LocalizedStrings.GetVolumeText();
            return op.ToString();
        }

        public static IEnumerable<AreaOpacityEnum> GetAvailableAreaOpacity()
        {
            var values = Enum.GetValues(typeof(AreaOpacityEnum));
            return values.Cast<AreaOpacityEnum>();
        }

        public static AreaOpacityEnum GetNearestOpacity(int alpha)
        {
            var distance = int.MaxValue;
            // Low is only a fallback, because for ordinary alphas the first member checked beats
            // int.MaxValue.
            var result = AreaOpacityEnum.Low;
            foreach (AreaOpacityEnum op in GetAvailableAreaOpacity())
            {
                var diff = Math.Abs((int)op - alpha);
                // Strict less-than keeps the earlier member on a tie, so an alpha midway between
                // two members maps to the one GetValues lists first.
                if (diff < distance)
                {
                    distance = diff;
                    result = op;
                }
            }
            return result;
        }

        /// <summary>
        /// A member valued 255 gives 1.0 and one valued 51 gives 0.2, and the 255f divisor keeps
        /// the division floating-point.
        /// </summary>
        public static float ToAlpha(this AreaOpacityEnum op) => (int)op / 255f;
    }
}
