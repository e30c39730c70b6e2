/*
 * Extension methods that append fixed pieces of text, numbers and a color value onto a
 * StringBuilder, then produce a string with every match of one pattern stripped out. Each Append
 * method checks for a null builder first, writes through helper calls whose results are chained
 * into one another, and hands back the builder it was given so that calls can be strung together.
 * The only shared state is a compiled regular expression built once in the static constructor and
 * read by ToCleanString.
 */
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;

using velroLio;

namespace App.Formatting
{
    internal static partial class StringBuilderExtensions
    {
        /// <summary>
        /// Built once by the static constructor and shared by every ToCleanString call; one Regex
        /// instance can be matched from several threads at once.
        /// </summary>
        private static Regex cleanupPattern;

        [System.Security.SecuritySafeCritical]
        static StringBuilderExtensions()
        {
            // Runs before the pattern is built, so anything it sets up is in place when the
            // pattern text is fetched on the next line.
            TPOBar.Ⴐ();
            // Compiling costs more up front, but this runs only once, before the first use of any
            // member of the class.
            cleanupPattern = new Regex(TPOMouseLocationInfo.Ⴄ(13, null, 1659250707, 0), RegexOptions.Compiled);
        }

        public static System.Text.StringBuilder AppendPrefix(this System.Text.StringBuilder builder)
        {
            // A null builder gives null back instead of throwing, so a chain of these calls
            // started on null stays null.
            if (builder == null)
            {
                return null;
            }
            TPOMouseLocationInfo.AppendText<string, StringBuilder>(builder, TPOProfitGroupInfo.Ⴍ(3, 2, 898647132), 447, 'ǖ');
            // Returns the caller's builder rather than the helper's result, so chained calls keep
            // writing to the same instance.
            return builder;
        }

        public static System.Text.StringBuilder AppendNumber(this System.Text.StringBuilder builder, int number)
        {
            if (builder == null)
            {
                return null;
            }
            TPOChart.ႰႨ<StringBuilder>(TPOMouseLocationInfo.AppendText<string, StringBuilder>(builder, TPOMouseLocationInfo.Ⴄ(3, null, 1659250688, 7), 91, '2'), number, 'Ŷ', 302).Append(TPOMouseLocationInfo.Ⴄ(1, null, 1659250937, 1));
            return builder;
        }

        public static System.Text.StringBuilder AppendSuffix(this System.Text.StringBuilder builder)
        {
            if (builder == null)
            {
                return null;
            }
            TPOMouseLocationInfo.AppendText<string, StringBuilder>(builder, TPOViewPoint.Ⴃ(952137860, 'O', 16, 3), 397, 'Ǥ');
            return builder;
        }

        public static System.Text.StringBuilder AppendNumberAndColor(this System.Text.StringBuilder builder, int number, System.Drawing.Color color)
        {
            if (builder == null)
            {
                return null;
            }
            TPOMouseLocationInfo.AppendText<string, StringBuilder>(TPOChart.ႰႨ<StringBuilder>(TPOMouseLocationInfo.AppendText<string, StringBuilder>(builder, TPOMouseLocationInfo.Ⴄ(number, null, 1659250692, 3), 585, 'Ƞ'), number, 'φ', 926), TPOMouseLocationInfo.Ⴄ(number, null, 1659250937, 1), 688, '˙');
            // The color text goes onto whatever this chained call returns.
            StringBuilder colorBuilder = TPOMouseLocationInfo.AppendText<string, StringBuilder>(builder, TPOViewPoint.Ⴃ(952137873, 'à', 12, 7), 484, 'ƍ');
            // Masking with 16777215 keeps the low 24 bits and clears the top byte; for example
            // 0xFFFF0000 becomes 0xFF0000, which is 16711680.
            int rgb = (velroLio.Resources.ColorConverter.ToArgb(ref color, 'β', 962) & 16777215);
            colorBuilder.Append(rgb.ToString(TPOMouseLocationInfo.Ⴄ(6, null, 1659250942, 3))).Append(TPOMouseLocationInfo.Ⴄ(number, null, 1659250940, 4));
            return builder;
        }

        public static System.Text.StringBuilder AppendPair(this System.Text.StringBuilder builder)
        {
            if (builder == null)
            {
                return null;
            }
            TPOMouseLocationInfo.AppendText<string, StringBuilder>(builder, TPOProfitGroupInfo.Ⴍ(0, 3, 898647133), 68, '-');
            TPOMouseLocationInfo.AppendText<string, StringBuilder>(builder, TPOViewPoint.Ⴃ(952137857, 'Ì', 2, 6), 490, 'ƃ');
            return builder;
        }

        public static System.Text.StringBuilder AppendSizedEntry(this System.Text.StringBuilder builder, int number)
        {
            if (builder == null)
            {
                return null;
            }
            TPOMouseLocationInfo.AppendText<string, StringBuilder>(TPOMouseLocationInfo.AppendText<string, StringBuilder>(TPOChart.ႰႨ<StringBuilder>(TPOMouseLocationInfo.AppendText<string, StringBuilder>(builder, TPOMouseLocationInfo.Ⴄ(14, null, 1659250703, 8), 476, 'Ƶ'), number, 'ȫ', 627), TPOMouseLocationInfo.Ⴄ(2, null, 1659250940, 4), 569, 'ɐ'), TPOMouseLocationInfo.Ⴄ(number, null, 1659250710, 1), 504, 'Ƒ');
            builder.Append(TPOViewPoint.Ⴃ(952137863, '³', 16, 0));
            return builder;
        }

        public static string ToCleanString(this System.Text.StringBuilder builder)
        {
            if (builder == null)
            {
                // Null yields an empty string rather than null, unlike the Append methods, so
                // callers can use the result directly.
                return string.Empty;
            }
            // Every match of the shared pattern is replaced with nothing in the text taken from
            // the builder.
            return cleanupPattern.Replace(TPOViewPoint.ႣႼ<object>(builder, 'Έ', 'ϟ'), string.Empty);
        }
    }
}
