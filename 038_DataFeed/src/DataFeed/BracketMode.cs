/*
 * Five bracket modes with fixed integer values; Price is zero, so it is the enum's default.
 */
namespace DataFeed;

public enum BracketMode
{
    Price = 0,
    Amount = 1,
    None = 2,
    FixedStep = 3,
    Quote = 4,
}
