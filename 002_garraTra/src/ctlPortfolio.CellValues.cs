/*
 * Supplies per-column values and display text for one holding row in the portfolio grid, opens a
 * book window for that holding, and saves and restores a small sort and display record.
 * GetCellValue returns raw values, rounded per column, while GetCellText formats the same columns
 * as strings, using the symbol selection's price format when one exists and invariant culture
 * otherwise. SortState.Serialize writes a key, a version and its fields into a memory buffer that
 * LoadSave writes to the outer stream. Load reads the fields back in the same order and handles
 * both the older and the current layout.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

using calneVo;

using beeBook;
using beeBookDX;

namespace garraTra
{
	/// <summary>
	/// Summary description for ctlPortfolio.
	/// </summary>
	public partial class ctlPortfolio : ctlBasePortfolio
	{
		private sealed partial class Holding : IDisposable
		{
			public object GetCellValue(ColumnKey column)
			{
				switch (column)
				{
					case ColumnKey.Feed:
						return GetDataFeedName();
					case ColumnKey.Symbol:
						return GetSymbol();
					case ColumnKey.Name:
						return GetName();
					case ColumnKey.Quantity:
						{
							// Defaults to zero digits, so without a symbol selection the quantity
							// rounds to a whole number, for example 2.6 becomes 3.
							int digits = 0;
							SymbolSelection selection = GetSymbolSelection();
							if (selection != null)
								digits = selection.OrdersQuantityDecimalDigits;
							return Math.Round(GetQuantity(), digits);
						}
					case ColumnKey.AveragePrice:
						return GetAveragePrice();
					case ColumnKey.Bid:
						return GetBidPrice();
					case ColumnKey.Ask:
						return GetAskPrice();
					case ColumnKey.Price:
						return GetPrice();
					case ColumnKey.DailyProfit:
						return RoundToDigits(GetDailyProfit());
					case ColumnKey.TotalProfit:
						return RoundToDigits(GetTotalProfit());
					case ColumnKey.ProfitLoss:
						return RoundToDigits(GetProfitLoss());
					case ColumnKey.ProfitPercent:
						// The percentage always keeps four decimals, whatever the currency.
						return Math.Round(GetProfitPercent(), 4);
					case ColumnKey.Account:
						return GetAccountString();
					default:
						return null;
				}
			}

			public string GetCellText(ColumnKey column)
			{
				SymbolSelection selection;
				switch (column)
				{
					case ColumnKey.Feed:
						return GetDataFeedName();
					case ColumnKey.Symbol:
						return GetSymbol();
					case ColumnKey.Name:
						return GetName();
					case ColumnKey.Quantity:
						// With no position the text is empty rather than zero, unlike
						// GetCellValue, which always calls GetQuantity.
						if (position == null)
							return string.Empty;
						return position.Quantity.ToString("", CultureInfo.InvariantCulture);
					case ColumnKey.AveragePrice:
						if (position == null)
							return string.Empty;
						selection = GetSymbolSelection();
						if (selection != null)
							return selection.GetPriceString(position.AveragePrice);
						return position.AveragePrice.ToString("", CultureInfo.InvariantCulture);
					case ColumnKey.Bid:
						selection = GetSymbolSelection();
						if (selection != null)
							return selection.GetPriceString(GetBidPrice());
						return GetBidPrice().ToString("", CultureInfo.InvariantCulture);
					case ColumnKey.Ask:
						selection = GetSymbolSelection();
						if (selection != null)
							return selection.GetPriceString(GetAskPrice());
						return GetAskPrice().ToString("", CultureInfo.InvariantCulture);
					case ColumnKey.Price:
						selection = GetSymbolSelection();
						if (selection != null)
							return selection.GetPriceString(GetPrice());
						return GetPrice().ToString("", CultureInfo.InvariantCulture);
					case ColumnKey.DailyProfit:
						// When there is no symbol selection, the null-conditional passes null as
						// the currency symbol.
						return GetDailyProfit().ToCurrencyString(GetSymbolSelection()?.CurrencySymbol);
					case ColumnKey.TotalProfit:
						return GetTotalProfit().ToCurrencyString(GetSymbolSelection()?.CurrencySymbol);
					case ColumnKey.ProfitLoss:
						return GetProfitLoss().ToCurrencyString(GetSymbolSelection()?.CurrencySymbol);
					case ColumnKey.ProfitPercent:
						return GetProfitPercent().ToString("", CultureInfo.InvariantCulture) + "";
					case ColumnKey.Account:
						return GetAccountString();
					default:
						return string.Empty;
				}
			}

			private double RoundToDigits(double value)
			{
				// Starts at two digits and uses the currency's Digits only when there is a
				// selection and its CurrencyID maps to a non-null description. For example, a
				// currency with zero digits turns 12.56 into 13.
				int digits = 2;
				SymbolSelection selection = GetSymbolSelection();
				if (selection != null)
				{
					SymbolManagerConnector.CurrencyDescription currency;
					if (SymbolManagerConnector.Connection.currencies.TryGetValue(selection.CurrencyID, out currency) && currency != null)
						digits = currency.Digits;
				}
				return Math.Round(value, digits);
			}

			private static bool IsValidPrice(double value)
			{
				return value > 0;
			}

			public FrmBaseDOM OpenPositionBook()
			{
				// Without both a data feed and a symbol selection, nothing is opened and the
				// method returns null.
				if (dataFeed == null || GetSymbolSelection() == null)
					return null;

				double price = GetPrice();
				// When the price is not positive, the method falls back to the midpoint of ask and
				// bid if both are positive, so bid 99 and ask 101 give 100. Otherwise it uses ask
				// if that is positive, else bid, even if bid is zero or negative.
				if (!IsValidPrice(price))
				{
					double ask = GetAskPrice();
					double bid = GetBidPrice();
					if (IsValidPrice(ask) && IsValidPrice(bid))
						price = (ask + bid) * 0.5;
					else if (IsValidPrice(ask))
						price = ask;
					else
						price = bid;
				}

				bool isNew;
				FrmBaseDOM book = frmBook.CreateBook(GetSymbolSelection(), price, out isNew);
				// Only a non-null book is raised and shown; the isNew result is not used.
				if (book != null)
				{
					book.BringToFront();
					book.Show();
				}
				return book;
			}
		}

		internal sealed partial class SortState
		{
			/// <summary>
			/// Marks the start of a SortState record; Load rejects any buffer that does not begin
			/// with this value.
			/// </summary>
			private const int SERIALIZATION_KEY = 578544049;
			/// <summary>
			/// Version 2 adds a presence flag before the optional profit/loss value; Load branches
			/// on this number.
			/// </summary>
			private const int SERIALIZATION_VERSION = 2;

			public string DisplayName;
			public SortDirection SortOrder;
			public string Notes;
			public ProfitLossPrice? CachedProfitLoss;
			public ColumnKey Column;

			internal void Serialize(BinaryWriter bw)
			{
				if (bw == null)
					return;
				Stream stream = new MemoryStream();
				try
				{
					using (BinaryWriter memoryWriter = new BinaryWriter((MemoryStream)stream))
					{
						memoryWriter.Write(SERIALIZATION_KEY);
						memoryWriter.Write(SERIALIZATION_VERSION);

						// Null strings become empty because BinaryWriter.Write(string) throws on
						// null; this also changes the instance's own fields.
						if (string.IsNullOrEmpty(Notes))
							Notes = string.Empty;
						if (string.IsNullOrEmpty(DisplayName))
							DisplayName = string.Empty;

						// The field order here must match the read order in Load exactly.
						memoryWriter.Write((int)Column);
						memoryWriter.Write((int)SortOrder);
						memoryWriter.Write(Notes);
						if (CachedProfitLoss.HasValue)
						{
							memoryWriter.Write(true);
							memoryWriter.Write((int)CachedProfitLoss.Value);
						}
						else
						{
							memoryWriter.Write(false);
						}
						memoryWriter.Write(DisplayName);
						// The payload is built in memory first and then passed to LoadSave.Write
						// on the caller's writer.
						LoadSave.Write(bw, stream as MemoryStream);
					}
				}
				finally
				{
					stream?.Dispose();
				}
			}

			internal static SortState Load(BinaryReader br)
			{
				try
				{
					if (br == null)
						return null;
					using (Stream memStream = new MemoryStream())
					{
						LoadSave.Read(br, (MemoryStream)memStream);
						// The buffer must be rewound after LoadSave.Read fills it, or the reads
						// would start at its end.
						memStream.Seek(0, SeekOrigin.Begin);

						using (var memoryReader = new BinaryReader(memStream))
						{
							int key = memoryReader.ReadInt32();

							// A wrong key stops reading at once and returns null.
							if (key != SERIALIZATION_KEY)
								return null;

							int version = memoryReader.ReadInt32();

							SortState state = new SortState
							{
								Column = (ColumnKey)memoryReader.ReadInt32(),
								SortOrder = (SortDirection)memoryReader.ReadInt32(),
								Notes = memoryReader.ReadString()
							};

							// Version 1 and earlier stored the profit/loss value unconditionally,
							// with no flag, so it is always read.
							if (version <= 1)
							{
								state.CachedProfitLoss = (ProfitLossPrice)memoryReader.ReadInt32();
							}
							else
							{
								state.CachedProfitLoss = null;
								bool hasProfitLoss = memoryReader.ReadBoolean();
								if (hasProfitLoss)
								{
									state.CachedProfitLoss = (ProfitLossPrice)memoryReader.ReadInt32();
								}
							}
							state.DisplayName = memoryReader.ReadString();
							return state;
						}
					}
				}
				catch
				{
					// Any exception while reading, such as a truncated buffer, yields null instead
					// of propagating.
					return null;
				}
			}

			public SortState()
			{
			}
		}
	}
}
