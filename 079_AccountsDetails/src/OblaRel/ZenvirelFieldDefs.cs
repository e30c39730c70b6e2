namespace OblaRel
{
    /// <summary>
    /// The field ids of the broker's market data messages that the feed reads (OblaRel.MessageHandling.cs).
    /// </summary>
    public static class ZenvirelFieldDefs
    {
        // The protocol's numbers are not in the source: the values are plain sequential ones.
        public enum ZenvirelFidId
        {
            MSG_SYMBOL = 1,
            MSG_EXCHANGE = 2,
            MSG_BID = 3,
            MSG_BID2 = 4,
            MSG_BID3 = 5,
            MSG_BID4 = 6,
            MSG_BID5 = 7,
            MSG_ASK = 8,
            MSG_ASK2 = 9,
            MSG_ASK3 = 10,
            MSG_ASK4 = 11,
            MSG_ASK5 = 12,
            MSG_BIDPX = 13,
            MSG_BIDPX2 = 14,
            MSG_BIDPX3 = 15,
            MSG_BIDPX4 = 16,
            MSG_BIDPX5 = 17,
            MSG_ASKPX = 18,
            MSG_ASKPX2 = 19,
            MSG_ASKPX3 = 20,
            MSG_ASKPX4 = 21,
            MSG_ASKPX5 = 22,
            MSG_BIDSIZE = 23,
            MSG_BIDSIZE2 = 24,
            MSG_BIDSIZE3 = 25,
            MSG_BIDSIZE4 = 26,
            MSG_BIDSIZE5 = 27,
            MSG_ASKSIZE = 28,
            MSG_ASKSIZE2 = 29,
            MSG_ASKSIZE3 = 30,
            MSG_ASKSIZE4 = 31,
            MSG_ASKSIZE5 = 32
        }
    }
}
