/*
 * Groups portfolio data by day or by month.
 */
namespace galdaLio
{
    public enum PortfolioGroupByPeriod
    {
        Day = 0,
        Month = 1
    }
}
