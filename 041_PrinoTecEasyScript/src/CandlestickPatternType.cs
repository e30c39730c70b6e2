/*
 * Lists candlestick chart patterns by name, with NONE standing for no pattern.
 */
namespace PrinoTec.EasyScript
{
    /// <summary>
    /// Members take implicit values from zero in declaration order, so NONE is the default value;
    /// inserting a member mid-list renumbers every later one and changes any stored or cast
    /// numbers.
    /// </summary>
    public enum CandlestickPatternType
    {
        NONE,
        LONG_BODY,
        DOJI,
        HAMMER,
        HARAMI,
        STAR,
        DOJI_STAR,
        MORNING_STAR,
        EVENING_STAR,
        PIERCING_LINE,
        BULLISH_ENGULFING_LINE,
        HANGING_MAN,
        DARK_CLOUD_COVER,
        BEARISH_ENGULFING_LINE,
        BEARISH_DOJI_STAR,
        BEARISH_SHOOTING_STAR,
        SPINNING_TOPS,
        HARAMI_CROSS,
        BULLISH_TRISTAR,
        THREE_WHITE_SOLDIERS,
        THREE_BLACK_CROWS,
        ABANDONED_BABY,
        BULLISH_UPSIDE_GAP,
        BULLISH_HAMMER,
        BULLISH_KICKING,
        BEARISH_KICKING,
        BEARISH_BELT_HOLD,
        BULLISH_BELT_HOLD,
        BEARISH_TWO_CROWS,
        BULLISH_MATCHING_LOW,
    }
}
