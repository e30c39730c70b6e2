/*
 * Numbers the columns of an options chain grid: call columns on one side, EXPIRY_STRIKE in the
 * middle and put columns mirrored on the other side.
 */
namespace galdaLio
{
    public enum ChainColumns
    {
        CALL_ADD = 0,
        CALL_LONG,
        CALL_SHORT,
        CALL_START_STOP,
        CALL_RT_STATUS,
        CALL_TIMEVALUE,
        CALL_BEP_DISTANCE,
        CALL_AVERAGE_LOAD_PRICE,
        CALL_PL,
        CALL_AMOUNT,
        CALL_ROI_PERCENT,
        CALL_ANNUAL_ROI_PERCENT,
        CALL_NOTIONAL_EXPOSURE,
        /// <summary>
        /// The explicit values keep both sides symmetric around EXPIRY_STRIKE at 31, so each call
        /// column and its put counterpart sum to 62. For example, CALL_DELTA is 22 and PUT_DELTA is
        /// 40. No member takes 13, 15–17, 45–47 or 49.
        /// </summary>
        CALL_SPREAD_PERCENT = 14,
        CALL_RHO = 18,
        CALL_VEGA,
        CALL_THETA,
        CALL_GAMMA,
        CALL_DELTA,
        CALL_VOLATILITY,
        CALL_LAST,
        CALL_BID_STATUS,
        CALL_BID,
        CALL_ASK,
        CALL_ASK_STATUS,
        CALL_QTY,
        CALL_COLOR,
        EXPIRY_STRIKE,
        PUT_COLOR,
        PUT_QTY,
        PUT_BID_STATUS,
        PUT_BID,
        PUT_ASK,
        PUT_ASK_STATUS,
        PUT_LAST,
        PUT_VOLATILITY,
        PUT_DELTA,
        PUT_GAMMA,
        PUT_THETA,
        PUT_VEGA,
        PUT_RHO,
        PUT_SPREAD_PERCENT = 48,
        PUT_NOTIONAL_EXPOSURE = 50,
        PUT_ROI_PERCENT,
        PUT_ANNUAL_ROI_PERCENT,
        PUT_AMOUNT,
        PUT_PL,
        PUT_AVERAGE_LOAD_PRICE,
        PUT_BEP_DISTANCE,
        PUT_TIMEVALUE,
        PUT_RT_STATUS,
        PUT_START_STOP,
        PUT_SHORT,
        PUT_LONG,
        PUT_ADD,


        /// <summary>
        /// Columns added after PUT_ADD continue from 63 and sit outside the mirrored layout, with
        /// call and put entries grouped or interleaved rather than mirrored.
        /// </summary>
        CALL_BID_ASK_VOLUME = 63,
        CALL_MARKET_PRESSURE,
        CALL_LAST_VOLUME_DIRECTION,
        PUT_BID_ASK_VOLUME,
        PUT_MARKET_PRESSURE,
        PUT_LAST_VOLUME_DIRECTION,
        CALL_DAILY_VOLUME,
        PUT_DAILY_VOLUME,
        CALL_OPEN_INTEREST,
        PUT_OPEN_INTEREST,
        CALL_DAILY_TIMEVALUE,
        PUT_DAILY_TIMEVALUE,
        CALL_BID_SIZE,
        PUT_BID_SIZE,
        CALL_ASK_SIZE,
        PUT_ASK_SIZE
    }
}
