/*
 * Represents an American-style put option priced by finite differences. It mirrors the American
 * call: each constructor chains to OptionPut, sets the put security type, creates a put calculator
 * through GammaScalpingSeries.CreateOptionCalc and hooks OnExoticAliveChangedHandler to the
 * calculator's event.
 */
using renlaVel;
using elbeRen;
using DataFeed;
using BaseItems;

namespace galdaLio
{
	public class OptionFiniteDiffAmericanPut : OptionPut
	{
		public OptionFiniteDiffAmericanPut() : base()
		{
			m_securityType = SecurityType.FiniteDiffAmericanPut;
			Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.FiniteDifferenceAmerican, OptionSeries.Put, OptionCalcMethod.FiniteDifference, 840, 769);
			Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

		public OptionFiniteDiffAmericanPut(IDataFeed df, SymbolSelection ss): base(df, ss)
		{
			m_securityType = SecurityType.FiniteDiffAmericanPut;
			Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.FiniteDifferenceAmerican, OptionSeries.Put, OptionCalcMethod.FiniteDifference, 634, 563);
			Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

		public OptionFiniteDiffAmericanPut(OptionFiniteDiffAmericanPut rhs) : base(rhs)
		{
			m_securityType = SecurityType.FiniteDiffAmericanPut;
			// The handler must be subscribed after Calculator is assigned, because the event
			// belongs to the newly created calculator.
			Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.FiniteDifferenceAmerican, OptionSeries.Put, OptionCalcMethod.FiniteDifference, 715, 642);
			Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

		internal override void WriteBinary(System.IO.BinaryWriter aWriter)
		{
			// Serialization goes through the base SaveBinaryWriter with an integer constant of
			// this class's own.
			SaveBinaryWriter(aWriter, 141559412);
		}

    }

}
