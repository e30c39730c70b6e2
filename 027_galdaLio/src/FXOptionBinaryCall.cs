/*
 * Specializes an FX call option for a cash binary payout. Every constructor fixes the security
 * type to FXCallBinary and the exotic type to Cash, and installs a binary-call calculator.
 * InitDynamicProperties fills two lookup tables, one mapping each security property to a raw-value
 * delegate and one to a formatted-string delegate. The base classes fill them first, then the
 * barrier and payout entries are swapped for this class's own getters, which report UpperBarrier
 * as the barrier and the exotic type as the barrier type.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;

using renlaVel;

using elbeRen;
using elbeRen;

using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;

#endregion

namespace galdaLio
{
	public class FXOptionBinaryCall : FXOptionCall
	{
		protected override void InitDynamicProperties()
		{
			if (this.m_propertiesMap == null)
				this.m_propertiesMap = new Dictionary<galdaLio.Security.Properties, Func<object>>();

			if (this.m_formattedPropertiesMap == null)
				this.m_formattedPropertiesMap = new Dictionary<galdaLio.Security.Properties, Func<string>>();

			// Non-empty tables mean initialization already ran, so it returns early. Otherwise
			// base.InitDynamicProperties would Add existing keys again, and Dictionary.Add throws
			// on a duplicate key.
			if (0 < this.m_formattedPropertiesMap.Count)
				return;

			base.InitDynamicProperties();

			//	in base class si sostituiscono dei delegati 
			this.m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
			this.m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);

			//	in FXOptionCall si sostituiscono dei delegati 
			this.m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout);
			this.m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);

			this.m_formattedPropertiesMap.Add(Security.Properties.Barrier, Barrier_FormattedGet);
			this.m_formattedPropertiesMap.Add(Security.Properties.BarrierType, BarrierType_FormattedGet);

			this.m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout, ExoticPayout_FormattedGet);
			this.m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, ExoticPayout_AssetCurrency_FormattedGet);

			//	in base class si sostituiscono dei delegati 
			this.m_propertiesMap.Remove(Security.Properties.Barrier);
			this.m_propertiesMap.Remove(Security.Properties.BarrierType);

			//	in FXOptionCall si sostituiscono dei delegati 
			this.m_propertiesMap.Remove(Security.Properties.ExoticPayout);
			this.m_propertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);

			this.m_propertiesMap.Add(Security.Properties.Barrier, Barrier_Get);
			this.m_propertiesMap.Add(Security.Properties.BarrierType, BarrierType_Get);

			this.m_propertiesMap.Add(Security.Properties.ExoticPayout, ExoticPayout_Get);
			this.m_propertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, ExoticPayout_AssetCurrency_Get);
		}

		public FXOptionBinaryCall() : base()
		{
			this.m_securityType = SecurityType.FXCallBinary;
			this.ExoticType = ExoticType.Cash;

			this.Calculator = new FXOptionCalcBinaryCall();
		}

		public FXOptionBinaryCall(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss) : base(df, ss)
		{
			this.m_securityType = SecurityType.FXCallBinary;
			this.ExoticType = ExoticType.Cash;

			this.Calculator = new FXOptionCalcBinaryCall();
		}

		public FXOptionBinaryCall(FXOptionBinaryCall rhs) : base(rhs)
		{
			this.m_securityType = SecurityType.FXCallBinary;
			this.ExoticType = ExoticType.Cash;

			// Copying takes a clone of the source's calculator rather than the same reference. If
			// the source or its calculator is null, it falls back to a fresh binary-call
			// calculator.
			if (rhs != null && rhs.Calculator != null)
				this.Calculator = rhs.Calculator.Clone();
			else
				this.Calculator = new FXOptionCalcBinaryCall();
		}

		internal override void WriteBinary(System.IO.BinaryWriter w)
		{
			this.SaveBinaryWriter(w, 33504809);
		}

		private string Barrier_FormattedGet()
		{
			string returnValue = galdaLio.Resources.TradeTooltip.STT_Price;
			// With 4 price digits, five '#' placeholders are added after a decimal point.
			if (this.PriceDecimalDigits > 0)
				returnValue = returnValue + "." + new string('#', this.PriceDecimalDigits + 1);

			// The binary call uses only the upper barrier as its single barrier level.
			double value = this.UpperBarrier;

			// With InvariantCulture, the output uses '.' as the decimal separator whatever the
			// machine locale. For example, with 2 price digits the format ends in ".###".
			return value.ToString(returnValue, System.Globalization.CultureInfo.InvariantCulture);
		}

		private string BarrierType_FormattedGet()
		{
			return this.ExoticType.ToString();
		}

		private string ExoticPayout_FormattedGet()
		{
			return this.GetStrategyCurrencyString(this.ExoticPayout);
		}

		private string ExoticPayout_AssetCurrency_FormattedGet()
		{
			// The asset-currency payout is formatted with this security's currency symbol through
			// the shared amount formatter.
			string returnValue = PortfolioSimulationParameters.FormatAmount<string>(this.ExoticPayout_AssetCurrency, this.CurrencySymbol, '\u0245', 639);
			return returnValue;
		}

		private object Barrier_Get()
		{
			return this.UpperBarrier;
		}

		private object BarrierType_Get()
		{
			return this.ExoticType;
		}

		private object ExoticPayout_Get()
		{
			return this.ExoticPayout;
		}

		/// <summary>
		/// Raw getters return boxed values, so callers must cast back to the expected type.
		/// </summary>
		private object ExoticPayout_AssetCurrency_Get()
		{
			object returnValue = this.ExoticPayout_AssetCurrency;
			return returnValue;
		}
	}
}
