/*
 * Defines a European down-and-in FX put. It reuses the put-barrier base but fixes the lower
 * barrier type to knock-in in every constructor and again after deserialization, and it pairs the
 * option with a down-in barrier calculator. When the underlying is set and a calculator exists, it
 * looks up an object for the currency pair. If that object is a volatility term structure, it
 * reads the term at the time to expiry and copies the ATM, 25-delta risk reversal and butterfly
 * mid values into the calculator's vanna-volga inputs. The dynamic property maps are rebuilt so
 * that the Barrier and BarrierType entries report the lower barrier, and a few static helpers
 * close the class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataFeed;
using elbeRen;
using elbeRen.FX;
using elbeRen;

namespace galdaLio
{
    public class FXOptionEuropeanPutBarrierDownIn : FXOptionPutBarrier
    {
        #region Properties
        public override Underlying Underlying
        {
            get { return base.Underlying; }
            set
            {
                base.Underlying = value;

                // A null underlying only updates the base value, so the calculator keeps whatever
                // vanna-volga inputs it already had.
                if (value != null)
                {
                    if (Calculator != null)
                    {
                        object volStructure = FXOptionEuropeanVanillaPut.GetTermStructure(FXOptionEuropeanCallBarrierUpOut.GetPairIdentifier(new FXPairIdentifier(value.Name), 622, 598), true, 735, 763);

                        // Any other result from the lookup leaves the calculator inputs unchanged.
                        if (volStructure is FXVolatilityTermStructure)
                        {
                            DateTime date = m_lastCalcAnalysisDate;

                            // When this comparison against DateTime.MinValue holds, the
                            // portfolio's current date replaces the last analysis date as the
                            // start of the span to expiry.
                            if (OptionFiniteDiffAmericanCall.CompareDates(date, DateTime.MinValue, 892, 816))
                                date = galdaLio.Resources.PortfolioData.GetCurrentDate('ϟ', 968);

                            TimeSpan deltaT = GenericComparer.GetTimeDifference(ExpiryDate, date, 177, 197);
                            // The term is looked up at a tenor equal to the day count to expiry
                            // divided by 365.
                            object atmVol = SerializationSupport.GetVolatilityTerm(volStructure as FXVolatilityTermStructure, galdaLio.Portfolio.PortfolioViewCashFlowSettings.GetTotalDays(ref deltaT, 780, 769) / 365, 602, 537);

                            if (atmVol is VolatilityTerm)
                            {
                                // Only the mid quotes of the three smile points are used.
                                Calculator.VannaVolgaATMVolatility = (atmVol as VolatilityTerm).ATM.Mid;
                                Calculator.VannaVolgaRiskReversal25Volatility = (atmVol as VolatilityTerm).RR25.Mid;
                                Calculator.VannaVolgaButterfly25Volatility = (atmVol as VolatilityTerm).BF25.Mid;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Construction
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

            // Do not initialize FormattedPropertiesMap dynamic properties repeatedly at deserialization
            if (m_formattedPropertiesMap.Count > 0)
                return;

            // The base fills both maps first. Its Barrier entries must be removed before these
            // additions, because Dictionary.Add throws on a duplicate key.
            base.InitDynamicProperties();

            m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
            m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
            m_propertiesMap.Remove(Security.Properties.Barrier);
            m_propertiesMap.Remove(Security.Properties.BarrierType);

            // The entries are delegates, so every lookup reads the current lower barrier rather
            // than a value captured here.
            m_formattedPropertiesMap.Add(Security.Properties.Barrier, FormatLowerBarrier);
            m_formattedPropertiesMap.Add(Security.Properties.BarrierType, FormatLowerBarrierType);
            m_propertiesMap.Add(Security.Properties.Barrier, GetLowerBarrier);
            m_propertiesMap.Add(Security.Properties.BarrierType, GetLowerBarrierType);
        }

        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();
            // This runs after the base restores its state, so the type is always knock-in whatever
            // value was stored.
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
        }

        public FXOptionEuropeanPutBarrierDownIn()
            : base()
        {
            m_securityType = SecurityType.SECURITY_OPTION_EUROPEAN_PUT_BARRIER_DOWN_IN;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
            Calculator = new FXOptionCalcBarrierEuropeanPutDownIn();
        }

        /// <param name="df"></param>
        /// <param name="ss"></param>
        public FXOptionEuropeanPutBarrierDownIn(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.SECURITY_OPTION_EUROPEAN_PUT_BARRIER_DOWN_IN;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;
            Calculator = new FXOptionCalcBarrierEuropeanPutDownIn();
        }

        /// <param name="rhs"></param>
        public FXOptionEuropeanPutBarrierDownIn(FXOptionEuropeanPutBarrierDownIn rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.SECURITY_OPTION_EUROPEAN_PUT_BARRIER_DOWN_IN;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockIn;

            // A copy gets the result of this call on the source's calculator. A source without a
            // calculator gets a fresh down-in calculator instead.
            if (rhs != null && rhs.Calculator != null)
                Calculator = FXOptionCallBarrier.GetSymbolSelection(rhs.Calculator, 'Ϥ', 957);
            else
                Calculator = new FXOptionCalcBarrierEuropeanPutDownIn();
        }

        internal override void WriteBinary(BinaryWriter stream)
        {
            SaveBinaryWriter(stream, 763225163);
        }
        #endregion

        #region Properties
        private string FormatLowerBarrier()
        {
            object udm = galdaLio.Resources.TradeTooltip.DecodeString(null, 1573703629, 6);

            // With decimal digits, a separator and PriceDecimalDigits + 1 '#' characters are
            // joined onto the format, so 4 digits adds "#####". The invariant culture keeps the
            // output the same across locales.
            if (PriceDecimalDigits > 0)
                udm = SecurityTypeProperties.JoinThreeStrings(udm as string, App.Trading.ParameterBuilder.DecodeString(1550697225, 7, 10L), new string('#', PriceDecimalDigits + 1), 901, 1020);

            return LowerBarrier.ToString(udm as string, System.Globalization.CultureInfo.InvariantCulture);
        }

        private string FormatLowerBarrierType()
        {
            return LowerBarrierType.ToString();
        }

        private object GetLowerBarrier()
        {
            return LowerBarrier;
        }

        private object GetLowerBarrierType()
        {
            return LowerBarrierType;
        }
        #endregion

        #region Helpers
        internal static BarSerieInterface LoadBarSerieFromSource<T0>(T0 source, short keyA, char keyB) where T0 : class
        {
            // Only a string source reaches the load. Any other type becomes null first.
            return BarSerieInterface.LoadFromFile(source as string) as BarSerieInterface;
        }

        internal static void ResolveRequestingAssembly(bool useWaitCursor, int keyA, int keyB)
        {
            // This sets the wait cursor for the whole application, not for a single form.
            System.Windows.Forms.Application.UseWaitCursor = useWaitCursor;
        }

        internal static object GetChartElementTag<T0>(T0 element, short keyA, char keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartElement
        {
            return element.Tag;
        }

        internal static double GetAnalysisValue<T0>(T0 point, char selectorA, char selectorB) where T0 : AnalysisPointData
        {
            // The case is chosen by XOR-ing the two selectors and subtracting 25. An XOR of 25
            // returns Speed, 26 returns TimeValue, 27 returns UnderlyingPrice, and any other value
            // returns the fixed constant.
            switch ((selectorB ^ selectorA) - 25)
            {
                case 0:
                    return point.Speed;
                case 1:
                    return point.TimeValue;
                case 2:
                    return point.UnderlyingPrice;
                default:
                    return 1.3847231089111178;
            }
        }
        #endregion
    }
}
