/*
 * Defines two flag enums; each member has its own bit, so members combine with bitwise OR.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;

namespace beeExpertGenerator
{
    [Flags()]
    public enum ExpertDestination : int
    {
        PRINOTEC = 1,
        FIVEROCKS = 2
    }


    [Flags()]
    public enum ExpertType : int
    {
        NEWSLETTER = 1,
        SITE_ANALYSIS = 2,
        /// <summary>
        /// Uses 4, not 3, because 3 already means NEWSLETTER | SITE_ANALYSIS.
        /// </summary>
        STRATEGY_ANALYSIS = 4
    }


}
