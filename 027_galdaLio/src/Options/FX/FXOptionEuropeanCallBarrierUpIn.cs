/*
 * Defines a European FX call option with an upper knock-in barrier, built on the call-barrier base
 * class. It exposes the upper barrier through the base dynamic-property maps. When the underlying
 * is set, it feeds vanna-volga ATM, 25-delta risk reversal and butterfly mid volatilities into its
 * barrier calculator. Every constructor and deserialization sets the upper barrier type to
 * knock-in. Writes to the calculator are guarded by m_calculatorLock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace galdaLio.Options.FX
{
	public partial class FXOptionEuropeanCallBarrierUpIn : FXOptionCallBarrier
	{
		#region Properties

		public override galdaLio.Underlyings.Underlying Underlying
		{
			get
			{
				return base.Underlying;
			}
			// The base value is stored first; the volatility refresh after it is skipped when the
			// value or calculator is null, or when no FX term structure or term is found.
			set
			{
				base.Underlying = value;

				if (value == null || m_calculator == null)
					return;

				object volatilityTermStructure = FXOptionTouchPutWindow.GetVolatilityTermStructure<string>(galdaLio.Underlyings.UnderlyingCommodity.ResolveIdentifier<elbeRen.FXPairIdentifier>(new elbeRen.FXPairIdentifier(value.Name), 500, 426), true, 'X', ';');

				if (volatilityTermStructure as elbeRen.FXVolatilityTermStructure == null)
					return;

				// An unset last analysis date (DateTime.MinValue) falls back to the current time,
				// so maturity is measured from now.
				DateTime analysisDate = m_lastCalcAnalysisDate;

				if (analysisDate == DateTime.MinValue)
					analysisDate = DateTime.Now;

				TimeSpan expiryTime = ExpiryDate - analysisDate;
				// Time to maturity is in years on a 365-day basis, e.g. 73 days to expiry gives
				// 0.2.
				double ttm = expiryTime.TotalDays / 365.0;
				object volatilityTerm = ((elbeRen.FXVolatilityTermStructure)volatilityTermStructure).GetVolatilityTermByExpiry(ttm);

				if (volatilityTerm as elbeRen.FX.VolatilityTerm == null)
					return;

				// The three volatilities are written under the calculator lock, so another thread
				// holding that lock sees them set together.
				lock (m_calculatorLock)
				{
					m_calculator.VannaVolgaATMVolatility = ((elbeRen.FX.VolatilityTerm)volatilityTerm).ATM.Mid;
					m_calculator.VannaVolgaRiskReversal25Volatility = ((elbeRen.FX.VolatilityTerm)volatilityTerm).RR25.Mid;
					m_calculator.VannaVolgaButterfly25Volatility = ((elbeRen.FX.VolatilityTerm)volatilityTerm).BF25.Mid;
				}
			}
		}

		#endregion

		#region Dynamic properties

		protected override void InitDynamicProperties()
		{
			if (m_formattedPropertiesMap == null)
				m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

			if (m_propertiesMap == null)
				m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

			// The maps are filled only once: a non-empty formatted map means initialization
			// already ran.
			if (m_formattedPropertiesMap.Count > 0)
				return;

			base.InitDynamicProperties();

			// The base entries are removed before adding, because Dictionary.Add throws on an
			// existing key.
			m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
			m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);

			m_propertiesMap.Remove(Security.Properties.Barrier);
			m_propertiesMap.Remove(Security.Properties.BarrierType);

			m_formattedPropertiesMap.Add(Security.Properties.Barrier, new Func<string>(GetUpperBarrierFormatted));
			m_formattedPropertiesMap.Add(Security.Properties.BarrierType, new Func<string>(GetUpperBarrierTypeFormatted));

			m_propertiesMap.Add(Security.Properties.Barrier, new Func<object>(GetUpperBarrier));
			m_propertiesMap.Add(Security.Properties.BarrierType, new Func<object>(GetUpperBarrierType));
		}

		#endregion

		protected override void INT_OnDeserialized()
		{
			base.INT_OnDeserialized();

			// Knock-in is set again after base deserialization, so the stored state cannot change
			// this class's fixed barrier type.
			m_upperBarrierType = elbeRen.BarrierKnockInOutEnum.KnockIn;
		}

		#region Constructors / destructors

		public FXOptionEuropeanCallBarrierUpIn() : base()
		{
			m_securityType = global::DataFeed.SecurityType.FX_OPTION_EUROPEAN_CALL_UP_IN;
			m_upperBarrierType = elbeRen.BarrierKnockInOutEnum.KnockIn;

			m_calculator = new elbeRen.FXOptionCalcBarrierEuropeanCallUpIn();
		}

		public FXOptionEuropeanCallBarrierUpIn(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss) : base(df, ss)
		{
			m_securityType = global::DataFeed.SecurityType.FX_OPTION_EUROPEAN_CALL_UP_IN;
			m_upperBarrierType = elbeRen.BarrierKnockInOutEnum.KnockIn;

			m_calculator = new elbeRen.FXOptionCalcBarrierEuropeanCallUpIn();
		}

		public FXOptionEuropeanCallBarrierUpIn(FXOptionEuropeanCallBarrierUpIn rhs) : base(rhs)
		{
			m_securityType = global::DataFeed.SecurityType.FX_OPTION_EUROPEAN_CALL_UP_IN;
			m_upperBarrierType = elbeRen.BarrierKnockInOutEnum.KnockIn;

			// The source calculator is copied under the source's lock; a null source or calculator
			// gets a fresh up-and-in calculator instead.
			if (rhs != null && rhs.m_calculator != null)
			{
				lock (rhs.m_calculatorLock)
				{
					m_calculator = OptionFutureBlackScholesPut.CopyOptionCalc<elbeRen.OptionCalc>(rhs.m_calculator, 377, 335);
				}
			}
			else
				m_calculator = new elbeRen.FXOptionCalcBarrierEuropeanCallUpIn();
		}

		#endregion
		#region Serialization

		/// <summary>
		/// Saves data to binary.
		/// </summary>
		/// <param name="bw"></param>
		internal override void WriteBinaryState(BinaryWriter bw)
		{
			SaveBinaryWriter(bw, 151185132);
		}

		#endregion

		#region Private

		#region Dynamic properties

		private string GetUpperBarrierFormatted()
		{
			// With PriceDecimalDigits of 4 the format is "0.#####", giving up to five decimals
			// with trailing zeros dropped; zero or fewer digits formats as a whole number.
			string digitsFormat = (PriceDecimalDigits > 0 ? "0.".PadRight(PriceDecimalDigits + 3, '#') : "0");

			double value = UpperBarrier;

			// Invariant culture keeps '.' as the decimal separator whatever the machine locale.
			return value.ToString(digitsFormat, System.Globalization.CultureInfo.InvariantCulture);
		}

		private string GetUpperBarrierTypeFormatted()
		{
			return (UpperBarrierType).ToString();
		}

		private object GetUpperBarrier()
		{
			// Boxes the double so it fits the object-valued property map.
			object value = UpperBarrier;

			return value;
		}

		private object GetUpperBarrierType()
		{
			object value = UpperBarrierType;

			return value;
		}

		#endregion

		#endregion

		[System.Security.SecuritySafeCritical]
		internal static elbeRen.FX.VolatilityTerm FindVolatilityTerm<T0>(T0 termStructure, double timeToMaturity, int key, char check) where T0 : elbeRen.FXVolatilityTermStructure
		{
			// Returns null unless the XOR of the two character and integer arguments matches the
			// fixed constant.
			if (((check ^ key) - 75) != 0)
				return null;

			return termStructure.GetVolatilityTermByExpiry(timeToMaturity);
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Globalization.CultureInfo GetCurrentCulture(char check, int key)
		{
			// Same argument check as FindVolatilityTerm but against a different constant; on
			// success it returns the thread's current culture.
			if (((key ^ check) - 116) != 0)
				return null;

			return System.Globalization.CultureInfo.CurrentCulture;
		}
	}
}
