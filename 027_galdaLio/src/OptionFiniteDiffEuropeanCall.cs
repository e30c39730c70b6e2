/*
 * Represents a European-style call option priced by finite differences. Each constructor chains to
 * OptionCall, sets the European call security type, creates a calculator through
 * GammaScalpingSeries.CreateOptionCalc with the European option class and the finite-difference
 * method, and subscribes OnExoticAliveChangedHandler.
 */
using renlaVel;
using elbeRen;
using DataFeed;
using BaseItems;

namespace galdaLio
{
	public class OptionFiniteDiffEuropeanCall : OptionCall
	{
		public OptionFiniteDiffEuropeanCall() : base()
		{
			m_securityType = SecurityType.FiniteDiffEuropeanCall;
			Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.FiniteDifferenceEuropean, OptionSeries.Call, OptionCalcMethod.FiniteDifference, 400, 473);
			Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

		public OptionFiniteDiffEuropeanCall(IDataFeed df, SymbolSelection ss): base(df, ss)
		{
			m_securityType = SecurityType.FiniteDiffEuropeanCall;
			Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.FiniteDifferenceEuropean, OptionSeries.Call, OptionCalcMethod.FiniteDifference, 566, 639);
			Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

		public OptionFiniteDiffEuropeanCall(OptionFiniteDiffEuropeanCall rhs) : base(rhs)
		{
			m_securityType = SecurityType.FiniteDiffEuropeanCall;
			// Like the other constructors, this one replaces whatever the base copy set up with a
			// freshly created calculator.
			Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.FiniteDifferenceEuropean, OptionSeries.Call, OptionCalcMethod.FiniteDifference, 72, 1);
			Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

		internal override void WriteBinary(System.IO.BinaryWriter aWriter)
		{
			// This differs from the American call only in the integer constant passed to
			// SaveBinaryWriter.
			SaveBinaryWriter(aWriter, 155423978);
		}

    }

}
