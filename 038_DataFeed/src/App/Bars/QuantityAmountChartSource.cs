/*
 * Keeps an order quantity for one asset's chart, derived from a quantity-or-amount selection held
 * in m_state. Applying a selection, or receiving historical data that passes the context check,
 * reads a price (last tick, else the last bar) and feeds it to GetOrderQuantity, whose result is
 * stored in m_quantity. Market-depth updates are stored and re-fired only when their symbol
 * identifier matches the current selection. SerializeState writes a header, a version, the base
 * state and the selection; ReadState reads them back in that same order. The static generic
 * helpers forward to UI, logging or bar members and ignore their trailing key arguments.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Bars
{
	internal sealed class QuantityAmountChartSource : DataFeed.ChartSources.SingleAsset
	{
		public void SetQuantityAmount(QuantityAmountSelection value)
		{
			this.ApplyQuantityAmount(value);
		}

		/// <summary>
		/// Returns m_quantity, the value most recently stored by SetQuantity.
		/// </summary>
		public int GetChartMode()
		{
			return this.m_quantity;
		}

		private void SetQuantity(int value)
		{
			this.m_quantity = value;
		}

		public bool HasHistoricalData()
		{
			return base.ႥႤ();
		}

		public string GetDisplayText()
		{
			return this.GetCurrencyCode();
		}

		public MarketDepth GetMarketDepth()
		{
			return base.Ⴓ;
		}

		public QuantityAmountChartSource(ChartSelection cs, SymbolSelection symbolSelection) : base(cs, symbolSelection)
		{
			// The default selection is Quantity mode with base 1, so the stored quantity starts at
			// 1 and stays there until a selection or historical data changes it.
			this.m_state = new DataFeed.OpenInterestByStrike.StrikeSelectionState();
			this.m_state.Ⴀ = new QuantityAmountSelection
			{
				QuantityAmount = QuantityAmountMode.Quantity,
				BaseQuantity = 1,
				BaseAmount = 0.0
			};
			this.SetQuantity(1);
			this.m_askOrderConfirmation = false;
		}

		protected override void Dispose(bool disposing)
		{
			// The flag guard makes repeated Dispose calls do nothing. Managed references are
			// cleared only when called with disposing true.
			if (!this.disposedValue)
			{
				if (disposing)
				{
					this.m_state.Ⴀ = null;
					base.Ⴓ = null;
				}
				base.Dispose(disposing);
			}
		}

		protected override void OnHistoricalDataAvailableHandler(Guid id, BarSerie bs)
		{
			if (DataFeed.Resources.Forms.frmSelectChart.Ⴅ(id, this.m_historicalContextID, 400, 'ǣ'))
			{
				// The incoming bars are passed on so that GetPrice can fall back to their last
				// value when no usable tick exists.
				this.SetQuantity(this.GetOrderQuantity(this.GetPrice(bs)));
			}
			base.OnHistoricalDataAvailableHandler(id, bs);
		}

		protected override void OnUpdateMarketDepthHandler(MarketDepth md)
		{
			if (md == null || md.SymbolSelection == null)
			{
				return;
			}
			// The update is dropped unless the current selection is a SymbolSelection and the
			// identifier comparison against the depth's symbol succeeds.
			object obj = base.ႥႣ();
			if (obj as SymbolSelection != null && !AssetsSettingsPanel.IsStringNotEqual<string, string>((obj as SymbolSelection).Identifier, md.SymbolSelection.Identifier as string, 'Ϝ', 1015))
			{
				base.Ⴓ = md;
				base.FireOnUpdateMarketDepth(md);
			}
		}

		private int GetOrderQuantity(double instrumentPrice)
		{
			// With no selection, and on every unusable-price or multiplier branch below, the
			// quantity falls back to 1.
			if (this.m_state.Ⴀ == null)
			{
				return 1;
			}
			int result;
			if (this.m_state.Ⴀ.QuantityAmount != QuantityAmountMode.Amount)
			{
				result = this.m_state.Ⴀ.BaseQuantity;
			}
			else
			{
				double num = BookSettingsControl.Ⴗ(this.m_state.Ⴀ.BaseAmount, 691, 666);
				if (DataFeed.ChartSources.FrmChartOrderQuantity.ႥႭ(instrumentPrice, 201, 169))
				{
					result = 1;
				}
				else if (ButtonPanel.IsNonFiniteScaled(instrumentPrice, 728, 750))
				{
					result = 1;
				}
				else
				{
					double multiplier = this.GetMultiplier();
					if (!CtlHistoryParameters.Ⴀ(multiplier, 611, 'ț'))
					{
						result = 1;
					}
					else
					{
						// The scaled value is truncated toward zero by the int cast and then takes
						// the sign of BaseAmount. For example, 20.7 becomes 20, and a negative
						// base amount turns it into -20.
						result = (int)BookSettingsControl.Ⴗ(num / (multiplier * instrumentPrice), 772, 814) * Math.Sign(this.m_state.Ⴀ.BaseAmount);
					}
				}
			}
			return result;
		}

		private string GetCurrencyCode()
		{
			string result;
			try
			{
				object identifier = base.ႥႣ();
				result = (identifier == null ? string.Empty : (identifier as SymbolSelection).CurrencyCode);
			}
			catch (Exception value)
			{
				DataFeed.Resources.ChartSources.SingleAsset.Ⴈ<Logger, Exception>(RealMarketOrderEvents.Ⴗ(289, 363), value, 350, 336);
				result = string.Empty;
			}
			return result as string;
		}

		private void ApplyQuantityAmount(QuantityAmountSelection value)
		{
			if (value == null)
			{
				return;
			}
			this.m_state.Ⴀ = value;
			this.SetQuantity(this.GetOrderQuantity(this.GetCurrentPrice()));
		}

		private double GetCurrentPrice()
		{
			return this.GetPrice(null);
		}

		private double GetPrice(BarSerie x)
		{
			double result;
			try
			{
				// Prefers the last price from a realtime tick. If there is no tick or its value
				// fails the check, the method uses the given bars or the source's own bars. It
				// returns NaN when there are no bars or when an exception is thrown.
				object obj = this.GetRealTimeSnapshot();
				if (obj is Tick)
				{
					double num = (obj as Tick).TryGetLast();
					if (CtlHistoryParameters.Ⴀ(num, 925, 'ϥ'))
					{
						return num;
					}
				}
				if (x == null)
				{
					x = this.GetBars();
				}
				if (x != null && IChartSource.Ⴓ<BarSerieInterface>(x, 774, 882) >= 1)
				{
					return DataFeed.Resources.Images.Ⴄ<BarSerieInterface>(x, 891, 'ͥ');
				}
				result = double.NaN;
			}
			catch (Exception value)
			{
				Logger.Main.Error(value);
				result = double.NaN;
			}
			return result;
		}

		internal override void SerializeState(BinaryWriter bw)
		{
			if (bw == null)
			{
				return;
			}
			// The state is first built in a separate memory stream and then handed to bw through
			// the helper.
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
				{
					binaryWriter.Write(137129349);
					binaryWriter.Write(1);
					base.ႥႭ(binaryWriter);
					// The selection must be written after the base state, because ReadState reads
					// the base state first.
					IChartSourceSerializationSupport.Write(binaryWriter, this.m_state.Ⴀ);
					DataFeed.Properties.Resources.Ⴃ<BinaryWriter, MemoryStream>(bw, memoryStream, '\u0010', 81);
				}
			}
		}

		internal static IChartSource ReadState(MemoryStream ms)
		{
			if (ms == null)
			{
				return null;
			}
			// Rewinds the stream so the header is read from the start. Disposing the BinaryReader
			// also closes ms, so the caller can't reuse the stream afterwards.
			DataFeed.Resources.ctlOrderManager.ႳႳ<Stream>(ms, 0L, SeekOrigin.Begin, 'ϕ', 'Ϛ');
			IChartSource result;
			using (BinaryReader r = new BinaryReader(ms))
			{
				if (IChartSourceSerializationSupport.Ⴍ<BinaryReader>(r, 244, 203) != 137129349)
				{
					result = null;
				}
				else
				{
					// The version number is read and discarded.
					IChartSourceSerializationSupport.Ⴍ<BinaryReader>(r, 427, 404);
					QuantityAmountChartSource source = new QuantityAmountChartSource(null, null);
					source.ႥႷ(r);
					object obj = IChartSourceSerializationSupport.ReadQuantityAmountSelection(r);
					// The `as` cast leaves the selection null if the value read is not a
					// QuantityAmountSelection. GetOrderQuantity then returns 1.
					source.m_state.Ⴀ = (obj as QuantityAmountSelection);
					result = source;
				}
			}
			return result;
		}

		static QuantityAmountChartSource()
		{
			FrmSelectChart.Ⴅ();
		}

		/// <summary>
		/// Like the helpers below, this ignores its two trailing key arguments.
		/// </summary>
		internal static void ApplyBorderColor<T0>(T0 style, eColorSchemePart part, int key1, short key2) where T0 : ElementStyle
		{
			style.BorderColorSchemePart = part;
		}

		internal static GridRow FindGridRow<T0>(T0 args, int key1, int key2) where T0 : GridVirtualRowEventArgs
		{
			return args.GridRow;
		}

		internal static void SetCellToolTipCancel<T0>(T0 args, bool cancel, char key1, short key2) where T0 : GridGetCellToolTipEventArgs
		{
			args.Cancel = cancel;
		}

		internal static void SetToolStripName<T0, T1>(T0 item, T1 name, int key1, char key2) where T0 : ToolStripItem where T1 : class
		{
			item.Name = (name as string);
		}

		internal static Image LoadImageFromFile<T0>(T0 fileName, short key1, short key2) where T0 : class
		{
			return Image.FromFile(fileName as string);
		}

		internal static string EscapeValue<T0>(T0 value, int key1, short key2) where T0 : class
		{
			// The `as` cast makes any non-string value null, and Uri.EscapeDataString throws on
			// null.
			return Uri.EscapeDataString(value as string);
		}

		internal static void LogWarning<T0, T1, T2, T3, T4>(T3 logger, T4 format, T0 arg0, T2 arg1, T1 arg2, int key1, short key2) where T3 : Logger where T4 : class
		{
			logger.WarnFormat(format as string, arg0, arg1, arg2);
		}

		internal static byte GetBlueComponent(ref Color color, char key1, char key2)
		{
			return color.B;
		}

		internal static double GetVolume<T0>(T0 bar, short key1, char key2) where T0 : BarInterface
		{
			return bar.Volume;
		}

		internal static int FindBarIndex<T0>(T0 bars, DateTime date, int key1, int key2) where T0 : BarSerieInterface
		{
			return bars.FindIndexByExactDate(date);
		}

		private int m_quantity;

		/// <summary>
		/// Its Ⴀ member holds the current QuantityAmountSelection.
		/// </summary>
		private DataFeed.OpenInterestByStrike.StrikeSelectionState m_state;
	}
}
