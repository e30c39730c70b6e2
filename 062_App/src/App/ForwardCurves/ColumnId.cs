// Not in the source: the forward curve editor's grid column keys (in no file), named as its callers read them.
namespace App.ForwardCurves
{
    internal enum ColumnId
    {
        StartDate,
        EndDate,
        ExpiryDate,
        TimeSpan,
        TimeFrame,
        StartPrice,
        EndPrice,
        Price,
        RiskFreeRate,
        Change,
        DailyChange,
        Trend,
        BusinessDays,
        WorkingDays,
        AnnualizedTime,
        Forward,
    }
}
