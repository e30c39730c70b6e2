/*
 * Converts IBApi contracts, combo legs and delta-neutral contracts to and from a binary form in
 * which each object becomes a self-contained block. Each writer puts a per-type tag, a version and
 * then the fields into an in-memory buffer, and passes the finished buffer to
 * calneVo.LoadSave.Write on the outer writer. Each reader calls calneVo.LoadSave.Read to fill a
 * fresh buffer, rewinds it, checks the tag and reads the fields in exactly the order its matching
 * writer wrote them. A contract block nests its delta-neutral contract and each combo leg through
 * IB.SerializationSupport. SaveToFile gzips one contract block into a file.
 */
using System;
using System.IO;

namespace SymbolGrid
{
	internal static class ContractSerializer
	{
		public static void WriteContract(this IBApi.Contract contract, BinaryWriter writer)
		{
			if (contract == null || writer == null)
				return;

			// Fields go to a private MemoryStream first, so the whole block can be handed over in
			// one piece at the end.
			using (Stream buffer = new MemoryStream())
			using (BinaryWriter blockWriter = new BinaryWriter(buffer))
			{
				/* Magic number, i.e. file signature. */
				blockWriter.Write(0x1DD8D2AA);

				/* The serialization version. */
				blockWriter.Write(1);

				// BinaryWriter.Write(string) throws on null, so each null string property is
				// replaced by an empty string first. This changes the caller's contract object,
				// and a later read gives back empty strings where there were nulls.
				if (contract.ComboLegsDescription == null)
					contract.ComboLegsDescription = string.Empty;
				if (contract.Currency == null)
					contract.Currency = string.Empty;
				if (contract.Exchange == null)
					contract.Exchange = string.Empty;
				if (contract.LastTradeDateOrContractMonth == null)
					contract.LastTradeDateOrContractMonth = string.Empty;
				if (contract.LocalSymbol == null)
					contract.LocalSymbol = string.Empty;
				if (contract.Multiplier == null)
					contract.Multiplier = string.Empty;
				if (contract.PrimaryExch == null)
					contract.PrimaryExch = string.Empty;
				if (contract.Right == null)
					contract.Right = string.Empty;
				if (contract.SecId == null)
					contract.SecId = string.Empty;
				if (contract.SecIdType == null)
					contract.SecIdType = string.Empty;
				if (contract.SecType == null)
					contract.SecType = string.Empty;
				if (contract.Symbol == null)
					contract.Symbol = string.Empty;
				if (contract.TradingClass == null)
					contract.TradingClass = string.Empty;

				// The order and types here define the block layout and must match ReadContract
				// field for field. ConId is an Int32, IncludeExpired a Boolean and Strike a
				// Double, and the delta-neutral contract is nested between Currency and Exchange.
				blockWriter.Write(contract.ComboLegsDescription);
				blockWriter.Write(contract.ConId);
				blockWriter.Write(contract.Currency);
				IB.SerializationSupport.Serialize(blockWriter, contract.DeltaNeutralContract);
				blockWriter.Write(contract.Exchange);
				blockWriter.Write(contract.IncludeExpired);
				blockWriter.Write(contract.LastTradeDateOrContractMonth);
				blockWriter.Write(contract.LocalSymbol);
				blockWriter.Write(contract.Multiplier);
				blockWriter.Write(contract.PrimaryExch);
				blockWriter.Write(contract.Right);
				blockWriter.Write(contract.SecId);
				blockWriter.Write(contract.SecIdType);
				blockWriter.Write(contract.SecType);
				blockWriter.Write(contract.Strike);
				blockWriter.Write(contract.Symbol);
				blockWriter.Write(contract.TradingClass);

				// A null leg list is written as count 0 with no leg blocks after it. A contract
				// with two legs writes 2 followed by two nested leg blocks.
				var legs = contract.ComboLegs;
				var count = legs != null ? legs.Count : 0;
				blockWriter.Write(count);

				if (count > 0)
				{
					for (int i = 0; i < count; ++i)
						IB.SerializationSupport.Serialize(blockWriter, contract.ComboLegs[i]);
				}

				// The cast always succeeds because buffer was created as a MemoryStream.
				calneVo.LoadSave.Write(writer, buffer as MemoryStream);
			}
		}

		public static void WriteComboLeg(this IBApi.ComboLeg leg, BinaryWriter writer)
		{
			if (leg == null || writer == null)
				return;

			using (Stream buffer = new MemoryStream())
			using (BinaryWriter blockWriter = new BinaryWriter(buffer))
			{
				/* Magic number, i.e. file signature. */
				blockWriter.Write(0x32CD2200);

				/* The serialization version. */
				blockWriter.Write(1);

				// These are the same null-to-empty replacements as for contracts, and they also
				// change the leg that was passed in.
				if (leg.Action == null)
					leg.Action = string.Empty;
				if (leg.DesignatedLocation == null)
					leg.DesignatedLocation = string.Empty;
				if (leg.Exchange == null)
					leg.Exchange = string.Empty;

				// The layout must match ReadComboLeg: three strings and five Int32 values, in this
				// exact order.
				blockWriter.Write(leg.Action);
				blockWriter.Write(leg.ConId);
				blockWriter.Write(leg.DesignatedLocation);
				blockWriter.Write(leg.Exchange);
				blockWriter.Write(leg.ExemptCode);
				blockWriter.Write(leg.OpenClose);
				blockWriter.Write(leg.Ratio);
				blockWriter.Write(leg.ShortSaleSlot);

				calneVo.LoadSave.Write(writer, buffer as MemoryStream);
			}
		}

		public static void WriteDeltaNeutral(this IBApi.DeltaNeutralContract deltaNeutral, BinaryWriter writer)
		{
			if (deltaNeutral == null || writer == null)
				return;

			using (Stream buffer = new MemoryStream())
			using (BinaryWriter blockWriter = new BinaryWriter(buffer))
			{
				/* Magic number, i.e. file signature. */
				blockWriter.Write(0x32E1C40A);

				/* The serialization version. */
				blockWriter.Write(1);

				// Only numeric fields are written, so no null handling is needed. ConId is an
				// Int32, and Delta and Price are Doubles, matching ReadDeltaNeutral.
				blockWriter.Write(deltaNeutral.ConId);
				blockWriter.Write(deltaNeutral.Delta);
				blockWriter.Write(deltaNeutral.Price);

				calneVo.LoadSave.Write(writer, buffer as MemoryStream);
			}
		}

		/// <summary>
		/// Returns null for a null reader or for a block whose tag is not the contract tag. A block
		/// that ends early makes the BinaryReader throw EndOfStreamException out of this method.
		/// </summary>
		public static IBApi.Contract ReadContract(BinaryReader reader)
		{
			if (reader == null)
				return null;

			using (Stream buffer = new MemoryStream())
			{
				// Filling the buffer leaves its position at the end of the data, which is why it
				// is rewound before reading. Without that, the first ReadInt32 would hit the end
				// of the stream.
				calneVo.LoadSave.Read(reader, buffer as MemoryStream);

				/* Set current position of the stream to the beginning of the stream. */
				buffer.Seek(0, SeekOrigin.Begin);

				using (BinaryReader blockReader = new BinaryReader(buffer))
				{
					// The tag check stops a block of another kind, such as a leg block, from being
					// read as a contract.
					if (blockReader.ReadInt32() != 0x1DD8D2AA)
						return null;

					/* The serialization version. */
					blockReader.ReadInt32();

					// The version value is read only to step past it; the fields are read in this
					// one layout whatever version was stored. Object initializer assignments run
					// in the order written, so this list is the read order and must mirror
					// WriteContract.
					IBApi.Contract contract = new IBApi.Contract()
					{
						ComboLegsDescription = blockReader.ReadString(),
						ConId = blockReader.ReadInt32(),
						Currency = blockReader.ReadString(),
						DeltaNeutralContract = IB.SerializationSupport.DeserializeDeltaNeutralContract(blockReader),
						Exchange = blockReader.ReadString(),
						IncludeExpired = blockReader.ReadBoolean(),
						LastTradeDateOrContractMonth = blockReader.ReadString(),
						LocalSymbol = blockReader.ReadString(),
						Multiplier = blockReader.ReadString(),
						PrimaryExch = blockReader.ReadString(),
						Right = blockReader.ReadString(),
						SecId = blockReader.ReadString(),
						SecIdType = blockReader.ReadString(),
						SecType = blockReader.ReadString(),
						Strike = blockReader.ReadDouble(),
						Symbol = blockReader.ReadString(),
						TradingClass = blockReader.ReadString(),
					};

					// A count of zero or less reads no legs and leaves ComboLegs as the new
					// Contract set it.
					var count = blockReader.ReadInt32();

					if (count > 0)
					{
						if (contract.ComboLegs == null)
							contract.ComboLegs = new System.Collections.Generic.List<IBApi.ComboLeg>();

						for (int i = 0; i < count; ++i)
						{
							var item = IB.SerializationSupport.DeserializeComboLeg(blockReader);

							// Results that are null, or not a ComboLeg, are skipped, so the list
							// can end up shorter than count.
							if (item is IBApi.ComboLeg)
								contract.ComboLegs.Add((IBApi.ComboLeg)item);
						}
					}

					return contract;
				}
			}
		}

		public static IBApi.ComboLeg ReadComboLeg(BinaryReader reader)
		{
			if (reader == null)
				return null;

			using (Stream buffer = new MemoryStream())
			{
				calneVo.LoadSave.Read(reader, buffer as MemoryStream);

				/* Set current position of the stream to the beginning of the stream. */
				buffer.Seek(0, SeekOrigin.Begin);

				using (BinaryReader blockReader = new BinaryReader(buffer))
				{
					// A tag other than the leg tag yields null, and the initializer order below
					// must match WriteComboLeg.
					if (blockReader.ReadInt32() != 0x32CD2200)
						return null;

					/* The serialization version. */
					blockReader.ReadInt32();

					return new IBApi.ComboLeg
					{
						Action = blockReader.ReadString(),
						ConId = blockReader.ReadInt32(),
						DesignatedLocation = blockReader.ReadString(),
						Exchange = blockReader.ReadString(),
						ExemptCode = blockReader.ReadInt32(),
						OpenClose = blockReader.ReadInt32(),
						Ratio = blockReader.ReadInt32(),
						ShortSaleSlot = blockReader.ReadInt32(),
					};
				}
			}
		}

		public static IBApi.DeltaNeutralContract ReadDeltaNeutral(BinaryReader reader)
		{
			if (reader == null)
				return null;

			using (Stream buffer = new MemoryStream())
			{
				calneVo.LoadSave.Read(reader, buffer as MemoryStream);

				/* Set current position of the stream to the beginning of the stream. */
				buffer.Seek(0, SeekOrigin.Begin);

				using (BinaryReader blockReader = new BinaryReader(buffer))
				{
					// A tag other than the delta-neutral tag yields null, and the three reads
					// below must match WriteDeltaNeutral.
					if (blockReader.ReadInt32() != 0x32E1C40A)
						return null;

					/* The serialization version. */
					blockReader.ReadInt32();

					return new IBApi.DeltaNeutralContract
					{
						ConId = blockReader.ReadInt32(),
						Delta = blockReader.ReadDouble(),
						Price = blockReader.ReadDouble(),
					};
				}
			}
		}

		/// <summary>
		/// Returns true only when the write finished without an exception. A null contract or an
		/// empty name returns false before the file is touched.
		/// </summary>
		public static bool SaveToFile(this IBApi.Contract contract, string fileName)
		{
			if (contract == null)
				return false;

			if (string.IsNullOrEmpty(fileName))
				return false;

			try
			{
				// An existing file is deleted first, although FileMode.Create would also truncate
				// it.
				if (File.Exists(fileName))
					File.Delete(fileName);

				// Disposal runs innermost first: the writer, then the GZip stream, which finishes
				// the compressed data and, with leaveOpen false, closes the file stream.
				using (Stream fileStream = new FileStream(fileName, FileMode.Create))
				using (Stream zipStream = new System.IO.Compression.GZipStream(fileStream, System.IO.Compression.CompressionMode.Compress, false))
				using (BinaryWriter writer = new BinaryWriter(zipStream))
					WriteContract(contract, writer);

				return true;
			}
			catch (Exception exc)
			{
				// Any exception is logged and reported as false. A file partly written before the
				// failure may remain on disk.
				zalneBex.Logger.DFIB.Error(exc);
			}

			return false;
		}
	}
}
