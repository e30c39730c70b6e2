namespace DataFeed;

/// <summary>
/// DELTA_SPOT_PIPS is 0, so an unset value uses spot delta in pips.
/// </summary>
public enum FXDeltaConvention
{
    DELTA_SPOT_PIPS = 0,
    DELTA_SPOT_PERCENT = 1,
    DELTA_FORWARD_PIPS = 2,
    DELTA_FORWARD_PERCENT = 3,
    DELTA_SIMPLE = 4,
    // The Fendetix symbol mapper's (039) convention for its inverse options.
    SpotPremiumAdjusted = 5,
}
