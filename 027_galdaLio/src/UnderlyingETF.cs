/*
 * Models an ETF position whose price is tied to an optional linked underlying through a ratio. The
 * ratio sets delta as its reciprocal, divides prices in every payoff formula, and a negative ratio
 * reverses the payoff's sign. InitDynamicProperties replaces the base lookups for type, ratio and
 * dividend fields with getters that read the current ratio, dividend schedule and dividend fields
 * each time they are called. Calculate and the payoff methods all produce a linear P&L: price
 * divided by the absolute ratio, minus the average load price raised by dividends, times quantity
 * scaled by PointValue and LotSize. SaveToDatabase writes the ETF row and its broker costs and
 * dividends, then goes on to save options, futures and trades. SerializeState and FromBinaryStream
 * must write and read the tag, version, base state and ratio in the same order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Data.SQLite;
using System.Web;
using App.Trading;
using renlaVel;
using DataFeed;
using zalneBex;

namespace galdaLio
{
	/// <summary>
	/// Several members treat a ratio within double.Epsilon of zero as a special case: Delta falls
	/// back to 1.0, Calculate keeps the base greeks, and the curve and chart methods return null.
	/// </summary>
	public class UnderlyingETF : Underlying
	{
		#region Private fields

		/// <summary>
		/// SerializeState writes this Int32 first and FromBinaryStream compares it against the
		/// first Int32 it reads. A stream with any other value is rejected before any state is
		/// read.
		/// </summary>
		private const int StreamTag = 969193509;

		/// <summary>
		/// Defaults to 1.0 and is reset to 1.0 by INT_OnDeserializing. Its magnitude divides prices
		/// in the payoff formulas and its sign decides the payoff's direction.
		/// </summary>
		private double m_etfRatio = 1.0;

		/// <summary>
		/// The copy constructor gives the new instance this same linked Underlying reference, so
		/// both instances point to one object.
		/// </summary>
		private PaperTrade2.UnderlyingHolder m_underlyingHolder = new PaperTrade2.UnderlyingHolder();

		#endregion

		#region Public properties

		/// <summary>
		/// The setter only stores the value and starts no recalculation; FromBinaryStream uses it
		/// to restore the serialized ratio.
		/// </summary>
		public virtual double ETFFactor
		{
			get { return m_etfRatio; }
			set
			{
				m_etfRatio = value;
			}
		}

		/// <summary>
		/// Setting a new link triggers Calculate so the greeks are refreshed right away. A null
		/// link sends GetNotionalDelta_AssetCurrency and GetNotionalDelta back to the base logic
		/// and skips the dividend shift in GetPayoffChartData.
		/// </summary>
		public virtual Underlying Underlying
		{
			get { return m_underlyingHolder.Underlying; }
			set { m_underlyingHolder.Underlying = value; Calculate(); }   // provo ad aggiungere la Calculate() quando faccio set dell'underlying
		}
		#endregion

		#region Public real time properties

		/// <summary>
		/// Reciprocal of the ratio: a ratio of 2.0 gives 0.5 and -4.0 gives -0.25. A ratio within
		/// double.Epsilon of zero returns 1.0 so the division never runs.
		/// </summary>
		public override double Delta
		{
			get { return Math.Abs(m_etfRatio) < double.Epsilon ? 1.0 : 1.0 / m_etfRatio; }
		}

		public override double ExpectedDividends_AssetCurrency
		{
			get { return m_expectedDividends; }
		}

		/// <summary>
		/// Returns 0.0 when no dividend schedule is loaded; otherwise the total comes from the
		/// shared helper on UnderlyingPhysical.
		/// </summary>
		public override double RealizedDividends_AssetCurrency
		{
			get { return m_dividends == null ? 0.0 : UnderlyingPhysical.GetTotalRealized(m_dividends, '\u0310', '\u0332'); }
		}

		public override double DividendYield
		{
			get { return m_dividendYield; }
		}

		public override double NextDividendAmount
		{
			get { return m_nextDividendAmount; }
		}

		#endregion

		#region Internal Serio Methods

		/// <summary>
		/// Builds both lookup tables once; a second call returns at the Count check and changes
		/// nothing. The base entries are loaded first, then each ETF key is removed and added again
		/// with an ETF-specific getter.
		/// </summary>
		protected override void InitDynamicProperties()
		{
			if (m_formattedPropertiesMap == null)
				m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

			if (m_propertiesMap == null)
				m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

			// Only the formatted map is checked, so an already populated formatted map skips the
			// whole setup even if the object map is empty.
			if (m_formattedPropertiesMap.Count > 0)
				return;

			base.InitDynamicProperties();
			// Dictionary.Add throws if the key already exists, so every key the base may have
			// added is removed first. Remove on a missing key just returns false.
			m_formattedPropertiesMap.Remove(Security.Properties.ETFRatio);
			m_formattedPropertiesMap.Remove(Security.Properties.Type);

			m_formattedPropertiesMap.Remove(Security.Properties.ExpectedDividends);
			m_formattedPropertiesMap.Remove(Security.Properties.RealizedDividends);

			m_formattedPropertiesMap.Remove(Security.Properties.NextDividendDate);
			m_formattedPropertiesMap.Remove(Security.Properties.LastRealizedDividendsDate);

			m_formattedPropertiesMap.Remove(Security.Properties.DividendYield);
			m_formattedPropertiesMap.Remove(Security.Properties.DaysToNextDividendDate);

			m_formattedPropertiesMap.Remove(Security.Properties.NextDividendAmount);
			m_formattedPropertiesMap.Remove(Security.Properties.ExpectedDividends_AssetCurrency);

			m_formattedPropertiesMap.Remove(Security.Properties.RealizedDividends_AssetCurrency);

			// The same remove-then-add rule applies to the object map, which holds raw values
			// instead of display strings.
			m_propertiesMap.Remove(Security.Properties.ETFRatio);
			m_propertiesMap.Remove(Security.Properties.Type);

			m_propertiesMap.Remove(Security.Properties.ExpectedDividends);
			m_propertiesMap.Remove(Security.Properties.RealizedDividends);

			m_propertiesMap.Remove(Security.Properties.NextDividendDate);
			m_propertiesMap.Remove(Security.Properties.LastRealizedDividendsDate);

			m_propertiesMap.Remove(Security.Properties.DividendYield);
			m_propertiesMap.Remove(Security.Properties.DaysToNextDividendDate);

			m_propertiesMap.Remove(Security.Properties.NextDividendAmount);
			m_propertiesMap.Remove(Security.Properties.ExpectedDividends_AssetCurrency);

			m_propertiesMap.Remove(Security.Properties.RealizedDividends_AssetCurrency);

			// Every getter is a lambda that reads fields when it is called, so the values shown
			// reflect the current state and not the state during initialization.
			m_formattedPropertiesMap.Add(Security.Properties.ETFRatio, () => m_etfRatio.ToString(Settings.CultureInfo));
			m_formattedPropertiesMap.Add(Security.Properties.Type, () => "ETF");

			m_formattedPropertiesMap.Add(Security.Properties.ExpectedDividends, () => GetStrategyCurrencyString(ExpectedDividends));
			m_formattedPropertiesMap.Add(Security.Properties.RealizedDividends, () => GetStrategyCurrencyString(RealizedDividends));

			// DateTime.MinValue marks "no date", and a missing schedule or that marker both
			// produce an empty string.
			m_formattedPropertiesMap.Add(Security.Properties.NextDividendDate, () =>
			{
				if (m_dividends == null)
					return string.Empty;

				DateTime dividendDate = m_dividends.NextDividendDate;
				if (dividendDate == DateTime.MinValue)
					return string.Empty;
				else
					return dividendDate.ToString(Settings.DateFormat);
			});
			m_formattedPropertiesMap.Add(Security.Properties.LastRealizedDividendsDate, () =>
			{
				if (m_dividends == null)
					return string.Empty;

				DateTime dividendDate = m_dividends.LastRealizedDividendsDate;
				if (dividendDate == DateTime.MinValue)
					return string.Empty;
				else
					return dividendDate.ToString(Settings.DateFormat);
			});

			// The yield is stored as a fraction: 0.0345 is shown as "3.45%" and 0.05 as "5%",
			// because the "0.##" format drops trailing zeros.
			m_formattedPropertiesMap.Add(Security.Properties.DividendYield, () =>
			{
				return (100 * m_dividendYield).ToString("0.##", Settings.CultureInfo) + "%";
			});

			// Counts fractional days from TimeProvider.Now, so a date already passed gives a
			// negative number.
			m_formattedPropertiesMap.Add(Security.Properties.DaysToNextDividendDate, () =>
			{
				if (m_dividends == null)
					return string.Empty;

				DateTime dividendDate = m_dividends.NextDividendDate;
				if (dividendDate == DateTime.MinValue)
					return string.Empty;

				TimeSpan span = dividendDate - TimeProvider.Now;
				return span.TotalDays.ToString(Settings.GlobalSettings.SummaryNumberFormat);
			});

			m_formattedPropertiesMap.Add(Security.Properties.NextDividendAmount, () => NextDividendAmount.ToString(Settings.CultureInfo));

			m_formattedPropertiesMap.Add(Security.Properties.ExpectedDividends_AssetCurrency, () => ExpectedDividends_AssetCurrency.CurrencyAmount(CurrencySymbol));

			m_formattedPropertiesMap.Add(Security.Properties.RealizedDividends_AssetCurrency, () => RealizedDividends_AssetCurrency.CurrencyAmount(CurrencySymbol));

			m_propertiesMap.Add(Security.Properties.ETFRatio, () =>  m_etfRatio);
			m_propertiesMap.Add(Security.Properties.Type, () => "ETF");

			m_propertiesMap.Add(Security.Properties.ExpectedDividends, () => ExpectedDividends);
			m_propertiesMap.Add(Security.Properties.RealizedDividends, () =>  RealizedDividends);

			// Returns DateTime.MinValue, the same "no date" marker the formatted getter checks,
			// when no schedule is loaded.
			m_propertiesMap.Add(Security.Properties.NextDividendDate, () =>
			{
				if (m_dividends == null)
					return DateTime.MinValue;

				return m_dividends.NextDividendDate;
			});
			m_propertiesMap.Add(Security.Properties.LastRealizedDividendsDate, () =>
			{
				if (m_dividends == null)
					return DateTime.MinValue;

				return m_dividends.LastRealizedDividendsDate;
			});

			m_propertiesMap.Add(Security.Properties.DividendYield, () => m_dividendYield);

			// When no next date is known this returns PositiveInfinity instead of an empty value,
			// so the entry stays a double in every case.
			m_propertiesMap.Add(Security.Properties.DaysToNextDividendDate, () =>
			{
				if (m_dividends == null)
					return double.PositiveInfinity;

				DateTime dividendDate = m_dividends.NextDividendDate;
				if (dividendDate == DateTime.MinValue)
					return double.PositiveInfinity;

				TimeSpan span = dividendDate - TimeProvider.Now;
				return span.TotalDays;
			});

			m_propertiesMap.Add(Security.Properties.NextDividendAmount, () => NextDividendAmount);

			m_propertiesMap.Add(Security.Properties.ExpectedDividends_AssetCurrency, () => ExpectedDividends_AssetCurrency);

			m_propertiesMap.Add(Security.Properties.RealizedDividends_AssetCurrency, () => RealizedDividends_AssetCurrency);
		}

		/// <summary>
		/// After the base reset, this clears the link and restores the ratio to 1.0, so a reloaded
		/// instance does not keep the previous state's ratio or link.
		/// </summary>
		protected override void INT_OnDeserializing()
		{
			base.INT_OnDeserializing();

			m_underlyingHolder.Underlying = null;
			m_etfRatio = 1.0;
		}

		#endregion

		#region Ctors

		/// <summary>
		/// Used by FromBinaryStream, which then fills in the state read from the stream.
		/// </summary>
		public UnderlyingETF()
		{
			m_securityType = SecurityType.ETF;
		}
		/// <summary>
		/// Takes the ratio from the symbol selection; the linked underlying stays unset until the
		/// Underlying property is assigned.
		/// </summary>
		public UnderlyingETF(IDataFeed df, SymbolSelection ss)
				:base(df, ss)
		{
			m_securityType = SecurityType.ETF;

			m_etfRatio = ss.ETFRatio;
		}
		/// <summary>
		/// Copies the ratio and the link reference; the base constructor copies the rest.
		/// </summary>
		public UnderlyingETF(UnderlyingETF rhs)
				: base(rhs)
		{
			m_securityType = SecurityType.ETF;

			m_etfRatio = rhs.m_etfRatio;
			m_underlyingHolder.Underlying = rhs.m_underlyingHolder.Underlying;
		}

		#endregion

		#region Interface Methods

		/// <summary>
		/// Runs the base calculation first, then overwrites the greeks for a non-zero ratio.
		/// Position delta is Delta times the position multiplier, so a ratio of 2 with a multiplier
		/// of 100 gives 50. Contract delta is Delta times PointValue times LotSize. Gamma, theta,
		/// vega and rho are set to zero because the payoff is linear. With a ratio near zero, the
		/// base values are kept.
		/// </summary>
		public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
		{
			base.Calculate(analysisDate);

			if (Math.Abs(m_etfRatio) > double.Epsilon)
			{
				prop_PositionDelta = this.Delta * prop_PositionMultiplier;
				prop_PositionGamma = 0;
				prop_PositionTheta = 0;
				prop_PositionVega = 0;
				prop_PositionRho = 0;

				prop_ContractDelta = this.Delta * this.PointValue * this.LotSize;
				prop_ContractGamma = 0;
				prop_ContractTheta = 0;
				prop_ContractVega = 0;
				prop_ContractRho = 0;
			}
		}

		#endregion

		#region Internal Methods

		protected override double GetDeltaPercent(DateTime analysisDate)
		{
			// The net mid price is scaled by 0.01 to express a one-percent move. For a non-zero
			// ratio, Delta times m_etfRatio equals 1. For example, a multiplier of 10 and a price
			// of 50 give 10 × 50 × 0.01 = 5. With a zero ratio, Delta is 1.0 and the product is 0.
			double underlyingPrice = GetNetPrice(analysisDate, DateTime.MaxValue, GetProfitLossPrice(ProfitLossPrice.Mid)) * 0.01;
			return this.Delta * PositionMultiplier * underlyingPrice * m_etfRatio;
		}

		/// <summary>
		/// Three cases. With no link it uses the base result. With a currency-cross link it returns
		/// PositionDelta unchanged. Otherwise it multiplies PositionDelta_AssetCurrency by the
		/// linked underlying's net mid price, taken from now up to this ETF's expiry date. In that
		/// last case the exchangeRate argument is not used.
		/// </summary>
		protected override double GetNotionalDelta_AssetCurrency(double exchangeRate)
		{
			double exchangeRateReverse;

			if (Underlying == null)
				return base.GetNotionalDelta_AssetCurrency(exchangeRate);
			else
				if (Underlying is UnderlyingCurrencyCross)
				return PositionDelta;
			else
				exchangeRateReverse = Underlying.GetNetPrice(TimeProvider.Now, ExpiryDate, Underlying.GetProfitLossPrice(ProfitLossPrice.Mid));

			return PositionDelta_AssetCurrency * exchangeRateReverse;
		}

		/// <summary>
		/// Uses the same branches as the asset-currency version. With a link that is not a currency
		/// cross, the asset-currency notional is multiplied by the rate: 1000 at 1.1 gives 1100.
		/// </summary>
		protected override double GetNotionalDelta(double notionalDeltaAssetCurrency, double exchangeRate)
		{
			if (Underlying == null)
				return base.GetNotionalDelta(notionalDeltaAssetCurrency, exchangeRate);
			else
				if (Underlying is UnderlyingCurrencyCross)
				return PositionDelta;

			return notionalDeltaAssetCurrency * exchangeRate;
		}

		/// <summary>
		/// Computes the P&amp;L at one price. The selection picks the load price and quantity, and
		/// quantity is scaled by PointValue and LotSize; a selection outside the three cases leaves
		/// the quantity at 0. Example: ratio 2, xPrice 100, load 45 and scaled quantity 10 give (50
		/// − 45) × 10 = 50, and a ratio of −2 gives −50.
		/// </summary>
		public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			double dividends, payoffValue;
			double averageLoadPrice = 0;
			double positionQuantity = 0;

			switch (selection)
			{
				case TradeSelection.ALL:
					averageLoadPrice = AverageLoadPrice;
					positionQuantity = Quantity * PointValue * LotSize;
					break;

				case TradeSelection.PAPER_TRADING:
					averageLoadPrice = PaperTradingAverageLoadPrice;
					positionQuantity = PaperTradingQuantity * PointValue * LotSize;
					break;

				case TradeSelection.REAL_MARKET:
					averageLoadPrice = RealMarketAverageLoadPrice;
					positionQuantity = RealMarketQuantity * PointValue * LotSize;
					break;
			}

			// A flat position returns 0 before any dividend lookup or ratio scaling.
			if (Math.Abs(positionQuantity) < double.Epsilon)
				return 0;

			// Dividends expected between now and analysisDate are added to the load price, which
			// lowers the payoff by that amount per unit.
			if (showDividends)
			{
				dividends = 0;
				if (m_dividends != null)
					dividends = m_dividends.GetDividendsBetween(TimeProvider.Now, analysisDate);

				averageLoadPrice += dividends;
			}

			// For a ratio near zero the price is used as given instead of being divided.
			if (Math.Abs(m_etfRatio) > double.Epsilon)
				xPrice /= Math.Abs(m_etfRatio);

			payoffValue = (xPrice - averageLoadPrice) * positionQuantity;

			if (m_etfRatio < 0)
			{
				payoffValue = -payoffValue;
			}
			return payoffValue;
		}

		/// <summary>
		/// Returns a payoff curve using the same formula as GetPayoffAt. It returns null when
		/// numSteps is below 1 or the ratio is near zero. Unlike the single-point method, a zero
		/// quantity does not return early; it produces a curve of zeros.
		/// </summary>
		public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			if (numSteps < 1)
				return null;

			double averageLoadPrice = 0;
			double positionQuantity = 0;

			switch (selection)
			{
				case TradeSelection.ALL:
					averageLoadPrice = AverageLoadPrice;
					positionQuantity = Quantity * PointValue * LotSize;
					break;

				case TradeSelection.PAPER_TRADING:
					averageLoadPrice = PaperTradingAverageLoadPrice;
					positionQuantity = PaperTradingQuantity * PointValue * LotSize;
					break;

				case TradeSelection.REAL_MARKET:
					averageLoadPrice = RealMarketAverageLoadPrice;
					positionQuantity = RealMarketQuantity * PointValue * LotSize;
					break;
			}

			if (Math.Abs(m_etfRatio) < double.Epsilon)
				return null;

			// The points start at xMin and stop one step before xMax. For example, 90 to 110 in 4
			// steps gives 90, 95, 100 and 105.
			double step = (xMax - xMin) / numSteps;

			double dividends = 0;
			if (showDividends && m_dividends != null)
			{
				dividends = m_dividends.GetDividendsBetween(TimeProvider.Now, analysisDate);
			}
			averageLoadPrice += dividends;

			double[] ret = new double[numSteps];
			double underlyingPrice = xMin;

			// The sign of a negative ratio is carried in the quantity here, and the loop then
			// divides by the absolute ratio.
			if (m_etfRatio < 0)
				positionQuantity = -positionQuantity;

			for (int i = 0; i < numSteps; i++)
			{
				// this is the underlying asset payoff
				ret[i] = ((underlyingPrice / Math.Abs(m_etfRatio)) - averageLoadPrice) * positionQuantity;

				// add the step
				underlyingPrice += step;
			}

			return ret;
		}

		/// <summary>
		/// Volatility does not affect a linear payoff, so the call forwards to GetCurvePayoff and
		/// ignores it.
		/// </summary>
		public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			return GetCurvePayoff(xMin, xMax, numSteps, analysisDate, showDividends, selection);
		}

		/// <summary>
		/// The ref date arguments are read but never reassigned here. A zero quantity returns the
		/// arrays as SetNumPoints sized them, without filling them.
		/// </summary>
		public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps,
																													ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
		{
			PayoffChartData ret;

			// std cases .. either disposed, no ratio, no numsteps ..
			if (IsDisposed)
				return null;
			if (Math.Abs(m_etfRatio) < double.Epsilon)
				return null;
			if (numSteps < 1)
				return null;

			// prepare the return structures .. payoff only curve .. the rest it's typed 0 ..
			ret = new PayoffChartData();
			ret.SetNumPoints(numSteps);

			if (Quantity == 0)
				return ret;

			// shift the price range by the dividends of the underlying
			if (Underlying != null && Underlying.Dividends != null)
			{
				// Both bounds move down by the linked underlying's dividends up to this ETF's
				// expiry. For example, a 90–110 range with dividends of 2 becomes 88–108.
				double dividends = Underlying.Dividends.GetDividendsBetween(atnowDate, m_expiryDate);
				xMax -= dividends;
				xMin -= dividends;
			}

			double averageLoadPrice = AverageLoadPrice;
			double positionQuantity = Quantity * PointValue * LotSize;

			// For a negative ratio, the sign goes into the quantity so the loop can divide by the
			// absolute ratio. This sign also carries into the delta curve.
			if (m_etfRatio < 0)
				positionQuantity = -positionQuantity;

			//
			// Compute Payoff at Expiry
			double step = (xMax - xMin) / numSteps;
			double underlyingPrice = xMin;

			for (int i = 0; i < numSteps; i++)
			{
				ret.AtExpiry[i] = ((underlyingPrice / Math.Abs(m_etfRatio)) - averageLoadPrice) * positionQuantity;
				underlyingPrice += step;
			}

			// NO Shifts and scalings for Underlying
			Array.Copy(ret.AtExpiry, ret.AtNow, ret.NumPoints);
			Array.Copy(ret.AtExpiry, ret.AtMontecarlo, ret.NumPoints);

			//
			// Compute deltas ..
			PayoffChartData.SetArrayValue(ref ret.DeltaCurve, positionQuantity);
			Array.Clear(ret.GammaCurve, 0, ret.NumPoints);

			//
			// Clear theta
			System.Array.Clear(ret.ThetaCurve, 0, ret.NumPoints);
			System.Array.Clear(ret.VegaCurve, 0, ret.NumPoints);
			System.Array.Clear(ret.RhoCurve, 0, ret.NumPoints);

			// that's it
			return ret;
		}

		#endregion

		/********************************** Deserializer Ver 1 Full save to DB */
		#region Internal DataFeed Methods

		// Funzione di salvataggio
		internal override bool SaveToDatabase(SQLiteConnection db)
		{
			// A failed child save sets this to false but does not stop the loop, so the remaining
			// items are still saved. A null connection or any thrown exception returns false, and
			// the exception is logged.
			bool allInserts = true;

			try
			{
				if (db == null)
					return false;

				#region inserisco il titolo

				// SQLite's REPLACE deletes any existing row that conflicts on a unique constraint
				// and then inserts the new one, so saving again overwrites the earlier row.
				using (SQLiteCommand insertCommand = new SQLiteCommand("REPLACE INTO [Underlyings] (" +
																				"[Id]               , [Bid]                , [Ask]             , [Last]               , [BidSize]          , [AskSize]  , " +
																				"[Volume]           , [FullName]           , [ExpiryDate]      , [TYPE]               , [ETFRatio]         , [UnderlyingId] , " +
																				"[Quantity]         , [CorrectionQuantity] , [LotSize]         , [PointValue]         , [PriceDecimalDigits], [MinTick] , " +
																				"[HistoricalVol]    , [AverageLoadPrice]   , [UnrealizedPNL]   , [Delta]              , [DeltaPercent]     " +
																				") VALUES (" +
																				"@id               , @bid                , @ask             , @last               , @bidsize          , @asksize  , " +
																				"@volume           , @fullname           , @expirydate      , @type               , @etfRatio         , @underlyingId , " +
																				"@quantity         , @correctionQuantity , @lotSize         , @pointValue         , @precisionDigits  , @mintick  , " +
																				"@historicalvol    , @averageLoadprice   , @unrealizedpnl   , @delta              , @deltaPercent     " +
																				")", db))
				{
					insertCommand.Parameters.Add(new SQLiteParameter("@id", DbType.String) { Value = m_id.ToString() });
					insertCommand.Parameters.Add(new SQLiteParameter("@bid", DbType.Double) { Value = this.Bid });
					insertCommand.Parameters.Add(new SQLiteParameter("@ask", DbType.Double) { Value = this.Ask });
					insertCommand.Parameters.Add(new SQLiteParameter("@last", DbType.Double) { Value = this.Last });
					// The sizes and volume go through a rounding helper and are then cast to int
					// to match the Int32 parameter type.
					insertCommand.Parameters.Add(new SQLiteParameter("@bidsize", DbType.Int32) { Value = (int)FXOptionEuropeanCallBarrierDownIn.ComputeRoundedValue(m_bidSize, '\u019B', '\u01B2') });
					insertCommand.Parameters.Add(new SQLiteParameter("@asksize", DbType.Int32) { Value = (int)FXOptionEuropeanCallBarrierDownIn.ComputeRoundedValue(m_askSize, '\u0091', '\u00B8') });
					insertCommand.Parameters.Add(new SQLiteParameter("@volume", DbType.Int32) { Value = (int)FXOptionEuropeanCallBarrierDownIn.ComputeRoundedValue(m_tradeVolume, '\u034B', '\u0362') });
					insertCommand.Parameters.Add(new SQLiteParameter("@fullname", DbType.String) { Value = this.Name });
					insertCommand.Parameters.Add(new SQLiteParameter("@expirydate", DbType.DateTime) { Value = ExpiryDate });
					insertCommand.Parameters.Add(new SQLiteParameter("@type", DbType.Int32) { Value = (int)SecurityType });
					insertCommand.Parameters.Add(new SQLiteParameter("@etfRatio", DbType.Double) { Value = m_etfRatio });
					// With no linked underlying, an empty string is stored as the underlying id.
					if (Underlying == null)
						insertCommand.Parameters.Add(new SQLiteParameter("@underlyingId", DbType.String) { Value = string.Empty });
					else
						insertCommand.Parameters.Add(new SQLiteParameter("@underlyingId", DbType.String) { Value = Underlying.ID.ToString() });
					insertCommand.Parameters.Add(new SQLiteParameter("@quantity", DbType.Int32) { Value = Quantity });
					insertCommand.Parameters.Add(new SQLiteParameter("@correctionQuantity", DbType.Int32) { Value = CorrectionQuantity });
					insertCommand.Parameters.Add(new SQLiteParameter("@lotSize", DbType.Double) { Value = LotSize });
					insertCommand.Parameters.Add(new SQLiteParameter("@pointValue", DbType.Double) { Value = PointValue });
					insertCommand.Parameters.Add(new SQLiteParameter("@precisionDigits", DbType.Int32) { Value = PriceDecimalDigits });
					insertCommand.Parameters.Add(new SQLiteParameter("@mintick", DbType.Double) { Value = MinTick });
					insertCommand.Parameters.Add(new SQLiteParameter("@historicalvol", DbType.Double) { Value = HistoricalVolatility });
					insertCommand.Parameters.Add(new SQLiteParameter("@averageLoadprice", DbType.Double) { Value = AverageLoadPrice });
					insertCommand.Parameters.Add(new SQLiteParameter("@unrealizedpnl", DbType.Double) { Value = UnRealized_AssetCurrency });
					insertCommand.Parameters.Add(new SQLiteParameter("@delta", DbType.Double) { Value = this.Delta });
					insertCommand.Parameters.Add(new SQLiteParameter("@deltaPercent", DbType.Double) { Value = this.DeltaPercent });

					insertCommand.ExecuteNonQuery();
				}

				#endregion

				#region inserisco le brokercosts
				// A broker-cost row is written only when broker costs exist; the perUnit and
				// valueBased flags are stored as 1 or 0.
				if (m_brokerCosts != null)
				{
					using (SQLiteCommand insertCommandSub = new SQLiteCommand(
																		"REPLACE INTO [UnderlyingsBrokerCosts] (" +
																		"[UnderlyingId]      , [MinimumContractCost], [MaximumContractCost], " +
																		"[PerUnitCost]       , [ValueBased]         , [ContractCost] " +
																		") VALUES (" +
																		"@underlyingId   , @minContractCost, @maxContractCost , " +
																		"@perUnitCost    , @valueBased     , @contractCost"+
																		")", db))
					{
						insertCommandSub.Parameters.Add(new SQLiteParameter("@underlyingId", DbType.String) { Value = m_id.ToString() });
						insertCommandSub.Parameters.Add(new SQLiteParameter("@minContractCost", DbType.Double) { Value = FXOptionEuropeanVanillaPut.ComputeMinCost(m_brokerCosts, 228, 146) });
						insertCommandSub.Parameters.Add(new SQLiteParameter("@maxContractCost", DbType.Double) { Value = FXOptionEuropeanCallBarrierUpIn.ReadMaxCost(m_brokerCosts, 318, 374) });
						insertCommandSub.Parameters.Add(new SQLiteParameter("@perUnitCost", DbType.Int32) { Value = (FXOptionEuropeanVanillaPut.HasPerUnitCost(m_brokerCosts, 875, 836) ? 1 : 0) });
						insertCommandSub.Parameters.Add(new SQLiteParameter("@valueBased", DbType.Int32) { Value = (FXOptionEuropeanVanillaPut.IsValueBased(m_brokerCosts, '\u02D1', 735) ? 1 : 0) });
						insertCommandSub.Parameters.Add(new SQLiteParameter("@contractCost", DbType.Double) { Value = FXOptionDoubleNoTouch.ComputeBrokerCost(m_brokerCosts, '\u00A2', '\u0080') });
						insertCommandSub.ExecuteNonQuery();
					}
				}
				#endregion

				#region dividends
				//
				// it is not an input: do not check id existance, simply save in or overwrite
				if (m_dividends != null)
				{
					// One command is reused for every dividend entry, and each entry overwrites
					// its own row.
					if (m_dividends.Items.Count > 0)
					{
						using (SQLiteCommand insertCommandSub = new SQLiteCommand(
																						"REPLACE INTO [UnderlyingsDividends] (" +
																						"[UnderlyingId]      , [DivDate]             , [DivValue] " +
																						") VALUES (" +
																						"@underlyingId   , @divDate         , @divValue"+
																						")", db))
						{
							foreach (KeyValuePair<DateTime, DividendEntry> kv in m_dividends.Items)
							{
								// Parameters.Add appends, so without Clear the collection would
								// hold the previous entry's parameters under the same names.
								insertCommandSub.Parameters.Clear();
								insertCommandSub.Parameters.Add( 
									new SQLiteParameter("@underlyingId", DbType.String) { Value = m_id.ToString() }
								);

								insertCommandSub.Parameters.Add(
									new SQLiteParameter("@divDate", DbType.DateTime) { Value = kv.Key}
								);
								
								insertCommandSub.Parameters.Add(
									new SQLiteParameter("@divValue", DbType.Double) { Value = kv.Value }
								);

								insertCommandSub.ExecuteNonQuery();
							}
						}
					}
				}
				#endregion

				#region dividends - realized
				//
				// it is not an input: do not check id existance, simply save in or overwrite

				if (m_dividends != null && m_dividends.RealizedDividends != null)
				{
					if (m_dividends.RealizedDividends.Count > 0)
					{
						using (SQLiteCommand insertCommandSub = new SQLiteCommand(
																						"REPLACE INTO [UnderlyingsDividendsRealized] (" +
																						"[UnderlyingId]  , [DividendDate], [DividendValue], [Quantity], [LotSize], [PointValue] , [RealizedAssetCurrency] " +
																						") VALUES (" +
																						"@underlyingId   , @dividendDate, @dividendValue   , @quantity, @lotSize, @pointValue  , @realizedAssetCurrency " +
																						")", db))
						{

							foreach (KeyValuePair<DateTime, RealizedDividend> kv in m_dividends.RealizedDividends)
							{
								// Null realized entries are skipped, so no row is written for
								// them.
								if (kv.Value == null)
									continue;

								insertCommandSub.Parameters.Clear();
								insertCommandSub.Parameters.Add(
									new SQLiteParameter("@underlyingId", DbType.String) { Value = m_id.ToString() });

								insertCommandSub.Parameters.Add(
									new SQLiteParameter("@dividendDate", DbType.DateTime) { Value = kv.Key });

								insertCommandSub.Parameters.Add(
									new SQLiteParameter("@dividendValue", DbType.Double) { Value = kv.Value.DividendValue});

								insertCommandSub.Parameters.Add(
									new SQLiteParameter("@quantity", DbType.Int32) { Value = kv.Value.Quantity});

								insertCommandSub.Parameters.Add(
									new SQLiteParameter("@lotSize", DbType.Double) { Value = kv.Value.LotSize});
								
								insertCommandSub.Parameters.Add(
									new SQLiteParameter("@pointValue", DbType.Double) { Value = kv.Value.PointValue });

								insertCommandSub.Parameters.Add(
									new SQLiteParameter("@realizedAssetCurrency", DbType.Double) { Value = kv.Value.RealizedAssetCurrency });

								insertCommandSub.ExecuteNonQuery();
							}
						}
					}
				}
				#endregion

				#region salvo le opzioni
				//
				// it is not an input: do not check id existance, simply save in or overwrite
				if (Options != null)
				{
					if (Options.Count > 0)
					{
						// Null and disposed options are skipped. Each remaining option is saved
						// through TrySave, and any failure clears allInserts.
						foreach (Option item in Options)
						{
							if (item == null)
								continue;

							if (item.IsDisposed)
								continue;

							if (!item.TrySave(db))
								allInserts = false;
						}
					}
				}

				#endregion

				#region salvo gli underlyings

				if (Futures != null)
				{
					if (Futures.Count > 0)
					{
						// Each future is saved through its own SaveToDatabase, which can save
						// further nested items on the same connection.
						foreach (Underlying item in Futures)
						{
							if (item == null)
								continue;

							if (item.IsDisposed)
								continue;

							if (!item.SaveToDatabase(db))
								allInserts = false;
						}
					}
				}
				#endregion
				#region salvo i trades

				if (m_trades != null)
				{
					if (m_trades.Trades != null)
					{
						// Only items whose runtime type is Trade are saved; any other items in the
						// list are passed over.
						foreach(var item in m_trades.Trades)
						{
							if (item is Trade)
							{
								if (!((Trade)item).SaveTrade(db))
									allInserts = false;
							}
						}
					}
				}

				#endregion

				return allInserts;
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
				return false;
			}
		}

		/// <summary>
		/// Writes the tag, version 1, the base state and the ratio into a private memory stream,
		/// then hands the writer and that stream to TradeList.WriteToStream. FromBinaryStream reads
		/// back in this exact order, so adding a field means changing both methods and the version.
		/// A null writer is logged and skipped; exceptions are logged, not rethrown.
		/// </summary>
		internal override void SerializeState(BinaryWriter writer)
		{
			try
			{
				if (writer == null)
				{
					Logger.Iceberg.Error("Metodo SerializeState per UnderlyingETF ha ricevuto un writer nullo, skip ..");
					return;
				}

				using (MemoryStream stream = new MemoryStream())
				{
					using (BinaryWriter streamWriter = new BinaryWriter(stream))
					{
						//
						// TAG and version
						streamWriter.Write(StreamTag);
						streamWriter.Write(1);

						SaveBinaryWriterBase(streamWriter);
						streamWriter.Write(m_etfRatio);

						TradeList.WriteToStream(writer, stream, 851, '\u032C');
					}
				}
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		// Funzione di caricamento
		internal static UnderlyingETF FromBinaryStream(MemoryStream stream, bool flag)
		{
			// Rewinds the stream, checks the tag, and passes the version and flag on to the base
			// reader. It then reads the ratio and calls INT_OnDeserialized. Any exception is
			// logged and returns null. Disposing the BinaryReader also closes the caller's stream.
			UnderlyingETF ret = null;

			try
			{
				if (stream == null)
				{
					Logger.Iceberg.Error("Metodo FromBinaryStream per UnderlyingETF ha ricevuto uno stream nullo, skip ..");
					return null;
				}

				//
				// put stream at initial point..
				stream.Seek(0, SeekOrigin.Begin );

				using (BinaryReader reader = new BinaryReader(stream))
				{
					//
					// TAG
					if (reader.ReadInt32() != StreamTag)
					{
						Logger.Iceberg.Error("Metodo DB_Load per UnderlyingETF ha trovato TAG non valido, skip ..");
						return null;
					}

					var underlyingEtf = new UnderlyingETF();

					#region Security.DB_Load V1
					//
					// Versione
					int version = reader.ReadInt32();
					underlyingEtf.ReadBinaryReaderBase(reader, version, flag);
					#endregion

					// Read right after the base state, matching the order in SerializeState.
					underlyingEtf.ETFFactor = reader.ReadDouble();
					underlyingEtf.INT_OnDeserialized();
					ret = underlyingEtf;
				}
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
				ret = null;
			}

			return ret;
		}
		#endregion

		#region Helpers

		/// <summary>
		/// Passes the parameter to the collection's Add and returns the value Add gives back.
		/// </summary>
		internal static int AddParameter<T0, T1>(T0 parameters, T1 parameter, char key1, short key2)
			where T0 : SQLiteParameterCollection
			where T1 : SQLiteParameter
		{
			return parameters.Add(parameter);
		}

		/// <summary>
		/// Returns the order's Symbol property as it is.
		/// </summary>
		internal static SymbolSelection ToSymbolSelection<T0>(T0 order, short key1, char key2) where T0 : SingleRealMarketOrder
		{
			return order.Symbol;
		}

		/// <summary>
		/// The value is cast with "as string", so any non-string object reaches UrlEncode as null.
		/// </summary>
		internal static string UrlEncodeValue<T0>(T0 value, short key1, short key2) where T0 : class
		{
			return HttpUtility.UrlEncode(value as string);
		}

		#endregion
	}
}
