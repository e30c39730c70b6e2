namespace DataFeed;

/// <summary>
/// None is 2, not 0, so a default or uninitialized BracketMode reads as Price.
/// </summary>
public enum BracketMode
{
    Price = 0,
    Amount = 1,
    None = 2,
    FixedStep = 3,
    Quote = 4,
    // the OblaRel feed's (079) one-cancels-other brackets
    OCO = 5,
}
