namespace DataFeed
{
    public partial class OpenPosition
    {
        /// <summary>The average price in the second currency of the instrument (the Fendetix feed's USD average price).</summary>
        public double? AveragePriceSecondCurrency { get; set; }
    }
}
