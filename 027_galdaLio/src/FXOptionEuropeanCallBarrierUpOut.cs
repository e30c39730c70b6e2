/*
 * Models a European FX call that is knocked out when the spot rises through an upper barrier,
 * built on a shared call-barrier base. Each constructor sets the security type, marks the upper
 * barrier as knock-out and attaches an up-and-out calculator, and deserialization sets the
 * knock-out flag again. Setting the underlying loads the pair's volatility term and copies its
 * ATM, 25-delta risk-reversal and butterfly mids into the calculator's vanna-volga inputs. The
 * generic Barrier property keys are mapped to the upper barrier and its type. The static helpers
 * each pass through one member of their argument.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using DataFeed;

namespace galdaLio
{
	public class FXOptionEuropeanCallBarrierUpOut : FXOptionCallBarrier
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
				// Vanna-volga inputs are refreshed only when both the new underlying and a
				// calculator exist; otherwise only the base value is stored.
				if (value != null && Calculator != null)
				{
					FXVolatilityTermStructure fXVolatilityTermStructure = (FXOptionEuropeanVanillaPut.GetTermStructure<string>(GetPairIdentifier(new FXPairIdentifier(value.Name), 674, 666), true, 861, 889) as FXVolatilityTermStructure);
					if (fXVolatilityTermStructure == null)
					{
						// With no volatility structure for the pair, the calculator keeps its
						// earlier vanna-volga inputs.
						return;
					}
					// Tenor in years is days to expiry divided by 365. It is measured from the
					// last calculation's analysis date, or from a portfolio-data date while that
					// field is still MinValue. For example, 73 days gives 0.2.
					VolatilityTerm volatilityTerm = SerializationSupport.GetVolatilityTerm(fXVolatilityTermStructure, (m_lastCalcAnalysisDate == DateTime.MinValue) ? ((double)ExpiryDate.Subtract(Resources.PortfolioData.Ⴈ('õ', 226)).TotalDays / 365.0) : ((double)ExpiryDate.Subtract(m_lastCalcAnalysisDate).TotalDays / 365.0), 181, 246) as VolatilityTerm;
					if (volatilityTerm == null)
					{
						return;
					}
					Calculator.VannaVolgaATMVolatility = volatilityTerm.ATM.Mid;
					Calculator.VannaVolgaRiskReversal25Volatility = volatilityTerm.RR25.Mid;
					Calculator.VannaVolgaButterfly25Volatility = volatilityTerm.BF25.Mid;
				}
			}
		}

		protected override void InitDynamicProperties()
		{
			if (m_formattedPropertiesMap == null)
			{
				m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
			}
			if (m_propertiesMap == null)
			{
				m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
			}
			// The maps are filled only once; a non-empty formatted map means this already ran, so
			// later calls return early.
			if (m_formattedPropertiesMap.Count > 0)
			{
				return;
			}
			base.InitDynamicProperties();
			// The base entries must be removed first because Dictionary.Add throws on a duplicate
			// key. Replacing them makes the Barrier keys report the upper barrier.
			m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
			m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
			m_propertiesMap.Remove(Security.Properties.Barrier);
			m_propertiesMap.Remove(Security.Properties.BarrierType);
			m_formattedPropertiesMap.Add(Security.Properties.Barrier, FormatBarrier);
			m_formattedPropertiesMap.Add(Security.Properties.BarrierType, FormatBarrierType);
			m_propertiesMap.Add(Security.Properties.Barrier, GetBarrier);
			m_propertiesMap.Add(Security.Properties.BarrierType, GetBarrierType);
		}

		protected override void INT_OnDeserialized()
		{
			base.INT_OnDeserialized();
			// This runs after the base deserialization so the barrier type ends up as knock-out,
			// whatever was stored.
			m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
		}

		public FXOptionEuropeanCallBarrierUpOut()
		{
			m_securityType = SecurityType.OPTION_EUROPEAN_BARRIER_UP_OUT_CALL_FX;
			m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
			Calculator = new FXOptionCalcBarrierEuropeanCallUpOut();
		}

		public FXOptionEuropeanCallBarrierUpOut(IDataFeed df, SymbolSelection ss)
			: base(df, ss)
		{
			m_securityType = SecurityType.OPTION_EUROPEAN_BARRIER_UP_OUT_CALL_FX;
			m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
			Calculator = new FXOptionCalcBarrierEuropeanCallUpOut();
		}

		public FXOptionEuropeanCallBarrierUpOut(FXOptionEuropeanCallBarrierUpOut rhs)
			: base((FXOptionCallBarrier)rhs)
		{
			m_securityType = SecurityType.OPTION_EUROPEAN_BARRIER_UP_OUT_CALL_FX;
			m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
			// A copy reuses the source's calculator through GetSymbolSelection when there is one;
			// otherwise it gets a new up-and-out calculator.
			Calculator = ((rhs == null || rhs.Calculator == null) ? new FXOptionCalcBarrierEuropeanCallUpOut() : ((OptionCalc)GetSymbolSelection<OptionCalc>(rhs.Calculator, 'ņ', 287)));
		}

		internal override void WriteBinary(BinaryWriter writer)
		{
			SaveBinaryWriter(writer, 63184956);
		}

		private string FormatBarrier()
		{
			IEquatable<string> equatable = Resources.TradeTooltip.Ⴃ(null, 1573703626, 1);
			// The '#' count is PriceDecimalDigits plus one, so 4 digits gives five. With zero or
			// fewer digits, the first format string is used unchanged.
			if (PriceDecimalDigits > 0)
			{
				equatable = SecurityTypeProperties.JoinThreeStrings((string)equatable, App.Trading.ParameterBuilder.Ⴍ(1550697227, 5, 2L), new string('#', PriceDecimalDigits + 1), 773, 892);
			}
			// Invariant culture keeps the formatted barrier the same on every locale.
			return UpperBarrier.ToString((string)equatable, CultureInfo.InvariantCulture);
		}

		private string FormatBarrierType()
		{
			return UpperBarrierType.ToString();
		}

		private object GetBarrier()
		{
			return UpperBarrier;
		}

		private object GetBarrierType()
		{
			return UpperBarrierType;
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetPairIdentifier<T0>(T0 pair, int token1, int token2) where T0 : FXPairIdentifier
		{
			return pair.Identifier as string;
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetDateSecond(ref DateTime date, short token1, int token2)
		{
			return date.Second;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetRequestQuantity<T0>(T0 order, char token1, char token2) where T0 : RealMarketOrder
		{
			return order.RequestQuantity;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ShowProgress<T0>(T0 progressForm, int token1, char token2) where T0 : beeUI.frmProgress
		{
			progressForm.Show();
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetAccount<T0>(T0 parameters, int token1, char token2) where T0 : BrokerOrderParameters
		{
			return parameters.Account;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetAccount<T0, T1>(T1 parameters, T0 account, short token1, short token2) where T0 : class where T1 : BrokerOrderParameters
		{
			// The cast through object throws InvalidCastException when account is a non-null
			// object that is not a string.
			parameters.Account = (string)(object)account;
		}

		/// <summary>
		/// The PlanItems list is not created by the constructor, so it stays null until a caller
		/// assigns it.
		/// </summary>
		internal sealed class PlanItemHolder
		{
			internal List<WhatIf.WhatIfPlanItem> PlanItems;

			internal PlanItemHolder()
			{
			}
		}
	}
}
