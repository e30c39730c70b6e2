/*
 * Sets up an American call security priced by the finite-difference method. Each of the three
 * constructors sets the security type, creates a calculator for an American call, and subscribes
 * this object's handler to that calculator's alive-changed event. Binary state is written through
 * the shared save routine.
 */
using DataFeed;
using beeTheoreticals;

namespace galdaLio.Options
{
    public partial class OptionFiniteDiffAmericanCall : OptionCall
    {
        
        public OptionFiniteDiffAmericanCall()
        {
            // The type is set here rather than by the base class, so code that reads
            // m_securityType sees the finite-difference American call.
            m_securityType = SecurityType.OPTION_FINITEDIFF_AMERICAN_CALL;
            {
                m_calculator = FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.CALL, global::DataFeed.OptionCalcMethod.FINITEDIFF, 581, 512);
                // The handler is attached only after m_calculator is assigned, so it listens to
                // this instance's calculator.
                m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
            }
        }

        public OptionFiniteDiffAmericanCall(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.OPTION_FINITEDIFF_AMERICAN_CALL;
            {
                m_calculator = FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.CALL, global::DataFeed.OptionCalcMethod.FINITEDIFF, 520, 589);
                m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
            }
        }

        /// <summary>
        /// The calculator here is created anew rather than taken from rhs, so the copy gets its own
        /// calculator and its own event subscription.
        /// </summary>
        public OptionFiniteDiffAmericanCall(OptionFiniteDiffAmericanCall rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.OPTION_FINITEDIFF_AMERICAN_CALL;
            {
                m_calculator = FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.CALL, global::DataFeed.OptionCalcMethod.FINITEDIFF, 240, 181);
                m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
            }
        }
        
        /// <summary>
        /// Hands the writer and a fixed integer constant to SaveBinaryWriter.
        /// </summary>
        internal override void WriteBinaryState(System.IO.BinaryWriter a) => SaveBinaryWriter(a, 511416319);
    }
}
