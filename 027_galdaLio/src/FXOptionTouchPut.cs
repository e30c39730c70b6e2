/*
 * Models a touch put FX option that reuses the put base class but fixes its security type, uses
 * the Touch24H exotic type and a touch-put calculator. Assigning an underlying looks up that
 * pair's volatility term structure and loads the ATM, risk reversal and butterfly mid volatilities
 * at the option's expiry into the calculator's vanna-volga inputs. The display property maps
 * inherited from the base are rebuilt so that the barrier columns show LowerBarrier and the exotic
 * type. A few static helpers set single values on calculators, grid columns, grid backgrounds and
 * SQLite connections.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace galdaLio
{
    public class FXOptionTouchPut : FXOptionPut
    {
        public override Underlying Underlying
        {
            get
            {
                return base.Underlying;
            }
            set
            {
                // The base setter runs before the null checks, so the underlying is stored even
                // when no calculator exists yet to receive volatilities.
                base.Underlying = value;
                if (value == null
                    || Calculator == null)
                    return;

                elbeRen.FX.FXVolatilityTermStructure volatilityTermStructure = FXOptionEuropeanVanillaPut.GetTermStructure(FXOptionEuropeanCallBarrierUpOut.GetPairIdentifier(new elbeRen.FX.FXPairIdentifier(value.Name)), true);

                if (volatilityTermStructure != null)
                {
                    // Uses the last calculation's analysis date, and falls back to the portfolio's
                    // current date if no calculation has run yet.
                    DateTime analysisDate = m_lastCalcAnalysisDate;

                    if (analysisDate == DateTime.MinValue)
                        analysisDate = galdaLio.Resources.PortfolioData.GetCurrentDate();

                    // Converts days to expiry into years on a 365-day basis, so an expiry 73 days
                    // after the analysis date looks up the term at 0.2.
                    elbeRen.FX.VolatilityTerm volatilityTerm = SerializationSupport.GetVolatilityTerm(volatilityTermStructure, (ExpiryDate - analysisDate).TotalDays / 365.0);
                    if (volatilityTerm != null)
                    {
                        Calculator.VannaVolgaATMVolatility = volatilityTerm.ATM.Mid;
                        Calculator.VannaVolgaRiskReversal25Volatility = volatilityTerm.RR25.Mid;
                        Calculator.VannaVolgaButterfly25Volatility = volatilityTerm.BF25.Mid;
                    }
                }
            }
        }


        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();

            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Properties, Func<object>>();

            // A non-empty formatted map means setup already ran, so returning here keeps later
            // calls from re-adding keys.
            if (m_formattedPropertiesMap.Count > 0)
                return;

            base.InitDynamicProperties();

            // These entries are removed before being re-added because Dictionary.Add throws on a
            // key the base already inserted.
            m_formattedPropertiesMap.Remove(Properties.Barrier);
            m_formattedPropertiesMap.Remove(Properties.BarrierType);

            m_formattedPropertiesMap.Remove(Properties.ExoticPayout);
            m_formattedPropertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);

            m_propertiesMap.Remove(Properties.Barrier);
            m_propertiesMap.Remove(Properties.BarrierType);

            m_propertiesMap.Remove(Properties.ExoticPayout);
            m_propertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);

            m_formattedPropertiesMap.Add(Properties.Barrier, delegate ()
            {
                string format = string.Empty;
                // For PriceDecimalDigits 4 the format is "#.#####", so 1.2345 prints as "1.2345".
                // With zero digits the format stays empty and default number formatting applies.
                if (PriceDecimalDigits > 0)
                    format = string.Concat(format, "#.", new string('#', PriceDecimalDigits + 1));
                return LowerBarrier.ToString(format, CultureInfo.InvariantCulture);
            });
            m_formattedPropertiesMap.Add(Properties.BarrierType, delegate () { return ExoticType.ToString(); });
            m_formattedPropertiesMap.Add(Properties.ExoticPayout, delegate () { return GetStrategyCurrencyString(ExoticPayout); });
            m_formattedPropertiesMap.Add(Properties.ExoticPayout_AssetCurrency, delegate () { return PortfolioSimulationParameters.FormatAmount(ExoticPayout_AssetCurrency, CurrencySymbol); });

            m_propertiesMap.Add(Properties.Barrier, delegate () { return LowerBarrier; });
            m_propertiesMap.Add(Properties.BarrierType, delegate () { return ExoticType; });
            m_propertiesMap.Add(Properties.ExoticPayout, delegate () { return ExoticPayout; });
            m_propertiesMap.Add(Properties.ExoticPayout_AssetCurrency, delegate () { return ExoticPayout_AssetCurrency; });
        }


        public FXOptionTouchPut()
            : base()
        {
            // The base constructor runs first, so the type, exotic type and calculator set here
            // replace whatever the base chose.
            m_securityType = SecurityType.FXOptTouch_put;

            ExoticType = elbeRen.ExoticType.Touch24H;
            Calculator = new elbeRen.FX.Binary.FXOptionCalcTouchPut();
        }


        public FXOptionTouchPut(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss) :
            base(df, ss)
        {
            m_securityType = SecurityType.FXOptTouch_put;

            ExoticType = elbeRen.ExoticType.Touch24H;
            Calculator = new elbeRen.FX.Binary.FXOptionCalcTouchPut();
        }


        public FXOptionTouchPut(FXOptionTouchPut rhs) : base(rhs)
        {
            m_securityType = SecurityType.FXOptTouch_put;

            ExoticType = elbeRen.ExoticType.Touch24H;
            // When the source or its calculator is null, a fresh touch-put calculator is created
            // instead.
            if (rhs != null && rhs.Calculator != null)
                Calculator = FXOptionCallBarrier.GetSymbolSelection(rhs.Calculator);
            else
                Calculator = new elbeRen.FX.Binary.FXOptionCalcTouchPut();
        }


        internal override void WriteBinary(BinaryWriter writer)
        {
            // Serializes through the shared writer routine, passing this class's fixed integer
            // tag.
            SaveBinaryWriter(writer, 670639096);
        }


        /// <summary>
        /// Maps status 0, 1 and 2 to fixed colors, and any other value to default(Color), which
        /// equals Color.Empty.
        /// </summary>
        internal static Color GetStatusColor(int status)
        {
            switch (status)
            {
                case 0:
                    return Color.SeaGreen;
                case 1:
                    return Color.Orange;
                case 2:
                    return Color.Purple;
                default:
                    return default(Color);
            }
        }

        /// <summary>
        /// Each generic helper below does one thing: it sets or returns a single member on its
        /// argument.
        /// </summary>
        internal static void SetCalcEnabled<T>(T calc, bool enabled) where T : elbeRen.OptionCalc
        {
            calc.CalcEnabled = enabled;
        }

        internal static void SetVolatility<T>(T calc, double volatility) where T : elbeRen.OptionCalc
        {
            calc.Volatility = volatility;
        }

        internal static veltaNix.ValueItem ReadValueItem<T>(T reader) where T : BinaryReader
        {
            return veltaNix.SerializationSupport.ReadValueItem(reader);
        }

        internal static void SetReadOnly<T>(T column, bool readOnly) where T : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.ReadOnly = readOnly;
        }

        internal static void SetBackgroundColor<T>(T background, Color color) where T : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            background.Color1 = color;
        }

        /// <summary>
        /// The caller gets the open transaction and is left to commit or roll it back.
        /// </summary>
        internal static System.Data.SQLite.SQLiteTransaction BeginSqlTransaction<T>(T connection) where T : System.Data.SQLite.SQLiteConnection
        {
            return connection.BeginTransaction();
        }
    }
}
