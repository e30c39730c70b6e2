/*
 * Defines the value-type record of month, text and open-trade flag behind point tags.
 */
namespace beeAnalyzer
{
    public partial class BackTestReport_OrdersStats
    {
        public struct PointTagData
        {
            public int MonthNumber;

            public string Testo;

            public bool IsOpenTrade;
        }
    }
}
