/*
 * Restores a Trade's fields from a binary stream in a fixed order, and the stream's format version
 * decides which fields are present and how some are encoded. Each read must match the written
 * sequence exactly, because the stream has no field markers and one missing or extra read shifts
 * every later value. Newer versions only add fields at the end, so older streams stop earlier and
 * the code fills defaults or fallbacks for what they lack.
 */
using galdaLio.Options.FX;
using galdaLio.Strategies;
using DataFeed;
using System;
using System.IO;

namespace galdaLio.Trades
{
    public partial class Trade
    :
        IDisposable
    {
        internal static void ReadTradeState(BinaryReader reader, Trade trade, int version)
        {
            // A null reader or trade returns without consuming any bytes.
            if (reader == null || trade == null)
                return;

            // From version 6 these quantities are stored as doubles; older streams hold Int32
            // values that are widened, so version 5 reads 4 bytes each instead of 8.
            if (version >= 6)
            {
                trade.Quantity = reader.ReadDouble();
                trade.FilledPrice2 = reader.ReadDouble();
            }
            else
            {
                trade.Quantity = reader.ReadInt32();
                trade.FilledPrice2 = reader.ReadInt32();
            }

            trade.LimitPrice = (TradeLimitPrice)reader.ReadInt32();
            trade.FilledPrice3 = reader.ReadDouble();
            trade.Commission = reader.ReadDouble();
            trade.Comment = reader.ReadString();
            trade.Status2 = (OrderStatus)reader.ReadInt32();
            trade.SmartMove2 = SuspendedStrategyData.ReadSmartMove(reader, 128, 174);
            // These 16 bytes are consumed but not kept, so that Id reads the next value.
            new Guid(reader.ReadBytes(16));
            trade.Id = new Guid(reader.ReadBytes(16));
            trade.CreatedAt = DateTime.FromBinary(reader.ReadInt64());
            trade.EndDate = DateTime.FromBinary(reader.ReadInt64());
            trade.Direction = reader.ReadInt32();
            trade.Slippage = reader.ReadDouble();
            trade.AverageLoadPrice = reader.ReadDouble();

            if (version >= 6)
                trade.PortfolioQuantity = reader.ReadDouble();
            else
                trade.PortfolioQuantity = reader.ReadInt32();

            trade.Rho2 = reader.ReadDouble();
            trade.Source = (OrderSource)reader.ReadInt32();
            trade.CorrectionType2 = (OrderCorrectionType)reader.ReadInt32();
            trade.CompletionReason2 = (OrderCompletionReason)reader.ReadInt32();
            trade.IsClosed = reader.ReadBoolean();
            trade.DataFeedOrderIDValue = new Guid(reader.ReadBytes(16));
            trade.FilledBid = reader.ReadDouble();
            trade.FilledAsk = reader.ReadDouble();

            // Streams of version 1 or lower have no revision and get -1.
            if (version > 1)
                trade.Revision = reader.ReadInt32();
            else
                trade.Revision = -1;

            if (version > 2)
                trade.Quotation = FXOptionCall.ReadQuotationFrom(reader, '\u01CB', 457);

            // Without a stored raw price, Rho2 is reused as the value.
            if (version > 3)
                trade.UnderlyingRawPrice = reader.ReadDouble();
            else
                trade.UnderlyingRawPrice = trade.Rho2;

            // There is no else branch, so older streams leave ExchangeRate as it was.
            if (version > 4)
                trade.ExchangeRate = reader.ReadDouble();

            if (version > 6)
            {
                // This version 7 block is read and discarded only to keep the stream position
                // aligned; each flag decides whether a double follows.
                reader.ReadBoolean();
                reader.ReadString();
                if (reader.ReadBoolean())
                    reader.ReadDouble();
                if (reader.ReadBoolean())
                    reader.ReadDouble();
                if (reader.ReadBoolean())
                    reader.ReadDouble();
                if (reader.ReadBoolean())
                    reader.ReadDouble();
                reader.ReadDouble();
            }

            if (version > 7)
            {
                // A false flag means no value was written, giving null.
                if (reader.ReadBoolean())
                    trade.Commission2 = reader.ReadDouble();
                else
                    trade.Commission2 = null;
            }

            if (version > 8)
            {
                // A count of zero or less reads nothing further.
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                    new Guid(reader.ReadBytes(16));
            }
        }
    }
}
