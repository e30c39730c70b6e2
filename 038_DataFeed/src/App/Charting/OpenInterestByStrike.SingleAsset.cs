/*
 * A chart source for one asset. It keeps an order quantity that comes from a quantity-or-amount
 * selection and the latest known price, and recomputes it when the matching historical bars arrive
 * or a new selection is applied. It stores and forwards market-depth updates that pass its symbol
 * filter, and writes and reads its state as a binary block. It also holds static helpers that read
 * or set a value only when their two key arguments, XORed and reduced by a fixed constant, give
 * zero; otherwise they return a default.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using zalneBex;
using DataFeed;
using DataFeed.ChartSources;
using DataFeed.Selections;

namespace App.Charting
{
	internal sealed class SingleAssetChartSource : SingleAsset
	{
		/// <summary>
		/// Set only by OnUpdateMarketDepthHandler after its filters pass, and cleared on Dispose.
		/// </summary>
		private MarketDepth m_lastDepth;

		/// <summary>
		/// Starts at 1 in the constructor and is replaced by ComputeQuantity whenever the selection
		/// or the price basis changes.
		/// </summary>
		private int m_quantity;

		/// <summary>
		/// The wrapper's Ⴅ field holds the current selection. Once Dispose(true) nulls it,
		/// ComputeQuantity falls back to 1.
		/// </summary>
		private OpenInterestByStrike.ChartDataItem.SelectionWrapper m_selection;

		[System.Runtime.CompilerServices.SpecialName]
		public void SetQuantitySelection(QuantityAmountSelection selection)
		{
			// A null selection is ignored, so the previous selection and quantity stay in place.
			ApplyQuantitySelection(selection);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public int GetDisplayMode()
		{
			return m_quantity;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private void SetQuantity(int value)
		{
			m_quantity = value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public bool IsReady()
		{
			return base.ႷႨ();
		}

		[System.Runtime.CompilerServices.SpecialName]
		public string ReadCurrencyCode()
		{
			return GetCurrencyCode();
		}

		[System.Runtime.CompilerServices.SpecialName]
		public MarketDepth GetLastDepth()
		{
			return m_lastDepth;
		}

		public SingleAssetChartSource(ChartSelection chartSelection, SymbolSelection symbolSelection)
			: base(chartSelection, symbolSelection)
		{
			// The default is a fixed quantity of 1, which matches the SetQuantity(1) below before
			// any price is known.
			m_selection.Ⴅ = new QuantityAmountSelection
			{
				QuantityAmount = QuantityAmountMode.FixedQuantity,
				BaseQuantity = 1,
				BaseAmount = 0.0
			};
			SetQuantity(1);
			m_askOrderConfirmation = false;
		}

		protected override void Dispose(bool disposing)
		{
			// The disposedValue guard skips the field cleanup on repeat calls, but base.Dispose is
			// still called every time.
			if (!disposedValue)
			{
				if (disposing)
				{
					m_selection.Ⴅ = null;
				}
				m_lastDepth = null;
			}
			base.Dispose(disposing);
		}

		protected override void OnHistoricalDataAvailableHandler(Guid contextId, BarSerie bars)
		{
			// Only bars from this source's own historical request recompute the quantity. All bars
			// still reach the base handler.
			if (contextId.Equals(m_historicalContextID))
			{
				SetQuantity(ComputeQuantity(GetLastPrice(bars)));
			}
			base.OnHistoricalDataAvailableHandler(contextId, bars);
		}

		protected override void OnUpdateMarketDepthHandler(MarketDepth depth)
		{
			// A depth without a symbol is dropped, and m_lastDepth keeps its old value.
			if (depth == null || depth.SymbolSelection == null)
			{
				return;
			}
			SymbolSelection symbol = ႨႰ() as SymbolSelection;
			// When this call on the two identifiers returns true, the depth is neither stored nor
			// forwarded.
			if (symbol != null && OpenInterestByStrike.ChartDataItem.Ⴅ<string, string>(symbol.Identifier, depth.SymbolSelection.Identifier as string, 693, 727))
			{
				return;
			}
			// The depth is stored before firing, so handlers that call GetLastDepth see the new
			// depth.
			m_lastDepth = depth;
			FireOnUpdateMarketDepth(depth);
		}

		/// <summary>
		/// Returns 1 with no selection and BaseQuantity for any mode other than Amount. In Amount
		/// mode it returns 1 when either check fails; otherwise the quantity comes from amount,
		/// multiplier and price.
		/// </summary>
		private int ComputeQuantity(double price)
		{
			int result = 1;
			if (m_selection.Ⴅ == null)
			{
				return result;
			}
			if (m_selection.Ⴅ.QuantityAmount != QuantityAmountMode.Amount)
			{
				return m_selection.Ⴅ.BaseQuantity;
			}
			double multiplier = GetMultiplier();
			// If this call on the multiplier returns false, the result is 1 and no division is
			// done.
			if (!OpenInterestDistribution.Ⴐ(multiplier, 'ź', 323))
			{
				return result;
			}
			double amount = DataFeed.Resources.BaseOrderManager_it.Ⴄ(m_selection.Ⴅ.BaseAmount, 925, 960);
			// The price may be NaN from GetLastPrice. When this call returns false, the quantity
			// stays 1.
			if (!OptionChainFilters.Ⴐ(price, 959, 908))
			{
				return result;
			}
			// For example, if ComputeFloor returns 4 for 1000/(100*2.5) and BaseAmount is
			// negative, the result is -4. A BaseAmount of zero gives 0.
			result = (int)ChartSelectionForm.ComputeFloor(amount / (multiplier * price), 'Ϯ', 1023) * Math.Sign(m_selection.Ⴅ.BaseAmount);
			return result;
		}

		private string GetCurrencyCode()
		{
			string result;
			try
			{
				// A source without a SymbolSelection yields an empty code. Any exception is logged
				// and also yields empty.
				SymbolSelection symbol = ႨႰ() as SymbolSelection;
				if (symbol == null)
				{
					result = string.Empty;
				}
				else
				{
					result = symbol.CurrencyCode;
				}
			}
			catch (Exception exception)
			{
				OpenInterestOptionPain.ChartDataItem.Ⴄ<Logger, Exception>(SingleAssetChartSettingsControl.ႤႰ(557, 633), exception, 505, 424);
				result = string.Empty;
			}
			return result;
		}

		private void ApplyQuantitySelection(QuantityAmountSelection selection)
		{
			if (selection == null)
			{
				return;
			}
			m_selection.Ⴅ = selection;
			// No bars are passed here, so GetLastPrice loads the source's own bars if the snapshot
			// gives no usable last price.
			SetQuantity(ComputeQuantity(GetCurrentPrice()));
		}

		private double GetCurrentPrice()
		{
			return GetLastPrice(null);
		}

		/// <summary>
		/// Prefers the snapshot's last price when this check accepts it. Otherwise it reads the
		/// given bars, or the source's own bars, and returns NaN when there are none, when the call
		/// on them gives less than 1, or on any exception.
		/// </summary>
		private double GetLastPrice(BarSerie bars)
		{
			try
			{
				Tick snapshot = GetRealTimeSnapshot() as Tick;
				if (snapshot != null)
				{
					double last = snapshot.TryGetLast();
					if (OpenInterestDistribution.Ⴐ(last, 'ƣ', 410))
					{
						return last;
					}
				}
				if (bars == null)
				{
					bars = GetBars();
				}
				if (bars == null)
				{
					return double.NaN;
				}
				if (ChartMarketOrderParameters.Ⴀ<BarSerieInterface>(bars, 978, 1013) < 1)
				{
					return double.NaN;
				}
				return FrmSplitAmount.Ⴃ<BarSerieInterface>(bars, ';', 54);
			}
			catch (Exception e)
			{
				Logger.Main.Error(e);
				return double.NaN;
			}
		}

		/// <summary>
		/// A null writer writes nothing. The state is built in a separate memory stream and then
		/// handed to the outer writer in one call.
		/// </summary>
		internal override void WriteState(BinaryWriter writer)
		{
			if (writer == null)
			{
				return;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				using (BinaryWriter stateWriter = new BinaryWriter(stream))
				{
					// The write order is marker value, then 1, then base state, then selection. It
					// must match the read order in ReadChartSource.
					SecurityTypeExtensions.Ⴈ<BinaryWriter>(stateWriter, 137129349, 'ƕ', 501);
					SecurityTypeExtensions.Ⴈ<BinaryWriter>(stateWriter, 1, 'ö', 150);
					ႣႭ(stateWriter);
					IChartSourceSerializationSupport.Write(stateWriter, m_selection.Ⴅ);
					ComboRealMarketOrder.Ⴜ<BinaryWriter, MemoryStream>(writer, stream, 247, '\u0089');
				}
			}
		}

		internal static IChartSource ReadChartSource(MemoryStream stream)
		{
			if (stream == null)
			{
				return null;
			}
			// The stream is positioned at its start before reading, so a stream just written can
			// be read directly.
			global::DataFeed.Resources.DataFeed.Ⴐ<Stream>(stream, 0L, SeekOrigin.Begin, 68, 61);
			// Disposing a BinaryReader built this way also closes the stream passed in.
			using (BinaryReader reader = new BinaryReader(stream))
			{
				// A different first value means the data is not this type's state, and null is
				// returned.
				if (OpenInterestDistribution.Ⴀ<BinaryReader>(reader, 820, 881) != 137129349)
				{
					return null;
				}
				// The second value is read and discarded.
				OpenInterestDistribution.Ⴀ<BinaryReader>(reader, 695, 754);
				// The source is created with null selections, and its state comes only from the
				// reader. m_quantity keeps the constructor's 1 until a recompute happens.
				SingleAssetChartSource source = new SingleAssetChartSource(null, null);
				source.ႣႳ(reader);
				// The cast throws if the stored object is not a QuantityAmountSelection.
				source.m_selection.Ⴅ = (QuantityAmountSelection)IChartSourceSerializationSupport.ReadQuantityAmountSelection(reader);
				return source;
			}
		}

		[System.Security.SecuritySafeCritical]
		static SingleAssetChartSource()
		{
			// The static constructor runs this once, before the first use of the type.
			ExchangeSessionsCollection.Ⴍ();
		}

		[System.Security.SecuritySafeCritical]
		internal static DateTime AddMonthsChecked(ref DateTime date, int months, short key1, int key2)
		{
			// For example, key1 0 and key2 56 give 56 - 56 = 0, so the date is shifted. Any other
			// pair returns default(DateTime).
			if ((key1 ^ key2) - 56 == 0)
			{
				return date.AddMonths(months);
			}
			return default(DateTime);
		}

		[System.Security.SecuritySafeCritical]
		internal static DateTime LastDateOf<T0>(T0 bars, short key1, int key2) where T0 : BarSerieInterface
		{
			if ((key2 ^ key1) - 67 == 0)
			{
				return bars.GetLastDateTime();
			}
			return default(DateTime);
		}

		[System.Security.SecuritySafeCritical]
		internal static Keys GetKeyCode<T0>(T0 args, short key1, short key2) where T0 : KeyEventArgs
		{
			if ((key1 ^ key2) - 114 == 0)
			{
				return args.KeyCode;
			}
			return Keys.None;
		}

		[System.Security.SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.Style.Background GetBackground<T0>(T0 style, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
		{
			if ((key1 ^ key2) - 9 == 0)
			{
				return style.Background;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetColumnAutoSize<T0>(T0 panel, ColumnAutoSizeMode mode, int key1, char key2) where T0 : GridPanel
		{
			if ((key2 ^ key1) - 52 == 0)
			{
				panel.ColumnAutoSizeMode = mode;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void WriteDouble<T0>(T0 writer, double value, short key1, short key2) where T0 : BinaryWriter
		{
			if ((key2 ^ key1) - 125 == 0)
			{
				writer.Write(value);
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static DevComponents.DotNetBar.ColorEx GetBackColor<T0>(T0 style, short key1, int key2) where T0 : DevComponents.DotNetBar.ItemStyle
		{
			if ((key1 ^ key2) - 8 == 0)
			{
				return style.BackColor1;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static GridRow GetGridRow<T0>(T0 args, char key1, char key2) where T0 : GridVirtualRowEventArgs
		{
			if ((key2 ^ key1) - 92 == 0)
			{
				return args.GridRow;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetAutoExpandOnClick<T0>(T0 button, bool value, int key1, char key2) where T0 : DevComponents.DotNetBar.ButtonX
		{
			if ((key1 ^ key2) - 111 == 0)
			{
				button.AutoExpandOnClick = value;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetUserEmail(int key1, short key2)
		{
			// Here the constant is zero, so the email is returned only when both keys are equal.
			if ((key2 ^ key1) == 0)
			{
				return UserInfo.EMail;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetScrollBarWidth(char key, int value)
		{
			// When the guard fails, the passed value comes back unchanged instead of the
			// scroll-bar width.
			if ((value ^ key) - 67 == 0)
			{
				return SystemInformation.VerticalScrollBarWidth;
			}
			return value;
		}
	}
}
