/*
 * Defines a European call that is priced with a binomial calculator. Each constructor sets the
 * security type, creates a European/Call/Binomial calculator through GammaScalpingSeries, and then
 * attaches OnExoticAliveChangedHandler to it. WriteBinary hands serialization to the base
 * SaveBinaryWriter with this class's own integer.
 */
using DataFeed;
using System;
using System.IO;

namespace galdaLio
{
	public class OptionBinomialEuropeanCall : OptionCall
	{
		public OptionBinomialEuropeanCall()
		{
			m_securityType = SecurityType.OptionBinomialEuropeanCall;

			this.Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.European, OptionSeries.Call, OptionCalcMethod.Binomial, 437, 508);
			this.Calculator.OnExoticAliveChanged += new EventHandler(this.OnExoticAliveChangedHandler);
		}

		public OptionBinomialEuropeanCall(IDataFeed df, SymbolSelection ss) : base(df, ss)
		{
			m_securityType = SecurityType.OptionBinomialEuropeanCall;

			this.Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.European, OptionSeries.Call, OptionCalcMethod.Binomial, 947, 1018);
			// The handler goes on the calculator just assigned, so replacing Calculator later
			// would leave this subscription on the old instance.
			this.Calculator.OnExoticAliveChanged += new EventHandler(this.OnExoticAliveChangedHandler);
		}

		public OptionBinomialEuropeanCall(OptionBinomialEuropeanCall rhs) : base(rhs)
		{
			m_securityType = SecurityType.OptionBinomialEuropeanCall;

			this.Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.European, OptionSeries.Call, OptionCalcMethod.Binomial, 43, 98);
			this.Calculator.OnExoticAliveChanged += new EventHandler(this.OnExoticAliveChangedHandler);
		}

		/// <summary>
		/// The constant passed here is the only thing that sets this class's output apart from
		/// other security types.
		/// </summary>
		internal override void WriteBinary(BinaryWriter binaryWriter)
		{
			base.SaveBinaryWriter(binaryWriter, 877190316);
		}
	}
}
