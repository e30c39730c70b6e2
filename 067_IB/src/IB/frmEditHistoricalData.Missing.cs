namespace IB
{
    public partial class frmEditHistoricalData
    {
        /// <summary>The history grid's columns, as createColumns tags them and the grid handlers read them back.</summary>
        internal enum ColumnId
        {
            TimePeriod,
            Open,
            High,
            Low,
            Close,
            Volume,
            TickCount
        }
    }
}
