/*
 * Defines a one-touch FX call option whose constructors set a fixed security type and exotic type
 * and attach a touch-call calculator to FOpz. Setting Underlying also feeds that calculator. It
 * looks up the pair's volatility term structure and picks the term for the time left to expiry. It
 * then copies that term's ATM, RR25 and BF25 mid volatilities into the calculator's Vanna-Volga
 * inputs. InitDynamicProperties rebuilds the barrier and payout property entries around the upper
 * barrier, and WriteBinary saves with this class's own constant.
 */
using System;
using System.Data.SQLite;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace galdaLio
{
	public class FXOptionTouchCall : FXOptionCall
	{
		#region override Underlying

		public override Underlying Underlying
		{
			get
			{
				return base.Underlying;
			}
			set 
			{ 
				// The base setter always runs. The Vanna-Volga update below runs only when both
				// the new value and the calculator are non-null.
				base.Underlying = value;

				if (value != null && FOpz != null)
				{
					// Due to the fact that currencies adds in the end of the list FXTermStructure may be not exist in the list of volatility surfaces
					Object volSurface = FXOptionEuropeanVanillaPut.GetTermStructure(FXOptionEuropeanCallBarrierUpOut.GetPairIdentifier(new elbeRen.FX.FXPairIdentifier(value.Name), 621, 597), true, 314, 286);
					
					// The lookup returns Object, so any other result, including null, leaves the
					// calculator's volatilities unchanged.
					if (volSurface is elbeRen.FX.FXVolatilityTermStructure)
					{
						DateTime analysisDate = m_lastCalcAnalysisDate;

						// If no calculation date has been recorded, the current time is used as
						// the analysis date.
						if (analysisDate == DateTime.MinValue)
							analysisDate = DateTime.Now;

						// normalized model time to maturity given in years according to the term structure data
                        double t = (ExpiryDate - analysisDate).TotalDays / 365;
						// Example: an expiry 73 days after the analysis date gives t = 73 / 365 =
						// 0.2 years, and that value selects the term. An expiry already past gives
						// a negative t.
						Object term = SerializationSupport.GetVolatilityTerm(volSurface as elbeRen.FX.FXVolatilityTermStructure, t, 687, 748);

						// If the result is not a VolatilityTerm, all three Vanna-Volga inputs keep
						// their previous values.
						if (term is elbeRen.FX.VolatilityTerm)
						{
							FOpz.VannaVolgaATMVolatility = (term as elbeRen.FX.VolatilityTerm).ATM.Mid;
							FOpz.VannaVolgaRiskReversal25Volatility = (term as elbeRen.FX.VolatilityTerm).RR25.Mid;
							FOpz.VannaVolgaButterfly25Volatility = (term as elbeRen.FX.VolatilityTerm).BF25.Mid;
						}
					}
				}
			}
		}

		#endregion
		
		#region Private methods

		override protected void InitDynamicProperties()
		{
			if (m_formattedPropertiesMap == null)
				m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();

			if (m_propertiesMap == null)
				m_propertiesMap = new Dictionary<Properties, Func<Object>>();

			// Once the formatted map has entries, the tables count as built, so repeat calls
			// cannot hit duplicate-key exceptions from the Add calls below.
			if (m_formattedPropertiesMap.Count > 0)
				return;

			base.InitDynamicProperties();

			m_formattedPropertiesMap.Remove(Properties.Barrier);
			m_formattedPropertiesMap.Remove(Properties.BarrierType);
			m_formattedPropertiesMap.Remove(Properties.ExoticPayout);
			m_formattedPropertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);

			m_propertiesMap.Remove(Properties.Barrier);
			m_propertiesMap.Remove(Properties.BarrierType);
			m_propertiesMap.Remove(Properties.ExoticPayout);
			m_propertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);

			m_formattedPropertiesMap.Add(Properties.Barrier, () =>
			{
				object strFormat = Resources.TradeTooltip.Default_Double_ToString;

				// Example: PriceDecimalDigits 2 appends '.###', allowing up to three optional
				// decimals.
				if (PriceDecimalDigits > 0)
					strFormat = Resources.TradeTooltip.Default_Double_ToString + "." + new string('#', PriceDecimalDigits + 1);

				// Invariant culture keeps '.' as the decimal separator whatever the user's locale
				// is.
				return UpperBarrier.ToString((string)strFormat, CultureInfo.InvariantCulture);
			});
			m_formattedPropertiesMap.Add(Properties.BarrierType, () => ExoticType.ToString());
			m_formattedPropertiesMap.Add(Properties.ExoticPayout, () => GetStrategyCurrencyString(ExoticPayout));
			m_formattedPropertiesMap.Add(Properties.ExoticPayout_AssetCurrency, () => ExoticPayout_AssetCurrency + " " + CurrencySymbol);

			m_propertiesMap.Add(Properties.Barrier,								() => UpperBarrier);
			m_propertiesMap.Add(Properties.BarrierType,							() => ExoticType);
			m_propertiesMap.Add(Properties.ExoticPayout,						() => ExoticPayout);
			m_propertiesMap.Add(Properties.ExoticPayout_AssetCurrency,			() => ExoticPayout_AssetCurrency);
		}

		#endregion

		#region FXOptionTouchCall overrides

		public FXOptionTouchCall() : base()
		{
			m_securityType		= DataFeed.SecurityType.FXOptionBarrierDown;
			ExoticType			= elbeRen.ExoticType.Type_OneTouch;

			FOpz = new elbeRen.FX.Binary.FXOptionCalcTouchCall();
		}
						
		public FXOptionTouchCall(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss) : base(df, ss)
		{
			m_securityType		= DataFeed.SecurityType.FXOptionBarrierDown;
			ExoticType			= elbeRen.ExoticType.Type_OneTouch;

			FOpz = new elbeRen.FX.Binary.FXOptionCalcTouchCall();
        }

		public FXOptionTouchCall(FXOptionTouchCall rhs) : base(rhs)
		{
			m_securityType		= DataFeed.SecurityType.FXOptionBarrierDown;
			ExoticType			= elbeRen.ExoticType.Type_OneTouch;

			// The copy constructor takes a Copy of the source's touch-call calculator. If rhs or
			// its calculator is null, it creates a new one.
			if (rhs != null && rhs.FOpz != null) 
			{
				FOpz = (rhs.FOpz as elbeRen.FX.Binary.FXOptionCalcTouchCall).Copy() as elbeRen.FX.Binary.FXOptionCalcTouchCall;
			}
			else
				FOpz = new elbeRen.FX.Binary.FXOptionCalcTouchCall();
		}

		internal override void WriteBinary(BinaryWriter w)		
		{
			// Serialization is handed to SaveBinaryWriter with a constant that differs from the
			// one the binary put passes.
			SaveBinaryWriter(w, 389905303);
		}		

		#endregion
	}
}
