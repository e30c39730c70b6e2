/*
 * Models a European FX put with two knock-out barriers on top of the put-barrier base class. Each
 * constructor sets the security type, sets both barrier types to Out and attaches a calculator.
 * Setting Underlying looks up the pair's volatility term structure and copies the ATM, 25-delta
 * risk reversal and butterfly mid values into the calculator's vanna-volga inputs.
 * InitDynamicProperties changes the Barrier and BarrierType property entries so they report the
 * lower barrier. After deserialization, both barrier types are set back to Out.
 */
using elbeRen;
using elbeRen.FX;
using elbeRen;
using galdaLio.Resources;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace galdaLio
{
	public class FXOptionEuropeanPutBarrierDoubleOut : FXOptionPutBarrier
	{
		public override Underlying Underlying
		{
            get => base.Underlying;
            set
            {
                // The base value is stored first, so a null value or a missing calculator or term
                // structure leaves the vanna-volga inputs unchanged.
                base.Underlying = value;
                if (value != null)
                {
                    if (Calculator != null)
                    {
                        var volTS = (FXVolatilityTermStructure)FXOptionEuropeanVanillaPut.GetTermStructure(
                            FXOptionEuropeanCallBarrierUpOut.GetPairIdentifier(new FXPairIdentifier(value.Name), 246, 206), true, 355, 327);
                        if (volTS != null)
                        {
                            var analysisDate = m_lastCalcAnalysisDate;
                            // When the helper's comparison against DateTime.MinValue holds, the
                            // last calculation date is replaced by the date the resource helper
                            // returns.
                            if (OptionFiniteDiffAmericanCall.CompareDates(analysisDate, DateTime.MinValue, 372, 312))
                            {
                                analysisDate = galdaLio.Resources.PortfolioData.Ⴈ('\u0202', 533);
                            }

                            // The year fraction uses actual days over 365, so 73 days to expiry
                            // gives 0.2; an expiry before the analysis date gives a negative
                            // value.
                            var elapsedYF = (this.ExpiryDate - analysisDate).TotalDays / 365.0;
                            var volSurface = volTS.VolatilitySurface(elapsedYF);
                            // Only a VolatilityTerm surface supplies quotes; any other surface
                            // type keeps the calculator's previous inputs.
                            if (volSurface is VolatilityTerm volTerm)
                            {
                                Calculator.VannaVolgaATMVolatility = volTerm.ATM.Mid;
                                Calculator.VannaVolgaRiskReversal25Volatility = (volSurface as VolatilityTerm).RR25.Mid;
                                Calculator.VannaVolgaButterfly25Volatility = (volSurface as VolatilityTerm).BF25.Mid;
                            }
                        }
                    }
                }
            }
        }

        protected override void InitDynamicProperties()
		{
			if(m_propertiesMap == null)
			{
				m_propertiesMap = new Dictionary<Security.Properties, Func<Object>>();
			}

			if(m_formattedPropertiesMap == null)
			{
				m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
			}

			// A non-empty formatted map marks the maps as already built, so repeat calls return
			// without adding duplicate keys.
			if(m_formattedPropertiesMap.Count > 0)
			{
				return;
			}

			base.InitDynamicProperties();

			// Remove does nothing for an absent key, and Add throws on an existing key, so the
			// base entries must be removed before the lower-barrier accessors are added.
			m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
			m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);

			m_propertiesMap.Remove(Security.Properties.Barrier);
			m_propertiesMap.Remove(Security.Properties.BarrierType);

			m_propertiesMap.Add(Security.Properties.Barrier, GetLowerBarrier);
			m_propertiesMap.Add(Security.Properties.BarrierType, GetLowerBarrierType);

			m_formattedPropertiesMap.Add(Security.Properties.Barrier, FormatLowerBarrier);
			m_formattedPropertiesMap.Add(Security.Properties.BarrierType, FormatLowerBarrierType);
		}

		protected override void INT_OnDeserialized()
		{
			base.INT_OnDeserialized();
			// Any barrier types restored from stored data are overwritten, so the instance stays
			// double knock-out.
			base.m_lowerBarrierType = BarrierKnockInOutEnum.Out;
			base.m_upperBarrierType = BarrierKnockInOutEnum.Out;
		}

		public FXOptionEuropeanPutBarrierDoubleOut()
		{
			base.m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_DOUBLE_OUT;
			base.m_lowerBarrierType = BarrierKnockInOutEnum.Out;
			base.m_upperBarrierType = BarrierKnockInOutEnum.Out;
			Calculator = new FXOptionCalcBarrierEuropeanPutDoubleOut();
		}

		public FXOptionEuropeanPutBarrierDoubleOut(IDataFeed df, SymbolSelection ss) : base(df, ss)
		{
			base.m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_DOUBLE_OUT;
			base.m_lowerBarrierType = BarrierKnockInOutEnum.Out;
			base.m_upperBarrierType = BarrierKnockInOutEnum.Out;
			Calculator = new FXOptionCalcBarrierEuropeanPutDoubleOut();
		}

		public FXOptionEuropeanPutBarrierDoubleOut(FXOptionEuropeanPutBarrierDoubleOut rhs) : base(rhs)
		{
			base.m_securityType = SecurityType.FX_OPTION_EUROPEAN_PUT_DOUBLE_OUT;
			base.m_lowerBarrierType = BarrierKnockInOutEnum.Out;
			base.m_upperBarrierType = BarrierKnockInOutEnum.Out;

			// A copy gets a calculator derived from the source's calculator through the helper;
			// with no source calculator, it gets a new one.
			if(rhs != null && rhs.Calculator != null)
			{
				Calculator = FXOptionCallBarrier.GetSymbolSelection(rhs.Calculator, '\u0301', 856);
			}
			else
			{
				Calculator = new FXOptionCalcBarrierEuropeanPutDoubleOut();
			}
		}

		static FXOptionEuropeanPutBarrierDoubleOut()
		{
			// The static constructor runs once before the type is first used.
			SecurityTooltip_it.HookResourceResolve();
		}

		internal override void WriteBinary(BinaryWriter writer)
		{
			// Writing is passed to SaveBinaryWriter with a fixed integer argument.
			SaveBinaryWriter(writer, 174819939);
		}

		private String FormatLowerBarrier()
		{
			String fFormat = galdaLio.Resources.TradeTooltip.Ⴃ(null, 1573703629, 6) as string;

			// With decimal digits, the format gains a joined suffix that ends in '#' repeated
			// digits+1 times, for example "#####" for 4 digits.
			if(PriceDecimalDigits > 0)
			{
				fFormat = SecurityTypeProperties.JoinThreeStrings(fFormat, App.Trading.ParameterBuilder.Ⴍ(1550697228, 2, 15L),
					new string('#', PriceDecimalDigits + 1), 236, 149) as string;
			}

			// The invariant culture keeps the output the same whatever the machine's locale.
			return LowerBarrier.ToString(
				fFormat, CultureInfo.InvariantCulture);
		}

		private String FormatLowerBarrierType()
		{
			// An enum's ToString gives the member name.
			return LowerBarrierType.ToString();
		}

		private Object GetLowerBarrier()
		{
			// The value is boxed to fit the Func<Object> map signature.
			return LowerBarrier;
		}

		private Object GetLowerBarrierType()
		{
			return LowerBarrierType;
		}

		internal static string GetUserEmail(char a, int b)
		{
			// Returns the EMail of calneVo.UserInfo, and the arguments do not change the result.
			return calneVo.UserInfo.EMail;
		}

		internal static Exception GetLastException(char a, int b)
		{
			return calneVo.LoadSave.GetLastException() as Exception;
		}

		/// <summary>
		/// T0 is constrained to Type, so FullName can be read directly.
		/// </summary>
		internal static string GetTypeFullName<T0>(T0 type, char b, char d) where T0 : Type
		{
			return type.FullName;
		}

		internal static string GetExpiryText<T0>(T0 selection, char b, char d) where T0 : SymbolSelection
		{
			// The expiry string comes from the selection, and an "as string" result is null when
			// it is not a string.
			return selection.GetExpiryString() as string;
		}
	}
}
