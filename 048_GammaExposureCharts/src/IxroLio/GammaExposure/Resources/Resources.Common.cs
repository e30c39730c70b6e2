using System;

namespace IxroLio.GammaExposure.Resources
{
    // The chart's print page heads its title and date line with the current time (as the expiries chart's print does).
    internal static partial class Common
    {
        internal static DateTime SCurrentTime => DateTime.Now;
    }
}
