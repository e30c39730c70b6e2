/*
 * Three bracket order kinds; None is zero, so it is the default value.
 */
namespace DataFeed;

public enum BracketOrderType
{
    None = 0,
    TakeProfit = 1,
    StopLoss = 2,
}
