/*
 * Enumerations for the option chain: the order strikes are listed in, the grid's columns, a None,
 * knocked-in or knocked-out status, and a moneyness of OTM, ATM or ITM. A member's number comes
 * from its position, or from an explicit assignment where one is written. The first member of each
 * enum is 0, which is also the value an unset field of that type holds.
 */
namespace galdaLio.Options
{
    public enum ChainStrikesOrder {
        Ascending,
        Descending
    }

    /// <summary>
    /// Represents the columns of our datagrid and their order.
    /// </summary>
    public enum ChainColumns {
        /// <summary>
        /// Members without an explicit value count up from the one before, so CALL_ADD is 0 and
        /// CALL_NOTIONAL_EXPOSURE is 12. The call columns from here to CALL_COLOR run toward
        /// EXPIRY_STRIKE, and the put columns after it repeat the same fields in nearly reverse
        /// order, mirroring around the strike.
        /// </summary>
        CALL_ADD,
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
        /// An explicit value fixes its member's number and the numbers of the implicit members
        /// after it, up to the next explicit value. Here no member holds 13, and with the 18 below,
        /// none holds 15 to 17.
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
        /// <summary>
        /// EXPIRY_STRIKE comes to 31, counting on from CALL_RHO = 18. It sits between the call side
        /// and the put side.
        /// </summary>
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
        /// <summary>
        /// As on the call side, no member holds 45 to 47, and with the 50 below, none holds 49.
        /// PUT_ADD comes to 62.
        /// </summary>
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
        /// Members from here count on from PUT_ADD, so CALL_BID_ASK_VOLUME is 63 and PUT_ASK_SIZE
        /// is 78. Call and put columns come in groups or pairs here instead of mirroring.
        /// </summary>
        CALL_BID_ASK_VOLUME,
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
        PUT_ASK_SIZE,
        // Columns the option chain controls (047) name and no member above holds; appended, so
        // the values above stay as they are.
        CallPosition, CallLegColor, CallAlerts, CallClose, CallOpen, CallChangePercent, CallMid,
        CallTheoretical, CallVolume, CallImpliedVolatility, CallIntrinsicValue, CallBidIndicator,
        CallAskIndicator, CallBreakEven, CallProbability, CallOrderPrice, CallBuy, CallSell,
        CallStrikeIndicator, Strike, PutStrikeIndicator, PutBuy, PutSell, PutOrderPrice, PutProbability,
        PutBreakEven, PutBidIndicator, PutAskIndicator, PutIntrinsicValue, PutImpliedVolatility, PutVolume,
        PutTheoretical, PutMid, PutChangePercent, PutOpen, PutClose, PutAlerts, PutLegColor, PutPosition,
        CallPrice, PutPrice, CallWhatIf, PutWhatIf, CallInfo, PutInfo, TradingClass, LastExchange, Symbol,
        CallConnectionStatus, CallConnectionColor, CallContractTimeValue, CallContractDailyTimeValue,
        CallBreakEvenPercent, CallUnRealized, CallAverageAmount, CallTimeValueStrikeRatio,
        CallAnnualTimeValueStrikeRatio, CallContractExerciseValue, CallBidColor, CallAskColor, PutBidColor,
        PutAskColor, PutContractExerciseValue, PutTimeValueStrikeRatio, PutAnnualTimeValueStrikeRatio,
        PutAverageAmount, PutUnRealized, PutBreakEvenPercent, PutContractTimeValue,
        PutContractDailyTimeValue, PutConnectionColor, PutConnectionStatus, Expiry, OptionID, OpenInterest,
        IBMid, FunctionBSFullGamma, MidDola, SWonZero, MissedSpot, ProjectedDelta, ProjectedRho,
        FunctionBSBarriers, TextOpenInterest, TextOwnerShipSummary, FunctionOpenInterestChangeByNSPU, None,
        CallBuyButton, CallSellButton, CallVolumeBar, LeftSeparator, RightSeparator, CallPayoffChart,
        PutPayoffChart, SkewChart, ParityChart, OpenInterestChart, PutBuyButton, PutSellButton, PutVolumeBar,
        CallAddForSimulation, CreateCallPosition, CreatePutPosition, PutAddForSimulation, CallDetails,
        /// <summary>
        /// STRIKE is a separate member from Strike, with its own number, because C# names are
        /// case-sensitive.
        /// </summary>
        PutDetails, PutTheoreticalPrice, Gamma, Delta, GammaPut, DeltaPut, MyCall, MyPut, STRIKE,
        ContractSize, CallVolatilityAdjustment, PutVolatilityAdjustment, CallTheoreticalPrice, ASK, BID,
        ASK1, BID1, VOLATILITY, VOLATILITY1
    }

    public enum KIKOStatus {
        None,
        KnockedIn,
        KnockedOut
    }

    public enum OptionMoneyness {
        OTM,
        ATM,
        ITM
    }
}
