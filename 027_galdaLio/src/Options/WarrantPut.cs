/*
 * Models a European warrant put on top of OptionPut. Each constructor sets the security type to a
 * European warrant put and builds a European put calculator that uses the Black-Scholes method.
 * The Type entries in the dynamic property maps report that security type. Each static helper
 * combines its selector and key with XOR and subtracts a constant. The result decides whether it
 * reads a value from a calculator, quotation or strike table, takes an action, or returns a fixed
 * fallback.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;

using DataFeed;

using elbeRen;

using calneVo;
using beeTheoreticals;

namespace galdaLio.Options
{
    public partial class WarrantPut : OptionPut
    {
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap is null)
                m_formattedPropertiesMap = new System.Collections.Generic.Dictionary<Security.Properties, System.Func<string>>();
            if (m_propertiesMap is null)
                m_propertiesMap = new System.Collections.Generic.Dictionary<Security.Properties, System.Func<object>>();
            // A non-empty formatted map means the maps were already built, so the method only
            // fills them on its first call.
            if (m_formattedPropertiesMap.Count > 0)
                return;
            base.InitDynamicProperties();
            // Both Type entries from the base are removed before they are re-added, because
            // Dictionary.Add throws when the key already exists.
            m_formattedPropertiesMap.Remove(Security.Properties.Type);
            m_propertiesMap.Remove(Security.Properties.Type);
            // The lambdas read SecurityType on every call, so they return the current value rather
            // than a copy taken here.
            m_formattedPropertiesMap.Add(Security.Properties.Type, () => SecurityType.ToString());
            m_propertiesMap.Add(Security.Properties.Type, () => SecurityType);
        }

        public WarrantPut() : base()
        {
            m_securityType = global::DataFeed.SecurityType.WARRANT_EUROPEAN_PUT;
            m_calculator = FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(
                global::DataFeed.OptionClass.EUROPEAN, global::DataFeed.OptionSeries.PUT, global::DataFeed.OptionCalcMethod.BLACKSCHOLES, 178, 247
            );
        }

        public WarrantPut(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss) : base(df, ss)
        {
            m_securityType = global::DataFeed.SecurityType.WARRANT_EUROPEAN_PUT;
            m_calculator = FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(
                global::DataFeed.OptionClass.EUROPEAN, global::DataFeed.OptionSeries.PUT, global::DataFeed.OptionCalcMethod.BLACKSCHOLES, 382, 315
            );
        }
        /// <summary>
        /// The copy constructor builds a fresh calculator instead of keeping the one from rhs, and
        /// it resets the security type.
        /// </summary>
        public WarrantPut(WarrantPut rhs) : base(rhs)
        {
            m_securityType = global::DataFeed.SecurityType.WARRANT_EUROPEAN_PUT;
            m_calculator = FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(
                global::DataFeed.OptionClass.EUROPEAN, global::DataFeed.OptionSeries.PUT, global::DataFeed.OptionCalcMethod.BLACKSCHOLES, 769, 836
            );
        }
        
        internal override void WriteBinaryState(BinaryWriter bw)
        {
            // The binary state is reduced to a single call with a fixed integer.
            SaveBinaryWriter(bw, 870506990);
        }

        internal static double CalculateOptionValue<T0>(T0 calc, int selector, int key) where T0 : elbeRen.OptionCalc
        {
            // XOR of key and selector, minus 26, picks the case. For example, key 27 and selector
            // 1 give 26, so case 0 applies, and 0.5 years to expiry becomes 182.5 days.
            switch ((key ^ selector) - 26)
            {
                case 0:
                    return calc.YearsToExpiry * 365d;
                case 1:
                    return calc.YearlyPrice;
                case 2:
                    return calc.Ultima;
                // Any other result returns a fixed constant instead of throwing.
                default:
                    return 0.8358314188412055;
            }
        }

        internal static double CalculateGreek<T0>(T0 calc, int selector, short key) where T0 : elbeRen.OptionCalc
        {
            // Selection works the same way with an offset of 64, so key 65 and selector 0 give
            // case 1, the yearly price.
            switch ((key ^ selector) - 64)
            {
                case 0:
                    return calc.Theta;
                case 1:
                    return calc.YearlyPrice;
                case 2:
                    return calc.Vanna;
                default:
                    return 0.3083442120276622;
            }
        }

        internal static double GetStrikeValue(double price, double interval, bool up, short selector, int key)
        {
            // The nearest strike is looked up only when the XOR equals 125; any other pair gets
            // the constant.
            if ((selector ^ key) - 125 == 0)
                return elbeRen.Strikes.GetNearestStrike(price, interval, up);
            return 5.802810123663487;
        }

        internal static elbeRen.BarrierKnockInOutEnum GetBarrierKnockType<T0>(T0 calc, int selector, int key) where T0 : elbeRen.OptionCalc
        {
            if ((selector ^ key) - 118 == 0)
                return calc.BarrierKIO;
            // Otherwise the enum's zero value is returned.
            return default(elbeRen.BarrierKnockInOutEnum);
        }

        internal static DirectoryInfo EnsureDirectory<T0>(T0 path, char selector, short key) where T0 : class
        {
            // The path is cast to string, so a T0 other than string makes the cast throw.
            if ((key ^ selector) - 15 == 0)
                return Directory.CreateDirectory((string)(object)path);
            return null;
        }

        internal static void FillArrays<T0>(T0 series, int count, ref double[] first, ref double[] second, ref double[] third, ref double[] fourth, ref double[] fifth, ref double[] sixth, char selector, short key) where T0 : DataFeed.BarSerieInterface
        {
            // On a mismatch no call is made, and the six arrays stay as they were passed in.
            if ((selector ^ key) - 64 == 0)
                series.GetArrays(count, ref first, ref second, ref third, ref fourth, ref fifth, ref sixth);
        }

        internal static void PumpMessages(int selector, char key)
        {
            // DoEvents processes the pending Windows Forms messages on the calling thread.
            if ((selector ^ key) - 86 == 0)
                System.Windows.Forms.Application.DoEvents();
        }

        internal static double CalculateRho<T0>(T0 quotation, short selector, short key) where T0 : beeTheoreticals.TheoreticalQuotation
        {
            // Rho is read only when the XOR equals 18.
            if ((key ^ selector) - 18 == 0)
                return quotation.Rho;
            return 11.107181342745005;
        }

    }
}
