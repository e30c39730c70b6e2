/*
 * Models a future tied to another Underlying. From the underlying's spot price and this future's
 * theoretical price it derives a continuous carry constant k, with F = S·e^(k·t) and t measured in
 * 365-day years, and from k an implied index, theoretical dividends and an annualized premium.
 * Calculate collects the prices and passes them to CalculateFutureParameters. Its results back the
 * dynamic property maps, and the payoff methods in non-stock mode price each x through
 * CalculateTheoreticalFuture with the stored constant. State is kept through .NET serialization
 * hooks, a signed and versioned binary block, and an SQLite upsert that also saves options,
 * futures and trades.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using beeCorrelation;
using renlaVel;
using beeHistoricalData;
using zalneBex;
using galdaLio.Portfolio;
using beeSettings;
using beeTheoreticals;
using DataFeed;
using System.Data.SQLite;
using System.Globalization;
using System.Runtime.Serialization;
using calneVo;

#endregion

namespace galdaLio
{
	/// <summary>
	///   Summary description for Future.
	/// </summary>
	public class UnderlyingFuture : Underlying
	{
		/// <summary>
		/// Written as the first Int32 of the block built by SerializeState and compared by
		/// LoadFromBinaryStream, which returns null on a mismatch.
		/// </summary>
		private const int SerializationSignature = 246738951;

		#region prop_*

		/// <summary>
		/// Underlying level implied by the future price from the last CalculateFutureParameters; it
		/// starts at 0 and keeps its previous value while the underlying price is NaN, zero or
		/// negative.
		/// </summary>
		public double TheoreticalIndex
		{
			get { return m_theoreticalIndex; }
		}

		public double TheoreticalDividends
		{
			get { return m_theoreticalDividends; }
		}

		/// <summary>
		/// Yearly carry rate k; it is 1 after construction and is recomputed only while the
		/// analysis date is before expiry and SetFixedFutureConstant has not pinned it.
		/// </summary>
		public double FutureConstant
		{
			get { return m_futureConstant; }
		}

		public Underlying Underlying
		{
			get { return m_underlying; }
			// Assigning calls Calculate, so the derived values refresh against the new underlying
			// at once; with null the price is NaN and CalculateFutureParameters keeps its earlier
			// results.
			set
			{
				m_underlying = value;
				Calculate();
			}
		}

		/// <summary>
		/// Held in percent: CalculateFutureParameters multiplies it by 0.01, so 5 means 5%. Setting
		/// it does not recalculate.
		/// </summary>
		public double RiskFreeRate
		{
			get { return m_riskFreeRate; }
			set { m_riskFreeRate = value; }
		}

		/// <summary>
		/// TreatAsStock makes the delta-percent and payoff overrides defer to the base Underlying;
		/// other modes price payoffs through the carry constant.
		/// </summary>
		public FutureMode FutureMode
		{
			get { return m_futureMode; }
			set { m_futureMode = value; }
		}

		/// <summary>
		/// When true, CalculateFutureParameters keeps m_futureConstant and derives dividends and
		/// the index from it. The flag is not serialized and is reset to false by
		/// INT_OnDeserializing.
		/// </summary>
		internal void SetFixedFutureConstant(bool value)
		{
			m_fixedFutureConstant = value;
		}

		/// <summary>
		/// Value stored by the last Calculate; the field is NonSerialized, so a deserialized or
		/// freshly loaded instance reads 0 until Calculate runs.
		/// </summary>
		public override double AnnualizedPremiumPercent
		{
			get { return m_annualizedPremiumPercent; }
		}

		#endregion

		#region Members

		protected double m_theoreticalIndex;
		protected double m_theoreticalIndexAtExpiry;
		protected double m_theoreticalDividends;
		protected double m_futureConstant;
		protected Underlying m_underlying;

		/// <summary>
		/// Optional on deserialization, so older data without it loads; the fallback values for
		/// these optional fields are assigned in INT_OnDeserializing.
		/// </summary>
		[OptionalField(VersionAdded = 2)] protected double m_riskFreeRate;

		[NonSerialized] protected bool m_fixedFutureConstant;

		[NonSerialized] protected double m_annualizedPremiumPercent;

		/// <summary>
		/// The default and data-feed constructors and INT_OnDeserializing replace this with
		/// TreatAsFuture; the copy constructor keeps TreatAsStock only when rhs is null.
		/// </summary>
		[OptionalField(VersionAdded = 3)] protected FutureMode m_futureMode = FutureMode.TreatAsStock;

		/// <summary>
		/// Read only for binary stream versions above 1, so older streams leave it at 1.
		/// </summary>
		[OptionalField(VersionAdded = 4)] protected double m_underlyingPriceFactor = 1;

		#endregion

		#region Dynamic Properties

		/// <summary>
		/// Registers the getters behind this future's named properties: m_propertiesMap returns raw
		/// values and m_formattedPropertiesMap display strings. Each delegate reads the fields when
		/// invoked, so callers see the values of the latest Calculate, not those at registration.
		/// </summary>
		protected override void InitDynamicProperties()
		{
			if (m_propertiesMap == null)
				m_propertiesMap = new Dictionary<Properties, Func<object>>();

			if (m_formattedPropertiesMap == null)
				m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();
			// Build the base entries, then remove this class's keys from prior creations
			{
				// On every call the base entries are built and this class's keys are removed
				// first, because Dictionary.Add throws on a duplicate key. The removal also drops
				// any base entries under the same keys, so the versions below replace them.
				base.InitDynamicProperties();
				m_formattedPropertiesMap.Remove(Properties.TheoreticalIndex);
				m_formattedPropertiesMap.Remove(Properties.TheoreticalDividends);
				m_formattedPropertiesMap.Remove(Properties.FutureConstant);
				m_formattedPropertiesMap.Remove(Properties.Type);
				m_formattedPropertiesMap.Remove(Properties.DaysToExpiry);
				m_formattedPropertiesMap.Remove(Properties.Underlying);
				m_formattedPropertiesMap.Remove(Properties.UnderlyingPrice);
				m_formattedPropertiesMap.Remove(Properties.RiskFreeRate);
				m_propertiesMap.Remove(Properties.TheoreticalIndex);
				m_propertiesMap.Remove(Properties.TheoreticalDividends);
				m_propertiesMap.Remove(Properties.FutureConstant);
				m_propertiesMap.Remove(Properties.Type);
				m_propertiesMap.Remove(Properties.DaysToExpiry);
				m_propertiesMap.Remove(Properties.Underlying);
				m_propertiesMap.Remove(Properties.UnderlyingPrice);
				m_propertiesMap.Remove(Properties.RiskFreeRate);
			}

			m_formattedPropertiesMap.Add(Properties.TheoreticalIndex,
			                             delegate
			                             {
				                             // Uses the underlying's decimal digits when one is
				                             // set, otherwise this future's own; with 3 digits,
				                             // 4512.3456 becomes "4512.346".
				                             int priceDigits = m_underlying?.PriceDecimalDigits ?? prop_PriceDecimalDigits;
				                             return m_theoreticalIndex.ToString("F" + priceDigits,
				                                                                CultureInfo.InvariantCulture);
			                             });
			m_formattedPropertiesMap.Add(Properties.TheoreticalDividends,
			                             delegate
			                             {
				                             int priceDigits = m_underlying?.PriceDecimalDigits ?? prop_PriceDecimalDigits;
				                             return m_theoreticalDividends.ToString("F" + priceDigits,
				                                                                    CultureInfo.InvariantCulture);
			                             });
			m_formattedPropertiesMap.Add(Properties.FutureConstant,
			                             delegate { return m_futureConstant.ToString("F3", CultureInfo.InvariantCulture); });
			m_formattedPropertiesMap.Add(Properties.Type, delegate { return Resources.SecurityTooltip_it.PushStreamingApi_pPresenter_PressReleaseCommandFundingRates; });
			m_formattedPropertiesMap.Add(Properties.DaysToExpiry,
			                             delegate
			                             {
				                             // Whole days to expiry, floored at 0 and rounded,
				                             // e.g. 12.6 days gives "13.00"; this ToString passes
				                             // no culture, so the current culture applies.
				                             return Math.Round(Math.Max(GetExpiryDays(DateTime.Now), 0), 0)
					                             .ToString("F2");
			                             });
			m_formattedPropertiesMap.Add(Properties.Underlying,
			                             delegate { return m_underlying != null ? m_underlying.Name : string.Empty; });
			m_formattedPropertiesMap.Add(Properties.UnderlyingPrice,
			                             delegate
			                             {
				                             // Delegates to the underlying's formatted Last entry,
				                             // so the text follows the underlying's own
				                             // formatting.
				                             return m_underlying != null
					                                    ? m_underlying.FormattedPropertiesMap[Properties.Last]()
					                                    : string.Empty;
			                             });
			m_formattedPropertiesMap.Add(Properties.RiskFreeRate,
			                             delegate { return m_riskFreeRate.ToString("F2", CultureInfo.InvariantCulture); });

			m_propertiesMap.Add(Properties.TheoreticalIndex, delegate { return m_theoreticalIndex; });
			m_propertiesMap.Add(Properties.TheoreticalDividends, delegate { return m_theoreticalDividends; });
			m_propertiesMap.Add(Properties.FutureConstant, delegate { return m_futureConstant; });
			m_propertiesMap.Add(Properties.Type, delegate { return SecurityType; });
			m_propertiesMap.Add(Properties.DaysToExpiry,
			                    delegate { return Math.Max(GetExpiryDays(DateTime.Now), 0); });
			m_propertiesMap.Add(Properties.Underlying, delegate { return m_underlying != null ? m_underlying.Name : string.Empty; });
			// Returns whatever the underlying's Last getter yields, or 0.0 with no underlying.
			m_propertiesMap.Add(Properties.UnderlyingPrice,
			                    delegate { return m_underlying != null ? m_underlying.PropertiesMap[Properties.Last]() : 0.0; });
			m_propertiesMap.Add(Properties.RiskFreeRate, delegate { return m_riskFreeRate; });
		}

		#endregion

		#region Cloning and Initializing

		/// <summary>
		/// Sets the values that fields missing from older serialized data fall back to: default
		/// rate, TreatAsFuture, unfixed constant and price factor 1.
		/// </summary>
		protected override void INT_OnDeserializing()
		{
			base.INT_OnDeserializing();
			m_riskFreeRate = Resources.Security.RiskFreeRateDialog_Init;
			m_futureMode = FutureMode.TreatAsFuture;
			m_fixedFutureConstant = false;
			m_underlyingPriceFactor = 1;
		}

		/// <summary>
		/// Starts with a constant of 1, no underlying and TreatAsFuture; derived values stay at
		/// these defaults until Calculate runs with an underlying.
		/// </summary>
		public UnderlyingFuture()
		{
			m_securityType = SecurityType.Future;
			m_theoreticalIndex = 0;
			m_theoreticalIndexAtExpiry = 0;
			m_theoreticalDividends = 0;
			m_futureConstant = 1;
			m_underlying = null;
			m_riskFreeRate = Resources.Security.RiskFreeRateDialog_Init;
			m_futureMode = FutureMode.TreatAsFuture;
			m_fixedFutureConstant = false;
		}

		/// <summary>
		/// Same defaults as the parameterless constructor, applied after the base sets up from the
		/// feed and symbol selection.
		/// </summary>
		internal UnderlyingFuture(IDataFeed iFeed, SymbolSelection ss)
			: base(iFeed, ss)
		{
			m_securityType = SecurityType.Future;
			m_theoreticalIndex = 0;
			m_theoreticalIndexAtExpiry = 0;
			m_theoreticalDividends = 0;
			m_futureConstant = 1;
			m_underlying = null;
			m_riskFreeRate = Resources.Security.RiskFreeRateDialog_Init;
			m_futureMode = FutureMode.TreatAsFuture;
			m_fixedFutureConstant = false;
		}

		/// <summary>
		/// Resets to defaults first so a null rhs still yields a usable future, then copies the
		/// future-specific fields; the underlying reference is shared with rhs, not duplicated.
		/// </summary>
		public UnderlyingFuture(UnderlyingFuture rhs)
			: base(rhs)
		{
			m_securityType = SecurityType.Future;
			m_theoreticalIndex = 0;
			m_theoreticalIndexAtExpiry = 0;
			m_theoreticalDividends = 0;
			m_futureConstant = 1;
			m_underlying = null;
			m_riskFreeRate = Resources.Security.RiskFreeRateDialog_Init;
			if (rhs == null)
				return;
			m_theoreticalIndex = rhs.m_theoreticalIndex;
			m_theoreticalIndexAtExpiry = rhs.m_theoreticalIndexAtExpiry;
			m_theoreticalDividends = rhs.m_theoreticalDividends;
			m_futureConstant = rhs.m_futureConstant;
			m_underlying = rhs.m_underlying;
			m_riskFreeRate = rhs.m_riskFreeRate;
			m_futureMode = rhs.m_futureMode;
			m_fixedFutureConstant = rhs.m_fixedFutureConstant;
		}

		/// <summary>
		/// Chooses the concrete class from the suggested security type: Future and ContinuousFuture
		/// both give a plain UnderlyingFuture, the two Fendetix types their own subclasses. A null
		/// selection or any other type returns null; with no suggestion, default(SecurityType) is
		/// tested.
		/// </summary>
		public static UnderlyingFuture CreateFuture(SymbolSelection ss)
		{
			if (ss == null)
				return null;

			object engine = ss.DataFeed;

			SecurityType type = default(SecurityType);
			if (ss.SuggestedSecurityType.HasValue)
				type = ss.SuggestedSecurityType.Value;

			if (type == SecurityType.Future)
			{
				return new UnderlyingFuture(engine as IDataFeed, ss);
			}

			if (type == SecurityType.ContinuousFuture)
			{
				// The direct cast throws InvalidCastException if DataFeed is a non-null object
				// that is not an IDataFeed, where the as-casts pass null instead.
				return new UnderlyingFuture((IDataFeed) engine, ss);
			}

			if (type == SecurityType.EquityFutureFendetix)
			{
				return new UnderlyingFutureFendetix(engine as IDataFeed, ss);
			}

			if (type == SecurityType.CryptoFutureFendetix)
			{
				return new UnderlyingFutureFendetixCrypto((IDataFeed) engine, ss);
			}

			return null;
		}

		#endregion

		#region Calculate

		/// <summary>
		/// Reuses the last analysis date, falling back to now while it is still MinValue.
		/// </summary>
		public override void Calculate()
		{
			DateTime today = m_lastCalcAnalysisDate;
			if (today == DateTime.MinValue)
			{
				today = DateTime.Now;
			}

			Calculate(today);
		}

		/// <summary>
		/// Runs the base calculation first, then reads the future and underlying prices and updates
		/// the carry values and the premium.
		/// </summary>
		public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
		{
			base.Calculate(analysisDate);

			// This future's theoretical price feeds both the carry constant and the premium.
			double futurePrice = GetProfitLossPrice(ProfitLossPrice.Theoretical);
			double underlyingTheoPrice = double.NaN;
			double underlyingPrice = double.NaN;

			if (m_underlying != null)
			{
				underlyingPrice = m_underlying.GetProfitLossPrice();

				// MinValue and MaxValue mark an unset or open-ended expiry; with either,
				// underlyingTheoPrice stays NaN.
				if (m_expiryDate != DateTime.MinValue &&
				    m_expiryDate != DateTime.MaxValue
				   )
					underlyingTheoPrice = m_underlying.GetNetPrice(analysisDate, m_expiryDate, underlyingPrice);
			}

			// The carry values use the spot underlyingPrice, while the premium below compares
			// against underlyingTheoPrice; a NaN there gives a NaN premium unless
			// CalculateAnnualizedPremium returns 0 first.
			CalculateFutureParameters(underlyingPrice, futurePrice, analysisDate);

			// and update the annualized premium
			m_annualizedPremiumPercent = CalculateAnnualizedPremium(underlyingTheoPrice);
		}

		/// <summary>
		/// Stops on a NaN, zero or negative underlying price and keeps earlier results. Before
		/// expiry it refreshes the constant and dividends; the index is refreshed on every call
		/// that passes the price checks. Example: S=100, F=102, 182.5 days gives t=0.5,
		/// k=ln(1.02)/0.5≈0.0396, index 102/e^0.0198≈100, and at 5% dividends
		/// 100·(0.05−0.0396)·0.5≈0.52.
		/// </summary>
		protected virtual void CalculateFutureParameters(double underlyingPrice, double futurePrice, DateTime analysisDate)
		{
			if (double.IsNaN(underlyingPrice))
				return;

			if (underlyingPrice < double.Epsilon)
				return;

			if (analysisDate < m_expiryDate)
			{
				if (!m_fixedFutureConstant)
					m_futureConstant = CalculateFutureConstant(underlyingPrice, futurePrice, m_expiryDate, analysisDate);
				m_theoreticalDividends = CalculateTheoreticalDividends(underlyingPrice, m_expiryDate, analysisDate,
				                                                       m_futureConstant, m_riskFreeRate * 0.01);
			}

			m_theoreticalIndex = CalculateTheoreticalIndex(futurePrice, m_expiryDate, analysisDate, m_futureConstant,
			                                               MinTick, underlyingPrice);
		}

		/// <summary>
		/// In future mode, Delta times PositionMultiplier is scaled by 1% of this future's net
		/// price carried to expiry.
		/// </summary>
		protected override double GetDeltaPercent(DateTime analysisDate)
		{
			if (m_futureMode == FutureMode.TreatAsStock)
				return base.GetDeltaPercent(analysisDate);

			double underlyingDeltaPercentOfUnderlying =
				GetNetPrice(analysisDate, ExpiryDate, GetProfitLossPrice()) * 0.01;

			return (Delta * PositionMultiplier * underlyingDeltaPercentOfUnderlying);
		}

		/// <summary>
		/// Standard modes multiply the position delta by the underlying's net price at expiry, e.g.
		/// 10 × 4500 = 45000. With no underlying the base rule applies, and a currency-cross
		/// underlying returns the position delta unscaled. UnderlyingInAssetCurrency returns the
		/// position delta; other modes give 0.
		/// </summary>
		protected override double GetNotionalDelta_AssetCurrency(double exchangeRate)
		{
			double underlyingFxTheoPrice;
			switch (NotionalMode)
			{
				case NotionalMode.StandardInAssetCurrency:
				case NotionalMode.StandardInExchangeCurrency:
					if (m_underlying == null)
						return base.GetNotionalDelta_AssetCurrency(exchangeRate);
					if (m_underlying is UnderlyingCurrencyCross)
						return PositionDelta_AssetCurrency;
					underlyingFxTheoPrice = m_underlying.GetNetPrice(DateTime.Now, ExpiryDate,
					                                                 m_underlying.GetProfitLossPrice());
					return PositionDelta_AssetCurrency*underlyingFxTheoPrice;
				case NotionalMode.UnderlyingInAssetCurrency:
					return PositionDelta_AssetCurrency;
				default:
					return 0.0;
			}
		}

		/// <summary>
		/// Converts with the exchange rate, e.g. 45000 at 1.1 gives 49500; a currency-cross
		/// underlying returns PositionDelta with no rate applied.
		/// </summary>
		protected override double GetNotionalDelta(double notionalDeltaAssetCurrency, double exchangeRate)
		{
			if (m_underlying == null)
				return base.GetNotionalDelta(notionalDeltaAssetCurrency, exchangeRate);

			if (m_underlying is UnderlyingCurrencyCross)
				return PositionDelta;

			return notionalDeltaAssetCurrency*exchangeRate;
		}

		#endregion

		#region Calculations

		// Calculate the risk free rate from card value for a future based on the analysis date
		public static double CalculateRiskFreeRate(double underlyingPrice, double futurePrice, DateTime analysisDate,
		                                           DateTime futureExpiryDate)
		{
			// The ratio of cash-and-carry: F/S = e^xt, where F is the future price, S is the underlying price,
			// x is the risk_free_rate and t is the time to expiry divided on the length of a year

			double tDelta;
			// A zero price, an open-ended date, or analysis at or after expiry returns 0, which
			// also keeps the division by t and the logarithm away from zero. E.g. S=100, F=102
			// with 182.5 days left: t=0.5, ln(1.02)/0.5≈0.0396.
			if (underlyingPrice == 0)
				return 0;
			if (futurePrice == 0)
				return 0;

			if (analysisDate == DateTime.MinValue)
				return 0;
			if (analysisDate == DateTime.MaxValue)
				return 0;

			if (futureExpiryDate == DateTime.MinValue)
				return 0;
			if (futureExpiryDate == DateTime.MaxValue)
				return 0;

			if (analysisDate >= futureExpiryDate)
				return 0;

			tDelta = (futureExpiryDate - analysisDate).TotalDays*(1/365.0);

			// x = ln(F/S)/t
			return Math.Log(futurePrice/underlyingPrice)/tDelta;
		}

		/// <summary>
		/// Simple annualized percentage by which the theoretical future price exceeds the given
		/// price: F=102, S=100 and half a year left give (1.02−1)/0.5·100 = 4. Time runs from
		/// DateTime.Now, and a past expiry returns 0.
		/// </summary>
		protected virtual double CalculateAnnualizedPremium(double underlyingPrice)
		{
			double tDelta;
			double futurePrice;
			if (underlyingPrice == 0)
				return 0;

			if (ExpiryDate == DateTime.MinValue)
				return 0;
			if (ExpiryDate == DateTime.MaxValue)
				return 0;
			// Return percentage
			tDelta = (ExpiryDate - DateTime.Now).TotalDays*0.0027397260273972603;
			if (tDelta < double.Epsilon)
				return 0;
			futurePrice = GetProfitLossPrice(ProfitLossPrice.Theoretical);
			return (100.0*((futurePrice/underlyingPrice - 1.0)/tDelta));
		}

		/// <summary>
		/// Carries a reference price to expiry as reference·e^(k·t), treating a past or zero span
		/// as one second, then rounds to tick when tick is nonzero. A k of 0 or exactly 1 returns
		/// defValue; the payoff methods pass x as defValue, so with the default constant of 1 they
		/// use x directly. E.g. x=100, k=0.0396, half a year: ≈102.
		/// </summary>
		public virtual double CalculateTheoreticalFuture(double reference, DateTime expiryDate, DateTime analysisDate,
		                                                 double k, double tick, double defValue)
		{
			double ret = defValue;
			if (Math.Abs(k) < double.Epsilon)
				return defValue;

			if (Math.Abs(k - 1.0) < double.Epsilon)
				return defValue;

			double inDays = (expiryDate - analysisDate).TotalDays;
			double inYears;
			if (inDays <= 0.0)
				inYears = 1.0 / 86400.0;
			else
				inYears = inDays/365.0;

			double factor = Math.Exp(k*inYears);
			if (Math.Abs(factor) > double.Epsilon)
				ret = reference*factor;
			if (Math.Abs(tick) > double.Epsilon && Math.Abs(ret) > double.Epsilon)
				ret = ret.RoundTick(tick);

			return ret;
		}

		/// <summary>
		/// Reverses the carry: future price divided by e^(k·t), e.g. 102/e^0.0198≈100, with a past
		/// span treated as one second. A zero or negative result falls back to the underlying
		/// price.
		/// </summary>
		private static double CalculateTheoreticalIndex(double futurePrice, DateTime expiryDate, DateTime analysisDate,
		                                                double futureConstant, double tick, double underlyingPrice)
		{
			double ret = underlyingPrice;
			double tDelta = (expiryDate - analysisDate).TotalDays;
			if (tDelta <= 0)
				tDelta = 1/86400.0;

			tDelta /= 365.0;
			double d = Math.Exp(futureConstant*tDelta);
			if (Math.Abs(d) > double.Epsilon)
				ret = futurePrice/d;

			if (ret <= 0)
				ret = underlyingPrice;
			return ret;
		}

		/// <summary>
		/// Solves F = S·e^(k·t) for k = −ln(S/F)/t, with t in 365-day years or one second once
		/// expired. Returns 1 when either price is zero; this value also makes
		/// CalculateTheoreticalFuture return x unchanged.
		/// </summary>
		private static double CalculateFutureConstant(double underlyingPrice, double futurePrice, DateTime expiryDate,
		                                              DateTime analysisDate)
		{
			double tDelta, ret;
			double ratio, logRatio;
			ret = 1;
			if (Math.Abs(underlyingPrice) < double.Epsilon)
				return ret;

			if (Math.Abs(futurePrice) < double.Epsilon)
				return ret;

			tDelta = (expiryDate - analysisDate).TotalDays;
			if (tDelta <= 0)
				tDelta = 1/86400.0;

			tDelta /= 365.0;
			ratio = underlyingPrice/futurePrice;
			// Prices of opposite sign give a negative ratio, so logRatio and the constant become
			// 0.
			if (ratio > 0)
				logRatio = -Math.Log(ratio);
			else
				logRatio = 0;

			ret = logRatio/tDelta;
			// A magnitude above 10 per year is replaced by 0; this happens e.g. for prices 100 and
			// 102 one second before expiry, where t is about 3.2e-8.
			if (Math.Abs(ret) > 10)
				ret = 0;
			return ret;
		}

		/// <summary>
		/// Dividends implied by the gap between rate and carry, S·(r−k)·t:
		/// 100·(0.05−0.0396)·0.5≈0.52. A zero constant or an expiry already reached gives 0.
		/// </summary>
		private static double CalculateTheoreticalDividends(double underlyingPrice, DateTime expiryDate,
		                                                    DateTime analysisDate, double futureConstant, double riskFreeRate)
		{
			double tDelta;
			if (Math.Abs(futureConstant) < double.Epsilon)
				return 0;

			tDelta = (expiryDate - analysisDate).TotalDays;
			if (tDelta <= 0)
				return 0;

			tDelta /= 365.0;
			return underlyingPrice*(riskFreeRate - futureConstant)*tDelta;
		}

		/// <summary>
		/// In future mode the payoff at underlying price xPrice is (theoretical future − load
		/// price) × quantity × point value × lot size for the chosen trade set. E.g. 2 contracts,
		/// point value 50, lot 1, load 4500, theoretical 4520: 20 × 100 = 2000. Underlying
		/// dividends up to expiry are subtracted from xPrice first, and no tick rounding is
		/// applied.
		/// </summary>
		public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice,
			bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			double loadPrice, quantity;
			if (m_futureMode == FutureMode.TreatAsStock)
				return base.GetPayoffAt(xPrice, analysisDate, referencePrice, showDividends, selection);

			if (IsDisposed)
				return 0.0;

			// Always use transaction prices for opend positions
			loadPrice = 0;
			quantity = 0;
			// Any other selection leaves quantity at 0, which returns 0 below.
			switch (selection)
			{
				case TradeSelection.ALL:
					loadPrice = AverageLoadPrice;
					quantity = Quantity*PointValue*LotSize;
					break;
				case TradeSelection.PAPER_TRADING:
					loadPrice = PaperTradingAverageLoadPrice;
					quantity = PaperTradingQuantity*PointValue*LotSize;
					break;
				case TradeSelection.REAL_MARKET:
					loadPrice = RealMarketAverageLoadPrice;
					quantity = RealMarketQuantity*PointValue*LotSize;
					break;
				default:
					break;
			}

			if (Math.Abs(quantity) < double.Epsilon)
				return 0.0;

			if (m_underlying != null && m_underlying.Dividends != null)
				xPrice -= m_underlying.Dividends.GetSum(analysisDate, m_expiryDate);

			return (CalculateTheoreticalFuture(xPrice, m_expiryDate, analysisDate, m_futureConstant, 0, xPrice) - loadPrice) *
			       quantity;
		}

		/// <summary>
		/// Samples numSteps points from xMin with step (xMax−xMin)/numSteps, so the last lies one
		/// step below xMax: 100..200 in 4 steps gives 100, 125, 150, 175. Both ends are shifted
		/// down by the dividend sum first. Zero quantity gives an all-zero array; a disposed object
		/// or numSteps below 1 gives null.
		/// </summary>
		public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate,
			bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
		{
			if (m_futureMode == FutureMode.TreatAsStock)
				return base.GetCurvePayoff(xMin, xMax, numSteps, analysisDate, showDividends, selection);

			if (IsDisposed)
				return null;

			if (numSteps < 1)
				return null;

			// Always use transaction prices for opend positions
			double[] ret = new double[numSteps];
			double loadPrice = 0;
			double quantity = 0;
			switch (selection)
			{
				case TradeSelection.ALL:
					loadPrice = AverageLoadPrice;
					quantity = Quantity*PointValue*LotSize;
					break;
				case TradeSelection.PAPER_TRADING:
					loadPrice = PaperTradingAverageLoadPrice;
					quantity = PaperTradingQuantity*PointValue*LotSize;
					break;
				case TradeSelection.REAL_MARKET:
					loadPrice = RealMarketAverageLoadPrice;
					quantity = RealMarketQuantity*PointValue*LotSize;
					break;
				default:
					break;
			}

			if (Math.Abs(quantity) < double.Epsilon)
				return ret;

			if (m_underlying != null && m_underlying.Dividends != null)
			{
				double dividends = m_underlying.Dividends.GetSum(analysisDate, m_expiryDate);
				xMax -= dividends;
				xMin -= dividends;
			}

			double dx = (xMax - xMin)/numSteps;
			double x = xMin;
			int i = 0;

			while (i < numSteps)
			{
				double xTheoFuture = CalculateTheoreticalFuture(x, m_expiryDate, analysisDate, m_futureConstant, 0, x);
				ret[i] = (xTheoFuture - loadPrice)*quantity;
				x += dx;
				++i;
			}
			return ret;
		}

		/// <summary>
		/// Drops the volatility and calls GetCurvePayoff, which in TreatAsStock mode itself goes to
		/// the base GetCurvePayoff.
		/// </summary>
		public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps,
		                                                       DateTime analysisDate, bool showDividends = true,
		                                                       TradeSelection selection = TradeSelection.ALL)
		{
			return GetCurvePayoff(xMin, xMax, numSteps, analysisDate, showDividends, selection);
		}

		/// <summary>
		/// Fills payoff curves at expiry, at now and at the Monte Carlo date on the same x grid as
		/// GetCurvePayoff, using only total quantity and average load price. The dividend sum runs
		/// from atnowDate to expiry. The ref dates are read here, never reassigned.
		/// </summary>
		public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate,
			ref DateTime montecarloDate, double referencePrice)
		{
			if (IsDisposed)
				return null;

			if (m_futureMode == FutureMode.TreatAsStock)
				return base.GetPayoffChartData(xMin, xMax, numSteps, ref expiryDate, ref atnowDate, ref montecarloDate, referencePrice);

			if (numSteps < 1)
				return null;

			PayoffChartData ret = new PayoffChartData();
			ret.SetNumPoints(numSteps);

			if (Quantity == 0)
				return ret;

			if (m_underlying != null && m_underlying.Dividends != null)
			{
				double dividends = m_underlying.Dividends.GetSum(atnowDate, m_expiryDate);
				xMax -= dividends;
				xMin -= dividends;
			}

			// Always use transaction prices for opend positions
			double loadPrice = AverageLoadPrice;
			double quantity = Quantity*PointValue*LotSize;
			double dx = (xMax - xMin)/numSteps;
			DateTime expiry = expiryDate;
			DateTime atNow = atnowDate;

			// Index 0 fills AtExpiry and index 1 AtNow; the two writes go to separate arrays, so
			// Parallel.For can run them together. expiry and atNow copy the ref parameters because
			// a local function cannot capture ref parameters.
			void ParallelForLoop(int i)
			{
				if (i == 0)
				{
					double expiryPrice = xMin;
					int j = 0;
					while (j < numSteps)
					{
						// When expiry equals m_expiryDate the span is clamped to one second, so
						// each point is essentially (x − load) × quantity.
						double xTheoFuture = CalculateTheoreticalFuture(expiryPrice, m_expiryDate, expiry, m_futureConstant, 0, expiryPrice);
						ret.AtExpiry[j] = (xTheoFuture - loadPrice) * quantity;
						expiryPrice += dx;
						++j;
					}
				}
				else
				{
					double nowPrice = xMin;
					int j = 0;
					while (j < numSteps)
					{
						double xTheoFuture = CalculateTheoreticalFuture(nowPrice, m_expiryDate, atNow, m_futureConstant, 0, nowPrice);
						ret.AtNow[j] = (xTheoFuture - loadPrice) * quantity;
						nowPrice += dx;
						++j;
					}
				}
			}

			Parallel.For(0, 2, ParallelForLoop);
			// The Monte Carlo curve copies the expiry curve when its date matches expiry. It
			// copies the now curve when the date matches now, is MinValue or MaxValue, or falls
			// before 1970. Otherwise it computes its own series.
			if (montecarloDate == expiryDate)
				Array.Copy(ret.AtExpiry, ret.AtMontecarlo, ret.NumPoints);
			else if (montecarloDate == atnowDate
			         || montecarloDate == DateTime.MinValue
			         || montecarloDate == DateTime.MaxValue
			         || montecarloDate.Year < 1970)
				Array.Copy(ret.AtNow, ret.AtMontecarlo, ret.NumPoints);
			else
			{
				double montecarloPrice = xMin;
				int j = 0;
				double xTheoFuture;
				while (j < numSteps)
				{
					xTheoFuture = CalculateTheoreticalFuture(montecarloPrice, m_expiryDate, montecarloDate, m_futureConstant, 0,
						montecarloPrice);
					ret.AtMontecarlo[j] = (xTheoFuture - loadPrice) * quantity;
					montecarloPrice += dx;
					++j;
				}
			}

			// For future, use DeltaCurve as delta array
			PayoffChartData.SetArrayValue(ref ret.DeltaCurve, quantity);
			Array.Clear(ret.GammaCurve, 0, ret.NumPoints); // This curve is not useful
			Array.Clear(ret.ThetaCurve, 0, ret.NumPoints); // This curve is not useful
			Array.Clear(ret.VegaCurve, 0, ret.NumPoints); // This curve is not useful
			Array.Clear(ret.RhoCurve, 0, ret.NumPoints); // This curve is not useful

			return ret;
		}

		#endregion

		#region De-/Serialization + Load/Save
		/// <summary>
		/// Writes the signature, stream version 2 and the fields into a MemoryStream, then copies
		/// it to the writer's base stream. Version 2 tells ReadBinaryReaderBase to expect
		/// m_underlyingPriceFactor. Errors are logged, not thrown.
		/// </summary>
		internal override void SerializeState(BinaryWriter writer)
		{
			try
			{
				if (writer == null)
				{
					Logger.Iceberg.Error("Writer is NULL");
					return;
				}

				using (MemoryStream stream = new MemoryStream())
				{
					using (BinaryWriter streamWriter = new BinaryWriter(stream))
					{
						streamWriter.Write(SerializationSignature);
						streamWriter.Write(2);
						SaveBinaryWriterBase(streamWriter);
						stream.WriteTo(writer.BaseStream);
					}
				}
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		/// <summary>
		/// Seeks to the start before reading, and disposing the reader also closes the stream. A
		/// null stream, a wrong signature or an exception gives null. Otherwise a fresh
		/// parameterless instance reads the fields for the stored version.
		/// </summary>
		internal static UnderlyingFuture LoadFromBinaryStream(MemoryStream stream, bool reloadSymbolFromSymbolManager)
		{
			try
			{
				if (stream == null)
				{
					Logger.Iceberg.Error("StreamNull");
					return null;
				}

				stream.Seek(0, SeekOrigin.Begin);
				using (BinaryReader reader = new BinaryReader(stream))
				{
					if (reader.ReadInt32() != SerializationSignature)
					{
						Logger.Iceberg.Error("Serialization Method Invalid");
						return null;
					}

					UnderlyingFuture o = new UnderlyingFuture();
					int streamVersion = reader.ReadInt32();
					o.ReadBinaryReaderBase(reader, streamVersion, reloadSymbolFromSymbolManager);
					return o;
				}
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
				return null;
			}
		}

		/// <summary>
		/// Field order must mirror SaveBinaryWriterBase exactly, base fields first;
		/// INT_OnDeserialized runs only after all of them are read. An exception is logged and
		/// leaves the fields read so far in place.
		/// </summary>
		protected override void ReadBinaryReaderBase(BinaryReader b, int streamVersion, bool reloadSymbolFromSymbolManager)
		{
			try
			{
				if (b == null)
				{
					Logger.Iceberg.Error("Reader is NULL");
					return;
				}

				base.ReadBinaryReaderBase(b, streamVersion, reloadSymbolFromSymbolManager);
				m_theoreticalIndex = b.ReadDouble();
				m_theoreticalIndexAtExpiry = b.ReadDouble();
				m_theoreticalDividends = b.ReadDouble();
				m_futureConstant = b.ReadDouble();
				m_riskFreeRate = b.ReadDouble();
				m_futureMode = (FutureMode) b.ReadInt32();
				if (streamVersion > 1)
					m_underlyingPriceFactor = b.ReadDouble();

				INT_OnDeserialized();
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		/// <summary>
		/// Always writes m_underlyingPriceFactor last, matching the version 2 that SerializeState
		/// writes.
		/// </summary>
		protected override void SaveBinaryWriterBase(BinaryWriter b)
		{
			try
			{
				if (b == null)
				{
					Logger.Iceberg.Error("Writer is NULL");
					return;
				}

				base.SaveBinaryWriterBase(b);
				b.Write(m_theoreticalIndex);
				b.Write(m_theoreticalIndexAtExpiry);
				b.Write(m_theoreticalDividends);
				b.Write(m_futureConstant);
				b.Write(m_riskFreeRate);
				b.Write((int) m_futureMode);
				b.Write(m_underlyingPriceFactor);
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		#endregion

		/// <summary>
		/// Upserts this future's row, then its broker costs, dividends and realized dividends, then
		/// saves its options, futures and trades. Nested results are combined with &amp;=, so one
		/// failure makes the result false while the rest are still attempted. An exception stops
		/// the remaining steps, is logged, and returns false.
		/// </summary>
		internal override bool SaveToDatabase(SQLiteConnection connection)
		{
			bool ret = true;
			try
			{
				if (connection == null)
					return false;
				// Column and placeholder lists come from DBLayoutDefinition and
				// DBLayoutDefinition_Values; every parameter added below needs a placeholder
				// there.
				using (SQLiteCommand cmd = new SQLiteCommand("INSERT OR REPLACE INTO " + Resources.SecurityTooltip_it.DBTableName +
				                                             " (" + DBLayoutDefinition + ") " + "VALUES (" + DBLayoutDefinition_Values + ")", connection))
				{
					cmd.Parameters.Add(new SQLiteParameter("@ID", System.Data.DbType.String) {Value = m_id.ToString()});
					cmd.Parameters.Add(new SQLiteParameter("@TheoreticalIndex", System.Data.DbType.Double) {Value = m_theoreticalIndex});
					cmd.Parameters.Add(new SQLiteParameter("@TheoreticalIndexAtExpiry", System.Data.DbType.Double) {Value =
						m_theoreticalIndexAtExpiry});
					cmd.Parameters.Add(new SQLiteParameter("@TheoreticalDividends", System.Data.DbType.Double) {Value =
						m_theoreticalDividends});
					cmd.Parameters.Add(new SQLiteParameter("@FutureConstant", System.Data.DbType.Double) {Value = m_futureConstant});
					cmd.Parameters.Add(new SQLiteParameter("@RiskFreeRate", System.Data.DbType.Double) {Value = m_riskFreeRate});
					cmd.Parameters.Add(new SQLiteParameter("@FutureMode", System.Data.DbType.Int32) {Value = (int) FutureMode});
					// With no underlying, an empty string is stored as its ID.
					if (m_underlying != null)
					{
						cmd.Parameters.Add(new SQLiteParameter("@Underlying", System.Data.DbType.String) {Value =
							m_underlying.ID.ToString()});
					}
					else
					{
						cmd.Parameters.Add(new SQLiteParameter("@Underlying", System.Data.DbType.String) {Value = string.Empty});
					}

					cmd.Parameters.Add(new SQLiteParameter("@Bid", System.Data.DbType.Double) {Value = Bid});
					cmd.Parameters.Add(new SQLiteParameter("@Ask", System.Data.DbType.Double) {Value = Ask});
					// Sizes are rounded for Int32 columns; Math.Round rounds halves to even, so
					// 2.5 stores 2.
					cmd.Parameters.Add(new SQLiteParameter("@BidSize", System.Data.DbType.Int32) {Value = (int) Math.Round(m_bidSize)});
					cmd.Parameters.Add(new SQLiteParameter("@AskSize", System.Data.DbType.Int32) {Value = (int) Math.Round(m_askSize)});
					cmd.Parameters.Add(new SQLiteParameter("@TradeSize", System.Data.DbType.Int32) {Value = (int) Math.Round(m_tradeVolume)});
					cmd.Parameters.Add(new SQLiteParameter("@Last", System.Data.DbType.Double) {Value = Last});
					cmd.Parameters.Add(new SQLiteParameter("@PriceDecimalDigits", System.Data.DbType.Int32) {Value =
						PriceDecimalDigits});
					cmd.Parameters.Add(new SQLiteParameter("@Name", System.Data.DbType.String) {Value = Name});
					cmd.Parameters.Add(new SQLiteParameter("@SecurityType", System.Data.DbType.Int32) {Value = (int) SecurityType});
					cmd.Parameters.Add(new SQLiteParameter("@ExpiryDate", System.Data.DbType.DateTime) {Value = ExpiryDate});
					cmd.Parameters.Add(new SQLiteParameter("@MinTick", System.Data.DbType.Double) {Value = MinTick});
					cmd.Parameters.Add(new SQLiteParameter("@HistoricalVolatility", System.Data.DbType.Double) {Value =
						HistoricalVolatility});
					cmd.Parameters.Add(new SQLiteParameter("@AverageLoadPrice", System.Data.DbType.Double) {Value =
						AverageLoadPrice});
					cmd.Parameters.Add(new SQLiteParameter("@Quantity", System.Data.DbType.Int32) {Value = Quantity});
					cmd.Parameters.Add(new SQLiteParameter("@PointValue", System.Data.DbType.Double) {Value = PointValue});
					cmd.Parameters.Add(new SQLiteParameter("@LotSize", System.Data.DbType.Double) {Value = LotSize});
					cmd.Parameters.Add(new SQLiteParameter("@CorrectionQuantity", System.Data.DbType.Int32) {Value =
						CorrectionQuantity});
					cmd.Parameters.Add(new SQLiteParameter("@DeltaPercent", System.Data.DbType.Double) {Value = DeltaPercent});
					cmd.Parameters.Add(new SQLiteParameter("@Delta", System.Data.DbType.Double) {Value = Delta});
					cmd.Parameters.Add(new SQLiteParameter("@UnRealized_AssetCurrency", System.Data.DbType.Double) {Value =
						UnRealized_AssetCurrency});
					cmd.ExecuteNonQuery();
				}

				if (m_brokerCosts != null)
				{
					using (SQLiteCommand cmd =
						new SQLiteCommand("INSERT OR REPLACE INTO " + Resources.TradeTooltip.DBTable_BrokerCosts + " (SecurityId, MinCost, MaxCost, PerUnit, ValueBased, BrokerCosts) VALUES (@ID, @MinCost, @MaxCost, @PerUnit, @ValueBased, @Value)",
						                  connection))
					{
						cmd.Parameters.Add(new SQLiteParameter("@ID", System.Data.DbType.String) {Value = m_id.ToString()});
						cmd.Parameters.Add(new SQLiteParameter("@MinCost", System.Data.DbType.Double) {Value = m_brokerCosts.MinCost});
						cmd.Parameters.Add(new SQLiteParameter("@MaxCost", System.Data.DbType.Double) {Value = m_brokerCosts.MaxCost});
						cmd.Parameters.Add(new SQLiteParameter("@PerUnit", System.Data.DbType.Int32) {Value =
							m_brokerCosts.IsPerUnit ? 1 : 0});
						cmd.Parameters.Add(new SQLiteParameter("@ValueBased", System.Data.DbType.Int32) {Value =
							m_brokerCosts.IsValueBased ? 1 : 0});
						cmd.Parameters.Add(new SQLiteParameter("@Value", System.Data.DbType.Double) {Value = m_brokerCosts.Value});
						cmd.ExecuteNonQuery();
					}
				}

				if (m_dividends != null
					&& m_dividends.Count > 0
					)
				{
					using (
						SQLiteCommand cmd =
							new SQLiteCommand(
								"INSERT OR REPLACE INTO " + Resources.Trade.DBTable_UnderlyingCommodity +
								" (SecurityId, Date, DividendValue) VALUES (@ID, @Date, @DividendValue)",
								connection))
					{
						foreach (KeyValuePair<DateTime, DividendEntry> e in m_dividends.Items)
						{
							// One command serves every entry; clearing before re-adding the same
							// parameter names keeps each row's values separate.
							cmd.Parameters.Clear();
							cmd.Parameters.Add(new SQLiteParameter("@ID", System.Data.DbType.String) {Value = m_id.ToString()});
							cmd.Parameters.Add(new SQLiteParameter("@Date", System.Data.DbType.DateTime) {Value = e.Key});
							cmd.Parameters.Add(new SQLiteParameter("@DividendValue", System.Data.DbType.Double) {Value = e.Value});
							cmd.ExecuteNonQuery();
						}
					}
				}

				// Insert realized dividends
				if (m_dividends != null
					&& m_dividends.RealizedDividends != null
					&& m_dividends.RealizedDividends.Count > 0
					)
				{
					// The SQL text comes from the resource, so the parameter names below must
					// match its placeholders.
					using (SQLiteCommand cmd = new SQLiteCommand(Resources.SupportStatus.DBTable_RealizedDividends, connection))
					{
						foreach (KeyValuePair<DateTime, RealizedDividend> e in m_dividends.RealizedDividends)
						{
							if (e.Value == null)
								continue;
							cmd.Parameters.Clear();
							cmd.Parameters.Add(new SQLiteParameter("@SecurityId", System.Data.DbType.String) {Value = m_id.ToString()});
							cmd.Parameters.Add(new SQLiteParameter("@Date", System.Data.DbType.DateTime) {Value = e.Key});
							cmd.Parameters.Add(new SQLiteParameter("@DividendValue", System.Data.DbType.Double) {Value =
								e.Value.DividendValue});
							cmd.Parameters.Add(new SQLiteParameter("@Quantity", System.Data.DbType.Int32) {Value =
								e.Value.Quantity});
							cmd.Parameters.Add(new SQLiteParameter("@LotSize", System.Data.DbType.Double) {Value =
								e.Value.LotSize});
							cmd.Parameters.Add(new SQLiteParameter("@PointValue", System.Data.DbType.Double) {Value =
								e.Value.PointValue});
							cmd.Parameters.Add(new SQLiteParameter("@RealizedAssetCurrency", System.Data.DbType.Double)
							{
								Value = e.Value.RealizedAssetCurrency
							});
							cmd.ExecuteNonQuery();
						}
					}
				}

				if (Options != null
					&& Options.Count > 0
					)
				{
					foreach (Option o in Options)
					{
						if (o == null)
							continue;
						// Disposed options are skipped; each save's result is ANDed into ret.
						if (!o.IsDisposed)
							ret &= o.TrySave(connection);
					}
				}

				if (Futures != null
					&& Futures.Count > 0
					)
				{
					foreach (UnderlyingFuture f in Futures)
					{
						if (f == null)
							continue;
						// Nested futures are saved through this same method, so their own options,
						// futures and trades follow.
						if (!f.IsDisposed)
							ret &= f.SaveToDatabase(connection);
					}
				}

				if (m_trades != null
					&& m_trades.Trades != null
					)
				{
					foreach (Trade t in m_trades.Trades)
					{
						if (t == null)
							continue;
						// Every non-null trade is saved, with no disposed check.
						ret &= t.SaveTrade(connection);
					}
				}
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
				ret = false;
			}
			return ret;
		}
	}
}
