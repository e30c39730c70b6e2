/*
 * Serializes IB API Contract, ComboLeg and DeltaNeutralContract objects to a binary format and
 * reads them back. Each Write method builds one record in a private MemoryStream (an int header
 * tag, an int version, then the fields in a fixed order) and passes that buffer to LoadSave.Write
 * along with the caller's writer. Each Read method does the reverse through LoadSave.Read, checks
 * the tag and rebuilds the object field by field. Field order in each Write method must match its
 * Read method exactly, since nothing in a record names its fields. SaveContractToFile wraps
 * WriteContract in a gzip-compressed file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

using calneVo;
using zalneBex;
using IB;
using IBApi;

namespace App.Trading
{
	/// <summary>
	/// The Write methods are extensions on the object being saved, while the Read methods take the
	/// reader as an ordinary argument.
	/// </summary>
	internal static class ContractSerializer
	{
		/// <summary>
		/// A null contract or null writer returns without emitting anything, so no record and no
		/// placeholder reach the stream for that call.
		/// </summary>
		public static void WriteContract(this Contract contract, BinaryWriter writer)
		{
			if (contract == null)
			{
				return;
			}
			if (writer == null)
			{
				return;
			}
			// Fields go into a separate in-memory buffer first so the whole record can be handed
			// to LoadSave.Write as one block once it is complete.
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
				{
					// Header tag that ReadContract compares against, followed by a version number
					// that the reader consumes and discards.
					binaryWriter.Write(500748970);
					binaryWriter.Write(1);
					// BinaryWriter.Write(string) throws on null, so each null string is replaced
					// by an empty string before writing; this changes the caller's contract in
					// place, and the field comes back as empty rather than null after a round
					// trip.
					if (string.IsNullOrEmpty(contract.ComboLegsDescription))
					{
						contract.ComboLegsDescription = string.Empty;
					}
					if (string.IsNullOrEmpty(contract.Currency))
					{
						contract.Currency = string.Empty;
					}
					if (string.IsNullOrEmpty(contract.Exchange))
					{
						contract.Exchange = string.Empty;
					}
					if (string.IsNullOrEmpty(contract.LastTradeDateOrContractMonth))
					{
						contract.LastTradeDateOrContractMonth = string.Empty;
					}
					if (string.IsNullOrEmpty(contract.LocalSymbol))
					{
						contract.LocalSymbol = string.Empty;
					}
					if (string.IsNullOrEmpty(contract.Multiplier))
					{
						contract.Multiplier = string.Empty;
					}
					if (string.IsNullOrEmpty(contract.PrimaryExch))
					{
						contract.PrimaryExch = string.Empty;
					}
					if (string.IsNullOrEmpty(contract.Right))
					{
						contract.Right = string.Empty;
					}
					if (string.IsNullOrEmpty(contract.SecId))
					{
						contract.SecId = string.Empty;
					}
					if (string.IsNullOrEmpty(contract.SecIdType))
					{
						contract.SecIdType = string.Empty;
					}
					if (string.IsNullOrEmpty(contract.SecType))
					{
						contract.SecType = string.Empty;
					}
					if (string.IsNullOrEmpty(contract.Symbol))
					{
						contract.Symbol = string.Empty;
					}
					if (string.IsNullOrEmpty(contract.TradingClass))
					{
						contract.TradingClass = string.Empty;
					}
					binaryWriter.Write(contract.ComboLegsDescription);
					binaryWriter.Write(contract.ConId);
					binaryWriter.Write(contract.Currency);
					// The delta-neutral part is written by the SaveBinaryWriter extension and must
					// be read back at this same position by LoadBinaryReader.
					binaryWriter.SaveBinaryWriter(contract.DeltaNeutralContract);
					binaryWriter.Write(contract.Exchange);
					binaryWriter.Write(contract.IncludeExpired);
					binaryWriter.Write(contract.LastTradeDateOrContractMonth);
					binaryWriter.Write(contract.LocalSymbol);
					binaryWriter.Write(contract.Multiplier);
					binaryWriter.Write(contract.PrimaryExch);
					binaryWriter.Write(contract.Right);
					binaryWriter.Write(contract.SecId);
					binaryWriter.Write(contract.SecIdType);
					binaryWriter.Write(contract.SecType);
					// Strike is a double and must be read with ReadDouble; the other non-string
					// fields in this record are the int ConId and the bool IncludeExpired.
					binaryWriter.Write(contract.Strike);
					binaryWriter.Write(contract.Symbol);
					binaryWriter.Write(contract.TradingClass);
					// A null ComboLegs list is stored as count 0, so null and empty lists look the
					// same after a round trip; for example, two legs write 2 followed by two leg
					// records.
					int num = ((contract.ComboLegs == null) ? 0 : contract.ComboLegs.Count);
					binaryWriter.Write(num);
					if (num > 0)
					{
						for (int i = 0; i < num; i++)
						{
							binaryWriter.SaveBinaryWriter(contract.ComboLegs[i]);
						}
					}
					// Copies the finished record to the outer writer while the buffer is still
					// open inside the using blocks.
					LoadSave.Write(writer, memoryStream);
				}
			}
		}

		/// <summary>
		/// Same record pattern as WriteContract with its own header tag; null Action,
		/// DesignatedLocation or Exchange are set to empty strings on the leg itself for the same
		/// null-string reason.
		/// </summary>
		public static void WriteComboLeg(this ComboLeg comboLeg, BinaryWriter writer)
		{
			if (comboLeg == null)
			{
				return;
			}
			if (writer == null)
			{
				return;
			}
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
				{
					binaryWriter.Write(852304384);
					binaryWriter.Write(1);
					if (string.IsNullOrEmpty(comboLeg.Action))
					{
						comboLeg.Action = string.Empty;
					}
					if (string.IsNullOrEmpty(comboLeg.DesignatedLocation))
					{
						comboLeg.DesignatedLocation = string.Empty;
					}
					if (string.IsNullOrEmpty(comboLeg.Exchange))
					{
						comboLeg.Exchange = string.Empty;
					}
					binaryWriter.Write(comboLeg.Action);
					binaryWriter.Write(comboLeg.ConId);
					binaryWriter.Write(comboLeg.DesignatedLocation);
					binaryWriter.Write(comboLeg.Exchange);
					// The four trailing int fields are read back in this same order by
					// ReadComboLeg.
					binaryWriter.Write(comboLeg.ExemptCode);
					binaryWriter.Write(comboLeg.OpenClose);
					binaryWriter.Write(comboLeg.Ratio);
					binaryWriter.Write(comboLeg.ShortSaleSlot);
					LoadSave.Write(writer, memoryStream);
				}
			}
		}

		public static void WriteDeltaNeutralContract(this DeltaNeutralContract deltaNeutralContract, BinaryWriter writer)
		{
			if (deltaNeutralContract == null)
			{
				return;
			}
			if (writer == null)
			{
				return;
			}
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
				{
					// Fixed-size record: tag, version, int ConId, then the two doubles Delta and
					// Price.
					binaryWriter.Write(853656586);
					binaryWriter.Write(1);
					binaryWriter.Write(deltaNeutralContract.ConId);
					binaryWriter.Write(deltaNeutralContract.Delta);
					binaryWriter.Write(deltaNeutralContract.Price);
					LoadSave.Write(writer, memoryStream);
				}
			}
		}

		/// <summary>
		/// Reads one LoadSave block into a memory buffer and rewinds it before parsing; returns
		/// null if the reader is null or the leading tag differs from the one WriteContract writes.
		/// A block too short for the fields makes a ReadX call throw EndOfStreamException, which
		/// reaches the caller.
		/// </summary>
		public static Contract ReadContract(BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			using (MemoryStream memoryStream = new MemoryStream())
			{
				LoadSave.Read(reader, memoryStream);
				memoryStream.Seek(0L, SeekOrigin.Begin);
				using (BinaryReader binaryReader = new BinaryReader(memoryStream))
				{
					if (binaryReader.ReadInt32() != 500748970)
					{
						return null;
					}
					// The version value is read only to keep the position aligned with the fields
					// that follow.
					binaryReader.ReadInt32();
					Contract contract = new Contract();
					contract.ComboLegsDescription = binaryReader.ReadString();
					contract.ConId = binaryReader.ReadInt32();
					contract.Currency = binaryReader.ReadString();
					contract.DeltaNeutralContract = binaryReader.LoadBinaryReader();
					contract.Exchange = binaryReader.ReadString();
					contract.IncludeExpired = binaryReader.ReadBoolean();
					contract.LastTradeDateOrContractMonth = binaryReader.ReadString();
					contract.LocalSymbol = binaryReader.ReadString();
					contract.Multiplier = binaryReader.ReadString();
					contract.PrimaryExch = binaryReader.ReadString();
					contract.Right = binaryReader.ReadString();
					contract.SecId = binaryReader.ReadString();
					contract.SecIdType = binaryReader.ReadString();
					contract.SecType = binaryReader.ReadString();
					contract.Strike = binaryReader.ReadDouble();
					contract.Symbol = binaryReader.ReadString();
					contract.TradingClass = binaryReader.ReadString();
					int num = binaryReader.ReadInt32();
					// A zero or negative count leaves ComboLegs as the new Contract provides it; a
					// positive count creates the list if it is missing.
					if (num > 0)
					{
						if (contract.ComboLegs == null)
						{
							contract.ComboLegs = new List<ComboLeg>();
						}
						for (int i = 0; i < num; i++)
						{
							// Any item that LoadComboLeg does not return as a ComboLeg is skipped,
							// so the list can end up with fewer than num legs.
							object obj = binaryReader.LoadComboLeg();
							if (obj is ComboLeg comboLeg)
							{
								contract.ComboLegs.Add(comboLeg);
							}
						}
					}
					return contract;
				}
			}
		}

		/// <summary>
		/// Mirror of WriteComboLeg: returns null on a null reader or a tag mismatch, otherwise
		/// reads the fields in the written order.
		/// </summary>
		public static ComboLeg ReadComboLeg(BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			using (MemoryStream memoryStream = new MemoryStream())
			{
				LoadSave.Read(reader, memoryStream);
				memoryStream.Seek(0L, SeekOrigin.Begin);
				using (BinaryReader binaryReader = new BinaryReader(memoryStream))
				{
					if (binaryReader.ReadInt32() != 852304384)
					{
						return null;
					}
					binaryReader.ReadInt32();
					ComboLeg comboLeg = new ComboLeg();
					comboLeg.Action = binaryReader.ReadString();
					comboLeg.ConId = binaryReader.ReadInt32();
					comboLeg.DesignatedLocation = binaryReader.ReadString();
					comboLeg.Exchange = binaryReader.ReadString();
					comboLeg.ExemptCode = binaryReader.ReadInt32();
					comboLeg.OpenClose = binaryReader.ReadInt32();
					comboLeg.Ratio = binaryReader.ReadInt32();
					comboLeg.ShortSaleSlot = binaryReader.ReadInt32();
					return comboLeg;
				}
			}
		}

		/// <summary>
		/// Mirror of WriteDeltaNeutralContract, with the same null and tag checks as the other
		/// readers.
		/// </summary>
		public static DeltaNeutralContract ReadDeltaNeutralContract(BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			using (MemoryStream memoryStream = new MemoryStream())
			{
				LoadSave.Read(reader, memoryStream);
				memoryStream.Seek(0L, SeekOrigin.Begin);
				using (BinaryReader binaryReader = new BinaryReader(memoryStream))
				{
					if (binaryReader.ReadInt32() != 853656586)
					{
						return null;
					}
					binaryReader.ReadInt32();
					DeltaNeutralContract deltaNeutralContract = new DeltaNeutralContract();
					deltaNeutralContract.ConId = binaryReader.ReadInt32();
					deltaNeutralContract.Delta = binaryReader.ReadDouble();
					deltaNeutralContract.Price = binaryReader.ReadDouble();
					return deltaNeutralContract;
				}
			}
		}

		/// <summary>
		/// Writes the contract as a single gzip-compressed record to path, replacing any existing
		/// file; returns false for a null contract, an empty path or any exception, which is
		/// logged.
		/// </summary>
		public static bool SaveContractToFile(this Contract contract, string path)
		{
			if (contract == null)
			{
				return false;
			}
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}
			try
			{
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				// The nested usings dispose writer, gzip stream and file in that order, so the
				// gzip trailer is written before the file closes, and a failure while closing is
				// still caught and reported as false.
				using (FileStream fileStream = new FileStream(path, FileMode.Create))
				{
					using (GZipStream stream = new GZipStream(fileStream, CompressionMode.Compress, false))
					{
						using (BinaryWriter writer = new BinaryWriter(stream))
						{
							contract.WriteContract(writer);
						}
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				Logger.DFIB.Error(ex);
				return false;
			}
		}
	}
}
