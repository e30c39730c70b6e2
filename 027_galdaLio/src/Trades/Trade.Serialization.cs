/*
 * Converts a trade to and from a binary layout. Serialize writes the fields into an in-memory
 * buffer through WriteFields, then passes that buffer and the outer writer to
 * UnderlyingFutureFendetix.WriteStreamData. Deserialize reads a block into a fresh buffer through
 * ChainSelection.ReadInto and looks at its leading integer to pick the reader that rebuilds the
 * trade. DeserializeFromStream checks that integer again and passes the rest of the buffer to
 * ReadTradeState.
 */
using System;
using System.IO;
using galdaLio.Options;
using galdaLio.Underlyings;
using beeTheoreticals;
using DataFeed;
using Loader;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace galdaLio.Trades
{
    public partial class Trade : IDisposable
    {
	    #region Serialization
	    
	    /// <summary>
	    /// Uses the version value that Deserialize sends to DeserializeFromStream, so a trade
	    /// written here is read back through that branch.
	    /// </summary>
	    internal virtual void Serialize(BinaryWriter writer)
	    {
		    SerializeWithVersion(writer, 50521427);
	    }
	    
	    internal virtual void SerializeWithVersion(BinaryWriter writer, int version)
	    {
		    // A null writer writes nothing and raises no error.
		    if (writer == null)
		    {
			    return;
		    }
		    
		    using (MemoryStream memoryStream = new MemoryStream())
		    {
			    using (BinaryWriter subWriter = new BinaryWriter(memoryStream))
			    {
				    WriteFields(subWriter, version);
				    UnderlyingFutureFendetix.WriteStreamData(writer, memoryStream, 994, 940);
			    }
		    }
	    }
	    
	    internal virtual void WriteFields(BinaryWriter writer, int version)
	    {
		    if (writer == null)
		    {
			    return;
		    }
		    
		    // Deserialize and DeserializeFromStream read this first integer to choose and check
		    // the format. The 9 after it is what DeserializeFromStream passes to ReadTradeState as
		    // its version.
		    writer.Write(version);
		    writer.Write(9);
		    
		    writer.Write(Quantity);
		    writer.Write(FilledPrice2);
		    
		    writer.Write((int)LimitPrice);
		    writer.Write(FilledPrice3);
		    
		    writer.Write(Commission);
		    writer.Write(Comment);
		    
		    writer.Write((int) Status2);
		    OptionBinomialEuropeanPut.WriteSmartMove(writer, SmartMove2, '\u00A0', 146);
		    
		    #region SecurityId
		    
		    byte[] securityId = null;
		    
		    // Guid.ToByteArray yields 16 bytes, so the empty array keeps the same width when there
		    // is no instrument. Later fields therefore stay at the same offsets.
		    if (Instrument != null)
		    {
			    securityId = Instrument.ID.ToByteArray();
		    }
		    else
		    {
			    securityId = new byte[16];
		    }
		    
		    writer.Write(securityId);
		    
		    #endregion
		    
		    writer.Write(Id.ToByteArray());
		    
		    writer.Write(CreatedAt.ToBinary());
		    writer.Write(EndDate.ToBinary());
		    
		    writer.Write(Direction);
		    writer.Write(Slippage);
		    
		    writer.Write(AverageLoadPrice);
		    writer.Write(PortfolioQuantity);
		    
		    writer.Write(Rho2);
		    
		    writer.Write((int) Source);
		    writer.Write((int) CorrectionType2);
		    writer.Write((int) CompletionReason2);
		    
		    writer.Write(IsClosed);
		    
		    writer.Write(DataFeedOrderIDValue.ToByteArray());
		    
		    writer.Write(FilledBid);
		    writer.Write(FilledAsk);
		    
		    writer.Write(Revision);
		    
		    writer.Write(Quotation);
		    
		    writer.Write(UnderlyingRawPrice);
		    writer.Write(ExchangeRate);
		    
		    // These fixed values are written whatever the trade holds. They still take space in
		    // the layout, so removing them would shift every field after them.
		    writer.Write(false);
		    writer.Write(string.Empty);
		    
		    writer.Write(false);
		    writer.Write(false);
		    
		    writer.Write(false);
		    writer.Write(false);
		    
		    writer.Write(0d);
		    
		    // A flag comes first and the value follows only when it is present. A missing value
		    // writes a single false byte.
		    bool commissionNotNull = Commission2.HasValue;
		    writer.Write(commissionNotNull);
		    if (commissionNotNull)
		    {
			    writer.Write(Commission2.Value);
		    }
		    
		    #region ChildTradesIDs

		    // Writes a count followed by 16 bytes per id. With no children, only the count is
		    // written.
		    int childTradeCount = this.ChildTradesIDs.Count;

		    writer.Write(childTradeCount);

		    if (childTradeCount > 0)
		    {
			    foreach (Guid id2 in this.ChildTradesIDs)
			    {
				    writer.Write(id2.ToByteArray());
			    }
		    }
		    
		    #endregion
	    }
	    
	    internal static Trade Deserialize(BinaryReader reader)
	    {
		    if (reader == null)
		    {
			    return null;
		    }
		    
		    using (MemoryStream memoryStream = new MemoryStream())
		    {
			    ChainSelection.ReadInto(reader, memoryStream, '\u021D', 567);
			    // Rewinding lets innerReader start at the first byte of the block just read.
			    memoryStream.Seek(0L, SeekOrigin.Begin);
			    
			    using (BinaryReader innerReader = new BinaryReader(memoryStream))
			    {
				    int version = innerReader.ReadInt32();
				    
				    // An unrecognised leading value returns null instead of throwing. Every branch
				    // receives the stream positioned just past the four-byte version. Of these,
				    // DeserializeFromStream rewinds before reading.
				    switch (version)
				    {
					    case 50521427:
						    return DeserializeFromStream(memoryStream);
					    case 392293843:
						    return PaperTrade.DeserializeTrade(memoryStream);
					    case 498853391:
						    return PaperTrade3.DeserializeFrom(memoryStream);
					    case 992058616:
						    return PaperTrade2.ReadState(memoryStream);
					    case 996239644:
						    return OptionTrade.Deserialize(memoryStream);
				    }
				    
				    return null;
			    }
		    }
	    }
	    
	    internal static Trade DeserializeFromStream(MemoryStream memoryStream)
	    {
		    if (memoryStream is null)
		    {
			    return null;
		    }
		    
		    // Rewinding makes this method independent of where the caller left the stream, so it
		    // rereads the version that Deserialize already consumed.
		    memoryStream.Seek(0L, SeekOrigin.Begin);
		    
		    using (BinaryReader reader = new BinaryReader(memoryStream))
		    {
			    if (reader.ReadInt32() != 50521427)
			    {
				    return null;
			    }
			    
			    // For a buffer from WriteFields with version 50521427, the bytes start with
			    // 50521427 and then 9, so version here is 9.
			    int version = reader.ReadInt32();
			    
			    Trade trade = new Trade();
			    ReadTradeState(reader, trade, version);
			    
			    return trade;
		    }
	    }
	    
	    #endregion Serialization
    }
}
