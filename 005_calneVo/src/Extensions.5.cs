/*
 * Extension helpers for numeric series, text and colours. XAverage blends a new value into a
 * running average, falling back to the new value when the previous one fails a validity check.
 * Each FindNearest overload scans a sequence once and keeps the item with the lowest distance
 * score from the search value, and can also report that item's position. TrimExt and
 * RemoveMultipleSpaces tidy strings. Luminance, Darken, Lighten and Inverse derive values or new
 * colours from a Color's three channels while keeping its alpha.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using calneVo.Controls.Control_Spline;

namespace calneVo
{
    public static partial class Extensions
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double XAverage(this double prev, double value, int len)
        {
            // A previous value that fails either check has no usable history, so the incoming
            // value becomes the average as it is.
            if (LoadSave.IsNaN(prev, 420, 436) || PlanningSerializationSupport.IsInfinity(prev, 'ǖ', 'Ɔ'))
            {
                return value;
            }
            // The weight is 2/(len+1). For example, len = 9 gives 0.2, so prev 10 and value 20
            // give 0.2*20 + 0.8*10 = 12. A larger len gives the new value less weight.
            double num = 2.0 / (len + 1);
            return num * value + (1 - num) * prev;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static decimal XAverage(this decimal prev, decimal value, int len)
        {
            decimal zero;
            // When either helper comparison of prev against decimal.MaxValue or decimal.MinValue
            // returns true, value is returned as it is and no blending takes place.
            if (l.ႷႥ(prev, decimal.MaxValue, '̕', 855) || l.ႷႥ(prev, decimal.MinValue, 'ʜ', 734))
            {
                return value;
            }
            // The weight is 2 divided by a value that helper calls derive from len and 1.0M. It is
            // then used in the same weight*value + (1-weight)*prev blend as the double overload.
            zero = 2.0M / calneVo.Resources.Texts.ႥႨ(PlanningDailySettings.ႭႤ(len, 'q', 84), 1.0M, 304, 'ē');
            return zero * value + (1M - zero) * prev;
        }

        public static double FindNearest(this IEnumerable<double> list, double search)
        {
            double num;
            double result;
            // A null list yields 0.0. An empty list skips the loop and yields NaN, so callers can
            // tell "no items" apart from "no list".
            if (list == null)
            {
                result = 0.0;
            }
            else
            {
                // NaN and positive infinity are the starting "no match yet" pair; the first item
                // whose score is finite replaces them.
                double num2 = double.NaN;
                num = double.PositiveInfinity;
                foreach (double item in list)
                {
                    double num3 = item - search;
                    double num4 = StringCipher.Ⴈ(num3, 35, 79);
                    // The strict comparison keeps the earliest of several items with equal scores.
                    if (num4 < num)
                    {
                        num = num4;
                        num2 = item;
                    }
                }
                result = num2;
            }
            return result;
        }

        public static decimal FindNearest(this IEnumerable<decimal> list, decimal search)
        {
            decimal result;
            if (list == null)
            {
                result = decimal.Zero;
            }
            else
            {
                // decimal has no NaN, so decimal.MinValue is the result for an empty list.
                // decimal.MaxValue is the starting best score.
                decimal zero = decimal.MinValue;
                decimal zero2 = decimal.MaxValue;
                foreach (decimal item in list)
                {
                    decimal d = PlanningDailySettings.Abs(PlanningDailySettings.ႭႷ(item, search, 'ù', 214), 430, 510);
                    // The helper comparison of the new score d against the best score so far
                    // decides whether this item becomes the current best.
                    if (l.ႷႭ(d, zero2, 460, 403))
                    {
                        zero2 = d;
                        zero = item;
                    }
                }
                result = zero;
            }
            return result;
        }

        public static DateTime FindNearest(this IEnumerable<DateTime> list, DateTime search)
        {
            DateTime result;
            if (list == null)
            {
                result = default;
            }
            else
            {
                // An empty list returns DateTime.MinValue; a null list returns default(DateTime),
                // which is the same value.
                DateTime minValue = DateTime.MinValue;
                double num = double.PositiveInfinity;
                foreach (DateTime item in list)
                {
                    TimeSpan timeSpan = StringCipher.ႳႷ(item, search, 602, 'ȩ');
                    // The TimeSpan between item and search is reduced to milliseconds and then
                    // scored, so items are compared as doubles.
                    double num2 = StringCipher.Ⴈ(calneVo.Resources.Texts.GetTotalMilliseconds(ref timeSpan, 20, '\u001e'), 963, 943);
                    if (num2 < num)
                    {
                        num = num2;
                        minValue = item;
                    }
                }
                result = minValue;
            }
            return result;
        }

        public static double FindNearest(this IEnumerable<double> list, double search, out int nearestIndex)
        {
            // The index stays -1 for a null or empty list, and for a list whose scores never fall
            // below positive infinity.
            nearestIndex = -1;
            double num2;
            if (list == null)
            {
                num2 = 0.0;
            }
            else
            {
                // The sequence is copied into a List so that each element can be read by position
                // and the winning position recorded.
                List<double> list2 = new List<double>(list);
                double num = double.NaN;
                double num3 = double.PositiveInfinity;
                for (int i = 0; i < list2.Count(); i++)
                {
                    double num4 = list2[i];
                    double num5 = StringCipher.Ⴈ(num4 - search, 212, 184);
                    if (num5 < num3)
                    {
                        num3 = num5;
                        num = num4;
                        // The index is updated together with the value, so the two always describe
                        // the same element. With ties, the first index is kept.
                        nearestIndex = i;
                    }
                }
                num2 = num;
            }
            return num2;
        }

        public static decimal FindNearest(this IEnumerable<decimal> list, decimal search, out int nearestIndex)
        {
            nearestIndex = -1;
            decimal num2;
            if (list == null)
            {
                num2 = decimal.Zero;
            }
            else
            {
                List<decimal> list2 = new List<decimal>(list);
                decimal zero = decimal.MinValue;
                decimal zero2 = decimal.MaxValue;
                // Count() on a List uses its Count property, so the loop does not enumerate the
                // list again on each pass.
                for (int i = 0; i < list2.Count(); i++)
                {
                    decimal num = list2[i];
                    decimal d = PlanningDailySettings.Abs(PlanningDailySettings.ႭႷ(num, search, '̳', 796), 93, 13);
                    if (l.ႷႭ(d, zero2, 295, 376))
                    {
                        zero2 = d;
                        zero = num;
                        nearestIndex = i;
                    }
                }
                num2 = zero;
            }
            return num2;
        }

        public static DateTime FindNearest(this IEnumerable<DateTime> list, DateTime search, out int nearestIndex)
        {
            nearestIndex = -1;
            DateTime result;
            if (list == null)
            {
                result = default;
            }
            else
            {
                // Same single-pass scan as the DateTime overload without an index, with the
                // winning position also reported through nearestIndex.
                List<DateTime> list2 = new List<DateTime>(list);
                DateTime minValue = DateTime.MinValue;
                double num = double.PositiveInfinity;
                for (int num3 = 0; num3 < list2.Count(); num3++)
                {
                    DateTime value = list2[num3];
                    TimeSpan timeSpan = StringCipher.ႳႷ(value, search, 519, 'ɴ');
                    double num2 = StringCipher.Ⴈ(calneVo.Resources.Texts.GetTotalMilliseconds(ref timeSpan, 211, 'Ù'), 245, 153);
                    if (num2 < num)
                    {
                        num = num2;
                        minValue = value;
                        nearestIndex = num3;
                    }
                }
                result = minValue;
            }
            return result;
        }

        public static string TrimExt(this string text, bool removeOnlyBeginningAndEndingNewLines = false)
        {
            // An input that passes the IsEmpty check comes back as string.Empty.
            if (Spline.IsEmpty<string>(text, 'Ń', 'ă'))
            {
                return string.Empty;
            }
            if (removeOnlyBeginningAndEndingNewLines)
            {
                // The newline text and its length are read once, so each loop pass removes exactly
                // one newline's worth of characters from the start or the end.
                string str = PlanningMonthlySettingsItem.GetNewLine(711, 764);
                int num2 = SecureLoadSave.GetLength<string>(str, 22, 'D');
                // Leading newlines are removed repeatedly until the start no longer matches.
                // Trailing newlines are then removed the same way, and inner newlines are left in
                // place.
                while (PlanningSerializationSupport.CompareStrings<string, string>(text, str, 168, 155))
                {
                    text = l.Substring<string>(text, num2, 'č', 'đ');
                }
                while (Spline.EndsWith<string, string>(text, str, 61, 47))
                {
                    text = LoadSave.Substring<string>(text, 0, SecureLoadSave.GetLength<string>(text, 258, 'Ő') - num2, 349, 365);
                }
                text = PlanningSerializationSupport.TextCall<string>(text, 486, 408);
            }
            else
            {
                // In the default path, every Environment.NewLine is replaced by a helper-supplied
                // string before whitespace is trimmed from both ends.
                text = text.Replace(Environment.NewLine, SecureLoadSave.Ⴅ(1091357163, '\u0018', 3)).Trim();
            }
            // A result equal to this helper-supplied string is turned into string.Empty.
            if (text == SecureLoadSave.Ⴅ(1091357161, ' ', 4))
            {
                return string.Empty;
            }
            return text;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string RemoveMultipleSpaces(this string text)
        {
            // The work is handed to a helper, together with the Regex field, the text and a string
            // field.
            return PlanningMonthlySettingsItem.ႷႳ<Regex, string, string>(Ⴃ, text, w, 543, 559);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int Luminance(this Color color)
        {
            // The weights 0.299, 0.587 and 0.114 sum to 1, so channels in 0–255 give a result in
            // 0–255. Pure white gives 255. Math.Round uses its default midpoint-to-even rounding.
            return (int)Math.Round(0.299 * SplineFixedExtremes.GetR(ref color, 987, '΄') + 0.587 * l.ႷႨ(ref color, 689, 'ˈ') + 0.114 * l.ႷႨ(ref color, 631, 'ȍ'));
        }

        public static Color Darken(this Color color, double factor = double.NaN)
        {
            // The default NaN, infinity, or any value below double.Epsilon (that is, zero or less
            // after the helper call) falls back to 0.8.
            factor = StringCipher.Ⴈ(factor, 589, 545);
            if (PlanningSerializationSupport.IsInfinity(factor, '0', '`') || LoadSave.IsNaN(factor, 18, 2) || factor < 4.94065645841247E-324)
            {
                factor = 0.8;
            }
            // Despite their names, alpha, red and green hold the first, second and third colour
            // channel. The casts truncate, so a channel of 201 at 0.8 gives 160.8, which becomes
            // 160.
            int alpha = (int)StringCipher.Ⴈ(SplineFixedExtremes.GetR(ref color, 236, '³') * factor, 321, 302);
            int red = (int)StringCipher.Ⴈ(l.ႷႨ(ref color, 944, 'ω') * factor, 310, 345);
            int green = (int)StringCipher.Ⴈ(l.ႷႨ(ref color, 200, '²') * factor, 663, 760);
            alpha = Math.Min(255, Math.Max(alpha, 0));
            red = Math.Min(255, Math.Max(red, 0));
            green = Math.Min(255, Math.Max(green, 0));
            // The original alpha is kept; only the three scaled channels change.
            return Color.FromArgb(color.A, alpha, red, green);
        }

        public static Color Lighten(this Color color, double factor = double.NaN)
        {
            factor = StringCipher.Ⴈ(factor, 169, 197);
            if (PlanningSerializationSupport.IsInfinity(factor, '÷', '§') || LoadSave.IsNaN(factor, 470, 454) || factor < 4.94065645841247E-324)
            {
                // With the default factor of 1.2, a channel of 200 becomes 240, and 250 becomes
                // 300, which is then clamped to 255. A factor below 1 would darken instead.
                factor = 1.2;
            }
            int num = (int)StringCipher.Ⴈ(SplineFixedExtremes.GetR(ref color, 585, 'Ȗ') * factor, 270, 353);
            int num2 = (int)StringCipher.Ⴈ(l.ႷႨ(ref color, 147, 'ê') * factor, 906, 997);
            int num3 = (int)StringCipher.Ⴈ(l.ႷႨ(ref color, 932, 'Ϟ') * factor, 340, 315);
            // Clamping keeps each channel within FromArgb's 0–255 range, so large factors saturate
            // instead of throwing.
            num = Math.Min(255, Math.Max(num, 0));
            num2 = Math.Min(255, Math.Max(num2, 0));
            num3 = Math.Min(255, Math.Max(num3, 0));
            return Color.FromArgb(color.A, num, num2, num3);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Color Inverse(this Color color)
        {
            // Each channel is mirrored around 255 (10 becomes 245) while alpha stays the same.
            // Applying Inverse twice returns the original channel values.
            return Color.FromArgb(color.A, 255 - SplineFixedExtremes.GetR(ref color, 417, 'Ǿ'), 255 - l.ႷႨ(ref color, 946, 'ϋ'), 255 - l.ႷႨ(ref color, 381, 'ć'));
        }
    }
}
