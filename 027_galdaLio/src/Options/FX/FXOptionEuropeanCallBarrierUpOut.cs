/*
 * Defines an up-and-out European FX call barrier security whose barrier type is pinned to
 * knock-out in every constructor and again after deserialization. Setting the underlying looks up
 * that pair's volatility term structure and pushes the ATM, 25-delta risk-reversal and butterfly
 * mid quotes for the option's remaining life into the calculator. All writes and copies of the
 * calculator happen under m_calculatorLock. The property maps expose the upper barrier as the
 * generic Barrier and BarrierType entries, and a set of static helpers return a value only when
 * their two integer keys combine to an expected result.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;
using elbeRen;
using elbeRen.FX;
using elbeRen;

namespace galdaLio.Options.FX
{
    public partial class FXOptionEuropeanCallBarrierUpOut : FXOptionCallBarrier
    {
        public override galdaLio.Underlyings.Underlying Underlying
        {
            get
            {
                return base.Underlying;
            }
            set
            {
                base.Underlying = value;
                // Without both an underlying and a calculator there is nothing to update, so the
                // volatility lookup is skipped entirely.
                if (value != null && m_calculator != null)
                {
                    object volatilityTermStructure = FXOptionTouchPutWindow.GetVolatilityTermStructure(Underlyings.UnderlyingCommodity.ResolveIdentifier(new FXPairIdentifier(value.Name), 317, 355), true, 'ɾ', 'ȝ');
                    if (volatilityTermStructure is FXVolatilityTermStructure termStructure)
                    {
                        DateTime lastCalcAnalysisDate = m_lastCalcAnalysisDate;
                        // MinValue means no analysis date has been recorded yet, so a fresh
                        // calculation analysis date is used instead.
                        if (lastCalcAnalysisDate == DateTime.MinValue)
                        {
                            lastCalcAnalysisDate = GetCalculationAnalysisDate();
                        }
                        // Time to expiry in years on a 365-day basis; for example, 73 days to
                        // expiry gives 0.2.
                        double maturity = (ExpiryDate - lastCalcAnalysisDate).TotalDays / 365d;
                        object volatilityTerm = FXOptionEuropeanCallBarrierUpIn.FindVolatilityTerm(termStructure, maturity, 414, 'Ǖ');
                        if (volatilityTerm is VolatilityTerm vt)
                        {
                            object calculatorLock = m_calculatorLock;
                            bool lockTaken = false;
                            try
                            {
                                // The lockTaken flag ensures that Monitor.Exit runs only if the
                                // lock was actually acquired.
                                Monitor.Enter(calculatorLock, ref lockTaken);
                                // The three quotes are written under one lock so other lock
                                // holders never see a mix of old and new smile inputs.
                                m_calculator.VannaVolgaATMVolatility = vt.ATM.Mid;
                                m_calculator.VannaVolgaRiskReversal25Volatility = vt.RR25.Mid;
                                m_calculator.VannaVolgaButterfly25Volatility = vt.BF25.Mid;
                            }
                            finally
                            {
                                if (lockTaken)
                                {
                                    Monitor.Exit(calculatorLock);
                                }
                            }
                        }
                    }
                }
            }
        }

        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
            {
                m_formattedPropertiesMap = new System.Collections.Generic.Dictionary<Security.Properties, Func<string>>();
            }
            if (m_propertiesMap == null)
            {
                m_propertiesMap = new System.Collections.Generic.Dictionary<Security.Properties, Func<object>>();
            }
            // A non-empty formatted map means the maps were already built, so repeated calls
            // return early and do nothing.
            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }
            base.InitDynamicProperties();
            // The base entries are removed first because Dictionary.Add throws on a duplicate key.
            m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
            m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
            m_propertiesMap.Remove(Security.Properties.Barrier);
            m_propertiesMap.Remove(Security.Properties.BarrierType);
            m_formattedPropertiesMap.Add(Security.Properties.Barrier, new Func<string>(() =>
            {
                string fmt = "";
                if (PriceDecimalDigits > 0)
                {
                    // The run of '#' characters is one longer than PriceDecimalDigits, and
                    // invariant culture keeps the output independent of the thread's culture.
                    fmt = fmt + "" + new string('#', PriceDecimalDigits + 1);
                }
                return UpperBarrier.ToString(fmt, CultureInfo.InvariantCulture);
            }));
            m_formattedPropertiesMap.Add(Security.Properties.BarrierType, new Func<string>(() =>
            {
                return UpperBarrierType.ToString();
            }));
            m_propertiesMap.Add(Security.Properties.Barrier, new Func<object>(() => UpperBarrier));
            m_propertiesMap.Add(Security.Properties.BarrierType, new Func<object>(() => UpperBarrierType));
        }

        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();
            // Deserialization could restore a different barrier type, so knock-out is forced
            // afterwards.
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
        }

        public FXOptionEuropeanCallBarrierUpOut()
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_CALL_UP_OUT;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_calculator = new FXOptionCalcBarrierEuropeanCallUpOut();
        }

        public FXOptionEuropeanCallBarrierUpOut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_CALL_UP_OUT;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_calculator = new FXOptionCalcBarrierEuropeanCallUpOut();
        }

        public FXOptionEuropeanCallBarrierUpOut(FXOptionEuropeanCallBarrierUpOut rhs) : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_EUROPEAN_CALL_UP_OUT;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
            // The source calculator is copied while holding the source's lock, the same lock the
            // Underlying setter uses when it writes volatility inputs.
            if (rhs != null && rhs.m_calculator != null)
            {
                object calculatorLock = rhs.m_calculatorLock;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(calculatorLock, ref lockTaken);
                    m_calculator = OptionFutureBlackScholesPut.CopyOptionCalc(rhs.m_calculator, 1, 55);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(calculatorLock);
                    }
                }
            }
            else
            {
                // If there is no source, or the source has no calculator, a fresh up-and-out
                // calculator is created instead of a copy.
                m_calculator = new FXOptionCalcBarrierEuropeanCallUpOut();
            }
        }

        internal override void WriteBinaryState(System.IO.BinaryWriter a)
        {
            SaveBinaryWriter(a, 63184956);
        }

        internal static DateTime GetReferenceDate<T0>(T0 calc, int key1, int key2) where T0 : OptionCalc
        {
            // A key XOR of 92 returns the window end date and 93 returns the analysis date; any
            // other result returns the default DateTime.
            switch ((key2 ^ key1) - 92)
            {
                case 0:
                    return calc.WindowEndDate;
                case 1:
                    return calc.AnalysisDate;
                default:
                    return default(DateTime);
            }
        }

        internal static double GetTotalYears(ref TimeSpan span, int key1, char key2)
        {
            // Despite the method's name, a match returns the span's total days unscaled; a
            // mismatch returns a fixed constant.
            if ((key1 ^ key2) - 50 == 0)
            {
                return span.TotalDays;
            }
            return 1.7385044784604498;
        }

        internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, short key1, int key2)
        {
            // The canvas color is returned only when the keys' XOR equals 127; otherwise the
            // result is the default, empty Color.
            if ((key2 ^ key1) - 127 == 0)
            {
                return parameters.CanvasColor;
            }
            return default(Color);
        }

        internal static string GetDirectoryPath<T0>(T0 path, short key1, short key2) where T0 : class
        {
            // A match casts the argument to string before calling Path.GetDirectoryName, so a
            // non-string argument passes null; a mismatch returns null.
            if ((key1 ^ key2) - 118 == 0)
            {
                return Path.GetDirectoryName(path as string);
            }
            return null;
        }

        internal static Stream GetBaseStream<T0>(T0 reader, char key1, int key2) where T0 : BinaryReader
        {
            // The reader's underlying stream is returned only when the key XOR equals 42;
            // otherwise the result is null.
            if ((key1 ^ key2) - 42 == 0)
            {
                return reader.BaseStream;
            }
            return null;
        }

        internal static Color InvertColor(Color color, int key1, int key2)
        {
            // A mismatch returns the input color unchanged rather than a default, so callers
            // always get a usable color.
            if ((key2 ^ key1) - 45 == 0)
            {
                return calneVo.Extensions.Inverse(color);
            }
            return color;
        }
    }
}
