namespace DataFeed;

/// <summary>
/// DOMESTIC_PER_FOREIGN is 0, so an unset value quotes premium as domestic per foreign.
/// </summary>
public enum FXPremiumConvention
{
    DOMESTIC_PER_FOREIGN = 0,
    PERCENT_FOREIGN = 1,
    PERCENT_DOMESTIC = 2,
    FOREIGN_PER_DOMESTIC = 3,
    PERCENT = 4,
    // The Fendetix symbol mapper's (039) convention for its inverse options.
    CounterInUnits = 5,
}
