/*
 * Defines a binary FX put option that extends the ordinary FX put, fixes its security and exotic
 * type, and gives it a binary put calculator. The constructors, including a copy constructor that
 * copies the source's calculator under that source's lock, all set the same type fields.
 * InitDynamicProperties replaces the inherited barrier and payout entries in the two property
 * lookup maps with this class's getters and formatters, which read LowerBarrier, ExoticType and
 * the payout values. The remaining static helpers each act only when the XOR of their two key
 * arguments matches a fixed value, and otherwise return a fallback.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Security;
using System.Drawing;


using System.Globalization;

using elbeRen;

using PrinoTec.EasyScript;

using renlaVel;

using DataFeed;


using beeTheoreticals;
using elbeRen;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Underlyings;

namespace galdaLio.Options.FX
{
    public class FXOptionBinaryPut : FXOptionPut
    {
        /// <summary>
        /// Builds the maps once per instance: a filled formatted-properties map makes later calls
        /// return before base setup runs again. The four keys are removed before being added
        /// because Dictionary.Add throws on a key the base class already registered.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
            {
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();
            }
            if (m_propertiesMap == null)
            {
                m_propertiesMap = new Dictionary<Properties, Func<object>>();
            }
            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }
            base.InitDynamicProperties();
            m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
            m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
            m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout);
            m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);
            m_propertiesMap.Remove(Security.Properties.Barrier);
            m_propertiesMap.Remove(Security.Properties.BarrierType);
            m_propertiesMap.Remove(Security.Properties.ExoticPayout);
            m_propertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);
            m_formattedPropertiesMap.Add(Security.Properties.Barrier, new Func<string>(FormatBarrier));
            m_formattedPropertiesMap.Add(Security.Properties.BarrierType, new Func<string>(FormatBarrierType));
            m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout, new Func<string>(FormatExoticPayout));
            m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, new Func<string>(FormatExoticPayoutAssetCurrency));
            // The Barrier property reports LowerBarrier, so a binary put exposes only the lower
            // level as its barrier.
            m_propertiesMap.Add(Security.Properties.Barrier, new Func<object>(GetBarrier));
            m_propertiesMap.Add(Security.Properties.BarrierType, new Func<object>(GetBarrierType));
            m_propertiesMap.Add(Security.Properties.ExoticPayout, new Func<object>(GetExoticPayout));
            m_propertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, new Func<object>(GetExoticPayoutAssetCurrency));
        }

        public FXOptionBinaryPut()
        {
            m_securityType = global::DataFeed.SecurityType.FX_OPTION_BINARY_PUT;
            ExoticType = ExoticType.BINARY;
            m_calculator = new FXOptionCalcBinaryPut();
        }

        public FXOptionBinaryPut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = global::DataFeed.SecurityType.FX_OPTION_BINARY_PUT;
            ExoticType = ExoticType.BINARY;
            m_calculator = new FXOptionCalcBinaryPut();
        }

        /// <summary>
        /// When the source or its calculator is null, a fresh binary put calculator is created
        /// instead of a copy.
        /// </summary>
        public FXOptionBinaryPut(FXOptionBinaryPut rhs) : base(rhs)
        {
            m_securityType = global::DataFeed.SecurityType.FX_OPTION_BINARY_PUT;
            ExoticType = ExoticType.BINARY;
            if (rhs != null && rhs.m_calculator != null)
            {
                // Holding the source's calculator lock during the copy keeps other holders of that
                // lock from working on the calculator while it is copied; the finally block
                // releases it only if Monitor.Enter actually took it.
                object obj = rhs.m_calculatorLock;
                bool flag = false;
                try
                {
                    Monitor.Enter(obj, ref flag);
                    m_calculator = OptionFutureBlackScholesPut.CopyOptionCalc<OptionCalc>(rhs.m_calculator, 66, 116);
                }
                finally
                {
                    if (flag)
                    {
                        Monitor.Exit(obj);
                    }
                }
            }
            else
            {
                m_calculator = new FXOptionCalcBinaryPut();
            }
        }

        internal override void WriteBinaryState(BinaryWriter writer)
        {
            SaveBinaryWriter(writer, 785634307);
        }

        /// <summary>
        /// The format is a helper-supplied base string, extended only when PriceDecimalDigits is
        /// positive by a second string plus PriceDecimalDigits + 1 '#' characters, so 2 digits
        /// appends "###". Formatting uses the invariant culture, so the output does not depend on
        /// the machine's locale.
        /// </summary>
        private string FormatBarrier()
        {
            string format = PortfolioViewHistoryDataSettings.DecryptString(356351600, 16, 0, null);
            if (PriceDecimalDigits > 0)
            {
                format = ChainDownloadStatus.JoinStrings<string, string, string>(format, galdaLio.Resources.Strategy.GetTypedString(2, typeof(OptionBAWCall), 1625827166), new string('#', PriceDecimalDigits + 1), 577, 533);
            }
            double lowerBarrier = LowerBarrier;
            return lowerBarrier.ToString(format, CultureInfo.InvariantCulture);
        }

        private string FormatBarrierType()
        {
            // Barrier type text is the enum name of ExoticType, which every constructor sets to
            // BINARY.
            return ExoticType.ToString();
        }

        private string FormatExoticPayout()
        {
            return GetStrategyCurrencyString(ExoticPayout);
        }

        private string FormatExoticPayoutAssetCurrency()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency<string>(ExoticPayout_AssetCurrency, CurrencySymbol, 819, '\u0309');
        }

        private object GetBarrier()
        {
            return LowerBarrier;
        }

        private object GetBarrierType()
        {
            return ExoticType;
        }

        private object GetExoticPayout()
        {
            return ExoticPayout;
        }

        private object GetExoticPayoutAssetCurrency()
        {
            return ExoticPayout_AssetCurrency;
        }

        /// <summary>
        /// Runs once before the type is first used, so the binary call's resolver registration
        /// happens before any binary put member is reached.
        /// </summary>
        [SecuritySafeCritical]
        static FXOptionBinaryPut()
        {
            FXOptionBinaryCall.EnsureResolverRegistered();
        }

        /// <summary>
        /// Enters the lock only when keyB XOR keyA equals 51; for any other pair lockTaken keeps
        /// its incoming value, so the caller must check it before calling Monitor.Exit.
        /// </summary>
        [SecuritySafeCritical]
        internal static void EnterLock<T0>(T0 lockObject, ref bool lockTaken, char keyA, short keyB)
        {
            if (((keyB ^ keyA) - 51) == 0)
            {
                Monitor.Enter(lockObject, ref lockTaken);
            }
        }

        /// <summary>
        /// Returns the quotation's Price only when the keys XOR to 25, and a fixed constant
        /// otherwise.
        /// </summary>
        [SecuritySafeCritical]
        internal static double GetQuotationPrice<T0>(T0 quotation, short keyA, int keyB) where T0 : TheoreticalQuotation
        {
            if (((keyA ^ keyB) - 25) == 0)
            {
                return quotation.Price;
            }
            return 0.253715628417546;
        }

        /// <summary>
        /// The keys' XOR minus 87 selects the colour: 87 gives Green, 88 Purple, 89 DarkOrchid, and
        /// any other value the empty default Color.
        /// </summary>
        [SecuritySafeCritical]
        internal static Color PickColor(int keyA, short keyB)
        {
            switch ((keyB ^ keyA) - 87)
            {
                case 0:
                    return Color.Green;
                case 1:
                    return Color.Purple;
                case 2:
                    return Color.DarkOrchid;
                default:
                    return default(Color);
            }
        }

        /// <summary>
        /// Returns null both when the keys do not XOR to 71 and when the library result is not a
        /// TaSdkField, so callers cannot tell the two cases apart.
        /// </summary>
        [SecuritySafeCritical]
        internal static TaSdkField ComputeHistoricalVolatility<T0>(T0 field, int periods, int barHistory, double standardDeviations, int keyA, short keyB) where T0 : TaSdkField
        {
            if (((keyA ^ keyB) - 71) != 0)
            {
                return null;
            }
            object result = TechnicalAnalysis.HistoricalVolatility(field, periods, barHistory, standardDeviations);
            return result as TaSdkField;
        }

        /// <summary>
        /// An XOR of 46 selects the merged put surface and 47 the merged call surface; any other
        /// value gives null.
        /// </summary>
        [SecuritySafeCritical]
        internal static TheoreticalSurface SelectMergedSurface<T0>(T0 surfaces, short keyA, short keyB) where T0 : TheoreticalSurfacesCollection
        {
            switch ((keyA ^ keyB) - 46)
            {
                case 0:
                    return surfaces.MergedPut;
                case 1:
                    return surfaces.MergedCall;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Keys that XOR to 90 give the payoff's NumPoints; any other pair gives 12 without reading
        /// the payoff.
        /// </summary>
        [SecuritySafeCritical]
        internal static int GetNumPoints<T0>(T0 payoff, short keyA, short keyB) where T0 : PayoffData
        {
            if (((keyA ^ keyB) - 90) == 0)
            {
                return payoff.NumPoints;
            }
            return 12;
        }

        /// <summary>
        /// Plain holder of two colours and two flags with no logic; a new instance starts with
        /// empty colours and both flags false.
        /// </summary>
        internal sealed class ChartColors
        {
            internal Color ForeColor;
            internal Color BackColor;
            internal bool IsVisible;
            internal bool IsEnabled;

            internal ChartColors()
            {
            }
        }
    }
}
