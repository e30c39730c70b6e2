using System.IO;

namespace DataFeed
{
    /// <summary>
    /// The open position of an account in one symbol; Empty stands for no position.
    /// Its members are written from their callers.
    /// </summary>
    public partial class OpenPosition
    {
        public static readonly OpenPosition Empty = new OpenPosition();

        public double Quantity { get; set; }
        /// <summary>The quantity in the second currency of a forex pair; null when the feed gives none.</summary>
        public double? QuantitySecondCurrency { get; set; }
        public double AveragePrice { get; set; }
        public double ProfitLoss { get; set; }
        /// <summary>The account parameters of the position (not serialized).</summary>
        public BrokerOrderParameters BrokerParameters { get; set; }

        /// <summary>The average price of the position in the given symbol.</summary>
        public double GetRealAveragePrice(SymbolSelection symbol) => AveragePrice;

        /// <summary>The P/L of the position at the given price, for a contract multiplier (point value times lot size).</summary>
        public double GetProfitLoss(double multiplier, double price) => (price - AveragePrice) * Quantity * multiplier;

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            bw.Write(Quantity);
            bw.Write(AveragePrice);
            bw.Write(ProfitLoss);
        }

        internal static OpenPosition ReadBinaryReader(BinaryReader br)
        {
            return new OpenPosition { Quantity = br.ReadDouble(), AveragePrice = br.ReadDouble(), ProfitLoss = br.ReadDouble() };
        }
    }
}
