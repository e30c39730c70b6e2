namespace DataFeed
{
    public partial class SingleRealMarketOrder
    {
        /// <summary>Sets the order's status with the reason the feed gives for it.</summary>
        public void SetOrderStatus(OrderStatus status, string reason)
        {
            RejectedReason = reason;
            Status = status;
        }
    }
}
