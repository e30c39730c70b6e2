/*
 * Defines a put security that prices with a European, binomial calculator and reacts when that
 * calculator reports a change in its exotic alive state. Each of the three constructors sets the
 * security type, replaces m_calculator with one made by
 * FXOptionPutWindowBarrierUpIn.CreateCalculator, and subscribes OnExoticAliveChangedHandler to
 * that calculator's OnExoticAliveChanged event. Binary state goes through SaveBinaryWriter with a
 * fixed integer argument. The static helpers each wrap a single call.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using elbeRen;
using beeTheoreticals;
using galdaLio.Options;
using galdaLio.Resources;
using galdaLio.Options.FX;

namespace galdaLio.Options
{
    /// <summary>
    /// Summary description for OptionBinomialEuropeanPut.
    /// </summary>
    ///
    public partial class OptionBinomialEuropeanPut : OptionPut
    {
        #region Constructors

        public OptionBinomialEuropeanPut()
        {
            m_securityType = SecurityType.OPTION_BINOMIAL_EUROPEAN_PUT;
            m_calculator = FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.BINOMIAL, 866, 807);
            this.m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
        }

        public OptionBinomialEuropeanPut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.OPTION_BINOMIAL_EUROPEAN_PUT;
            m_calculator = FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.BINOMIAL, 149, 208);
            this.m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
        }

        /// <summary>
        /// The calculator is created anew here, after base(rhs) has run, so the copy gets its own
        /// calculator and its own subscription.
        /// </summary>
        public OptionBinomialEuropeanPut(OptionBinomialEuropeanPut rhs) : base(rhs)
        {
            m_securityType = SecurityType.OPTION_BINOMIAL_EUROPEAN_PUT;
            m_calculator = FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.BINOMIAL, 884, 817);
            // Every constructor subscribes only to the calculator it has just created, so each
            // instance handles events from its own calculator.
            this.m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
        }

        #endregion Constructors

        #region Methods

        internal override void WriteBinaryState(BinaryWriter o)
        {
            SaveBinaryWriter(o, 658629696);
        }

        internal static void ApplyGamma<T0>(T0 quotation, double gamma, int check1, int check2) where T0 : TheoreticalQuotation
        {
            quotation.Gamma = gamma;
        }

        internal static void WriteSmartMove<T0, T1>(T1 writer, T0 smartMove, char check1, short check2)
            where T0 : OrderSmartMove
            where T1 : BinaryWriter
        {
            writer.Write(smartMove);
        }

        internal static ChartSelection FindChartSelection(Guid id, short check1, int check2)
        {
            return HistoryContextManager.GetChartSelection(id);
        }

        internal static void CloseForm<T0>(T0 form, int check1, int check2) where T0 : Form
        {
            form.Close();
        }

        /// <summary>
        /// Interlocked.Increment adds one atomically and returns the new value, so concurrent
        /// callers each get a distinct result; at long.MaxValue it wraps to long.MinValue rather
        /// than throwing.
        /// </summary>
        internal static long IncrementCounter(ref long counter, short check1, int check2)
        {
            return Interlocked.Increment(ref counter);
        }

        #endregion Methods
    }
}
