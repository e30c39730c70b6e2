namespace galdaLio.Analysis
{
    /// <summary>
    /// Plain sequential values, not flags, so a scenario names exactly one varied input; keep
    /// existing numbers stable.
    /// </summary>
    public enum InputParameterType
    {
        UnderlyingPrice = 0,
        AnalisysDate = 1,
        Volatility = 2,
        RiskFreeRate = 3
    }
}
