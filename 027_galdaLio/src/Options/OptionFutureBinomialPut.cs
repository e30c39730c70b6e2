/*
 * Put counterpart of the binomial future option. Every constructor assigns the put security type,
 * builds a fresh put calculator and subscribes the option's handler to it, so exotic-alive changes
 * from that calculator reach this option.
 */
using System.IO;
using System.Drawing.Imaging;

using DataFeed;
using beeUI;
using zalneBex;

using galdaLio;
using galdaLio.Options.FX;

namespace galdaLio.Options
{
    /// <summary>
    /// Summary description for OptionFutureBinomialPut
	/// </summary>
	public class OptionFutureBinomialPut : OptionPut
	{
		#region constructors
		public OptionFutureBinomialPut()
		{
			m_securityType = SecurityType.OPTION_FUTURE_BINOMIAL_PUT;
			m_calculator = new elbeRen.OptionCalcFutureBinomialPut();
            // The subscription has to come after the assignment so that it attaches to the new
            // calculator rather than to any earlier one.
            m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}
		
        public OptionFutureBinomialPut(IDataFeed df, SymbolSelection ss) : base(df, ss)
		{
			m_securityType = SecurityType.OPTION_FUTURE_BINOMIAL_PUT;
			m_calculator = new elbeRen.OptionCalcFutureBinomialPut();
            m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

        public OptionFutureBinomialPut(OptionFutureBinomialPut rhs) : base(rhs)
        {
			m_securityType = SecurityType.OPTION_FUTURE_BINOMIAL_PUT;
			m_calculator = new elbeRen.OptionCalcFutureBinomialPut();
            m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
        }
		#endregion
		#region cloning

        /// <summary>
        /// Saving is delegated to SaveBinaryWriter with a constant that differs from the ones the
        /// call classes pass.
        /// </summary>
        internal override void WriteBinaryState(BinaryWriter bw) { SaveBinaryWriter(bw, 355334157); }

        #endregion
	}
}
