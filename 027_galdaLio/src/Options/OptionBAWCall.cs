/*
 * Models an American call priced with the BAW method: each constructor sets the security type,
 * builds a fresh calculator from the FXOptionPutWindowBarrierUpIn factory and subscribes to its
 * exotic-alive event. Binary saving delegates to the base writer with a fixed integer argument.
 */
using System.Runtime.InteropServices;
using DataFeed;
using elbeRen;
using System.IO;
using Newtonsoft.Json;
using calneVo;
using galdaLio.Options.FX;
using elbeRen;

namespace galdaLio.Options
{
	public partial class OptionBAWCall : OptionCall
	{
		public OptionBAWCall()
		{
			m_securityType = SecurityType.OPTION_BAW_CALL;
			m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.AMERICAN, OptionSeries.CALL, OptionCalcMethod.BAW, 0, 0);
			// The subscription keeps a reference from the calculator back to this instance, so the
			// handler runs whenever the calculator raises OnExoticAliveChanged.
			m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

		public OptionBAWCall( IDataFeed df, SymbolSelection ss ) : base( df, ss )
		{
			m_securityType = SecurityType.OPTION_BAW_CALL;
			m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.AMERICAN, OptionSeries.CALL, OptionCalcMethod.BAW, 0, 0);
			m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

		/// <summary>
		/// The base copies rhs, but this instance still gets its own newly created calculator,
		/// replacing anything the base assigned.
		/// </summary>
		public OptionBAWCall( OptionBAWCall rhs ) : base( rhs )
		{
			m_securityType = SecurityType.OPTION_BAW_CALL;
			m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.AMERICAN, OptionSeries.CALL, OptionCalcMethod.BAW, 0, 0);
			m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

		internal override void WriteBinaryState( System.IO.BinaryWriter writer )
		{
			// The integer is passed unchanged to SaveBinaryWriter.
			SaveBinaryWriter( writer, 920204962 );
		}

		[StructLayout(LayoutKind.Auto)]
		internal partial struct CalcState
		{
			/// <summary>
			/// LayoutKind.Auto lets the runtime reorder these fields, so the struct cannot be
			/// marshaled to unmanaged code.
			/// </summary>
			internal bool IsActive;
			internal bool IsValid;
			internal bool IsExotic;
			internal double Spot;
			internal double Strike;
			internal double Volatility;
			internal double Rate;
			internal double Expiry;
			internal OptionMoneyness Moneyness;
			internal bool IsAlive;
			internal double? Barrier;
		}
	}
}
