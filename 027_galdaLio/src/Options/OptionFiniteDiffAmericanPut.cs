/*
 * Sets up an American put security priced by the finite-difference method. Each of the three
 * constructors sets the security type, creates a calculator for an American put, and subscribes
 * this object's handler to that calculator's alive-changed event.
 */
using DataFeed;
using beeTheoreticals;

namespace galdaLio.Options
{
    public partial class OptionFiniteDiffAmericanPut : OptionPut
    {
        
        public OptionFiniteDiffAmericanPut()
        {
            // The type is set here rather than by the base class, so code that reads
            // m_securityType sees the finite-difference American put.
            m_securityType = SecurityType.OPTION_FINITEDIFF_AMERICAN_PUT;
            {
                m_calculator = FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.PUT, global::DataFeed.OptionCalcMethod.FINITEDIFF, 29, 88);
                m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
            }
        }

        /// <summary>
        /// The feed and symbol selection are passed to the OptionPut base constructor, and the
        /// calculator is then built here.
        /// </summary>
        public OptionFiniteDiffAmericanPut(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.OPTION_FINITEDIFF_AMERICAN_PUT;
            {
                m_calculator = FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.PUT, global::DataFeed.OptionCalcMethod.FINITEDIFF, 95, 26);
                m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
            }
        }

        public OptionFiniteDiffAmericanPut(OptionFiniteDiffAmericanPut rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.OPTION_FINITEDIFF_AMERICAN_PUT;
            {
                m_calculator = FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.PUT, global::DataFeed.OptionCalcMethod.FINITEDIFF, 340, 273);
                // The event is subscribed on the calculator just created, not on one belonging to
                // rhs.
                m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
            }
        }

        /// <summary>
        /// Hands the writer to SaveBinaryWriter with a fixed integer constant different from the
        /// one the call class passes.
        /// </summary>
        internal override void WriteBinaryState(System.IO.BinaryWriter a) => SaveBinaryWriter(a, 141559412);
    }
}
