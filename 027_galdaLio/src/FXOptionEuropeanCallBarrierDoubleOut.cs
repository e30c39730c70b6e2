/*
 * Models a European FX call that knocks out at either of two barriers. Every constructor and
 * deserialization forces both barrier types to Out and attaches a double-out barrier calculator.
 * Setting the underlying looks up that pair's volatility term structure at the option's remaining
 * life and copies the vanna-volga ATM, 25-delta risk reversal and butterfly mids into the
 * calculator. The property maps report the upper barrier under the generic Barrier keys. The
 * static helpers act only when their two keys XOR to a fixed value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using DataFeed;
using calneVo;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using beeBook;

namespace galdaLio
{
	[Serializable]
	public class FXOptionEuropeanCallBarrierDoubleOut : FXOptionCallBarrier
	{
		public override galdaLio.Underlying Underlying
		{
			get => base.Underlying;
			set
			{
				// The base value is stored first; volatility inputs are fetched only when both the
				// new value and a calculator exist.
				base.Underlying = value;
				if (value != null
					&& Calculator != null)
				{
					var pair = new FXPairIdentifier(value.Name);
					var srv = FXOptionEuropeanVanillaPut.GetTermStructure(FXOptionEuropeanCallBarrierUpOut.GetPairIdentifier(pair, 23, 47), true, 139, 175);

					if (srv is FXVolatilityTermStructure)
					{
						var analysisDate = m_lastCalcAnalysisDate;
						// When the stored analysis date matches DateTime.MinValue, the portfolio's
						// current date is used instead.
						if (OptionFiniteDiffAmericanCall.CompareDates(analysisDate, DateTime.MinValue, 946, 1022))
							analysisDate = galdaLio.Resources.PortfolioData.GetCurrentDate('Ï', 216);

						// Actual/365 year fraction; for example, 73 days to expiry gives 0.2.
						var tn = (ExpiryDate - analysisDate).TotalDays / 365.0;
						var srvti_term = SerializationSupport.GetVolatilityTerm(srv as FXVolatilityTermStructure, tn, 149, 214);

						// If no VolatilityTerm comes back, the calculator keeps its previous
						// vanna-volga inputs.
						if (srvti_term is VolatilityTerm)
						{
							Calculator.VannaVolgaATMVolatility = (srvti_term as VolatilityTerm).ATM.Mid;
							Calculator.VannaVolgaRiskReversal25Volatility = (srvti_term as VolatilityTerm).RR25.Mid;
							Calculator.VannaVolgaButterfly25Volatility = (srvti_term as VolatilityTerm).BF25.Mid;
						}
					}
				}
			}
		}
		protected override void InitDynamicProperties()
		{
			if (m_propertiesMap == null)
				m_propertiesMap = new Dictionary<Properties, Func<object>>();
			if (m_formattedPropertiesMap == null)
				m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();

			// A filled formatted map means initialisation already ran; returning avoids duplicate
			// Add calls, which would throw.
			if (m_formattedPropertiesMap.Count > 0)
				return;

			base.InitDynamicProperties();
			// remove the barrier properties
			m_propertiesMap.Remove(Properties.Barrier);
			m_propertiesMap.Remove(Properties.BarrierType);

			m_formattedPropertiesMap.Remove(Properties.Barrier);
			m_formattedPropertiesMap.Remove(Properties.BarrierType);
			// add properties

			m_propertiesMap.Add(Properties.Barrier, delegate () { return UpperBarrier; });
			m_propertiesMap.Add(Properties.BarrierType, delegate () { return UpperBarrierType; });

			m_formattedPropertiesMap.Add(Properties.Barrier, delegate ()
			{
				var format = "#,#0";
				// With PriceDecimalDigits 4 the format becomes "#,#0.#####": up to five decimals,
				// with trailing zeros dropped.
				if (PriceDecimalDigits > 0)
					format = format + "." + new string('#', PriceDecimalDigits + 1);
				return UpperBarrier.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
			});
			m_formattedPropertiesMap.Add(Properties.BarrierType, delegate () { return UpperBarrierType.ToString(); });
		}
		protected override void INT_OnDeserialized()
		{
			base.INT_OnDeserialized();

			// Both barrier types are reset to Out, whatever values were restored from storage.
			m_lowerBarrierType = BarrierKnockInOutEnum.Out;
			m_upperBarrierType = BarrierKnockInOutEnum.Out;
		}
		public FXOptionEuropeanCallBarrierDoubleOut()
			: base()
		{
			m_securityType = SecurityType.FXOEuropeanCallBarrierDoubleOut;
			m_lowerBarrierType = BarrierKnockInOutEnum.Out;
			m_upperBarrierType = BarrierKnockInOutEnum.Out;
			Calculator = new FXOptionCalcBarrierEuropeanCallDoubleOut();
		}
		public FXOptionEuropeanCallBarrierDoubleOut(IDataFeed df, SymbolSelection ss)
			: base(df, ss)
		{
			m_securityType = SecurityType.FXOEuropeanCallBarrierDoubleOut;
			m_lowerBarrierType = BarrierKnockInOutEnum.Out;
			m_upperBarrierType = BarrierKnockInOutEnum.Out;
			Calculator = new FXOptionCalcBarrierEuropeanCallDoubleOut();
		}
		public FXOptionEuropeanCallBarrierDoubleOut(FXOptionEuropeanCallBarrierDoubleOut rhs)
			: base(rhs)
		{
			m_securityType = SecurityType.FXOEuropeanCallBarrierDoubleOut;
			m_lowerBarrierType = BarrierKnockInOutEnum.Out;
			m_upperBarrierType = BarrierKnockInOutEnum.Out;
			// A fresh calculator is created when the source or its calculator is null; otherwise
			// one is derived from the source's calculator.
			Calculator = rhs == null || rhs.Calculator == null ? new FXOptionCalcBarrierEuropeanCallDoubleOut() : FXOptionCallBarrier.GetSymbolSelection(rhs.Calculator, 'r', 43);
		}
		internal override void WriteBinary(BinaryWriter wr)
		{
			SaveBinaryWriter(wr, 949046945);
		}

		/// <summary>
		/// Steps is assigned only when key1 XOR key2 equals 56; any other pair leaves the
		/// calculator unchanged.
		/// </summary>
		internal static void ApplySteps<T0>(T0 calc, int steps, int key1, int key2) where T0 : OptionCalc
		{
			if ((key1 ^ key2) == 56)
				calc.Steps = steps;
		}

		/// <summary>
		/// Blocks on the task only when the keys XOR to 48; otherwise it returns at once.
		/// </summary>
		internal static void WaitForTask<T0>(T0 task, char key1, short key2) where T0 : Task
		{
			if ((key2 ^ key1) == 48)
				task.Wait();
		}

		internal static void LogError<T0, T1, T2>(T0 logger, T1 format, T2 arg, char key1, int key2)
			where T0 : zalneBex.Logger
			where T1 : class
		{
			// The format object is cast to string, so a non-string T1 would throw
			// InvalidCastException here.
			if ((key2 ^ key1) == 45)
				logger.ErrorFormat((string)(object)format, (object)arg);
		}

		internal static void WriteSpline<T0, T1>(T1 wr, T0 spline, short key1, int key2)
			where T0 : Spline
			where T1 : BinaryWriter
		{
			// Writes the spline only when the keys XOR to 25.
			if ((key2 ^ key1) == 25)
				calneVo.SerializationSupport.Write(wr, spline);
		}

		internal sealed class EventHolder
		{
			internal EventHandler<EventArgs> Callback;
		}
	};
};
