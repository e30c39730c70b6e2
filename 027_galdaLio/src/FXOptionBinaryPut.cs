/*
 * Defines a put-side binary FX option on top of the put base class. Every constructor sets a fixed
 * security type and exotic type and puts a binary-put calculator in FOpz. InitDynamicProperties
 * builds the property lookup tables once. It lets the base class fill them, then replaces the four
 * barrier and payout entries with ones that read this option's lower barrier and exotic fields.
 * WriteBinary passes the writer to the shared save routine with this class's own constant.
 */
using System;
using System.Data.SQLite;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;

namespace galdaLio
{
	public class FXOptionBinaryPut : FXOptionPut
	{		
		#region Abstract Security override
		override protected void InitDynamicProperties()
		{
			if (m_formattedPropertiesMap == null)
				m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();

			if (m_propertiesMap == null)
				m_propertiesMap = new Dictionary<Properties, Func<Object>>();

			// A non-empty formatted map means the tables were already built, so a repeat call
			// returns here instead of adding duplicate keys, which Dictionary.Add rejects with an
			// exception.
			if (m_formattedPropertiesMap.Count > 0)
				return;

			base.InitDynamicProperties();
			// The base entries are removed first so the Add calls below do not throw on keys the
			// base class already registered.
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

				// Example: with PriceDecimalDigits 4, '.' and five '#' are appended to the default
				// format, so up to five optional decimals are shown. At zero or below, the default
				// format is used unchanged.
				if (PriceDecimalDigits > 0)
					strFormat = Resources.TradeTooltip.Default_Double_ToString + "." + new string('#', PriceDecimalDigits + 1);

				return LowerBarrier.ToString((string)strFormat, CultureInfo.InvariantCulture);
			});
			m_formattedPropertiesMap.Add(Properties.BarrierType, () => ExoticType.ToString());
			m_formattedPropertiesMap.Add(Properties.ExoticPayout, () => GetStrategyCurrencyString(ExoticPayout));
			m_formattedPropertiesMap.Add(Properties.ExoticPayout_AssetCurrency, () => ExoticPayout_AssetCurrency + " " + CurrencySymbol);

			m_propertiesMap.Add(Properties.Barrier,								() => LowerBarrier);
			m_propertiesMap.Add(Properties.BarrierType,							() => ExoticType);
			m_propertiesMap.Add(Properties.ExoticPayout,						() => ExoticPayout);
			m_propertiesMap.Add(Properties.ExoticPayout_AssetCurrency,			() => ExoticPayout_AssetCurrency);
		}
		#endregion

		#region FXOptionBinaryPut ctors
		
		public FXOptionBinaryPut() : base()
		{
			m_securityType = DataFeed.SecurityType.FXOptionBarrierUp;
			ExoticType = elbeRen.ExoticType.Type_OneNoTouch;
				
			FOpz = new elbeRen.FX.Binary.FXOptionCalcBinaryPut();
		}
		
		public FXOptionBinaryPut(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss) : base(df, ss)
		{
			m_securityType = DataFeed.SecurityType.FXOptionBarrierUp;
			ExoticType = elbeRen.ExoticType.Type_OneNoTouch;

			FOpz = new elbeRen.FX.Binary.FXOptionCalcBinaryPut();
		}
		
		public FXOptionBinaryPut(FXOptionBinaryPut rhs) : base(rhs)
		{
			m_securityType = DataFeed.SecurityType.FXOptionBarrierUp;
			ExoticType = elbeRen.ExoticType.Type_OneNoTouch;
			
			// With a source calculator, its Copy result is cast back to the binary-put calculator
			// type. If rhs or its calculator is null, a new calculator is created instead.
			if (rhs != null && rhs.FOpz != null) 
			{
				FOpz = (rhs.FOpz as elbeRen.FX.Binary.FXOptionCalcBinaryPut).Copy() as elbeRen.FX.Binary.FXOptionCalcBinaryPut;
			}
			else
				FOpz = new elbeRen.FX.Binary.FXOptionCalcBinaryPut();
		}
		#endregion

		#region FXOptionBinaryPut overrides
		
		internal override void WriteBinary(BinaryWriter w)		
		{
			SaveBinaryWriter(w, 785634307);
		}
		#endregion

		/// <summary>
		/// LayoutKind.Auto lets the runtime reorder these thirteen doubles, so the struct has no
		/// fixed memory layout for interop.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct PricingBlock
		{
			internal double Slot01;
			internal double Slot02;
			internal double Slot03;
			internal double Slot04;
			internal double Slot05;
			internal double Slot06;
			internal double Slot07;
			internal double Slot08;
			internal double Slot09;
			internal double Slot10;
			internal double Slot11;
			internal double Slot12;
			internal double Slot13;
		}
	}
}
