/*
 * Keeps an order quantity for one symbol's chart, worked out from a fixed-quantity or fixed-amount
 * selection and the latest price, keeps the market depth that belongs to its own symbol, and saves
 * and restores its state. The quantity is recomputed whenever a selection is applied and whenever
 * historical bars arrive for this source's own context. GetLastPrice feeds that calculation: it
 * prefers the real-time snapshot and falls back to the last bar. WriteState and ReadChartSource
 * must keep the same field order: signature, version, base selections, quantity-amount selection.
 */
using System;
using System.IO;
using calneVo;
using zalneBex;
using DataFeed;

namespace App.Charting
{
	internal sealed partial class SingleAssetChartSource : DataFeed.ChartSources.SingleAsset
	{
		/// <summary>
		/// WriteState writes this first, and ReadChartSource checks it; a stream that starts with
		/// any other integer yields null.
		/// </summary>
		private const int SerializationSignature = 137129349;

		/// <summary>
		/// WriteState writes this after the signature; ReadChartSource reads it back but does not
		/// use its value.
		/// </summary>
		private const int SerializationVersion = 1;

		public SingleAssetChartSource(ChartSelection chartSelection, SymbolSelection symbolSelection) : base(chartSelection, symbolSelection)
		{
			// The quantity stays at 1 until a price or a selection lets ComputeQuantity replace
			// it.
			this.SetQuantity(1);
			this.m_askOrderConfirmation = false;
		}

		/// <summary>
		/// A null selection is ignored; otherwise the quantity is recomputed at once from the
		/// latest known price.
		/// </summary>
		public void ApplySelection(QuantityAmountSelection selection)
		{
			this.SetQuantityAmountSelection(selection);
		}

		protected override void Dispose(bool disposing)
		{
			// References are dropped only on an explicit dispose that has not yet run; the base
			// disposal runs in every case.
			if (disposedValue is false)
			{
				if (disposing)
				{
					this.quantityAmountSelection = null;
					this.marketDepth = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// A fixed quantity of 1, so ComputeQuantity returns 1 until another selection is applied.
		/// </summary>
		private QuantityAmountSelection quantityAmountSelection = new QuantityAmountSelection
		{
			QuantityAmount = QuantityAmountMode.FixedQuantity,
			BaseQuantity = 1,
			BaseAmount = 0.0
		};

		private MarketDepth marketDepth;

		private int quantity;

		[System.Runtime.CompilerServices.SpecialName]
		public new int GetSymbolSelection()
		{
			// Returns the computed order quantity, which hides the base member of the same name
			// through new.
			return this.quantity;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private void SetQuantity(int value)
		{
			this.quantity = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public bool HasBaseMarketDepth()
		{
			return base.IsHistoryActive();
		}

		[System.Runtime.CompilerServices.SpecialName]
		public string GetCurrencyCode()
		{
			return this.ResolveCurrencyCode();
		}

		[System.Runtime.CompilerServices.SpecialName]
		public new MarketDepth IsHistoryActive()
		{
			// Null until OnUpdateMarketDepthHandler accepts a depth for this symbol.
			return this.marketDepth;
		}

		protected override void OnHistoricalDataAvailableHandler(Guid contextId, BarSerie bars)
		{
			// Replies to other contexts are ignored entirely and never reach the base handler.
			if (DataFeed.Resources.Forms.Book.GuidsEqual(contextId, this.m_historicalContextID, 'ȭ', 519))
			{
				// The quantity is set from these bars' last price before the base handler
				// processes them.
				this.SetQuantity(this.ComputeQuantity(this.GetLastPrice(bars)));
				base.OnHistoricalDataAvailableHandler(contextId, bars);
			}
		}

		protected override void OnUpdateMarketDepthHandler(MarketDepth depth)
		{
			if (depth == null || depth.SymbolSelection == null)
			{
				return;
			}
			SymbolSelection symbolSelection = base.GetSymbolSelection();
			if (symbolSelection == null)
			{
				return;
			}
			string identifier = symbolSelection.Identifier;
			// The depth is stored and forwarded only when its identifier matches this source's
			// symbol.
			if (!MultiLegOrderRequest.IsDifferentValue<string, string>(identifier, depth.SymbolSelection.Identifier, 999, 1000))
			{
				this.marketDepth = depth;
				this.FireOnUpdateMarketDepth(depth);
			}
		}

		/// <summary>
		/// Returns 1 when there is no selection, when the price is invalid or infinite, or when the
		/// multiplier fails validation. Example in Amount mode: BaseAmount -5000, multiplier 10 and
		/// price 50 give 5000 / 500 = 10. That value goes through ComputeScaledValue, is truncated
		/// to int and is then negated.
		/// </summary>
		private int ComputeQuantity(double price)
		{
			int result = 1;
			if (this.quantityAmountSelection == null)
			{
				return result;
			}
			if (this.quantityAmountSelection.QuantityAmount == QuantityAmountMode.Amount)
			{
				// The magnitude is used here; the sign of BaseAmount is applied at the end.
				double amount = OpenInterestExport.AbsoluteValue(this.quantityAmountSelection.BaseAmount, 501, 'Ɣ');
				if (FrmSelectDatafeedMultiple.IsInvalidValue(price, '\u0018', 47))
				{
					return result;
				}
				if (DataFeed.Properties.Resources.IsInfiniteValue(price, 'Ι', 'ϯ'))
				{
					return result;
				}
				double multiplier = this.GetMultiplier();
				if (!ControlHelper.ValidatePrice(multiplier, 288, 331))
				{
					return result;
				}
				result = (int)HistoryContextEvents.ComputeScaledValue(amount / (multiplier * price), 340, 302) * Math.Sign(this.quantityAmountSelection.BaseAmount);
			}
			else
			{
				// In every other mode, BaseQuantity is used unchanged.
				result = this.quantityAmountSelection.BaseQuantity;
			}
			return result;
		}

		/// <summary>
		/// Yields an empty string when there is no symbol selection, or when reading it throws, in
		/// which case the exception is logged.
		/// </summary>
		private string ResolveCurrencyCode()
		{
			string result;
			try
			{
				SymbolSelection symbolSelection = base.GetSymbolSelection();
				if (symbolSelection == null)
				{
					result = string.Empty;
				}
				else
				{
					result = symbolSelection.CurrencyCode;
				}
			}
			catch (Exception exception)
			{
				OpenInterestExport.LogError<Exception, Logger>(OrderBracketsInfo.GetMainLogger('Ȥ', 573), exception, 'ʠ', 651);
				result = string.Empty;
			}
			return result;
		}

		private void SetQuantityAmountSelection(QuantityAmountSelection selection)
		{
			if (selection != null)
			{
				this.quantityAmountSelection = selection;
				this.SetQuantity(this.ComputeQuantity(this.GetLastPrice()));
			}
		}

		private double GetLastPrice()
		{
			return this.GetLastPrice(null);
		}

		/// <summary>
		/// Returns the snapshot's last price if it passes validation, else the last price of the
		/// given bars or of GetBars, else NaN; any exception is logged and also yields NaN.
		/// </summary>
		private double GetLastPrice(BarSerie bars)
		{
			double result;
			try
			{
				object snapshot = this.GetRealTimeSnapshot();
				if ((Tick)snapshot == null)
				{
					return double.NaN;
				}
				double price = (snapshot as Tick).TryGetLast();
				if (ControlHelper.ValidatePrice(price, 461, 422))
				{
					price = (snapshot as Tick).TryGetLast();
					if (ControlHelper.ValidatePrice(price, 20, 127))
					{
						return price;
					}
				}
				// Bars passed in by the historical handler take precedence over GetBars.
				if (bars == null)
				{
					bars = this.GetBars();
				}
				if (bars == null)
				{
					return double.NaN;
				}
				if (DataFeed.Resources.ctlOrderManager.GetBarCount<BarSerieInterface>(bars, 'Ē', 317) >= 1)
				{
					result = OrderSmartMove.GetLastPriceOf<BarSerieInterface>(bars, 'Ͱ', '̰');
				}
				else
				{
					result = double.NaN;
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				result = double.NaN;
			}
			return result;
		}

		/// <summary>
		/// Nothing is written for a null writer. Otherwise the payload is built in a separate
		/// buffer and handed to WriteSaveData together with the outer writer.
		/// </summary>
		internal override void WriteState(BinaryWriter writer)
		{
			if (writer != null)
			{
				MemoryStream memoryStream = new MemoryStream();
				try
				{
					BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
					try
					{
						FrmSymbolsCreation.WriteValue<BinaryWriter>(binaryWriter, SerializationSignature, 1008, 913);
						FrmSymbolsCreation.WriteValue<BinaryWriter>(binaryWriter, SerializationVersion, 804, 837);
						this.WriteSelections(binaryWriter);
						IChartSourceSerializationSupport.Write(binaryWriter, this.quantityAmountSelection);
						ChartMarketOrderParameters.WriteSaveData<BinaryWriter, MemoryStream>(writer, memoryStream, 'ɏ', 560);
					}
					finally
					{
						if (binaryWriter != null)
						{
							((IDisposable)binaryWriter).Dispose();
						}
					}
				}
				finally
				{
					if (memoryStream != null)
					{
						((IDisposable)memoryStream).Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Rewinds the stream before reading. The source is built with null selections, base state
		/// comes from ReadState, and the quantity stays at the constructor's 1 because the
		/// selection is assigned directly rather than applied.
		/// </summary>
		internal static IChartSource ReadChartSource(MemoryStream stream)
		{
			if (stream == null)
			{
				return null;
			}
			stream.Seek(0L, SeekOrigin.Begin);
			IChartSource result;
			// Disposing the BinaryReader also closes the stream that was passed in.
			using (BinaryReader binaryReader = new BinaryReader(stream))
			{
				if (AssetChartSelectionForm.ReadIntFrom<BinaryReader>(binaryReader, 591, 576) != SerializationSignature)
				{
					result = null;
				}
				else
				{
					AssetChartSelectionForm.ReadIntFrom<BinaryReader>(binaryReader, 150, 153);
					SingleAssetChartSource chartSource = new SingleAssetChartSource(null, null);
					chartSource.ReadState(binaryReader);
					chartSource.quantityAmountSelection = IChartSourceSerializationSupport.ReadQuantityAmountSelection(binaryReader);
					result = chartSource;
				}
			}
			return result;
		}
	}
}
