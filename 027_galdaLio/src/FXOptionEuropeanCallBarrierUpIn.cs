/*
 * Represents an FX European up-and-in call barrier option whose upper barrier type is set to
 * knock-in by every constructor and after deserialization. Setting the underlying looks up a
 * volatility term for the time to expiry and copies its ATM, 25 risk-reversal and 25 butterfly mid
 * values into the calculator's vanna-volga inputs. The property maps report Barrier and
 * BarrierType from the upper barrier fields. The binary writer passes a fixed integer to
 * SaveBinaryWriter.
 */
using elbeRen;
using elbeRen.FX;
using elbeRen;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace galdaLio
{
	public class FXOptionEuropeanCallBarrierUpIn : FXOptionCallBarrier
	{
		public override Underlying Underlying
		{
			get
			{
				return base.Underlying;
			}
			set
			{
				base.Underlying = value;
				// With a null value or no calculator, the base class only stores the underlying
				// and no volatilities are loaded.
				if (value != null && Calculator != null)
				{
					FXVolatilityTermStructure fXVolatilityTermStructure = FXOptionEuropeanVanillaPut.GetTermStructure(FXOptionEuropeanCallBarrierUpOut.GetPairIdentifier(new FXPairIdentifier(value.Name), 308, 268), true, 14, 42) as FXVolatilityTermStructure;
					if (fXVolatilityTermStructure != null)
					{
						DateTime lastCalcAnalysisDate = m_lastCalcAnalysisDate;
						// MinValue means no analysis date was recorded, so the current time is
						// used.
						if (lastCalcAnalysisDate == DateTime.MinValue)
						{
							lastCalcAnalysisDate = DateTime.Now;
						}
						var time = ExpiryDate - lastCalcAnalysisDate;
						// Year fraction on a 365-day basis: 73 days to expiry gives t = 0.2.
						double t = time.TotalDays / 365.0;
						object obj = SerializationSupport.GetVolatilityTerm(fXVolatilityTermStructure, t, 1014, 949);
						// If the lookup returns anything else, the calculator keeps its earlier
						// vanna-volga inputs.
						if (obj is VolatilityTerm)
						{
							Calculator.VannaVolgaATMVolatility = (obj as VolatilityTerm).ATM.Mid;
							Calculator.VannaVolgaRiskReversal25Volatility = (obj as VolatilityTerm).RR25.Mid;
							Calculator.VannaVolgaButterfly25Volatility = (obj as VolatilityTerm).BF25.Mid;
						}
					}
				}
			}
		}

		protected override void InitDynamicProperties()
		{
			if (m_propertiesMap == null)
			{
				m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
			}
			if (m_formattedPropertiesMap == null)
			{
				m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
			}
			// The maps are filled once; a non-empty formatted map skips the rebuild.
			if (m_formattedPropertiesMap.Count <= 0)
			{
				base.InitDynamicProperties();
				// Base entries are removed first because Dictionary.Add throws on a duplicate key.
				m_propertiesMap.Remove(Security.Properties.Barrier);
				m_propertiesMap.Remove(Security.Properties.BarrierType);
				m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
				m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
				// With PriceDecimalDigits = 4 the format is "#.#####", showing up to five decimals
				// without trailing zeros.
				m_formattedPropertiesMap.Add(Security.Properties.Barrier, () => UpperBarrier.ToString((PriceDecimalDigits <= 0) ? "#" : ("#." + new string('#', PriceDecimalDigits + 1)), CultureInfo.InvariantCulture));
				m_formattedPropertiesMap.Add(Security.Properties.BarrierType, () => UpperBarrierType.ToString());
				// The lambdas read UpperBarrier when invoked, so later barrier changes are
				// reported.
				m_propertiesMap.Add(Security.Properties.Barrier, () => UpperBarrier);
				m_propertiesMap.Add(Security.Properties.BarrierType, () => UpperBarrierType);
			}
		}

		protected override void INT_OnDeserialized()
		{
			base.INT_OnDeserialized();
			// Resets the barrier type to knock-in after loading, as every constructor does.
			m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;
		}

		public FXOptionEuropeanCallBarrierUpIn()
		{
			m_securityType = global::DataFeed.SecurityType.FXOptionEuropeanCallBarrierUpIn;
			m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;
			Calculator = new FXOptionCalcBarrierEuropeanCallUpIn();
		}

		public FXOptionEuropeanCallBarrierUpIn(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss)
			: base(df, ss)
		{
			m_securityType = global::DataFeed.SecurityType.FXOptionEuropeanCallBarrierUpIn;
			m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;
			Calculator = new FXOptionCalcBarrierEuropeanCallUpIn();
		}

		public FXOptionEuropeanCallBarrierUpIn(FXOptionEuropeanCallBarrierUpIn rhs)
			: base(rhs)
		{
			m_securityType = global::DataFeed.SecurityType.FXOptionEuropeanCallBarrierUpIn;
			m_upperBarrierType = BarrierKnockInOutEnum.KnockIn;
			// The calculator comes from rhs through GetSymbolSelection; a missing rhs or
			// calculator gets a new one.
			if (rhs != null && rhs.Calculator != null)
			{
				Calculator = FXOptionCallBarrier.GetSymbolSelection(rhs.Calculator, 'K', 18);
			}
			else
			{
				Calculator = new FXOptionCalcBarrierEuropeanCallUpIn();
			}
		}

		internal override void WriteBinary(System.IO.BinaryWriter w)
		{
			SaveBinaryWriter(w, 151185132);
		}
	}
}
