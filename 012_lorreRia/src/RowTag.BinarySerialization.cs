/*
 * Saves and restores a RowTag as a versioned binary record. SaveBinaryWriter builds the record in
 * its own memory stream and then passes that stream with the outer writer to LoadSave.Write. The
 * record holds a magic number, version 4, the chart and money-management settings, the manual
 * position, six value-item IDs, the quick alerts, the range percent and the fast-trading quantity.
 * ReadBinaryReader gets the record back through LoadSave.Read, checks the magic number and reads
 * the fields in the same order. It skips fields added after the stored version, so both methods
 * must keep their field order in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using veltaNix;
using PrinoTec.EasyScript;
using lorreRia.Resources;
using zalneBex;
using calneVo;
using System.IO;
using jallaLix;
using beeUI;
using DevComponents.DotNetBar;

namespace lorreRia
{
	public partial class RowTag
	{
		#region Private This and Helper Methods

		/// <summary>
		/// This method writes the RowTag into binary writer 
		/// </summary>
		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			// A null writer means nothing is written, not even the header.
			if (bw == null) return;

			// The whole record goes into this stream first, and only the finished stream is handed
			// to LoadSave.Write.
			MemoryStream ms = new MemoryStream();
			try
			{
				using (BinaryWriter deserializeBw = new BinaryWriter(ms))
				{
					// Write down a magic number
					deserializeBw.Write(MAGIC_NUMBER);

					// Version
					deserializeBw.Write(4);

					// User Notes
					if (UserNotes == null) UserNotes = String.Empty;

					// Current Chart Selection
					deserializeBw.Write(ChartSelection);
					deserializeBw.Write(BarsCount);

					// PLMode is stored as its integer value and cast back on reading, so changing
					// the enum's numbering changes the meaning of saved records.
					deserializeBw.Write((int)this.PLMode);
					deserializeBw.Write(UserNotes);

					deserializeBw.Write(this.TakeProfitAmount.Value);
					deserializeBw.Write(this.StopLossAmount.Value);
					deserializeBw.Write(this.TrailingStopAmount.Value);
					deserializeBw.Write(this.TrailingStopRiskPercent.Value);
					deserializeBw.Write(this.AskMoneyManagementConfirmation);

					deserializeBw.Write(this.m_manualPosition);

					// A missing item is written as 16 zero bytes, which is Guid.Empty. The reader
					// treats an empty ID as no item, so the order of these six blocks must match
					// the reader's.
					if (this.m_bid != null)
					{
						deserializeBw.Write(this.m_bid.ID.ToByteArray());
					}
					else
					{
						deserializeBw.Write(new byte[16]);
					}

					if (this.m_ask != null)
					{
						deserializeBw.Write(this.m_ask.ID.ToByteArray());
					}
					else
					{
						deserializeBw.Write(new byte[16]);
					}

					if (this.m_last != null)
					{
						deserializeBw.Write(this.m_last.ID.ToByteArray());
					}
					else
					{
						deserializeBw.Write(new byte[16]);
					}

					if (this.m_profitLoss != null)
					{
						deserializeBw.Write(this.m_profitLoss.ID.ToByteArray());
					}
					else
					{
						deserializeBw.Write(new byte[16]);
					}

					if (this.m_averagePrice != null)
					{
						deserializeBw.Write(this.m_averagePrice.ID.ToByteArray());
					}
					else
					{
						deserializeBw.Write(new byte[16]);
					}

					if (this.m_quantity != null)
					{
						deserializeBw.Write(this.m_quantity.ID.ToByteArray());
					}
					else
					{
						deserializeBw.Write(new byte[16]);
					}

					// Quick Alerts
					int qCount = 0;
					if (QuickAlerts != null) qCount = QuickAlerts.Count;
					// The count is written even when it is zero, because the reader always reads
					// it.
					deserializeBw.Write(qCount);
					if (qCount > 0)
					{
						foreach (AlertBase q in QuickAlerts)
						{
							veltaNix.SerializationSupport.Write(deserializeBw, q);
						}
					}

					// This field came with version 3, and the reader only reads it when the
					// version is greater than 2.
					deserializeBw.Write(this.m_rangePercent);

					// Fast Trading
					deserializeBw.Write(this.FastTradingQuantity);

					// This runs inside the using block, so the finished stream is passed on before
					// the inner writer is closed.
					LoadSave.Write(bw, ms);
				}
			}
			finally
			{
				if (ms != null) ms.Dispose();
			}
		}

		/// <summary>
		/// Reads RowTag from binary reader
		/// </summary>
		internal static RowTag ReadBinaryReader(BinaryReader br)
		{
			// A null reader gives a null RowTag.
			if (br == null) return null;

			MemoryStream ms = new MemoryStream();
			try
			{
				LoadSave.Read(br, ms);
				// Filling the stream leaves its position at the end, so it must be rewound before
				// parsing.
				ms.Seek(0, SeekOrigin.Begin);

				// We can also read now RowTag from ms stream
				using (BinaryReader sBr = new BinaryReader(ms))
				{
					// A record without the magic number is rejected as null.
					if (sBr.ReadInt32() != MAGIC_NUMBER) return null;
					int version = sBr.ReadInt32();

					RowTag rt = new RowTag()
					{
						ChartSelection = sBr.ReadChartSelection(),
						BarsCount = sBr.ReadInt32(),
						PLMode = (ProfitLossCalcMode)sBr.ReadInt32(),
						UserNotes = sBr.ReadString()
					};

					rt.TakeProfitAmount.Value = sBr.ReadDouble();
					rt.StopLossAmount.Value = sBr.ReadDouble();
					rt.TrailingStopAmount.Value = sBr.ReadDouble();
					rt.TrailingStopRiskPercent.Value = sBr.ReadDouble();
					rt.AskMoneyManagementConfirmation = sBr.ReadBoolean();

					rt.m_manualPosition = sBr.ReadPortfolioItem();

					// Version 1 records have no ID blocks, so all six value items stay unset.
					if (version > 1)
					{
						Guid bidID = new Guid(sBr.ReadBytes(16));
						// A non-empty ID creates a fresh ValueItem that carries only the saved ID.
						if (bidID != Guid.Empty)
						{
							rt.m_bid = new ValueItem();
							rt.m_bid.SetID(bidID);
						}

						Guid askID = new Guid(sBr.ReadBytes(16));
						if (askID != Guid.Empty)
						{
							rt.m_ask = new ValueItem();
							rt.m_ask.SetID(askID);
						}

						Guid lastID = new Guid(sBr.ReadBytes(16));
						if (lastID != Guid.Empty)
						{
							rt.m_last = new ValueItem();
							rt.m_last.SetID(lastID);
						}

						Guid plID = new Guid(sBr.ReadBytes(16));
						if (plID != Guid.Empty)
						{
							rt.m_profitLoss = new ValueItem();
							rt.m_profitLoss.SetID(plID);
						}

						Guid averagePriceID = new Guid(sBr.ReadBytes(16));
						if (averagePriceID != Guid.Empty)
						{
							rt.m_averagePrice = new ValueItem();
							rt.m_averagePrice.SetID(averagePriceID);
						}

						Guid quantityID = new Guid(sBr.ReadBytes(16));
						if (quantityID != Guid.Empty)
						{
							rt.m_quantity = new ValueItem();
							rt.m_quantity.SetID(quantityID);
						}
					}

					// Alerts
					if (rt.QuickAlerts == null) rt.QuickAlerts = new List<AlertBase>();

					int qCount = sBr.ReadInt32();
					if (qCount > 0)
					{
						for (int i = 0; i < qCount; i++)
						{
							AlertBase q = veltaNix.SerializationSupport.ReadAlertBase(sBr);
							// Alerts that come back null are dropped, so the list can be shorter
							// than qCount.
							if (q != null) rt.QuickAlerts.Add(q);
						}
					}

					// For example, a version 3 record sets m_rangePercent, but FastTradingQuantity
					// keeps the value the constructor gave it.
					if (version > 2) rt.m_rangePercent = sBr.ReadDouble();

					// Fast Trading
					if (version > 3) rt.FastTradingQuantity = sBr.ReadDouble();

					// This runs only after every stored field has been assigned.
					rt.ProtoAfterDeserialization();

					return rt;
				}
			}
			finally
			{
				if (ms != null) ms.Dispose();
			}
		}

		#endregion

	}
}
