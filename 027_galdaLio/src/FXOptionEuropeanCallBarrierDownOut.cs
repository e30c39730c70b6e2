/*
 * Models a European FX call that knocks out at a lower barrier. Each constructor sets the security
 * type, marks the lower barrier as ControlledOut and attaches an
 * FXOptionCalcBarrierEuropeanCallDownOut calculator. Assigning an underlying reads the pair's
 * volatility term structure, interpolates it at the time to expiry and loads the ATM, RR25 and
 * BF25 mid volatilities into the calculator's vanna-volga inputs. The property maps swap the
 * inherited Barrier and BarrierType entries for the lower-barrier values, and deserialization
 * restores the barrier type.
 */
namespace galdaLio
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using zalneBex;
    using elbeRen;
    using elbeRen.FX;
    using elbeRen.FX.Barrier.European;
    using elbeRen.Interfaces;
    using beeTheoreticals;
    using DataFeed;
    using EasyScript;
    using Interfaces;

    /// <summary>
    /// Represents European option on FX.
    /// </summary>
    public class FXOptionEuropeanCallBarrierDownOut : FXOptionCallBarrier
    {
        /// <summary>
        /// Runs once, before the type is first used, to hook resource resolution.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static FXOptionEuropeanCallBarrierDownOut()
        {
            Resources.SecurityTooltip_it.HookResourceResolve();
        }

        /// <summary>
        /// Gets or sets the underlying financial instrument for this <see cref="FXOptionEuropeanCallBarrierDownOut"/>.
        /// </summary>
        public override Underlying Underlying
        {
            get
            {
                return base.Underlying;
            }
            set
            {
                base.Underlying = value;
                // The vanna-volga inputs are refreshed only when both the new underlying and the
                // calculator exist; otherwise the calculator keeps its earlier volatilities.
                if (value != null && Calculator != null)
                {
                    object vvs = FXOptionEuropeanVanillaPut.GetTermStructure(FXOptionEuropeanCallBarrierUpOut.GetPairIdentifier(new FXPairIdentifier(value.Name), 520, 560), true, 722, 758);
                    if (vvs is FXVolatilityTermStructure)
                    {
                        // The last analysis date is the reference point, with the current
                        // portfolio date used when none has been recorded yet.
                        DateTime ld = m_lastCalcAnalysisDate;
                        if (ld == DateTime.MinValue)
                        {
                            ld = Resources.PortfolioData.GetCurrentDate('Ƿ', 480);
                        }

                        // Year fraction on a 365-day basis, for example 73 days to expiry gives
                        // 0.2; an expiry before the reference date gives a negative value.
                        double t = (ExpiryDate - ld).TotalDays / 365.0;
                        object s = ((FXVolatilityTermStructure)vvs).Spline(t);
                        VolatilityTerm vt = s as VolatilityTerm;
                        // If the spline returns anything other than a VolatilityTerm, the
                        // calculator's volatilities are left unchanged.
                        if (vt != null)
                        {
                            Calculator.VannaVolgaATMVolatility = (s as VolatilityTerm).ATM.Mid;
                            Calculator.VannaVolgaRiskReversal25Volatility = ((VolatilityTerm)s).RR25.Mid;
                            Calculator.VannaVolgaButterfly25Volatility = ((VolatilityTerm)s).BF25.Mid;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the dynamic properties.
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

            // The maps are filled only once; a later call returns here, so Add below never meets
            // an existing key and throws.
            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }

            base.InitDynamicProperties();

            // The base class may already have added these keys, so they are removed first to let
            // Add succeed with the lower-barrier versions.
            m_formattedPropertiesMap.Remove(Properties.Barrier);
            m_formattedPropertiesMap.Remove(Properties.BarrierType);

            m_propertiesMap.Remove(Properties.Barrier);
            m_propertiesMap.Remove(Properties.BarrierType);

            m_formattedPropertiesMap.Add(Properties.Barrier, () =>
            {
                // The format pattern holds PriceDecimalDigits plus one '#' characters; with 4
                // price digits, "#####" is inserted into ResourceText.S_Numeric, and the invariant
                // culture keeps the output the same on every machine.
                return LowerBarrier.ToString(
                    string.Format(CultureInfo.InvariantCulture, ResourceText.S_Numeric, string.Empty.PadLeft(PriceDecimalDigits + 1, '#')),
                    CultureInfo.InvariantCulture);
            });

            m_formattedPropertiesMap.Add(Properties.BarrierType, () =>
            {
                return LowerBarrierType.ToString();
            });

            // The raw maps return the unformatted barrier level and type for callers that need
            // values rather than display text.
            m_propertiesMap.Add(Properties.Barrier, () =>
            {
                return LowerBarrier;
            });

            m_propertiesMap.Add(Properties.BarrierType, () =>
            {
                return LowerBarrierType;
            });
        }

        /// <summary>
        /// Invoked after deserialization.
        /// </summary>
        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();
            // Whatever the stream held, the lower barrier type is forced back to ControlledOut
            // once the base restore has finished.
            m_lowerBarrierType = BarrierKnockInOutEnum.ControlledOut;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FXOptionEuropeanCallBarrierDownOut"/> class.
        /// </summary>
        public FXOptionEuropeanCallBarrierDownOut()
        {
            m_securityType = SecurityType.FXOptionEuropeanCallBarrierDownOut;
            m_lowerBarrierType = BarrierKnockInOutEnum.ControlledOut;
            Calculator = new FXOptionCalcBarrierEuropeanCallDownOut();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FXOptionEuropeanCallBarrierDownOut"/> class.
        /// </summary>
        /// <param name = "df">The data feed.</param>
        /// <param name = "ss">The entry from symbol selection list.</param>
        public FXOptionEuropeanCallBarrierDownOut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FXOptionEuropeanCallBarrierDownOut;
            m_lowerBarrierType = BarrierKnockInOutEnum.ControlledOut;
            Calculator = new FXOptionCalcBarrierEuropeanCallDownOut();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FXOptionEuropeanCallBarrierDownOut"/> class.
        /// </summary>
        /// <param name = "rhs">The right hand side.</param>
        public FXOptionEuropeanCallBarrierDownOut(FXOptionEuropeanCallBarrierDownOut rhs) : base(rhs)
        {
            m_securityType = SecurityType.FXOptionEuropeanCallBarrierDownOut;
            m_lowerBarrierType = BarrierKnockInOutEnum.ControlledOut;
            // When there is no source or source calculator, a fresh calculator is created instead
            // of a clone.
            if (rhs != null && rhs.Calculator != null)
            {
                Calculator = rhs.Calculator.Clone() as FXOptionCalcBarrierEuropeanCallDownOut;
            }
            else
            {
                Calculator = new FXOptionCalcBarrierEuropeanCallDownOut();
            }
        }

        /// <summary>
        /// Writes serialized FXOptionEuropeanCallBarrierDownOut to stream.
        /// </summary>
        /// <param name="a_writer">The writer.</param>
        internal override void WriteBinary(System.IO.BinaryWriter a_writer)
        {
            // Serialization is delegated to the shared writer with this type's fixed integer
            // argument.
            SaveBinaryWriter(a_writer, 334891306);
        }

        /// <summary>
        /// The comparison is strict, so equal dates give false; only the two DateTime arguments
        /// affect the result.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsAfterDate(DateTime first, DateTime second, int unusedA, char unusedB)
        {
            return first > second;
        }

        /// <summary>
        /// Writes the value through BinaryWriter.Write(long), which emits eight bytes.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void WriteLongValue<T0>(T0 writer, long value, short unusedA, short unusedB) where T0 : System.IO.BinaryWriter
        {
            writer.Write(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyTaxationPercent<T0>(T0 entry, double value, short unusedA, char unusedB) where T0 : renlaVel.DividendEntry
        {
            entry.TaxationPercent = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyBackSecondaryColor<T0>(T0 chart, System.Drawing.Color color, char unusedA, short unusedB) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            // Assigns the chart's secondary background colour directly from the argument.
            chart.BackSecondaryColor = color;
        }
    }
}
