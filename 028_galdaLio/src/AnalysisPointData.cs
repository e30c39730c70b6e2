/*
 * AnalysisPointData stores one analysis point as a flat array of 29 doubles: five input slots
 * first, then the computed results. Named properties, a measure-keyed indexer and GetInput all
 * read and write that one array. SumResultsWith and ApplyBondRatio combine or rescale the result
 * slots of many points. Static helpers keep the user's chosen output measures as integers in a
 * config file, falling back to a fixed list. A versioned binary format for a single point is built
 * in a private MemoryStream and handed to LoadSave.
 */
using calneVo;
using zalneBex;
using System;
using System.Collections.Generic;
using System.IO;

namespace galdaLio
{
    public class AnalysisPointData
    {
        /// <summary>
        /// Slots 0 to 4 hold the inputs and slots 5 to 28 the results; the constructor, Clear,
        /// SumResultsWith and the binary format all rely on these fixed indices, so moving a
        /// property to another slot changes all of them.
        /// </summary>
        public double UnderlyingPrice { 
                                        get{ return m_values[0]; }
                                        set { m_values[0] = value; } 
                                      }
        
        public double AnalysisDate { 
                                        get{ return m_values[1]; }
                                        set { m_values[1] = value; }
                                   }

        public double Volatility { 
                                        get{ return m_values[2]; }
                                        set { m_values[2] = value; } 
                                 }
        
        public double RiskFreeRate { 
                                        get{ return m_values[3]; }
                                        set { m_values[3] = value; }
                                   }

        public double ForeignRiskFreeRate { 
                                        get{ return m_values[4]; }
                                        set { m_values[4] = value; }
                                          }


        /// <summary>
        /// Payoff is the first result slot, index 5, equal to NUM_INPUTS; the indexer and the
        /// measure labels reach it through AtNow.
        /// </summary>
        public double Payoff
        {
            get { return m_values[5]; }
            set { m_values[5] = value; }
        }

        public double Delta
        {
            get { return m_values[6]; }
            set { m_values[6] = value; }
        }

        public double Gamma
        {
            get { return m_values[7]; }
            set { m_values[7] = value; }
        }

        public double Theta
        {
            get { return m_values[8]; }
            set { m_values[8] = value; }
        }

        public double Vega
        {
            get { return m_values[9]; }
            set { m_values[9] = value; }
        }

        public double Rho
        {
            get { return m_values[10]; }
            set { m_values[10] = value; }
        }

        public double Vanna
        {
            get { return m_values[11]; }
            set { m_values[11] = value; }
        }

        public double Vomma
        {
            get { return m_values[12]; }
            set { m_values[12] = value; }
        }

        public double Charm
        {
            get { return m_values[13]; }
            set { m_values[13] = value; }
        }

        public double Veta
        {
            get { return m_values[14]; }
            set { m_values[14] = value; }
        }

        public double Color
        {
            get { return m_values[15]; }
            set { m_values[15] = value; }
        }

        public double Speed
        {
            get { return m_values[16]; }
            set { m_values[16] = value; }
        }

        public double Ultima
        {
            get { return m_values[17]; }
            set { m_values[17] = value; }
        }

        public double Zomma
        {
            get { return m_values[18]; }
            set { m_values[18] = value; }
        }

        public double TimeValue
        {
            get { return m_values[19]; }
            set { m_values[19] = value; }
        }

        public double Commitment
        {
            get { return m_values[20]; }
            set { m_values[20] = value; }
        }

        public double ValueAtRisk
        {
            get { return m_values[21]; }
            set { m_values[21] = value; }
        }

        public double DeltaPercent
        {
            get { return m_values[22]; }
            set { m_values[22] = value; }
        }

        public double GammaPercent
        {
            get { return m_values[23]; }
            set { m_values[23] = value; }
        }

        public double ThetaPercent
        {
            get { return m_values[24]; }
            set { m_values[24] = value; }
        }

        public double VegaPercent
        {
            get { return m_values[25]; }
            set { m_values[25] = value; }
        }

        public double RhoPercent
        {
            get { return m_values[26]; }
            set { m_values[26] = value; }
        }

        public double NotionalDelta
        {
            get { return m_values[27]; }
            set { m_values[27] = value; }
        }

        /// <summary>
        /// TotalAmount takes the last slot, 28, and has no case in the measure indexer, so it can
        /// only be read or set through this property, though Clear and SumResultsWith still cover
        /// it.
        /// </summary>
        public double TotalAmount
        {
            get { return m_values[28]; }
            set { m_values[28] = value; }
        }

        /// <summary>
        /// Routes each listed measure to its named property, so the caller can choose a measure at
        /// run time and use the same storage.
        /// </summary>
        public double this[AnalysisMeasureType measure]
        {
            get
            {
                switch (measure)
                {
                    case AnalysisMeasureType.AtNow:
                        return Payoff;
                    case AnalysisMeasureType.Delta:
                        return Delta;
                    case AnalysisMeasureType.Gamma:
                        return Gamma;
                    case AnalysisMeasureType.Theta:
                        return Theta;
                    case AnalysisMeasureType.Vega:
                        return Vega;
                    case AnalysisMeasureType.Rho:
                        return Rho;
                    case AnalysisMeasureType.Vanna:
                        return Vanna;
                    case AnalysisMeasureType.Vomma:
                        return Vomma;
                    case AnalysisMeasureType.Charm:
                        return Charm;
                    case AnalysisMeasureType.Veta:
                        return Veta;
                    case AnalysisMeasureType.Color:
                        return Color;
                    case AnalysisMeasureType.Speed:
                        return Speed;
                    case AnalysisMeasureType.Ultima:
                        return Ultima;
                    case AnalysisMeasureType.Zomma:
                        return Zomma;
                    case AnalysisMeasureType.TimeValue:
                        return TimeValue;
                    case AnalysisMeasureType.Commitment:
                        return Commitment;
                    case AnalysisMeasureType.ValueAtRisk:
                        return ValueAtRisk;
                    case AnalysisMeasureType.DeltaPercent:
                        return DeltaPercent;
                    case AnalysisMeasureType.GammaPercent:
                        return GammaPercent;
                    case AnalysisMeasureType.ThetaPercent:
                        return ThetaPercent;
                    case AnalysisMeasureType.VegaPercent:
                        return VegaPercent;
                    case AnalysisMeasureType.RhoPercent:
                        return RhoPercent;
                    case AnalysisMeasureType.NotionalDelta:
                        return NotionalDelta;
                }
                // Any measure without a case, TotalAmount's slot included, reads as 0 rather than
                // throwing.
                return 0;
            }
            // A measure without a case is ignored without any error, so the stored value stays as
            // it was.
            set
            {
                switch (measure)
                {
                    case AnalysisMeasureType.AtNow:
                        Payoff = value;
                        break;
                    case AnalysisMeasureType.Delta:
                        Delta = value;
                        break;
                    case AnalysisMeasureType.Gamma:
                        Gamma = value;
                        break;
                    case AnalysisMeasureType.Theta:
                        Theta = value;
                        break;
                    case AnalysisMeasureType.Vega:
                        Vega = value;
                        break;
                    case AnalysisMeasureType.Rho:
                        Rho = value;
                        break;
                    case AnalysisMeasureType.Vanna:
                        Vanna = value;
                        break;
                    case AnalysisMeasureType.Vomma:
                        Vomma = value;
                        break;
                    case AnalysisMeasureType.Charm:
                        Charm = value;
                        break;
                    case AnalysisMeasureType.Veta:
                        Veta = value;
                        break;
                    case AnalysisMeasureType.Color:
                        Color = value;
                        break;
                    case AnalysisMeasureType.Speed:
                        Speed = value;
                        break;
                    case AnalysisMeasureType.Ultima:
                        Ultima = value;
                        break;
                    case AnalysisMeasureType.Zomma:
                        Zomma = value;
                        break;
                    case AnalysisMeasureType.TimeValue:
                        TimeValue = value;
                        break;
                    case AnalysisMeasureType.Commitment:
                        Commitment = value;
                        break;
                    case AnalysisMeasureType.ValueAtRisk:
                        ValueAtRisk = value;
                        break;
                    case AnalysisMeasureType.DeltaPercent:
                        DeltaPercent = value;
                        break;
                    case AnalysisMeasureType.GammaPercent:
                        GammaPercent = value;
                        break;
                    case AnalysisMeasureType.ThetaPercent:
                        ThetaPercent = value;
                        break;
                    case AnalysisMeasureType.VegaPercent:
                        VegaPercent = value;
                        break;
                    case AnalysisMeasureType.RhoPercent:
                        RhoPercent = value;
                        break;
                    case AnalysisMeasureType.NotionalDelta:
                        NotionalDelta = value;
                        break;
                }
            }
        }

        /// <summary>
        /// One backing store for every value; readonly fixes the array reference, but its elements
        /// stay writable through the properties.
        /// </summary>
        private readonly double[] m_values = new double[NUM_VALUES];

        /// <summary>
        /// Its length matches NUM_INPUTS, and Array.Copy copies its values into each new point.
        /// </summary>
        private static double[] m_inputsClear = { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN };

        /// <summary>
        /// Clear zeroes results 5 to 28, then the copy sets inputs 0 to 4 to NaN, so an input that
        /// is never assigned reads as NaN instead of a valid-looking 0.
        /// </summary>
        public AnalysisPointData()
        {
            Clear();
            Array.Copy(m_inputsClear, m_values, NUM_INPUTS);
        }


        /// <summary>
        /// Adds the other point's results into this one slot by slot, leaving this point's inputs
        /// untouched; a null argument changes nothing.
        /// </summary>
        public void SumResultsWith(AnalysisPointData rhs)
        {
            if (rhs == null)
                return;
            // Index 5 equals NUM_INPUTS, so the loop covers results only; e.g. Delta 0.4 plus 0.3
            // gives 0.7, and a NaN in either operand makes that slot NaN.
            for (int i = 5; i < NUM_VALUES ; ++i)
                m_values[i] += rhs.m_values[i];
        }

        public void Clear()
        {
            // Array.Clear starts at index 5 and zeroes 24 slots, 5 through 28, so the inputs
            // survive a reset of the results.
            Array.Clear(m_values, NUM_INPUTS, NUM_VALUES - NUM_INPUTS);
        }


        /// <summary>
        /// Only four inputs have a case; ForeignRiskFreeRate and any other value fall through and
        /// return 0.
        /// </summary>
        public double GetInput(InputParameterType input)
        {
            switch (input)
            {
                case InputParameterType.UnderlyingPrice:
                    return UnderlyingPrice;
                case InputParameterType.AnalisysDate:
                    return AnalysisDate;
                case InputParameterType.Volatility:
                    return Volatility;
                case InputParameterType.RiskFreeRate:
                    return RiskFreeRate;
            }
            return 0;
        }

        /// <summary>
        /// Gives the display label for a measure; most labels equal the member name, while AtNow
        /// shows as Value and the percent measures add a % sign.
        /// </summary>
        public static string GetAnalysisMeasureString(AnalysisMeasureType measure)
        {
            switch (measure)
            {
                case AnalysisMeasureType.AtNow: return "Value";
                case AnalysisMeasureType.Delta: return "Delta";
                case AnalysisMeasureType.Gamma: return "Gamma";
                case AnalysisMeasureType.Theta: return "Theta";
                case AnalysisMeasureType.Vega: return "Vega";
                case AnalysisMeasureType.Rho: return "Rho";
                case AnalysisMeasureType.Vanna: return "Vanna";
                case AnalysisMeasureType.Vomma: return "Vomma";
                case AnalysisMeasureType.Charm: return "Charm";
                case AnalysisMeasureType.Veta: return "Veta";
                case AnalysisMeasureType.Color: return "Color";
                case AnalysisMeasureType.Speed: return "Speed";
                case AnalysisMeasureType.Ultima: return "Ultima";
                case AnalysisMeasureType.Zomma: return "Zomma";
                case AnalysisMeasureType.TimeValue: return "Time Value";
                case AnalysisMeasureType.Commitment: return "Commitment";
                case AnalysisMeasureType.ValueAtRisk: return "VaR";
                case AnalysisMeasureType.DeltaPercent: return "Delta %";
                case AnalysisMeasureType.GammaPercent: return "Gamma %";
                case AnalysisMeasureType.ThetaPercent: return "Theta %";
                case AnalysisMeasureType.VegaPercent: return "Vega %";
                case AnalysisMeasureType.RhoPercent: return "Rho %";
                case AnalysisMeasureType.NotionalDelta: return "Notional delta";
            }
            // The fallback is the enum's own ToString, which yields the member name, or the number
            // as digits for a value that names no member.
            return measure.ToString();
        }


        /// <summary>
        /// Multiplies nine delta- and gamma-related results of every point in place by the ratio;
        /// Payoff, Theta, Vega, Rho, Vomma, Veta, Ultima and the other percent fields keep their
        /// values.
        /// </summary>
        public static void ApplyBondRatio(List<AnalysisPointData> points, double ratio)
        {
            // A ratio of exactly 1 would change nothing, so the loop is skipped; a NaN ratio does
            // not equal 1, so it turns all nine fields into NaN.
            if( (points == null) || (points.Count < 1) || (ratio.Equals(1)))
                return;
            foreach (var p in points)
            {
                // With ratio 0.5, a Delta of 0.6 becomes 0.3 and a Gamma of 0.02 becomes 0.01;
                // each field is multiplied once.
                p.Delta *= ratio;
                p.DeltaPercent *= ratio;
                p.NotionalDelta *= ratio;
                p.Gamma *= ratio;
                p.Vanna *= ratio;
                p.Charm *= ratio;
                p.Speed *= ratio;
                p.Zomma *= ratio;
                p.Color *= ratio;
            }
        }

        /// <summary>
        /// Saves the measures as their integer values, in list order, and returns whatever
        /// LoadSave.SaveToFile reports; a null list returns false and writes nothing.
        /// </summary>
        public static bool SaveOutputsConfigurationAsDefault(List<AnalysisMeasureType> config)
        {
            if (config == null)
                return false;
            // A relative path, shared with INT_LoadOutputsDefaultConfiguration; the two must stay
            // identical or saved settings will not be found.
            const string fileName = @"galdaLio\OutputsDefault.config";
            var list = new List<int>();
            foreach (var i in config)
                list.Add((int)i);
            return LoadSave.SaveToFile(list, fileName);
        }


        public static List<AnalysisMeasureType> LoadOutputsDefaultConfiguration()
        {
            var res = INT_LoadOutputsDefaultConfiguration();
            if (res != null && res.Count > 0)
                return res;
            // The built-in default of five measures applies when the file is missing, unreadable
            // or holds an empty list, so saving an empty list also brings this default back.
            return new List<AnalysisMeasureType>()
                        {
                            AnalysisMeasureType.AtNow,
                            AnalysisMeasureType.Delta,
                            AnalysisMeasureType.Theta,
                            AnalysisMeasureType.Vega,
                            AnalysisMeasureType.ValueAtRisk,
                        };
        }

        /// <summary>
        /// Returns null when the file is absent or LoadSave gives back null, which the public
        /// loader treats the same as an empty result.
        /// </summary>
        private static List<AnalysisMeasureType> INT_LoadOutputsDefaultConfiguration()
        {
            const string fileName = @"galdaLio\OutputsDefault.config";
            // File.Exists resolves a relative path against the process's current directory, so the
            // result depends on where the program was started.
            if ( ! File.Exists(fileName) )
                return null;

            var list = LoadSave.LoadFromFile<List<int>>(fileName);
            if (list == null)
                return null;

            var res = new List<AnalysisMeasureType>();
            foreach (int a in list)
            {
                try
                {
                    // Each stored integer becomes a measure by a plain cast, keeping file order
                    // and any duplicates.
                    var i = (AnalysisMeasureType)a;
                    res.Add(i);
                } catch { }
            }

            return res;
        }



        //---------------------------------------------
        // assistant methods for save/load

        private const int NUM_INPUTS = 5;
        /// <summary>
        /// 5 inputs plus 24 results; properties index the array directly, so adding a slot means
        /// raising this count.
        /// </summary>
        private const int NUM_VALUES = 29;       
        /// <summary>
        /// Written as the first Int32 of each saved point and checked first when reading, so a
        /// block that begins with another value is rejected.
        /// </summary>
        private const int MAGIC_NUMBER = 0x295CE617;
        /// <summary>
        /// ReadBinaryReader reads the six percent and notional-delta fields only when the stored
        /// version is above 1.
        /// </summary>
        private const int BINARYWRITER_VERSION = 2;

        /// <summary>
        /// Writes one point as a self-contained block; a null writer writes nothing.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;
            // The fields go into this buffer first, and LoadSave.Write then passes the whole
            // buffer to the outer writer in one call.
            var ms = new MemoryStream();
            try
            {
                using (var xbw = new BinaryWriter(ms))
                {
                    // The header is two Int32 values, then 28 doubles: 8 + 28 × 8 = 232 bytes in
                    // the buffer.
                    xbw.Write(MAGIC_NUMBER);
                    xbw.Write(BINARYWRITER_VERSION);

                    // The order of these writes must match the read order in ReadBinaryReader
                    // exactly, since fields carry no names.
                    xbw.Write(UnderlyingPrice);
                    xbw.Write(AnalysisDate);
                    xbw.Write(Volatility);
                    xbw.Write(RiskFreeRate);
                    xbw.Write(ForeignRiskFreeRate);

                    xbw.Write(Payoff);
                    xbw.Write(Delta);
                    xbw.Write(Gamma);
                    xbw.Write(Theta);
                    xbw.Write(Vega);
                    xbw.Write(Rho);
                    xbw.Write(Vanna);
                    xbw.Write(Vomma);
                    xbw.Write(Charm);
                    xbw.Write(Veta);
                    xbw.Write(Color);
                    xbw.Write(Speed);
                    xbw.Write(Ultima);
                    xbw.Write(Zomma);
                    xbw.Write(TimeValue);
                    xbw.Write(Commitment);
                    xbw.Write(ValueAtRisk);

                    // These six fields came with version 2 and sit at the end, so a reader of
                    // version 1 data can simply stop before them.
                    xbw.Write(DeltaPercent);
                    xbw.Write(GammaPercent);
                    xbw.Write(ThetaPercent);
                    xbw.Write(VegaPercent);
                    xbw.Write(RhoPercent);
                    xbw.Write(NotionalDelta);
                    // This call sits inside the using block, while xbw and the stream it wraps are
                    // still open.
                    LoadSave.Write(bw, ms);
                }
            }
            finally
            {
                ms?.Dispose();
            }
        }


        /// <summary>
        /// Reverses SaveBinaryWriter: returns null for a null reader or a wrong magic number,
        /// otherwise a new point filled from the block.
        /// </summary>
        internal static AnalysisPointData ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;
            var ms = new MemoryStream();
            try
            {
                // LoadSave.Read fills the buffer, which leaves its position at the end.
                LoadSave.Read(br, ms);
                // Rewinds to the start; reading without it would begin past the data and throw
                // EndOfStreamException.
                ms.Seek(0, SeekOrigin.Begin);
                using (var xbr = new BinaryReader(ms))
                {
                    // A short block also makes ReadInt32 or ReadDouble throw EndOfStreamException,
                    // which leaves this method after the finally disposes the buffer.
                    if (xbr.ReadInt32() != MAGIC_NUMBER)
                        return null;
                    var version = xbr.ReadInt32();
                    // The constructor runs first and sets NaN inputs, which these reads then
                    // replace; object initializers run in written order, which keeps the reads
                    // aligned with the saved layout.
                    var a = new AnalysisPointData()
                    {
                        UnderlyingPrice = xbr.ReadDouble(),
                        AnalysisDate = xbr.ReadDouble(),
                        Volatility = xbr.ReadDouble(),
                        RiskFreeRate = xbr.ReadDouble(),
                        ForeignRiskFreeRate = xbr.ReadDouble(),

                        Payoff = xbr.ReadDouble(),
                        Delta = xbr.ReadDouble(),
                        Gamma = xbr.ReadDouble(),
                        Theta = xbr.ReadDouble(),
                        Vega = xbr.ReadDouble(),
                        Rho = xbr.ReadDouble(),
                        Vanna = xbr.ReadDouble(),
                        Vomma = xbr.ReadDouble(),
                        Charm = xbr.ReadDouble(),
                        Veta = xbr.ReadDouble(),
                        Color = xbr.ReadDouble(),
                        Speed = xbr.ReadDouble(),
                        Ultima = xbr.ReadDouble(),
                        Zomma = xbr.ReadDouble(),
                        TimeValue = xbr.ReadDouble(),
                        Commitment = xbr.ReadDouble(),
                        ValueAtRisk = xbr.ReadDouble(),
                    };
                    // For version 1 data the six fields stay at the 0 set by the constructor's
                    // Clear.
                    if(version > 1)
                    {
                        a.DeltaPercent = xbr.ReadDouble();
                        a.GammaPercent = xbr.ReadDouble();
                        a.ThetaPercent = xbr.ReadDouble();
                        a.VegaPercent = xbr.ReadDouble();
                        a.RhoPercent = xbr.ReadDouble();
                        a.NotionalDelta = xbr.ReadDouble();
                    }
                    return a;
                }
            }
            finally
            {
                ms?.Dispose();
            }
        }

        // In no file (read by 053's SimulationAnalysisView.3, which sorts the points by the four inputs its switch
        // plots, in that order; reading: the underlying price, the analysis date, the volatility and the risk-free rate).
        public double PayoffValue => UnderlyingPrice;
        /// <summary>
        /// These read-only aliases return the stored inputs directly and have no setter, so they
        /// change only through the input properties.
        /// </summary>
        public double RatioAdjustedValue => AnalysisDate;
        public double YieldValue => Volatility;
        public double BaseValue => RiskFreeRate;
    }


}
