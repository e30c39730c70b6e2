namespace StockChartDX
{
    public partial class TPOParameters
    {
        /// <summary>The index of the letter the profile's periods start at (009's TPO settings read and set it).</summary>
        public int FirstLetterStartAt { get; set; } = 0;
    }
}
