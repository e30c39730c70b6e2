namespace elbeRen
{
    /// <summary>Day-count figures the options read for their calculator's convention.</summary>
    public static class OptionCalcHelper
    {
        /// <summary>The days a year holds under the convention (365 for ACT/365).</summary>
        public static double TradingDaysPerYear(DayCountConvention convention)
        {
            return 365.0;
        }
    }
}
