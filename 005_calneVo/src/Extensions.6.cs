/*
 * Color helpers: a black-or-white contrast choice for a color, four overloads that place a number
 * on a two-part color scale around the midpoint of a range, and a per-channel average of two
 * colors. Each scale overload first returns a fallback color for unusable inputs and a fixed color
 * for a value on the midpoint. Otherwise it scales the value's distance within its half of the
 * range to 0..fullScale, clamps it, and builds a color from it. The decimal overloads add explicit
 * divisor guards because decimal division by zero throws, while double division gives infinity,
 * which the clamps absorb. The centralTransparency overloads take the caller's invalidColor and,
 * in that mode, use 255 minus the channel as alpha.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;

namespace calneVo
{
    public static partial class Extensions
    {
        /// <summary>
        /// Picks Black or White from a weighted sum of three linearized channel values, so a light
        /// input gets Black and a dark one White. Color is a struct, so each ref c below refers to
        /// this method's own copy of the argument, not the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Color InverseBW(this Color c)
        {
            double red;
            double green;
            double blue;

            // If the GetA call yields zero, no contrast color is chosen and Color.Empty is
            // returned before any channel math.
            if (calneVo.Controls.Control_Spline.l.GetA(ref c, 549, 542) == 0) return Color.Empty;

            // Each channel value is divided by 255 so it can be tested against the 0.04045
            // threshold of the sRGB transfer curve used below.
            red = (double)SplineFixedExtremes.GetR(ref c, 221, '\u0082') / 255;
            green = (double)calneVo.Controls.Control_Spline.l.ႷႨ(ref c, 66, ';') / 255;
            blue = (double)calneVo.Controls.Control_Spline.l.ႷႨ(ref c, 995, 'Ι') / 255;
            // The constants are those of the sRGB expansion: values at or below 0.04045 are
            // divided by 12.92, and larger ones go to CombineDoubles as (x + 0.055) / 1.055
            // together with 2.4.
            red = ((red <= 0.04045)
                ? red / (double)12.92
                : PlanningSerializationSupport.CombineDoubles(((double)red + 0.055) / (double)1.055, (double)2.4, 506, 'ǃ')
            );
            green = ((green <= 0.04045)
                ? green / (double)12.92
                : PlanningSerializationSupport.CombineDoubles(((double)green + 0.055) / (double)1.055, (double)2.4, 319, 'Ć')
            );
            blue = ((blue <= 0.04045)
                ? blue / (double)12.92
                : PlanningSerializationSupport.CombineDoubles(((double)blue + 0.055) / (double)1.055, (double)2.4, 864, '\u0359')
            );
            // The weights are the Rec. 709 luminance coefficients. If all three linear values are
            // 1 the sum is 1.0, above 0.179, giving Black; if only the third is 1 the sum is
            // 0.0722, giving White.
            return ((0.2126 * red + 0.7152 * green + 0.0722 * blue) > 0.179) ? Color.Black : Color.White;
        }

        /// <summary>
        /// The scale's center is avg = (min + max) / 2. Values below it use the first branch, and
        /// values above it shade from the center color toward green at max.
        /// </summary>
        public static Color CalculateColorScale(this double value, double min, double max, int fullScale = 255)
        {
            double sg;
            double _basics;
            double avg = (min + max) * 0.5;

            if (PlanningSerializationSupport.IsInfinity(avg, 's', '#') || LoadSave.IsNaN(avg, 956, 940))
                return PlanningMonthlySettingsItem.ႤႷ(706, 706);

            if (PlanningSerializationSupport.IsInfinity(value, '²', 'â') || LoadSave.IsNaN(value, 189, 173))
                return PlanningMonthlySettingsItem.ႤႷ(250, 250);

            // A value within double.Epsilon of the center returns here, before either half divides
            // by its span.
            if (StringCipher.Ⴈ(value - avg, 85, 57) < double.Epsilon)
                return calneVo.Controls.Control_Spline.Spline.FromArgb(fullScale, fullScale, 0, 656, 707);

            if (value < avg)
            {
                // Example: min 0, max 100, value 25 gives avg 50 and 25 * 255 / 50 = 127.5. If min
                // equals max, a value below them divides a negative number by zero, giving
                // negative infinity, which the clamp turns into 0.
                _basics = (value - min) * fullScale / (avg - min);
                if (_basics > fullScale) _basics = fullScale;
                if (_basics < 0) _basics = 0;

                sg = StringCipher.Ⴈ(_basics, 418, 461);

                return calneVo.Controls.Control_Spline.Spline.FromArgb(fullScale, (int)sg, 0, 936, 1019);
            }
            else
            {
                // Example: min 0, max 100, value 75 gives 25 * 255 / 50 = 127.5, inverted to
                // 127.5, which Math.Round rounds to the even 128, so the color is (128, 255, 0).
                // At value = max the red channel falls to 0.
                sg = (value - avg) * fullScale / (max - avg);
                if (sg > fullScale) sg = fullScale;
                if (sg < 0) sg = 0;

                sg = fullScale - sg;

                // The three-argument Color.FromArgb uses alpha 255 and throws if a channel is
                // outside 0–255, so fullScale must stay within that range.
                return Color.FromArgb((int)Math.Round(sg), fullScale, 0);
            }
        }

        /// <summary>
        /// Same scale as the first double overload, but unusable inputs return invalidColor and
        /// centralTransparency switches to the transparent-center colors.
        /// </summary>
        public static Color CalculateColorScale(this Double value, double min, double max, Boolean centralTransparency, Color invalidColor, int fullScale = 255)
        {
            Double b;
            Int32 c;
            Double d;
            int g;

            double avg = (min + max) * 0.5;

            if (PlanningSerializationSupport.IsInfinity(avg, 'Ɣ', 'Ǆ') || LoadSave.IsNaN(avg, 219, 203))
                return invalidColor;

            if (PlanningSerializationSupport.IsInfinity(value, '¯', 'ÿ') || LoadSave.IsNaN(value, 470, 454))
                return invalidColor;

            if (StringCipher.Ⴈ(value - avg, 670, 754) < double.Epsilon)
            {
                return centralTransparency
                    ? PlanningMonthlySettingsItem.ႤႷ(4, 5)
                    : calneVo.Controls.Control_Spline.Spline.FromArgb(fullScale, fullScale, 0, 506, 425);
            }

            if (value < avg)
            {
                // The clamps also absorb the infinity produced when min equals max, as in the
                // first double overload.
                b = (value - min) * fullScale / (avg - min);
                if (b > fullScale) b = fullScale;
                if (b < 0) b = 0;

                c = (int)StringCipher.Ⴈ(b, 248, 151);

                return centralTransparency
                    ? SerializationSupport.FromArgb(255 - c, fullScale, 0, 0, 368, 'Ų')
                    : calneVo.Controls.Control_Spline.Spline.FromArgb(fullScale, c, 0, 266, 345);
            }

            // In the transparent mode the upper half is pure green whose alpha is 255 - g. At
            // value = max, g is 0 and the color is opaque; near the center with fullScale 255, g
            // is 255 and alpha drops to 0.
            d = (value - avg) * fullScale / (max - avg);
            if (d > fullScale) d = fullScale;
            if (d < 0) d = 0;

            d = fullScale - d;
            g = (int)Math.Round(d);

            return centralTransparency
                ? Color.FromArgb(255 - g, 0, fullScale, 0)
                : Color.FromArgb(g, fullScale, 0);
        }

        /// <summary>
        /// Decimal version of the first scale overload. Its range and value checks use
        /// decimal.MaxValue and decimal.MinValue instead of infinity and NaN tests, because decimal
        /// has neither.
        /// </summary>
        public static Color CalculateColorScale(this decimal value, decimal min, decimal max, int fullScale = 255)
        {
            decimal sg;
            decimal _basics;
            decimal avg;

            if (calneVo.Controls.Control_Spline.l.ႷႥ(min, decimal.MaxValue, 'ϊ', 904)
                || calneVo.Controls.Control_Spline.l.ႷႥ(min, decimal.MinValue, 'ή', 1004)
                || calneVo.Controls.Control_Spline.l.ႷႥ(max, decimal.MaxValue, 'Ϧ', 932)
                || calneVo.Controls.Control_Spline.l.ႷႥ(max, decimal.MinValue, 'Ϝ', 926))
                return PlanningMonthlySettingsItem.ႤႷ(621, 621);

            if (calneVo.Controls.Control_Spline.l.ႷႥ(value, decimal.MaxValue, 'į', 365)
                || calneVo.Controls.Control_Spline.l.ႷႥ(value, decimal.MinValue, '¯', 237))
                return PlanningMonthlySettingsItem.ႤႷ(48, 48);

            avg = calneVo.Resources.Texts.ႥႨ(calneVo.Resources.Texts.ႥႨ(min, max, 142, '\u00AD'), 0.5m, 37, '\u0007');

            if (calneVo.Controls.Control_Spline.l.ႷႥ(PlanningDailySettings.Abs(PlanningDailySettings.ႭႷ(value, avg, 'Ŝ', 371), 308, 356), decimal.Zero, 'ȣ', 609))
                return calneVo.Controls.Control_Spline.Spline.FromArgb(fullScale, fullScale, 0, 775, 852);

            if (calneVo.Controls.Control_Spline.l.ႷႭ(value, avg, 859, 772))
            {
                // Decimal division by zero throws DivideByZeroException, so a zero lower span (min
                // equal to avg) gives 0 instead of dividing.
                _basics = (avg - min) == 0 ? 0 : calneVo.Resources.Texts.ႥႨ(
                    calneVo.Resources.Texts.ႥႨ(PlanningDailySettings.ႭႷ(value, min, 'Ğ', 305), PlanningDailySettings.ႭႤ(fullScale, 'ū', 334), 390, 'Ƥ'),
                    PlanningDailySettings.ႭႷ(avg, min, 'è', 199), 806, '\u0307');
                if (_basics > PlanningDailySettings.ႭႤ(fullScale, '¨', 141)) _basics = fullScale;
                if (_basics < 0) _basics = 0;

                // Red stays at fullScale and green is _basics, rounded to even at midpoints by
                // Math.Round(decimal).
                return Color.FromArgb(fullScale, (int)Math.Round(_basics), 0);
            }

            // If max equals avg, the only way to reach this line is value greater than avg, and
            // then the channel is taken as fullScale, as the clamp in the double overload gives.
            sg = (max - avg) == 0 ? fullScale : (value - avg) * fullScale / (max - avg);
            if (sg > fullScale) sg = fullScale;
            if (sg < 0) sg = 0;

            sg = fullScale - sg;

            return Color.FromArgb((int)Math.Round(sg), fullScale, 0);
        }

        /// <summary>
        /// Decimal version of the centralTransparency overload, with the same checks and span
        /// guards as the decimal overload above.
        /// </summary>
        public static Color CalculateColorScale(this decimal value, decimal min, decimal max, bool centralTransparency, Color invalidColor, int fullScale = 255)
        {
            decimal b;
            int c;
            decimal d;
            int g;
            decimal avg;

            if (calneVo.Controls.Control_Spline.l.ႷႥ(min, decimal.MaxValue, 'C', 1)
                || calneVo.Controls.Control_Spline.l.ႷႥ(min, decimal.MinValue, '\u0309', 843)
                || calneVo.Controls.Control_Spline.l.ႷႥ(max, decimal.MaxValue, '\u0013', 81)
                || calneVo.Controls.Control_Spline.l.ႷႥ(max, decimal.MinValue, '\u030C', 846))
                return invalidColor;

            if (calneVo.Controls.Control_Spline.l.ႷႥ(value, decimal.MaxValue, '˅', 647)
                || calneVo.Controls.Control_Spline.l.ႷႥ(value, decimal.MinValue, 'ͳ', 817))
                return invalidColor;

            avg = calneVo.Resources.Texts.ႥႨ(calneVo.Resources.Texts.ႥႨ(min, max, 897, '\u03A2'), 0.5m, 931, '\u0381');

            if (calneVo.Controls.Control_Spline.l.ႷႥ(PlanningDailySettings.Abs(PlanningDailySettings.ႭႷ(value, avg, 'ɹ', 598), 846, 798), decimal.Zero, 'ͻ', 825))
            {
                return centralTransparency
                    ? PlanningMonthlySettingsItem.ႤႷ(566, 567)
                    : calneVo.Controls.Control_Spline.Spline.FromArgb(fullScale, fullScale, 0, 768, 851);
            }

            if (calneVo.Controls.Control_Spline.l.ႷႭ(value, avg, 524, 595))
            {
                // The same zero-span guard as in the decimal overload above keeps a zero avg - min
                // from reaching a decimal division.
                b = (avg - min) == 0 ? 0 : calneVo.Resources.Texts.ႥႨ(
                    calneVo.Resources.Texts.ႥႨ(PlanningDailySettings.ႭႷ(value, min, 'ð', 223), PlanningDailySettings.ႭႤ(fullScale, 'Ċ', 303), 552, 'Ȋ'),
                    PlanningDailySettings.ႭႷ(avg, min, '\u001E', 49), 140, '\u00AD');
                if (calneVo.Controls.Control_Spline.l.ႷႥ(b, PlanningDailySettings.ႭႤ(fullScale, '\u009D', 184), 'Α', 981)) b = PlanningDailySettings.ႭႤ(fullScale, 'j', 79);
                if (calneVo.Controls.Control_Spline.l.ႷႭ(b, decimal.Zero, 229, 186)) b = 0;

                c = (int)PlanningSerializationSupport.RoundDecimal(b, 902, 'ΰ');

                // In the transparent mode the lower half is pure red with alpha 255 - c.
                return centralTransparency
                    ? Color.FromArgb(255 - c, fullScale, 0, 0)
                    : Color.FromArgb(fullScale, c, 0);
            }

            // A zero upper span yields fullScale, which the inversion below turns into a channel
            // of 0, the same result the double overloads reach through infinity and the clamp.
            d = (max - avg) == 0 ? fullScale : (value - avg) * fullScale / (max - avg);
            if (d > fullScale) d = fullScale;
            if (d < 0) d = 0;

            d = fullScale - d;
            g = (int)Math.Round(d);

            return centralTransparency
                ? Color.FromArgb(255 - g, 0, fullScale, 0)
                : Color.FromArgb(g, fullScale, 0);
        }

        /// <summary>
        /// Averages the two colors channel by channel and passes alpha, red, green and blue, in
        /// that order, to the four-argument Color.FromArgb. Example for blue: 10 and 21 sum as int
        /// to 31, times 0.5 is 15.5, and Math.Round gives the even 16.
        /// </summary>
        public static Color AverageWith(this Color c, Color secondColor)
        {
            return Color.FromArgb(
                (int)StringCipher.Ⴈ((calneVo.Controls.Control_Spline.l.ႷႨ(ref c, 851, '\u0328') + calneVo.Controls.Control_Spline.l.ႷႨ(ref secondColor, 80, '+')) * 0.5, 997, 906),
                (int)StringCipher.Ⴈ((SplineFixedExtremes.GetR(ref c, 612, 'Ȼ') + SplineFixedExtremes.GetR(ref secondColor, 307, 'Ŭ')) * 0.5, 141, 226),
                (int)Math.Round((calneVo.Controls.Control_Spline.l.ႷႨ(ref c, 568, 'Ɂ') + calneVo.Controls.Control_Spline.l.ႷႨ(ref secondColor, 262, 'ſ')) * 0.5),
                (int)Math.Round((c.B + secondColor.B) * 0.5));
        }

        /// <summary>
        /// Static form of AverageWith. It returns the same color as c1.AverageWith(c2), with c1 in
        /// the receiver position.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Color AverageColor(Color c1, Color c2)
        {
            return c1.AverageWith(c2);
        }
    }
}
