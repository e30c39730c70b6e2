using System;

namespace beeTheoreticals
{
    /// <summary>
    /// Flags to control theoretical parametric data acquisition behavior.
    /// </summary>
    [Flags]
    public enum TheoreticalParametricAcquisitionFlags
    {
        /// <summary>
        /// No special acquisition modifications.
        /// </summary>
        None = 0,

        /// <summary>
        /// Ignore the core requirement of minimum number of expiries for fit when determining parametric data.
        /// </summary>
        IgnoreMinNumExpiries = 0x1,

        /// <summary>
        /// Ignore the core requirement of minimum number of strikes for fit when determining parametric data.
        /// </summary>
        IgnoreMinNumStrikes = 0x2,

        /// <summary>
        /// Display open interest used (instead of default volume) for quartic fit calculations - for debug notifications only.
        /// </summary>
        OpenInterestNotification = 0x4,

        /// <summary>
        /// Use prices together with open interest.
        /// </summary>
        PricesAndOpenInterest = 0x8,

        /// <summary>
        /// Don't save the resulting data to the database
        /// </summary>
        DontSaveToDatabase = 0x10,

        /// <summary>
        /// The fit runs on the market's quotes (the surface refresh of an underlying asks for it).
        /// </summary>
        MARKET = 0x20,

        /// <summary>
        /// Implied volatilities are solved with Newton-Raphson.
        /// </summary>
        SolveIVUsingNewtonRaphson = 0x40,

        /// <summary>
        /// Where Newton-Raphson does not converge, the implied volatility falls back to a binary search.
        /// </summary>
        SolveIVUsingNewtonRaphsonFallbackBinarySearch = 0x80,

        /// <summary>
        /// Expiries are taken by date, without their time of day.
        /// </summary>
        UseApproximateExpirations = 0x100
    }
}
