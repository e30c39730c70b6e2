/*
 * Saves and restores a single-asset chart source and filters live feed events down to the symbol
 * this source tracks. WriteState builds a payload of a fixed header value, a version number and
 * the selections in a memory stream; LoadFromStream checks that header and then ReadState reads
 * the selections back in the same order. The event handlers drop events once disposed or from
 * another historical context, then forward them through the Fire methods. Tick updates also patch
 * the best ask and bid of the cached market depth.
 */
using App.Charting;
using DataFeed.Selections;
using System;
using System.IO;

namespace DataFeed.ChartSources
{
	public partial class SingleAsset : IChartSource
	{
		internal override void WriteState(BinaryWriter writer)
		{
			if (writer == null)
			{
				return;
			}
			// The payload is built in a separate memory stream, and both the outer writer and that
			// stream are then handed to WriteSaveData.
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
				{
					// LoadFromStream rejects any stream whose first Int32 differs from this value.
					binaryWriter.Write(587011323);
					binaryWriter.Write(1);
					WriteSelections(binaryWriter);
					ChartMarketOrderParameters.WriteSaveData(writer, memoryStream, 'Ǯ', 401);
				}
			}
		}

		internal void WriteSelections(BinaryWriter writer)
		{
			if (writer == null)
			{
				return;
			}
			// Guid.ToByteArray always yields 16 bytes, which is what ReadState reads back.
			// ReadState must read the identifier, chart selection and symbol selection in this
			// same order.
			writer.Write(cancelOrdersState.Identifier.ToByteArray());
			SerializationSupport.Write(writer, base.Selection2);
			SerializationSupport.Write(writer, Symbols);
		}

		internal static IChartSource LoadFromStream(MemoryStream reader)
		{
			if (reader != null)
			{
				reader.Seek(0L, SeekOrigin.Begin);
				using (BinaryReader binaryReader = new BinaryReader(reader))
				{
					if (binaryReader.ReadInt32() != 587011323)
					{
						return null;
					}
					// The version number is read only to move past it; its value is not checked.
					binaryReader.ReadInt32();
					// The instance is built with null arguments and then filled in by ReadState.
					SingleAsset singleAsset = new SingleAsset(null, null);
					singleAsset.ReadState(binaryReader);
					return singleAsset;
				}
			}
			else
			{
				return null;
			}
		}

		internal void ReadState(BinaryReader reader)
		{
			if (reader == null)
			{
				return;
			}
			cancelOrdersState.Identifier = new Guid(reader.ReadBytes(16));
			base.Selection2 = SerializationSupport.ReadChartSelection(reader);
			Symbols = SerializationSupport.ReadSymbolSelection(reader, true);
		}

		/// <summary>
		/// Prefers the explicit Symbols selection and falls back to the chart selection's symbol.
		/// It returns null only when both are missing.
		/// </summary>
		internal SymbolSelection GetSymbolSelection()
		{
			if (Symbols != null)
			{
				return Symbols;
			}
			ChartSelection chartSelection = base.Selection2;
			if (chartSelection == null)
			{
				return null;
			}
			return chartSelection.SymbolSelection;
		}

		/// <summary>
		/// Reads only from Selection2, not from Symbols. Any exception is logged and reported as an
		/// empty string.
		/// </summary>
		private string GetSymbolText(bool asIdentifier)
		{
			try
			{
				if (base.Selection2 == null || base.Selection2.SymbolSelection == null)
				{
					return string.Empty;
				}
				return asIdentifier ? base.Selection2.SymbolSelection.Symbol : base.Selection2.SymbolSelection.Name;
			}
			catch (Exception ex)
			{
				OrderBracketsInfo.GetMainLogger('ͥ', 892).Error(ex);
				return string.Empty;
			}
		}

		private void HandleTickUpdate(Guid historicalContextID, Tick tick, int boxIndex)
		{
			if (disposedValue)
			{
				return;
			}
			if (m_historicalContextID != historicalContextID)
			{
				return;
			}

			FireOnNewQuote(cancelOrdersState.Identifier, tick, boxIndex);
			// OnUpdateMarketDepthHandler passes true for threadSafeFlag. When this read yields
			// true, the tick has already been forwarded, but the depth is no longer patched from
			// ticks.
			if (FrmOrderConfirmation.ReadBool(threadSafeFlag, 1015, 915))
			{
				return;
			}

			SymbolSelection symbolSelectionFromData = GetSymbolSelection();
			if (symbolSelectionFromData == null)
			{
				return;
			}

			Tick currentSnapshot = TickCache.GetCurrentSnapshot(symbolSelectionFromData);

			if (currentSnapshot == null)
			{
				return;
			}

			if (cancelOrdersState.Depth == null)
			{
				cancelOrdersState.Depth = new MarketDepth(symbolSelectionFromData, 5);
			}

			// Only level 0 of each side is patched. A missing level leaves that side untouched.
			if (!cancelOrdersState.Depth.AskOrders.TryGetValue(0, out var value))
			{
				value = null;
			}
			if (!cancelOrdersState.Depth.BidOrders.TryGetValue(0, out var value2))
			{
				value2 = null;
			}
			bool flag = false;
			if (value != null)
			{
				if (IsValidPrice(currentSnapshot.AskPrice))
				{
					// Comparing against double.Epsilon treats any nonzero difference as a change.
					// For example, a stored 100.25 against a snapshot ask of 100.50 is
					// overwritten, and the update event is raised.
					if (!IsValidPrice(value.Price) || Math.Abs(value.Price - currentSnapshot.AskPrice) > double.Epsilon)
					{
						value.Price = currentSnapshot.AskPrice;
						flag = true;
					}
					// A snapshot size of zero or less is ignored. Otherwise the size is cast to
					// int, so 300.0 replaces a stored 200 with 300.
					if (currentSnapshot.AskSize > 0.0)
					{
						if (currentSnapshot.AskSize != value.Size)
						{
							value.Size = (int)currentSnapshot.AskSize;
							flag = true;
						}
					}
				}
			}
			if (value2 != null)
			{
				if (IsValidPrice(currentSnapshot.BidPrice))
				{
					if (!IsValidPrice(value2.Price) || Math.Abs(value2.Price - currentSnapshot.BidPrice) > double.Epsilon)
					{
						value2.Price = currentSnapshot.BidPrice;
						flag = true;
					}
					if (currentSnapshot.BidSize > 0.0)
					{
						if (currentSnapshot.BidSize != value2.Size)
						{
							value2.Size = (int)currentSnapshot.BidSize;
							flag = true;
						}
					}
				}
			}
			if (flag)
			{
				FireOnUpdateMarketDepth(cancelOrdersState.Depth);
			}
		}

		protected virtual void OnUpdateMarketDepthHandler(MarketDepth marketDepth)
		{
			if (marketDepth == null || marketDepth.SymbolSelection == null)
			{
				return;
			}
			SymbolSelection symbolSelectionFromData = GetSymbolSelection();
			if (symbolSelectionFromData == null)
			{
				return;
			}
			// Depth for any other symbol is ignored. A match replaces the cached depth wholesale.
			if (symbolSelectionFromData.Identifier != marketDepth.SymbolSelection.Identifier)
			{
				return;
			}
			cancelOrdersState.Depth = marketDepth;
			SingleAssetSettingsControl.SetThreadSafeValue(threadSafeFlag, true, 'Ώ', 986);
			FireOnUpdateMarketDepth(marketDepth);
		}

		private void HandleOrderStatus(IDataFeed df, RealMarketOrder cfOrder)
		{
			if (df == null)
			{
				return;
			}
			// Only single-leg orders whose symbol identifier matches this source's symbol are
			// forwarded.
			SingleRealMarketOrder simpleOrder = cfOrder as SingleRealMarketOrder;
			if (simpleOrder == null || simpleOrder.Symbol == null)
			{
				return;
			}
			SymbolSelection symbolSelectionFromData = GetSymbolSelection();
			if (symbolSelectionFromData == null)
			{
				return;
			}
			if (symbolSelectionFromData.Identifier != simpleOrder.Symbol.Identifier)
			{
				return;
			}
			FireOnOrderStatusNotification(df, cfOrder);
		}

		private void UpdatePortfolio(SymbolSelection symbolSelection)
		{
			try
			{
				if (symbolSelection == null)
				{
					return;
				}
				SymbolSelection symbolSelection2 = GetSymbolSelection();
				if (symbolSelection2 == null)
				{
					return;
				}
				if (symbolSelection2.Identifier != symbolSelection.Identifier)
				{
					return;
				}
				FireOnPortfolioChanged(symbolSelection);
			}
			catch (Exception ex)
			{
				// Exceptions from the comparison or from the event subscribers are logged and not
				// rethrown.
				OrderBracketsInfo.GetMainLogger('Ϟ', 967).Error(ex);
			}
		}

		/// <summary>
		/// Bar events, like ticks, are forwarded only while not disposed and only for the current
		/// historical context.
		/// </summary>
		private void HandleBarClose(Guid historicalContextID, int barIndex)
		{
			if (disposedValue)
			{
				return;
			}
			if (m_historicalContextID != historicalContextID)
			{
				return;
			}
			FireOnBarClose(historicalContextID, barIndex);
		}

		private void HandleBarsUpdated(Guid historicalContextID, int barCount)
		{
			if (disposedValue)
			{
				return;
			}
			if (m_historicalContextID != historicalContextID)
			{
				return;
			}
			FireOnBarsUpdated(historicalContextID, barCount);
		}
	}
}
