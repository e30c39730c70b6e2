namespace IxroLio.Volatility.Controls
{
    /// <summary>
    /// Values are implicit from 0, so reordering members changes their numbers.
    /// </summary>
    public enum StockVolatilityReference
    {
        VolatilityIndex,
        HV30,
        HV50,
        HV75,
        HV100,
        HV150
    }

}
