/*
 * Defines an American put that is priced with a binomial calculator. Each constructor sets the
 * security type, then creates a new American/Put/Binomial calculator from GammaScalpingSeries and
 * subscribes OnExoticAliveChangedHandler to it. Binary serialization is handed to the base
 * SaveBinaryWriter with a fixed integer for this class. Two nested classes hold plain pricing
 * inputs and a single output value.
 */
using DataFeed;
using System;
using System.IO;

namespace galdaLio
{
	public class OptionBinomialAmericanPut : OptionPut
	{
		public OptionBinomialAmericanPut()
		{
			m_securityType = SecurityType.OptionBinomialAmericanPut;

			this.Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.American, OptionSeries.Put, OptionCalcMethod.Binomial, 464, 409);
			// The subscription has to come after the assignment, because it attaches to whichever
			// calculator Calculator holds at that moment.
			this.Calculator.OnExoticAliveChanged += new EventHandler(this.OnExoticAliveChangedHandler);
		}

		public OptionBinomialAmericanPut(IDataFeed df, SymbolSelection ss) : base(df, ss)
		{
			m_securityType = SecurityType.OptionBinomialAmericanPut;

			this.Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.American, OptionSeries.Put, OptionCalcMethod.Binomial, 491, 418);
			this.Calculator.OnExoticAliveChanged += new EventHandler(this.OnExoticAliveChangedHandler);
		}

		/// <summary>
		/// The copy gets its own calculator created here, and the handler is wired to that new
		/// instance.
		/// </summary>
		public OptionBinomialAmericanPut(OptionBinomialAmericanPut rhs) : base(rhs)
		{
			m_securityType = SecurityType.OptionBinomialAmericanPut;

			this.Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.American, OptionSeries.Put, OptionCalcMethod.Binomial, 945, 1016);
			this.Calculator.OnExoticAliveChanged += new EventHandler(this.OnExoticAliveChangedHandler);
		}

		internal override void WriteBinary(BinaryWriter binaryWriter)
		{
			base.SaveBinaryWriter(binaryWriter, 548262163);
		}

		/// <summary>
		/// Plain field holder: every field starts at 0.0 until it is assigned.
		/// </summary>
		internal sealed class PricingInputs
		{
			internal double Spot;
			internal double Strike;
			internal double Rate;
			internal double Volatility;
			internal double Maturity;
			internal double Dividend;

			internal PricingInputs()
			{
			}
		}

		internal sealed class PricingOutput
		{
			internal double Value;

			internal PricingOutput()
			{
			}
		}
	}
}
