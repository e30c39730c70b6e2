/*
 * Represents an American-style call option priced by finite differences. Each of the three
 * constructors first runs the matching OptionCall constructor, then sets the security type, builds
 * a call calculator through GammaScalpingSeries.CreateOptionCalc and subscribes
 * OnExoticAliveChangedHandler to its OnExoticAliveChanged event. WriteBinary hands serialization
 * to SaveBinaryWriter.
 */
using renlaVel;
using elbeRen;
using DataFeed;
using BaseItems;

namespace galdaLio
{
	public class OptionFiniteDiffAmericanCall : OptionCall
	{
		public OptionFiniteDiffAmericanCall() : base()
		{
			m_securityType = SecurityType.FiniteDiffAmericanCall;
			Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.FiniteDifferenceAmerican, OptionSeries.Call, OptionCalcMethod.FiniteDifference, 848, 793);
			Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

		public OptionFiniteDiffAmericanCall(IDataFeed df, SymbolSelection ss): base(df, ss)
		{
			m_securityType = SecurityType.FiniteDiffAmericanCall;
			Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.FiniteDifferenceAmerican, OptionSeries.Call, OptionCalcMethod.FiniteDifference, 142, 199);
			Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

		public OptionFiniteDiffAmericanCall(OptionFiniteDiffAmericanCall rhs) : base(rhs)
		{
			m_securityType = SecurityType.FiniteDiffAmericanCall;
			// Calculator is assigned after base(rhs) has run, so the copy ends up with its own new
			// calculator, and the handler is attached to that instance.
			Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.FiniteDifferenceAmerican, OptionSeries.Call, OptionCalcMethod.FiniteDifference, 559, 614);
			Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

		internal override void WriteBinary(System.IO.BinaryWriter aWriter)
		{
			SaveBinaryWriter(aWriter, 511416319);
		}

		/// <summary>
		/// Groups a simulation mode, a label and a weight as plain fields with no behavior.
		/// </summary>
		internal sealed class SimulationSettings
		{
			internal PortfolioSimulationMode Mode;
			internal string Label;
			internal double Weight;
		}

    }

}
