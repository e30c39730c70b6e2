/*
 * Defines a European put that is priced with a binomial calculator. Each constructor sets the
 * security type, creates a European/Put/Binomial calculator through GammaScalpingSeries, and
 * subscribes OnExoticAliveChangedHandler to that calculator. WriteBinary defers to the base
 * SaveBinaryWriter and passes an integer specific to this class.
 */
using DataFeed;
using System;
using System.IO;

namespace galdaLio
{
	public class OptionBinomialEuropeanPut : OptionPut
	{
		public OptionBinomialEuropeanPut()
		{
			m_securityType = SecurityType.OptionBinomialEuropeanPut;

			this.Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.European, OptionSeries.Put, OptionCalcMethod.Binomial, 574, 631);
			this.Calculator.OnExoticAliveChanged += new EventHandler(this.OnExoticAliveChangedHandler);
		}

		public OptionBinomialEuropeanPut(IDataFeed df, SymbolSelection ss) : base(df, ss)
		{
			m_securityType = SecurityType.OptionBinomialEuropeanPut;

			this.Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.European, OptionSeries.Put, OptionCalcMethod.Binomial, 831, 886);
			this.Calculator.OnExoticAliveChanged += new EventHandler(this.OnExoticAliveChangedHandler);
		}

		/// <summary>
		/// The copy does not keep the calculator reference from rhs; a new calculator is created
		/// below and given its own subscription.
		/// </summary>
		public OptionBinomialEuropeanPut(OptionBinomialEuropeanPut rhs) : base(rhs)
		{
			m_securityType = SecurityType.OptionBinomialEuropeanPut;

			this.Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.European, OptionSeries.Put, OptionCalcMethod.Binomial, 352, 297);
			this.Calculator.OnExoticAliveChanged += new EventHandler(this.OnExoticAliveChangedHandler);
		}

		internal override void WriteBinary(BinaryWriter binaryWriter)
		{
			base.SaveBinaryWriter(binaryWriter, 658629696);
		}
	}
}
