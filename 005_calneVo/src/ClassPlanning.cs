/*
 * Enumerations for how often a plan recurs and which weeks of the month it selects.
 */
using System;

namespace calneVo
{
    public enum PlanningFrequency
    {
        Daily,
        Weekly,
        Monthly
    }

    /// <summary>
    /// The values are powers of two, so weeks combine with bitwise OR; for example, First | Last is
    /// 17.
    /// </summary>
    [Flags]
    public enum PlanningWeeksSelection
    {
        First = 1,   // 0001
        Second = 2,  // 0010
        Third = 4,   // 0100
        Fourth = 8,  // 1000
        Last = 16    // 10000
    }
}
