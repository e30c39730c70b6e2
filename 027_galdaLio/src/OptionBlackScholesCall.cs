/*
 * Defines a European call that is priced with a Black-Scholes calculator. Each constructor sets
 * the security type and creates a European/Call/BlackScholes calculator through
 * GammaScalpingSeries, without attaching any handler to OnExoticAliveChanged. WriteBinary defers
 * to the base SaveBinaryWriter with this class's integer.
 */
using DataFeed;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace galdaLio
{
	public class OptionBlackScholesCall : OptionCall
	{
		public OptionBlackScholesCall()
		{
			m_securityType = SecurityType.OptionBlackScholesCall;

			this.Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.European, OptionSeries.Call, OptionCalcMethod.BlackScholes, 943, 998);
		}

		public OptionBlackScholesCall(IDataFeed df, SymbolSelection ss) : base(df, ss)
		{
			m_securityType = SecurityType.OptionBlackScholesCall;

			this.Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.European, OptionSeries.Call, OptionCalcMethod.BlackScholes, 335, 262);
		}

		public OptionBlackScholesCall(OptionBlackScholesCall rhs) : base(rhs)
		{
			m_securityType = SecurityType.OptionBlackScholesCall;

			this.Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.European, OptionSeries.Call, OptionCalcMethod.BlackScholes, 491, 418);
		}

		internal override void WriteBinary(BinaryWriter binaryWriter)
		{
			base.SaveBinaryWriter(binaryWriter, 69622297);
		}

		/// <summary>
		/// LayoutKind.Auto lets the runtime order the fields as it chooses, and all three lists
		/// stay null until they are assigned.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct IndexGroups
		{
			internal List<int> Primary;
			internal List<int> Secondary;
			internal List<int> Tertiary;
		}
	}
}
