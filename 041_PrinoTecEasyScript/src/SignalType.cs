namespace PrinoTec.EasyScript
{
    /// <summary>
    /// Values follow declaration order; append new members rather than reordering.
    /// </summary>
    public enum SignalType
    {
        /// <summary>
        /// VOID is zero and therefore the default value of an unset signal.
        /// </summary>
        VOID,
        BUY,
        SELL,
        EXIT,
        EXIT_LONG,
        EXIT_SHORT,
        NO_TRADE,
        STOP_LOSS,
        TAKE_PROFIT,
        TRAILING_STOP,
        // The signal the chart's strategy panel gives a trade it makes (008 StrategyPanel); another version's name.
        EasyTeller
    }
}
