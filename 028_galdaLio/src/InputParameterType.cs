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
    RiskFreeRate
}
}
