/*
 * Builds a color whose channels are 128 plus random offsets drawn from one generator seeded by a
 * time value.
 */
using System;
using System.Drawing;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace Loader
{
    sealed partial class ColorFactory
    {
        ColorFactory()
        {
        }

        public static Color RandomColor()
        {
            DateTime now = PortfolioViewMarginsPieChartSettings.GetNow(387, 419);
            // Only the low 32 bits of Ticks seed it; the int cast may go negative.
            Random random = new Random((int) (now.Ticks & uint.MaxValue));
            int red = 128 + DailyRealizedItem.NextRandom<Random>(random, 127, 569, 569);
            int green = 128 + DailyRealizedItem.NextRandom<Random>(random, 127, 777, 777);
            int blue = 128 + random.Next(127);
            return Color.FromArgb(red, green, blue);
        }
    }
}
