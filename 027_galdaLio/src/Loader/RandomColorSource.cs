/*
 * Hands out colors that cycle through ten tinted ranges, with each NextColor call taking the next
 * range in turn and picking a random shade within it. A static counter and a single Random are
 * shared by every caller and drive the sequence.
 */
using System;

namespace Loader
{
    internal static class RandomColorSource
    {
        private static int colorIndex;

        private static readonly Random random = new Random();

        public static System.Drawing.Color NextColor()
        {
            // The counter is read before it is incremented, so the first call uses range 0, the
            // tenth uses range 9, and the eleventh starts again at range 0.
            System.Drawing.Color result = CreatePaletteColor(colorIndex % 10);
            colorIndex++;
            return result;
        }

        private static System.Drawing.Color CreatePaletteColor(int paletteIndex)
        {
            int num = 0;
            int num2 = 0;
            int num3 = 0;

            // Each case adds a random offset, below the given bound, to a fixed base for each
            // channel. For case 0, red falls in 160–254 while green and blue fall in 64–158, which
            // gives a reddish tone. Index 9 lands in default.
            switch (paletteIndex)
            {
                case 0:
                    num = 160 + RandomOffset(95);
                    num2 = 64 + RandomOffset(95);
                    num3 = 64 + RandomOffset(95);
                    break;
                case 1:
                    num = 0 + RandomOffset(95);
                    num2 = 160 + RandomOffset(95);
                    num3 = 0 + RandomOffset(95);
                    break;
                case 2:
                    num = 160 + RandomOffset(95);
                    num2 = 160 + RandomOffset(95);
                    num3 = 192 + RandomOffset(63);
                    break;
                case 3:
                    num = 160 + RandomOffset(95);
                    num2 = 0 + RandomOffset(95);
                    num3 = 0 + RandomOffset(95);
                    break;
                case 4:
                    num = 128 + RandomOffset(127);
                    num2 = 128 + RandomOffset(127);
                    num3 = 128 + RandomOffset(127);
                    break;
                case 5:
                    num = 64 + RandomOffset(95);
                    num2 = 160 + RandomOffset(95);
                    num3 = 64 + RandomOffset(95);
                    break;
                case 6:
                    num = 64 + RandomOffset(95);
                    num2 = 64 + RandomOffset(95);
                    num3 = 160 + RandomOffset(95);
                    break;
                case 7:
                    num = 0 + RandomOffset(95);
                    num2 = 0 + RandomOffset(95);
                    num3 = 160 + RandomOffset(95);
                    break;
                case 8:
                    num = 192 + RandomOffset(63);
                    num2 = 160 + RandomOffset(95);
                    num3 = 160 + RandomOffset(95);
                    break;
                default:
                    num = 160 + RandomOffset(95);
                    num2 = 192 + RandomOffset(63);
                    num3 = 160 + RandomOffset(95);
                    break;

            }
            // Every base plus its largest possible offset is at most 254, so each channel stays
            // within FromArgb's 0–255 range.
            return System.Drawing.Color.FromArgb(num, num2, num3);
        }

        private static int RandomOffset(int maxValue)
        {
            // Next() returns a non-negative value, so the remainder runs from 0 to maxValue minus
            // 1. With 95, that is 0–94.
            return random.Next() % maxValue;
        }
    }
}
