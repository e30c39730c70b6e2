/*
 * Holds a row's saved settings and runtime market state, and manages its lifetime. The
 * serialization callbacks reset fields to defaults before a stream is read and repair null
 * collections after it, because formatter deserialization skips constructors and field
 * initializers. The two data constructors build or take a chart selection, start a history context
 * under m_historyContextID with download and quote handlers, and request the open position. Clear
 * stops that same context, detaches the portfolio handler and disposes the per-price objects, so
 * it is the counterpart of either data constructor.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using calneVo;
using jallaLix;
using zalneBex;
using veltaNix;
using DataFeed;

namespace lorreRia
{
	public partial class RowTag
	{
		/// <summary>
		/// Runs before any field is read from the stream, so defaults set here survive for fields
		/// the stream does not contain.
		/// </summary>
		[OnDeserializing]
        protected void OnDeserializing(StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }

		/// <summary>
		/// Runs after all fields are read, so collections left null by the stream can be replaced
		/// and restored alerts rewired.
		/// </summary>
		[OnDeserialized]
        protected void OnDeserialized(StreamingContext sc)
        {
            ProtoAfterDeserialization();
        }

		/// <summary>
		/// The OptionalField fields below may be absent from older streams; their value then comes
		/// from ProtoBeforeDeserialization, not from the initializer.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		public ProfitLossCalcMode PLMode = ProfitLossCalcMode.PL_Worst;

		[OptionalField(VersionAdded = 3)]
		public List<AlertBase> QuickAlerts = new List<AlertBase>();

		[OptionalField(VersionAdded = 3)]
		public string UserNotes = string.Empty;

		/// <summary>
		/// NaN is the starting value for these money-management amounts, and each is held in a
		/// ThreadSafeDouble.
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		public readonly ThreadSafeDouble TakeProfitAmount = new ThreadSafeDouble(double.NaN);

		[OptionalField(VersionAdded = 4)]
		public readonly ThreadSafeDouble StopLossAmount = new ThreadSafeDouble(double.NaN);

		[OptionalField(VersionAdded = 4)]
		public readonly ThreadSafeDouble TrailingStopAmount = new ThreadSafeDouble(double.NaN);

		[OptionalField(VersionAdded = 4)]
		public readonly ThreadSafeDouble TrailingStopRiskPercent = new ThreadSafeDouble(double.NaN);

		[OptionalField(VersionAdded = 4)]
		public bool AskMoneyManagementConfirmation = true;

		/// <summary>
		/// Saved with the object from stream version 6; older streams leave it at the 1.0 set
		/// before deserialization.
		/// </summary>
		[OptionalField(VersionAdded = 6)]
		protected double m_rangePercent = 1.0;

		[NonSerialized]
		private ConcurrentDictionary<Guid, DataManagerScriptedIndicator> m_Indicators = new ConcurrentDictionary<Guid, DataManagerScriptedIndicator>();

		[NonSerialized]
		private BarSerie m_Bars = new BarSerie();

		[NonSerialized]
		private ConcurrentDictionary<Guid, DataManagerAlert> m_Alerts = new ConcurrentDictionary<Guid, DataManagerAlert>();

		[NonSerialized]
		private List<RangeBarStatus> m_rangeBars = new List<RangeBarStatus>();

		[NonSerialized]
		private double m_rangeBarsLastValue = double.NaN;

		[NonSerialized]
		private double m_rangeBarsHighest = double.NaN;

		[NonSerialized]
		private double m_rangeBarsLowest = double.NaN;

		/// <summary>
		/// Starts at -1 and is put back to -1 before every deserialization.
		/// </summary>
		[NonSerialized]
		protected int m_decimalDigits = -1;

		[NonSerialized]
		public ConcurrentDictionary<Guid, double> Orders = new ConcurrentDictionary<Guid, double>();

		[NonSerialized]
		private ConcurrentDictionary<string, frmSignalNotification> notificationWindows = new ConcurrentDictionary<string, frmSignalNotification>();

		[NonSerialized]
		private readonly ThreadSafeDouble CurrentProfitLoss = new ThreadSafeDouble(0.0);

		/// <summary>
		/// Starting at negative infinity means the first profit value compared against it is always
		/// larger.
		/// </summary>
		[NonSerialized]
		public readonly ThreadSafeDouble MaxProfit = new ThreadSafeDouble(double.NegativeInfinity);

		[NonSerialized]
		private readonly ThreadSafeObject<DateTime> m_lastFailedMoneyManagementFlat = new ThreadSafeObject<DateTime>(DateTime.MinValue);

		[NonSerialized]
		public readonly ThreadSafeBool MoneyManagementEnabled = new ThreadSafeBool(false);

		[NonSerialized]
		private readonly ThreadSafeDouble m_lightBid = new ThreadSafeDouble(0.0);

		[NonSerialized]
		private readonly ThreadSafeDouble m_lightAsk = new ThreadSafeDouble(0.0);

		[NonSerialized]
		private readonly ThreadSafeDouble m_lightLast = new ThreadSafeDouble(0.0);

		[NonSerialized]
		private readonly ThreadSafeDouble m_lightProfitLoss = new ThreadSafeDouble(0.0);

		[NonSerialized]
		private readonly ThreadSafeDouble m_lightAveragePrice = new ThreadSafeDouble(0.0);

		[NonSerialized]
		private readonly ThreadSafeDouble m_lightQuantity = new ThreadSafeDouble(0.0);

		/// <summary>
		/// NonSerialized and not reset in ProtoBeforeDeserialization, so after deserialization it
		/// is null until ProtoAfterDeserialization creates it.
		/// </summary>
		[NonSerialized]
		private ConcurrentDictionary<string, Tuple<Color, Color, Color, Color>> m_indicatorsStyle = new ConcurrentDictionary<string, Tuple<Color, Color, Color, Color>>();

		/// <summary>
		/// Each instance gets its own ID, which keys the history context started by the
		/// constructors and stopped by Clear.
		/// </summary>
		[NonSerialized]
		private Guid m_historyContextID = Guid.NewGuid();

		[NonSerialized]
		private readonly ThreadSafeBool m_downloadingHistoricalData = new ThreadSafeBool(false);

		[NonSerialized]
		private readonly ThreadSafeObject<OpenPosition> m_realMarketOpenPosition = new ThreadSafeObject<OpenPosition>(null);

		[NonSerialized]
		private readonly ThreadSafeDouble m_dailyVolume = new ThreadSafeDouble(double.NaN);

		[NonSerialized]
		private readonly ThreadSafeDouble m_brokerImpliedVolatility = new ThreadSafeDouble(0.0);

		[NonSerialized]
		private Guid m_historyContextIDToStop = Guid.Empty;

		[NonSerialized]
		private readonly ThreadSafeObject<WatchlistRowStatus> m_rowStatus = new ThreadSafeObject<WatchlistRowStatus>(WatchlistRowStatus.NOT_STARTED);

		[NonSerialized]
		private readonly ThreadSafeObject<string> m_historicalDataError = new ThreadSafeObject<string>(null);

		[NonSerialized]
		public readonly ThreadSafeDouble BidSize = new ThreadSafeDouble(0.0);

		[NonSerialized]
		public readonly ThreadSafeDouble AskSize = new ThreadSafeDouble(0.0);

		[NonSerialized]
		public readonly ThreadSafeDouble TradeVolume = new ThreadSafeDouble(0.0);

		[NonSerialized]
		public readonly ThreadSafeObject<DateTime> LastTickTime = new ThreadSafeObject<DateTime>(DateTime.MinValue);

		[NonSerialized]
		public readonly ThreadSafeBool UpdateUI = new ThreadSafeBool(false);

		[NonSerialized]
		public readonly ThreadSafeBool UpdateUIPrice = new ThreadSafeBool(false);

		[NonSerialized]
		public readonly ThreadSafeBool UpdateUITradeVolume = new ThreadSafeBool(false);

		[NonSerialized]
		public readonly ThreadSafeBool UpdateUIBidPrice = new ThreadSafeBool(false);

		[NonSerialized]
		public readonly ThreadSafeBool UpdateUIBidSize = new ThreadSafeBool(false);

		[NonSerialized]
		public readonly ThreadSafeBool UpdateUIAskPrice = new ThreadSafeBool(false);

		[NonSerialized]
		public readonly ThreadSafeBool UpdateUIAskSize = new ThreadSafeBool(false);

		[NonSerialized]
		public readonly ThreadSafeBool UpdateUILastTickTime = new ThreadSafeBool(false);

		/// <summary>
		/// Neither OptionalField nor NonSerialized, so it is written and read like any plain field.
		/// </summary>
		private double m_rangePercentSaved = 1.0;

		/// <summary>
		/// Sets the defaults that field initializers would normally provide, because
		/// deserialization does not run them.
		/// </summary>
		private void ProtoBeforeDeserialization()
		{
			PLMode = ProfitLossCalcMode.PL_Worst;
			QuickAlerts = new List<AlertBase>();
			UserNotes = string.Empty;
			Orders = new ConcurrentDictionary<Guid, double>();
			AskMoneyManagementConfirmation = true;
			// ClearMoneyManagement is called here as part of resetting state before fields are
			// read.
			ClearMoneyManagement();
			m_manualPosition = null;
			m_Indicators = new ConcurrentDictionary<Guid, DataManagerScriptedIndicator>();
			m_Bars = new BarSerie();
			gridRow = null;
			m_Alerts = new ConcurrentDictionary<Guid, DataManagerAlert>();
			m_decimalDigits = -1;
			notificationWindows = new ConcurrentDictionary<string, frmSignalNotification>();
			m_lastFailedMoneyManagementFlat.Value = DateTime.MinValue;
			// A fresh ID keeps a restored row from reusing the context ID of the instance it was
			// saved from.
			m_historyContextID = Guid.NewGuid();
			m_rangeBars = new List<RangeBarStatus>();
			m_rangePercent = 1.0;
		}

		/// <summary>
		/// The stream may hold null for these, or skip them as NonSerialized, so each one is
		/// checked before use.
		/// </summary>
		private void ProtoAfterDeserialization()
		{
			if (m_indicatorsStyle == null)
			{
				m_indicatorsStyle = new ConcurrentDictionary<string, Tuple<Color, Color, Color, Color>>();
			}
			if (QuickAlerts == null)
			{
				QuickAlerts = new List<AlertBase>();
			}
			else
			{
				// Each alert restored from the stream is passed to SetQuickAlertEvents; a new
				// empty list gets no such call.
				foreach (AlertBase quickAlert in QuickAlerts)
				{
					SetQuickAlertEvents(quickAlert);
				}
			}
			if (m_rangeBars == null)
			{
				m_rangeBars = new List<RangeBarStatus>();
			}
		}

		/// <summary>
		/// Runs the field initializers but starts no history context and requests no position.
		/// </summary>
		public RowTag()
		{
		}

		public RowTag(SymbolSelection Selection, bool withSessionFilter, int maxBarsCount = -1, AfterHistoryDownloadHandler evt = null)
		{
			// Defaults to 250 bars; only a positive maxBarsCount overrides it, e.g. 0 or -1 keeps
			// 250 and 500 gives 500.
			int num = 250;
			if (maxBarsCount > 0)
			{
				num = maxBarsCount;
			}
			ChartSelection chartSelection = new ChartSelection();
			chartSelection.SymbolSelection = Selection;
			// Builds a one-minute chart selection for the symbol.
			chartSelection.Periodicity = Periodicity.Minutely;
			chartSelection.Interval = 1;
			chartSelection.BarsCount = num;
			ChartSelection = chartSelection;
			// A null evt keeps whatever m_afterHistoryDownload already holds.
			if (evt != null)
			{
				m_afterHistoryDownload = evt;
			}
			// The flag is raised before Start so it is already set if the download callback runs
			// during or right after the call.
			m_downloadingHistoricalData.Value = true;
			m_dailyVolume.Value = double.NaN;
			HistoryContextEvents historyContextEvents = new HistoryContextEvents();
			// Handlers are attached before Start so that no data or quote event raised by the new
			// context is missed.
			historyContextEvents.OnDataAvailable += AfterHistoryDownload;
			historyContextEvents.OnNewQuote += OnNewQuoteHandler;
			HistoryContextManager.Start(m_historyContextID, ChartSelection, historyContextEvents);
			StartGetOpenPosition(true);
		}

		/// <summary>
		/// Same start-up as the symbol constructor, but the caller's chart selection is used as
		/// given, with no bar-count default.
		/// </summary>
		public RowTag(ChartSelection Selection, bool withSessionFilter, AfterHistoryDownloadHandler evt = null)
		{
			ChartSelection = Selection;
			if (evt != null)
			{
				m_afterHistoryDownload = evt;
			}
			m_downloadingHistoricalData.Value = true;
			m_dailyVolume.Value = double.NaN;
			HistoryContextEvents historyContextEvents = new HistoryContextEvents();
			historyContextEvents.OnDataAvailable += AfterHistoryDownload;
			historyContextEvents.OnNewQuote += OnNewQuoteHandler;
			HistoryContextManager.Start(m_historyContextID, ChartSelection, historyContextEvents);
			StartGetOpenPosition(true);
		}

		/// <summary>
		/// Tears down what the constructors started. One try block wraps every step, so an
		/// exception is logged and the steps after the one that threw are skipped.
		/// </summary>
		public void Clear()
		{
			try
			{
				HistoryContextManager.Stop(m_historyContextID);
				// After Guid.Empty is stored, a second call passes Guid.Empty to Stop rather than
				// the original ID.
				m_historyContextID = Guid.Empty;
				m_Alerts.Clear();
				m_Indicators.Clear();
				Orders.Clear();
				ClearQuickAlerts();
				m_realMarketOpenPosition.Value = null;
				// The feed is looked up again from ChartSelection to remove Df_OnPortfolioChanged;
				// if no feed is found, the handler is not removed.
				IDataFeed dataFeed = AvailableDataFeeds.GetByChartSelection(ChartSelection);
				if (dataFeed != null)
				{
					dataFeed.OnPortfolioChanged -= Df_OnPortfolioChanged;
				}
				// Each price object is disposed and set to null, so a repeated Clear skips objects
				// already released.
				if (m_bid != null)
				{
					m_bid.Dispose();
					m_bid = null;
				}
				if (m_ask != null)
				{
					m_ask.Dispose();
					m_ask = null;
				}
				if (m_last != null)
				{
					m_last.Dispose();
					m_last = null;
				}
				if (m_profitLoss != null)
				{
					m_profitLoss.Dispose();
					m_profitLoss = null;
				}
				if (m_averagePrice != null)
				{
					m_averagePrice.Dispose();
					m_averagePrice = null;
				}
				if (m_quantity != null)
				{
					m_quantity.Dispose();
					m_quantity = null;
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}
	}
}
