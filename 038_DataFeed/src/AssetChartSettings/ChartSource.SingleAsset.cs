/*
 * Keeps a trade quantity for one symbol's chart source and recalculates it from a
 * quantity-or-amount selection and a price. The price comes from the last value of a real-time
 * tick, or else from the last bar of a series. Historical data and market-depth callbacks refresh
 * the quantity and the stored depth before they pass the event on. The source writes itself to a
 * binary stream and reads itself back, with a header, the base class data and then the selection.
 * Static generic helpers and two holder types for form controls sit alongside it.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DataFeed.ChartSources;
using DataFeed.Resources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
namespace AssetChartSettings
{
	internal sealed class SingleAssetChartSource : SingleAsset
	{
		/// <summary>
		/// Current quantity, set to 1 by the constructor and replaced each time a selection is
		/// applied or accepted historical data arrives; GetState returns it.
		/// </summary>
		private int m_quantity;

		public void SetQuantitySelection(QuantityAmountSelection selection)
		{
			ApplyQuantitySelection(selection);
		}

		public int GetState()
		{
			return m_quantity;
		}

		private void SetQuantity(int quantity)
		{
			m_quantity = quantity;
		}

		public bool IsReady()
		{
			return ႠႷ();
		}

		public string GetCurrencyLabel()
		{
			return GetCurrencyCode();
		}

		public MarketDepth GetMarketDepth()
		{
			return base.Ⴗ;
		}

		/// <summary>
		/// The default selection is quantity mode with a base quantity of 1, so CalculateQuantity
		/// returns 1 until another selection is applied.
		/// </summary>
		private QuantityAmountSelection m_quantitySelection = new QuantityAmountSelection
		{
			QuantityAmount = QuantityAmountMode.QuantityAmount_Quantity,
			BaseQuantity = 1,
			BaseAmount = 0.0
		};

		/// <summary>
		/// ReadChartSource passes null for both selections and fills in the state afterwards.
		/// </summary>
		public SingleAssetChartSource(ChartSelection SelectedChart, SymbolSelection SelectedSymbol)
			: base(SelectedChart, SelectedSymbol)
		{
			SetQuantity(1);
			m_askOrderConfirmation = false;
		}

		static SingleAssetChartSource()
		{
			SecurityTypeExtensions.Ⴄ();
		}

		/// <summary>
		/// The selection is dropped only on an explicit dispose, but the stored depth is cleared on
		/// any first dispose; the base call runs on every invocation.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					m_quantitySelection = null;
				}
				base.Ⴗ = null;
			}
			base.Dispose(disposing);
		}

		protected override void OnHistoricalDataAvailableHandler(Guid guid, BarSerie serie)
		{
			// When this check on the guid and m_historicalContextID fails, the series is ignored:
			// the quantity is not recomputed and the base handler does not run.
			if (SecurityTypeExtensions.Ⴃ(guid, m_historicalContextID, 878, '͌'))
			{
				// The series is passed to GetPrice so its last bar is used when the tick gives no
				// usable last price.
				SetQuantity(CalculateQuantity(GetPrice(serie)));
				base.OnHistoricalDataAvailableHandler(guid, serie);
			}
		}

		protected override void OnUpdateMarketDepthHandler(MarketDepth mdepth)
		{
			// Depth without a symbol cannot be matched to this source, so it is dropped.
			if (mdepth == null || mdepth.SymbolSelection == null)
			{
				return;
			}
			SymbolSelection symbol = ႠႳ() as SymbolSelection;
			if (symbol == null)
			{
				return;
			}
			string text = symbol.Identifier;
			string identifier = mdepth.SymbolSelection.Identifier;
			// Only when this comparison of the two identifiers returns false is the depth stored
			// and raised.
			if (DataFeed.OpenInterestByExpiry.ChartDataItem.Ⴈ<string, string>(text, identifier, 405, 'ǋ'))
			{
				return;
			}
			// The depth is stored before the event fires, so GetMarketDepth already returns it to
			// listeners.
			base.Ⴗ = mdepth;
			FireOnUpdateMarketDepth(mdepth);
		}

		/// <summary>
		/// In quantity mode the result is BaseQuantity unchanged, and in amount mode it is derived
		/// from price and multiplier; any early exit gives 1.
		/// </summary>
		private int CalculateQuantity(double price)
		{
			int quantity = 1;
			// After Dispose the selection is null, so the quantity falls back to 1.
			if (m_quantitySelection == null)
			{
				return quantity;
			}
			if (m_quantitySelection.QuantityAmount != QuantityAmountMode.QuantityAmount_Amount)
			{
				return m_quantitySelection.BaseQuantity;
			}
			double amount = DataFeed.Resources.Forms.Common.Ⴓ(m_quantitySelection.BaseAmount, 931, 1008);
			if (ctlInfoFutureBlock.ႤႤ(price, '\u0002', '^'))
			{
				return quantity;
			}
			if (ctlInfoFutureBlock.ႤႤ(price, '\u0017', 'J'))
			{
				return quantity;
			}
			double multiplier = GetMultiplier();
			if (!ctlInfoFutureBlock.ႤႤ(multiplier, 'ϑ', 'Ί'))
			{
				return quantity;
			}
			// For example, a value of 10000 from Common.Ⴓ, a multiplier of 50 and a price of 100
			// give 10000 / 5000 = 2 for DataFeedUtils.Ⴐ. Its result is truncated to int and
			// multiplied by the sign of BaseAmount, so a negative amount gives a negative quantity
			// and a zero amount gives 0.
			quantity = (int)DataFeedUtils.Ⴐ(amount / (multiplier * price), 522, 527) * Math.Sign(m_quantitySelection.BaseAmount);
			return quantity;
		}

		/// <summary>
		/// Returns an empty string when there is no symbol or when reading it throws, and the
		/// exception is logged.
		/// </summary>
		private string GetCurrencyCode()
		{
			string result;
			try
			{
				SymbolSelection symbol = ႠႳ() as SymbolSelection;
				result = (symbol == null) ? string.Empty : symbol.CurrencyCode;
			}
			catch (Exception ex)
			{
				OpenInterestExport.Ⴅ<Exception, Logger>(AccountsDetailsControl.Ⴅ(386, 'ǚ'), ex, 480, 'Ǆ');
				result = string.Empty;
			}
			return result;
		}

		/// <summary>
		/// A null selection is ignored, so the previous selection and quantity stay in place.
		/// </summary>
		private void ApplyQuantitySelection(QuantityAmountSelection selection)
		{
			if (selection == null)
			{
				return;
			}
			m_quantitySelection = selection;
			SetQuantity(CalculateQuantity(GetCurrentPrice()));
		}

		private double GetCurrentPrice()
		{
			return GetPrice(null);
		}

		/// <summary>
		/// Without a tick the result is NaN, even when bars exist. If the tick's last price fails
		/// the check, the given series is used, or GetBars when none is given. An empty series, or
		/// any exception such as a failed Tick cast, also gives NaN.
		/// </summary>
		private double GetPrice(BarSerie band)
		{
			double result;
			try
			{
				Tick tick = (Tick)GetRealTimeSnapshot();
				if (tick == null)
				{
					return double.NaN;
				}
				double last = tick.TryGetLast();
				if (ctlInfoFutureBlock.ႤႤ(last, 'Μ', 'χ'))
				{
					return last;
				}
				if (band == null)
				{
					band = GetBars();
				}
				if (band == null)
				{
					return double.NaN;
				}
				if (SecurityTypeConverter.Ⴄ<BarSerieInterface>(band, 'Ǎ', 'ơ') < 1)
				{
					return double.NaN;
				}
				result = BaseOrderManager_it.ReadLastPrice<BarSerieInterface>(band, 927, 'Θ');
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				result = double.NaN;
			}
			return result;
		}

		/// <summary>
		/// The payload is built in its own MemoryStream in a fixed order: header value, the value
		/// 1, base data, then the selection. ReadChartSource reads in the same order. A null writer
		/// writes nothing.
		/// </summary>
		internal override void WriteChartSource(BinaryWriter writer)
		{
			if (writer == null)
			{
				return;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				using (BinaryWriter buffer = new BinaryWriter(stream))
				{
					DataFeed.Resources.Forms.Common.Ⴄ<BinaryWriter>(buffer, 137129349, 632, 603);
					DataFeed.Resources.Forms.Common.Ⴄ<BinaryWriter>(buffer, 1, 233, 202);
					ႰႰ(buffer);
					IChartSourceSerializationSupport.Write(buffer, m_quantitySelection);
					CtlGenericEditOrder.ႨႤ<MemoryStream, BinaryWriter>(writer, stream, 398, 462);
				}
			}
		}

		/// <summary>
		/// Returns null for a null stream or a wrong header. The second value is read but not
		/// checked. Disposing the BinaryReader also closes the stream passed in.
		/// </summary>
		internal static IChartSource ReadChartSource(MemoryStream stream)
		{
			if (stream == null)
			{
				return null;
			}
			FrmCancelOrderConfirmation.ႥႠ<Stream>(stream, 0L, SeekOrigin.Begin, '1', 77);
			using (BinaryReader reader = new BinaryReader(stream))
			{
				if (StrategyOrderParameters.Ⴀ<BinaryReader>(reader, 82, 8) != 137129349)
				{
					return null;
				}
				StrategyOrderParameters.Ⴀ<BinaryReader>(reader, 993, 955);
				SingleAssetChartSource source = new SingleAssetChartSource(null, null);
				source.ႰႷ(reader);
				source.m_quantitySelection = IChartSourceSerializationSupport.ReadQuantityAmountSelection(reader);
				return source;
			}
		}

		/// <summary>
		/// Each of these helpers reads or sets a single member; the extra numeric and char
		/// parameters are not used by the bodies.
		/// </summary>
		[SecuritySafeCritical]
		internal static double ComputeInputLimit<T0>(T0 input, int code, char check) where T0 : DoubleInput
		{
			return input.MaxValue;
		}

		[SecuritySafeCritical]
		internal static void ApplyColorSchemePart<T0>(T0 color, eColorSchemePart part, char check, int code) where T0 : ColorEx
		{
			color.ColorSchemePart = part;
		}

		[SecuritySafeCritical]
		internal static void WriteLogMessage<T0, T1>(T0 logger, T1 message, short check, int code) where T0 : Logger
		{
			logger.Info((object)message);
		}

		[SecuritySafeCritical]
		internal static double ReadThreadSafeValue<T0>(T0 value, short code, short check) where T0 : ThreadSafeDouble
		{
			return value.Value;
		}

		[SecuritySafeCritical]
		internal static void SetKeyHandled<T0>(T0 args, bool handled, int code, short check) where T0 : System.Windows.Forms.KeyEventArgs
		{
			args.Handled = handled;
		}

		[SecuritySafeCritical]
		internal static bool IsColumnNull<T0>(T0 reader, int ordinal, char check, short code) where T0 : DbDataReader
		{
			return reader.IsDBNull(ordinal);
		}

		[SecuritySafeCritical]
		internal static void SetColumnDisplayIndex<T0>(T0 column, int displayIndex, short check, int code) where T0 : GridColumn
		{
			column.DisplayIndex = displayIndex;
		}

		/// <summary>
		/// Holds references to form controls and selections. The constructor assigns nothing, so
		/// every field starts at its default.
		/// </summary>
		internal sealed class FormControls
		{
			internal HandleRef handle;
			internal System.Drawing.Color color;
			internal bool enabled;
			internal ChartSelection chartSelection;
			internal SymbolSelection symbolSelection;
			internal System.Windows.Forms.Label titleLabel;
			internal beeTableLayoutPanel mainLayout;
			internal System.Windows.Forms.Label symbolLabel;
			internal System.Windows.Forms.Label chartLabel;
			internal System.Windows.Forms.Label statusLabel;
			internal beeTableLayoutPanel headerLayout;
			internal System.Windows.Forms.Label descriptionLabel;
			internal beeTableLayoutPanel contentLayout;
			internal beeTableLayoutPanel optionsLayout;
			internal beeTableLayoutPanel buttonsLayout;
			internal System.Windows.Forms.Label nameLabel;
			internal System.Windows.Forms.Label valueLabel;
			internal System.Windows.Forms.Label infoLabel;
			internal GroupPanel groupPanel;
			internal PanelEx panel;
			internal ButtonX okButton;
			internal IntegerInput periodInput;
			internal ButtonX cancelButton;
			internal CheckBoxX enabledCheckBox;
			internal DateTimeInput dateInput;
			internal ButtonX applyButton;

			internal FormControls()
			{
			}
		}

		/// <summary>
		/// Groups the controls and order request for one row; LayoutKind.Auto lets the runtime
		/// choose the field layout.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct RowControls
		{
			internal System.Drawing.Color color;
			internal int row;
			internal int column;
			internal OrderRequest orderRequest;
			internal System.Windows.Forms.Label priceLabel;
			internal System.Windows.Forms.Label quantityLabel;
			internal System.Windows.Forms.Label sideLabel;
			internal System.Windows.Forms.Label statusLabel;
			internal System.Windows.Forms.Label timeLabel;
			internal LabelX captionLabel;
			internal PanelEx panel;
			internal ButtonX cancelButton;
			internal CheckBoxX selectCheckBox;
			internal ButtonX modifyButton;
		}
	}
}
