namespace DataFeed
{
    public partial class SingleRealMarketOrder
    {
        /// <summary>
        /// The order's trigger id as the feeds set and read it (024's spread grid, 079's and 086's
        /// order wrappers); no file declares it.
        /// </summary>
        public string TriggerID { get; set; }
    }
}
