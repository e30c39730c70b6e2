namespace galdaLio
{/// <summary>
/// The input parameter type.
/// </summary>
public enum InputParameterType
{
    /// <summary>
    /// The underlying price.
    /// </summary>
    UnderlyingPrice,

    /// <summary>
    /// The analisys date.
    /// </summary>
    AnalisysDate,

    /// <summary>
    /// The volatility.
    /// </summary>
    Volatility,

    /// <summary>
    /// The risk-free rate.
    /// </summary>
    RiskFreeRate,

    // The parameters 053's analysis views switch on (GBM drift, day offset, expiry date and the axis kinds).
    GBM_Drift, DayOffset, ExpiryDate, Compound, Currency, Decimal, Percentage, Percent, BasisPoints, OptionTicks, Points
}
}
