/*
 * Converts a Trade to and from a versioned binary record. Serialize writes a fixed header and
 * format version 8. WriteFields then lays the fields into an in-memory buffer, which
 * WriteWithVersion hands off together with the outer writer. Deserialize pulls a record into a
 * buffer, rewinds it, reads the leading header and picks a reader for it. For the Trade header,
 * DeserializeFromStream rewinds again, re-reads header and version, and ReadFields restores the
 * fields in write order, branching on version so older, shorter records still load.
 */
using System;
using System.IO;
using App.Trading;
using DataFeed;

namespace galdaLio
{
	public partial class Trade : IDisposable
	{
		/// <summary>
		/// Uses the header that Deserialize routes to DeserializeFromStream, which checks for the
		/// same value, so a record written here reads back as a plain Trade.
		/// </summary>
		internal virtual void Serialize(BinaryWriter writer)
		{
			WriteWithVersion(writer, 50521427);
		}

		internal virtual void WriteWithVersion(BinaryWriter writer, int header)
		{
			// A null writer is silently ignored and nothing is written.
			if (writer == null)
			{
				return;
			}
			// Fields are written into a separate buffer first; the helper call then receives both
			// the outer writer and that buffer.
			MemoryStream mem = new MemoryStream();
			try
			{
				BinaryWriter bw = new BinaryWriter(mem);
				try
				{
					WriteFields(bw, header);
					// Must run inside both try blocks: disposing bw also closes mem, so the buffer
					// is usable only until the finally blocks run.
					TradeList.ႠႭ(writer, mem, 942, 'ϑ');
				}
				finally
				{
					if (bw is IDisposable disposable)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (mem is IDisposable disposable2)
				{
					disposable2.Dispose();
				}
			}
		}

		internal virtual void WriteFields(BinaryWriter writer, int header)
		{
			if (writer == null)
			{
				return;
			}
			// Header first, then the format version. ReadFields gates on this version, and 8 makes
			// every version check there take its newest path.
			galdaLio.Resources.SecurityTooltip_it.WriteValue(writer, header, 'ȉ', 540);
			galdaLio.Resources.SecurityTooltip_it.WriteValue(writer, 8, 'ż', 361);
			UnderlyingForward.ႳႠ(writer, ReferencePrice, 'ʛ', 'ˍ');
			UnderlyingForward.ႳႠ(writer, ReferenceAmount, '\u0087', 'Ñ');
			galdaLio.Resources.SecurityTooltip_it.WriteValue(writer, (int)LimitPrice, 'ȃ', 534);
			UnderlyingForward.ႳႠ(writer, LimitOffset, 'ĭ', 'Ż');
			UnderlyingForward.ႳႠ(writer, ExecutedPrice, 'Ä', '\u0092');
			galdaLio.Portfolio.PortfolioViewLegs.Ⴀ(writer, ExecutionVenue, '\u0357', '\u0374');
			galdaLio.Resources.SecurityTooltip_it.WriteValue(writer, (int)StatusCode, 'ɠ', 629);
			DailyRealizedItem.WriteSmartMove(writer, SmartMove, '\u0360', 844);
			// When SecurityRef is null, a 16-byte array is written instead, keeping this slot the
			// same width as the first 16-byte read in ReadFields.
			object obj = null;
			if (SecurityRef != null)
			{
				Guid iD = SecurityRef.ID;
				obj = ParameterBuilder.ႥႥ(ref iD, 816, 876);
			}
			else
			{
				obj = new byte[16];
			}
			galdaLio.Resources.StrategyContextTooltip.Ⴓ(writer, obj as byte[], 485, 448);
			galdaLio.Resources.StrategyContextTooltip.Ⴓ(writer, ParameterBuilder.ႥႥ(ref InstrumentId, 156, 192), 938, 911);
			FXOptionEuropeanCallBarrierDownOut.Ⴈ(writer, FXOptionFendetixBlackScholesPutCrypto.Ⴗ(ref OpenedAt, '\u009D', 'â'), 829, 770);
			FXOptionEuropeanCallBarrierDownOut.Ⴈ(writer, FXOptionFendetixBlackScholesPutCrypto.Ⴗ(ref ClosedAt, 'Ĵ', 'ŋ'), 568, 519);
			galdaLio.Resources.SecurityTooltip_it.WriteValue(writer, Quantity, '\u0380', 917);
			UnderlyingForward.ႳႠ(writer, Commission, '\u0019', 'O');
			UnderlyingForward.ႳႠ(writer, act, '\u0358', '\u030E');
			UnderlyingForward.ႳႠ(writer, Notional, 'ɟ', 'ȉ');
			UnderlyingForward.ႳႠ(writer, Margin, '\u009C', 'Ê');
			galdaLio.Resources.SecurityTooltip_it.WriteValue(writer, (int)SourceKind, '\u0327', 818);
			galdaLio.Resources.SecurityTooltip_it.WriteValue(writer, (int)CorrectionKind, 'ł', 343);
			// The remaining values must stay in this order, since ReadFields consumes them by
			// position with no field markers.
			writer.Write((int)CompletionReason2);
			writer.Write(IsSettled);
			writer.Write(CorrelationId.ToByteArray());
			writer.Write(FilledBid);
			writer.Write(FilledAsk);
			writer.Write(SmartMoveLevel);
			beeTheoreticals.SerializationSupport.Write(writer, Quotation);
			writer.Write(UnderlyingRawPrice);
			writer.Write(RawPrice);
			// Fixed filler: a false flag, an empty string, four false flags and a double.
			// ReadFields, for versions above 6, reads and discards exactly this shape; each false
			// flag tells it not to expect a double after it.
			writer.Write(false);
			writer.Write(string.Empty);
			writer.Write(false);
			writer.Write(false);
			writer.Write(false);
			writer.Write(false);
			writer.Write(0.0);
			// Presence flag, then the value, so a null FilledPrice takes one byte and reads back
			// as null.
			writer.Write(FilledPrice.HasValue);
			if (FilledPrice.HasValue)
			{
				writer.Write(FilledPrice.Value);
			}
		}

		/// <summary>
		/// Returns null for a null reader, an unrecognised header, or a result that is not a Trade.
		/// The buffer and its reader are disposed on every path, including when a nested reader
		/// throws.
		/// </summary>
		internal static Trade Deserialize(BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			object result = null;
			MemoryStream mem = new MemoryStream();
			try
			{
				// The outer reader is handed to a helper along with the empty buffer, which is
				// then rewound so the header is read from its start.
				DailyRealizedTrade.ReadFromStream(reader, mem, 143, 'Ò');
				GenericComparer.Ⴓ<Stream>(mem, 0L, SeekOrigin.Begin, 222, 'ñ');
				BinaryReader br = new BinaryReader(mem);
				try
				{
					int header = PositionTradeList.ReadHeaderInt(br, 'ɉ', 'Ɇ');
					// Example: a record from Serialize starts with 50521427 and goes to
					// DeserializeFromStream. The other listed headers go to their own type's
					// reader on the same buffer, and any other header yields null.
					switch (header)
					{
						case 50521427:
							result = DeserializeFromStream(mem);
							break;
						case 392293843:
							result = PaperTrade2.Deserialize(mem);
							break;
						case 498853391:
							result = PaperTrade.ReadBinary(mem);
							break;
						case 992058616:
							result = PaperTrade3.Deserialize(mem);
							break;
						case 996239644:
							result = OptionTrade.Deserialize(mem);
							break;
						default:
							result = null;
							break;
					}
				}
				finally
				{
					if (br is IDisposable disposable)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (mem is IDisposable disposable2)
				{
					disposable2.Dispose();
				}
			}
			// The as cast turns a result that is not a Trade into null rather than throwing.
			return result as Trade;
		}

		/// <summary>
		/// Rewinds first, so it works even though Deserialize has already consumed the header. A
		/// header other than the Trade one returns null.
		/// </summary>
		internal static Trade DeserializeFromStream(MemoryStream stream)
		{
			if (stream == null)
			{
				return null;
			}
			GenericComparer.Ⴓ<Stream>(stream, 0L, SeekOrigin.Begin, 192, 'ï');
			BinaryReader reader = new BinaryReader(stream);
			object result = null;
			try
			{
				if (PositionTradeList.ReadHeaderInt(reader, 'ı', 'ľ') == 50521427)
				{
					int version = PositionTradeList.ReadHeaderInt(reader, 'ə', 'ɖ');
					Trade trade = new Trade();
					ReadFields(reader, trade, version);
					result = trade;
				}
			}
			finally
			{
				if (reader is IDisposable disposable)
				{
					disposable.Dispose();
				}
			}
			return result as Trade;
		}

		/// <summary>
		/// Reads fields in the exact order WriteFields writes them, with version deciding which
		/// fields exist and how wide they are. A field absent from an older version keeps its value
		/// from the Trade constructor unless a fallback is set below.
		/// </summary>
		internal static void ReadFields(BinaryReader reader, Trade trade, int version)
		{
			if (reader == null || trade == null)
			{
				return;
			}
			// Before version 6 these two amounts were stored with the int reader. Notional below
			// follows the same split.
			if (version >= 6)
			{
				trade.ReferencePrice = PutCallParity.Ⴀ(reader, 928, 940);
				trade.ReferenceAmount = PutCallParity.Ⴀ(reader, 929, 941);
			}
			else
			{
				trade.ReferencePrice = PositionTradeList.ReadHeaderInt(reader, '\u0362', '\u036D');
				trade.ReferenceAmount = PositionTradeList.ReadHeaderInt(reader, 'Ö', 'Ù');
			}
			trade.LimitPrice = (DataFeed.TradeLimitPrice)PositionTradeList.ReadHeaderInt(reader, 'Ϛ', 'ϕ');
			trade.LimitOffset = PutCallParity.Ⴀ(reader, 728, 724);
			trade.ExecutedPrice = PutCallParity.Ⴀ(reader, 589, 577);
			trade.ExecutionVenue = OptionFiniteDiffAmericanCall.Ⴄ(reader, 116, '\u0013');
			trade.StatusCode = (DataFeed.OrderStatus)PositionTradeList.ReadHeaderInt(reader, 'Ƅ', 'Ƌ');
			trade.SmartMove = galdaLio.Resources.Security.Ⴗ(reader, '\u0307', 816);
			// Consumes and discards the 16-byte slot that WriteFields fills from SecurityRef, so
			// SecurityRef is not restored here; the read keeps InstrumentId aligned.
			new Guid(galdaLio.Portfolio.PortfolioViewCashFlowSettings.ႥႣ(reader, 16, 136, 'æ'));
			trade.InstrumentId = new Guid(galdaLio.Portfolio.PortfolioViewCashFlowSettings.ႥႣ(reader, 16, 604, 'Ȳ'));
			trade.OpenedAt = new DateTime(galdaLio.WhatIf.WhatIfPlanElement.ႭႥ(reader, 465, 'Ǔ'));
			trade.ClosedAt = new DateTime(galdaLio.WhatIf.WhatIfPlanElement.ႭႥ(reader, 390, 'Ƅ'));
			trade.Quantity = PositionTradeList.ReadHeaderInt(reader, '\u0356', '\u0359');
			trade.Commission = PutCallParity.Ⴀ(reader, 639, 627);
			trade.act = PutCallParity.Ⴀ(reader, 990, 978);
			if (version >= 6)
			{
				trade.Notional = PutCallParity.Ⴀ(reader, 622, 610);
			}
			else
			{
				trade.Notional = PositionTradeList.ReadHeaderInt(reader, 'Ɛ', 'Ɵ');
			}
			trade.Margin = PutCallParity.Ⴀ(reader, 714, 710);
			trade.SourceKind = (OrderSource)PositionTradeList.ReadHeaderInt(reader, '\u0335', '\u033A');
			trade.CorrectionKind = (OrderCorrectionType)PositionTradeList.ReadHeaderInt(reader, 'ƥ', 'ƪ');
			trade.CompletionReason2 = (OrderCompletionReason)PositionTradeList.ReadHeaderInt(reader, '˶', '˹');
			trade.IsSettled = galdaLio.Portfolio.PortfolioViewPayoffSettings.ႳႤ(reader, 121, 53);
			trade.CorrelationId = new Guid(galdaLio.Portfolio.PortfolioViewCashFlowSettings.ႥႣ(reader, 16, 967, 'Ω'));
			trade.FilledBid = PutCallParity.Ⴀ(reader, 224, 236);
			trade.FilledAsk = PutCallParity.Ⴀ(reader, 883, 895);
			// Version 1 records have no level, so -1 is assigned instead.
			if (version > 1)
			{
				trade.SmartMoveLevel = PositionTradeList.ReadHeaderInt(reader, '\u0345', '\u034A');
			}
			else
			{
				trade.SmartMoveLevel = -1;
			}
			if (version > 2)
			{
				trade.Quotation = beeTheoreticals.SerializationSupport.ReadTheoreticalQuotation(reader);
			}
			// Example: a version 3 record has no raw underlying price, so Margin's value is
			// copied; version 4 or later reads the stored double.
			if (version > 3)
			{
				trade.UnderlyingRawPrice = reader.ReadDouble();
			}
			else
			{
				trade.UnderlyingRawPrice = trade.Margin;
			}
			if (version > 4)
			{
				trade.RawPrice = reader.ReadDouble();
			}
			// Drops the filler block. Each flag decides whether a double follows, so the bytes
			// consumed match what was written.
			if (version > 6)
			{
				reader.ReadBoolean();
				reader.ReadString();
				if (reader.ReadBoolean())
				{
					reader.ReadDouble();
				}
				if (reader.ReadBoolean())
				{
					reader.ReadDouble();
				}
				if (reader.ReadBoolean())
				{
					reader.ReadDouble();
				}
				if (reader.ReadBoolean())
				{
					reader.ReadDouble();
				}
				reader.ReadDouble();
			}
			// Only version 8 and later records carry FilledPrice; older records leave it as
			// constructed.
			if (version > 7)
			{
				if (reader.ReadBoolean())
				{
					trade.FilledPrice = reader.ReadDouble();
				}
				else
				{
					trade.FilledPrice = null;
				}
			}
		}
	}
}
