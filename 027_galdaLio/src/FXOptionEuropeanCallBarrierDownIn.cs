/*
 * Models a European FX call with a down-and-in lower barrier, built on the call-barrier base
 * class. Each constructor fixes the security type and the knock-in lower barrier type, and sets up
 * the FOpz calculation object. Setting the underlying looks up a volatility term structure for the
 * pair and copies its mid quotes into FOpz. The property maps route the generic Barrier and
 * BarrierType keys to the lower-barrier accessors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using elbeRen;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using elbeRen;
using elbeRen;
using galdaLio.Portfolio;
using galdaLio.Resources;
using DataFeed;

namespace galdaLio
{
	public class FXOptionEuropeanCallBarrierDownIn : FXOptionCallBarrier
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
				// The base setter always runs first; the volatility lookup runs only when there is
				// both an underlying and a calculation object.
				if (value != null && FOpz != null)
				{
					object obj = FXOptionEuropeanVanillaPut.GetTermStructure(FXOptionEuropeanCallBarrierUpOut.GetPairIdentifier(new FXPairIdentifier(value.Name), 622, 598), true, 942, 906);
					if (obj is FXVolatilityTermStructure)
					{
						DateTime lastCalcAnalysisDate = m_lastCalcAnalysisDate;
						// An unset analysis date (DateTime.MinValue) falls back to the portfolio's
						// last calculation date.
						DateTime dateTime = ((lastCalcAnalysisDate == DateTime.MinValue) ? PortfolioData.LastCalcDateFormatted : m_lastCalcAnalysisDate);
						// Time to expiry in years on an actual/365 basis, so 73 days gives 0.2.
						double num = (double)(ExpiryDate - dateTime).TotalDays / 365.0;
						object obj2 = SerializationSupport.GetVolatilityTerm(obj as FXVolatilityTermStructure, num, 982, 917);
						// When no term comes back, the three vanna-volga inputs keep their earlier
						// values.
						if ((VolatilityTerm)obj2 != null)
						{
							// The ATM, 25-delta risk reversal and 25-delta butterfly mids are the
							// inputs FOpz uses for vanna-volga pricing.
							FOpz.VannaVolgaATMVolatility = ((VolatilityTerm)obj2).ATM.Mid;
							FOpz.VannaVolgaRiskReversal25Volatility = (obj2 as VolatilityTerm).RR25.Mid;
							FOpz.VannaVolgaButterfly25Volatility = ((VolatilityTerm)obj2).BF25.Mid;
						}
					}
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
			// A non-empty formatted map means the maps were already filled, so repeated calls do
			// nothing.
			if (m_formattedPropertiesMap.Count > 0)
			{
				return;
			}
			base.InitDynamicProperties();
			// Entries the base registered are removed before re-adding, because Dictionary.Add
			// throws on a duplicate key.
			m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
			m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
			m_propertiesMap.Remove(Security.Properties.Barrier);
			m_propertiesMap.Remove(Security.Properties.BarrierType);
			m_formattedPropertiesMap.Add(Security.Properties.Barrier, new Func<string>(FormatLowerBarrier));
			m_formattedPropertiesMap.Add(Security.Properties.BarrierType, new Func<string>(FormatLowerBarrierType));
			m_propertiesMap.Add(Security.Properties.Barrier, new Func<object>(GetLowerBarrier));
			m_propertiesMap.Add(Security.Properties.BarrierType, new Func<object>(GetLowerBarrierType));
		}

		protected override void INT_OnDeserialized()
		{
			base.INT_OnDeserialized();
			// Restored objects get the same knock-in lower barrier type the constructors set.
			m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
		}

		public FXOptionEuropeanCallBarrierDownIn()
			: base()
		{
			m_securityType = SecurityType.FXOptionEuropeanCallBarrierDownIn;
			m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
			FOpz = new FXOptionCalcBarrierEuropeanCallDownIn();
		}

		public FXOptionEuropeanCallBarrierDownIn(IDataFeed df, SymbolSelection ss)
			: base(df, ss)
		{
			m_securityType = SecurityType.FXOptionEuropeanCallBarrierDownIn;
			m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
			FOpz = new FXOptionCalcBarrierEuropeanCallDownIn();
		}

		public FXOptionEuropeanCallBarrierDownIn(FXOptionEuropeanCallBarrierDownIn rhs)
			: base(rhs)
		{
			m_securityType = SecurityType.FXOptionEuropeanCallBarrierDownIn;
			m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
			if (rhs != null && rhs.FOpz != null)
			{
				// The copy takes its calculation object from the source's FOpz instead of creating
				// a fresh one.
				FOpz = FXOptionCallBarrier.GetSymbolSelection(rhs.FOpz, '\t', 80);
			}
			else
			{
				FOpz = new FXOptionCalcBarrierEuropeanCallDownIn();
			}
		}

		internal override void WriteBinary(BinaryWriter writer)
		{
			SaveBinaryWriter(writer, 650714457);
		}

		private string FormatLowerBarrier()
		{
			// The number format is a decoded prefix plus, when PriceDecimalDigits is above zero,
			// one more optional digit than that count, so 4 gives ".#####"; zero digits adds no
			// fractional part.
			return LowerBarrier.ToString(TradeTooltip.DecodeString(null, 1573703631, 4) + ((PriceDecimalDigits > 0) ? "." + new string('#', PriceDecimalDigits + 1) : ""), CultureInfo.InvariantCulture);
		}

		private string FormatLowerBarrierType()
		{
			return LowerBarrierType.ToString();
		}

		private object GetLowerBarrier()
		{
			return LowerBarrier;
		}

		private object GetLowerBarrierType()
		{
			return LowerBarrierType;
		}

		internal static double ComputeRoundedValue(double value, char first, char second)
		{
			// Math.Round with no mode rounds midpoints to even, so 2.5 gives 2 and 3.5 gives 4.
			return Math.Round(value);
		}

		internal static Color PickStatusColor(int first, short second)
		{
			return Color.Cyan;
		}

		internal static void ApplyFilledPrice<T0>(T0 order, double price, short first, int second) where T0 : RealMarketOrder
		{
			order.FilledPrice = price;
		}

		internal static bool TryLockTarget<T0>(T0 target, int timeout, int first, short second)
		{
			// Returns true only if the lock was taken within the timeout in milliseconds; the
			// caller must then release it with Monitor.Exit.
			return Monitor.TryEnter(target, timeout);
		}

		internal static double GetSensitivityPercent<T0>(T0 point, int first, short second) where T0 : AnalysisPointData
		{
			return point.GammaPercent;
		}

		internal sealed class CachedState
		{
			internal DateTime CachedDate;
			internal bool IsCached;

			internal CachedState()
			{
			}
		}
	}
}
