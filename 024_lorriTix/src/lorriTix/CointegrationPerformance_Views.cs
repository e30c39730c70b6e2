/*
 * Enumerates cointegration views and, as combinable bit flags, the calculation stages to run.
 */
using System;

using lorriTix.Properties;


namespace lorriTix
{
    public enum TCointergationView
    {
        VIEW_TECHNICAL,
        VIEW_STATISTICAL,
        VIEW_COMPLETE,
        VIEW_ZSCORE,
        VIEW_ASSETS_ZSCORE
    };

    [Flags]
    public enum CointegrationCalculation
    {
        NONE = 0,
        GRID = 1,
        TECHNICAL = 2,
        STATISTICAL = 4,
        ZSCORE = 8,
        /// <summary>
        /// Equals GRID|TECHNICAL|STATISTICAL|ZSCORE, that is 1+2+4+8.
        /// </summary>
        FULL = 15
    }

}
