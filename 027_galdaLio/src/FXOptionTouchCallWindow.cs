/*
 * Presents a window touch call option: property maps expose its barrier, exotic type, payout and
 * window dates, and the window dates are kept in a calculator object guarded by m_calculatorLock.
 * InitDynamicProperties fills both maps once, starting from the base entries and replacing six
 * keys with getters that read this instance. Setting Underlying looks up a volatility term
 * structure for the pair and, when a term matches the time to expiry, copies its mid quotes into
 * the calculator's vanna-volga inputs. Every constructor sets the same security type and the TOUCH
 * exotic type and gives the instance a calculator, which the copy constructor clones from the
 * source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using galdaLio.Options.FX; using galdaLio.Strategies; using galdaLio.Trades; using galdaLio.Underlyings; using galdaLio.Portfolio; using galdaLio.Options;

namespace galdaLio
{
namespace Options.FX
{
	public partial class FXOptionTouchCallWindow : FXOptionCall
	{
		protected override void InitDynamicProperties()
		{
			if (m_formattedPropertiesMap == null)
				m_formattedPropertiesMap = new Dictionary<Properties, Func<string> >();
			if (m_propertiesMap == null)
				m_propertiesMap = new Dictionary <Properties, Func<object>>();
			
			// Only the formatted map is checked, so once it holds entries, later calls leave both
			// maps unchanged.
			if (m_formattedPropertiesMap.Count > 0)
				return;

			base.InitDynamicProperties();

			// Each of these keys is removed before it is added again because Dictionary.Add throws
			// on a duplicate key; Remove on a missing key simply returns false.
			m_formattedPropertiesMap.Remove(Properties.Barrier);
			m_formattedPropertiesMap.Remove(Properties.BarrierType);
			m_formattedPropertiesMap.Remove(Properties.ExoticPayout);
			m_formattedPropertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);
			m_formattedPropertiesMap.Remove(Properties.WindowStartDate);
			m_formattedPropertiesMap.Remove(Properties.WindowEndDate);

			m_propertiesMap.Remove(Properties.Barrier);
			m_propertiesMap.Remove(Properties.BarrierType);
			m_propertiesMap.Remove(Properties.ExoticPayout);
			m_propertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);
			m_propertiesMap.Remove(Properties.WindowStartDate);
			m_propertiesMap.Remove(Properties.WindowEndDate);
			
			// The barrier shown is UpperBarrier, formatted with FormatPrice under the invariant
			// culture.
			m_formattedPropertiesMap.Add(Properties.Barrier, new Func<string>(() =>
			{
				return UpperBarrier.ToString(FormatPrice, System.Globalization.CultureInfo.InvariantCulture);
			}));
			m_formattedPropertiesMap.Add(Properties.BarrierType, new Func<string>(() =>
			{
				return ExoticType.ToString();
			}));
			m_formattedPropertiesMap.Add(Properties.ExoticPayout, new Func<string>(() =>
			{
				return GetStrategyCurrencyString(ExoticPayout);
			}));
			m_formattedPropertiesMap.Add(Properties.ExoticPayout_AssetCurrency, new Func<string>(() =>
			{
				return calneVo.Extensions.ToCurrencyString(ExoticPayout_AssetCurrency, CurrencySymbol);
			}));
			m_formattedPropertiesMap.Add(Properties.WindowStartDate, new Func<string>(() =>
			{
				// MinValue, which the getter also returns when there is no calculator, is shown as
				// an empty string rather than a date.
				if (WindowStartDate == DateTime.MinValue)
					return string.Empty;
				
				return WindowStartDate.ToString(TimeFormat, System.Globalization.CultureInfo.InvariantCulture);
			}));
			m_formattedPropertiesMap.Add(Properties.WindowEndDate, new Func<string>(() =>
			{
				if (WindowEndDate == DateTime.MinValue)
					return string.Empty;
				
				return WindowEndDate.ToString(TimeFormat, System.Globalization.CultureInfo.InvariantCulture);
			}));
			
			m_propertiesMap.Add(Properties.Barrier, () => UpperBarrier);
			m_propertiesMap.Add(Properties.BarrierType, () => ExoticType);
			m_propertiesMap.Add(Properties.ExoticPayout, () => ExoticPayout);
			m_propertiesMap.Add(Properties.ExoticPayout_AssetCurrency, () => ExoticPayout_AssetCurrency);
			m_propertiesMap.Add(Properties.WindowStartDate, () => WindowStartDate);
			m_propertiesMap.Add(Properties.WindowEndDate, () => WindowEndDate);
		}
		
		public override DateTime WindowStartDate
		{
			get
			{
				// Reads happen under the lock and fall back to MinValue when no calculator exists.
				lock (m_calculatorLock)
					return m_calculator == null ? DateTime.MinValue : m_calculator.WindowStartDate;
			}
			set
			{
				// With no calculator the value is dropped; the null check runs before the lock is
				// taken.
				if (m_calculator != null)
					lock (m_calculatorLock)
						m_calculator.WindowStartDate = value;
			}
		}
		public override DateTime WindowEndDate
		{
			get
			{
				lock (m_calculatorLock)
					return m_calculator == null ? DateTime.MinValue : m_calculator.WindowEndDate;
			}
			set
			{
				if (m_calculator != null)
					lock (m_calculatorLock)
						m_calculator.WindowEndDate = value;
			}
		}
		
		public override Underlyings.Underlying Underlying
		{
			get
			{
				return base.Underlying;
			}
			set
			{
				base.Underlying = value;
				
				// The base setter always runs first; the volatility update needs both a value and
				// a calculator.
				if (value != null && m_calculator != null)
				{
					// The cast gives null if the lookup returns another type, and then nothing is
					// updated.
					var av = FXOptionTouchPutWindow.GetVolatilityTermStructure(Underlyings.UnderlyingCommodity.ResolveIdentifier(new elbeRen.FXPairIdentifier(value.Name), 140, 210), true, 'Ä', '§') as elbeRen.FXVolatilityTermStructure;
					if (av != null)
					{
						// Time to expiry is measured from the last analysis date when one was set,
						// else from now, as a year fraction of 365 days;
						// expiry 73 days ahead gives t = 0.2.
						var w = m_lastCalcAnalysisDate != DateTime.MinValue ? m_lastCalcAnalysisDate : DateTime.Now;
						var t = (ExpiryDate - w).TotalDays / 365d;
						var vi = av.GetVolatilityTermByExpiry(t);
						// With no term for t, the calculator keeps its earlier volatility inputs.
						if (vi != null)
						{
							// All three inputs are written under one lock, so a reader that takes
							// the lock sees either the old set or the new one.
							lock (m_calculatorLock)
							{
								m_calculator.VannaVolgaATMVolatility = vi.ATM.Mid;
								m_calculator.VannaVolgaRiskReversal25Volatility = vi.RR25.Mid;
								m_calculator.VannaVolgaButterfly25Volatility = vi.BF25.Mid;
							}
						}
					}
				}
			}
		}
		
		public FXOptionTouchCallWindow()
		{
			m_securityType = global::DataFeed.SecurityType.FX_OPTION_TOUCH_CALL_WINDOW;
			ExoticType = elbeRen.ExoticType.TOUCH;
			
			// Each new instance gets its own window touch calculator.
			m_calculator = new elbeRen.FX.Binary.FXOptionCalcTouchCallWindow();
		}
		
		public FXOptionTouchCallWindow(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss) : base(df, ss)
		{
			m_securityType = global::DataFeed.SecurityType.FX_OPTION_TOUCH_CALL_WINDOW;
			ExoticType = elbeRen.ExoticType.TOUCH;
			
			m_calculator = new elbeRen.FX.Binary.FXOptionCalcTouchCallWindow();
		}
		
		public FXOptionTouchCallWindow(FXOptionTouchCallWindow rhs) : base(rhs)
		{
			m_securityType = global::DataFeed.SecurityType.FX_OPTION_TOUCH_CALL_WINDOW;
			ExoticType = elbeRen.ExoticType.TOUCH;
			
			// The source's lock is held while it is cloned, so no other thread changes it
			// mid-copy; a null source or source calculator gets a fresh calculator.
			if (rhs != null && rhs.m_calculator != null)
				lock (rhs.m_calculatorLock)
					m_calculator = rhs.m_calculator.Clone();
			else
				m_calculator = new elbeRen.FX.Binary.FXOptionCalcTouchCallWindow();
		}

		internal override void WriteBinaryState(BinaryWriter writer)
		{
			// The state is written through SaveBinaryWriter with this class's fixed integer
			// constant.
			SaveBinaryWriter(writer, 246003663);
		}
	}
}
}
