/*
 * Holds one analysis point as a fixed array of 29 doubles: five inputs (underlying price, analysis
 * date, volatility and two rates) followed by 24 results such as payoff and the Greeks, each read
 * and written through a named property over a fixed index. A new point has NaN inputs and zero
 * results. Its results can be summed with another point's, zeroed again, or read and written by
 * measure through an indexer. Static helpers scale delta-related results by a ratio and save or
 * load the user's default list of output measures as integers in a file under the application data
 * folder. SaveBinaryWriter and ReadBinaryReader write and read a point as a magic number, a format
 * version and the doubles in one fixed order, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace galdaLio.Analysis
{
  /// <summary>
  /// Classe que representa o resultado de calculo de uma classe Analysis para alguns parametros de entrada
  /// </summary>
  public class AnalysisPointData
  {
    /// <summary>
    /// Slots 0 to 4 are inputs and everything from this index up is a result; Clear and
    /// SumResultsWith use it as the boundary, so inputs are never zeroed or summed.
    /// </summary>
    private const int NUM_INPUTS = 5;
    /// <summary>
    /// Total slot count: 5 inputs plus 24 results, with index 28 (NUM_VALUES - 1) holding
    /// TotalAmount.
    /// </summary>
    private const int NUM_VALUES = 29;

    /// <summary>
    /// Written as the first int of every binary record; ReadBinaryReader returns null when the
    /// first int it reads differs.
    /// </summary>
    private const int MAGIC_NUMBER = 693954071;
    /// <summary>
    /// Format version written after the magic number; readers take DeltaPercent and GammaPercent
    /// from the record only when the version is above 1.
    /// </summary>
    private const int BINARYWRITER_VERSION = 2;

    /// <summary>
    /// Single backing store for every property; the index each property uses fixes the layout that
    /// Clear, SumResultsWith and the binary format rely on.
    /// </summary>
    private readonly double[] m_values = new double[NUM_VALUES];

    /// <summary>
    /// NaN marks an input as not yet set; this shared array is only read, as the source of
    /// Array.Copy in the constructor.
    /// </summary>
    private static readonly double[] m_inputsClear = new double[NUM_INPUTS] 
                                                    {             
                                                      double.NaN, double.NaN, double.NaN,  
                                                      double.NaN, double.NaN 
                                                    };
    
    /// <summary>
    /// Results end up at zero, and the copy then overwrites slots 0 to 4 with NaN, so a fresh point
    /// has NaN inputs and zero results.
    /// </summary>
    public AnalysisPointData()
    {
      Clear();

      Array.Copy(m_inputsClear, m_values, NUM_INPUTS);
    }

    public double UnderlyingPrice
    {
      get
      {
        return m_values[0];
      }

      set
      {
        m_values[0] = value;
      }
    }

    public double AnalysisDate
    {
      get
      {
        return m_values[1];
      }

      set
      {
        m_values[1] = value;
      }
    }

    public double Volatility
    {
      get
      {
        return m_values[2];
      }

      set
      {
        m_values[2] = value;
      }
    }

    public double RiskFreeRate
    {
      get
      {
        return m_values[3];
      }

      set
      {
        m_values[3] = value;
      }
    }

    public double ForeignRiskFreeRate
    {
      get
      {
        return m_values[4];
      }

      set
      {
        m_values[4] = value;
      }
    }

    public double Payoff
    {
      get
      {
        return m_values[5];
      }

      set
      {
        m_values[5] = value;
      }
    }

    public double Delta
    {
      get
      {
        return m_values[6];
      }

      set
      {
        m_values[6] = value;
      }
    }

    public double Gamma
    {
      get
      {
        return m_values[7];
      }

      set
      {
        m_values[7] = value;
      }
    }

    public double Theta
    {
      get
      {
        return m_values[8];
      }

      set
      {
        m_values[8] = value;
      }
    }

    public double Vega
    {
      get
      {
        return m_values[9];
      }

      set
      {
        m_values[9] = value;
      }
    }

    public double Rho
    {
      get
      {
        return m_values[10];
      }

      set
      {
        m_values[10] = value;
      }
    }

    public double Vanna
    {
      get
      {
        return m_values[11];
      }

      set
      {
        m_values[11] = value;
      }
    }

    public double Vomma
    {
      get
      {
        return m_values[12];
      }

      set
      {
        m_values[12] = value;
      }
    }

    public double Charm
    {
      get
      {
        return m_values[13];
      }

      set
      {
        m_values[13] = value;
      }
    }

    public double Veta
    {
      get
      {
        return m_values[14];
      }

      set
      {
        m_values[14] = value;
      }
    }

    public double Color
    {
      get
      {
        return m_values[15];
      }

      set
      {
        m_values[15] = value;
      }
    }

    public double Speed
    {
      get
      {
        return m_values[16];
      }

      set
      {
        m_values[16] = value;
      }
    }

    public double Ultima
    {
      get
      {
        return m_values[17];
      }

      set
      {
        m_values[17] = value;
      }
    }

    public double Zomma
    {
      get
      {
        return m_values[18];
      }

      set
      {
        m_values[18] = value;
      }
    }

    public double TimeValue
    {
      get
      {
        return m_values[19];
      }

      set
      {
        m_values[19] = value;
      }
    }

    public double Commitment
    {
      get
      {
        return m_values[20];
      }

      set
      {
        m_values[20] = value;
      }
    }

    public double ValueAtRisk
    {
      get
      {
        return m_values[21];
      }

      set
      {
        m_values[21] = value;
      }
    }

    public double DeltaPercent
    {
      get
      {
        return m_values[22];
      }

      set
      {
        m_values[22] = value;
      }
    }

    public double GammaPercent
    {
      get
      {
        return m_values[23];
      }

      set
      {
        m_values[23] = value;
      }
    }

    public double ThetaPercent
    {
      get
      {
        return m_values[24];
      }

      set
      {
        m_values[24] = value;
      }
    }

    public double VegaPercent
    {
      get
      {
        return m_values[25];
      }

      set
      {
        m_values[25] = value;
      }
    }

    public double RhoPercent
    {
      get
      {
        return m_values[26];
      }

      set
      {
        m_values[26] = value;
      }
    }

    public double NotionalDelta
    {
      get
      {
        return m_values[27];
      }

      set
      {
        m_values[27] = value;
      }
    }

    public double TotalAmount
    {
      get
      {
        return m_values[NUM_VALUES - 1];
      }

      set
      {
        m_values[NUM_VALUES - 1] = value;
      }
    }


    /// <summary>
    /// Maps each listed measure to its property, with AtNow mapping to Payoff; inputs and
    /// TotalAmount cannot be reached through it.
    /// </summary>
    public double this[AnalysisMeasureType measure]
    {
      get
      {
        switch (measure)
        {
          case AnalysisMeasureType.AtNow: return Payoff;
          case AnalysisMeasureType.Delta: return Delta;
          case AnalysisMeasureType.Gamma: return Gamma;
          case AnalysisMeasureType.Theta: return Theta;
          case AnalysisMeasureType.Vega: return Vega;
          case AnalysisMeasureType.Rho: return Rho;
          case AnalysisMeasureType.Vanna: return Vanna;
          case AnalysisMeasureType.Vomma: return Vomma;
          case AnalysisMeasureType.Charm: return Charm;
          case AnalysisMeasureType.Veta: return Veta;
          case AnalysisMeasureType.Color: return Color;
          case AnalysisMeasureType.Speed: return Speed;
          case AnalysisMeasureType.Ultima: return Ultima;
          case AnalysisMeasureType.Zomma: return Zomma;
          case AnalysisMeasureType.TimeValue: return TimeValue;
          case AnalysisMeasureType.Commitment: return Commitment;
          case AnalysisMeasureType.ValueAtRisk: return ValueAtRisk;
          case AnalysisMeasureType.DeltaPercent: return DeltaPercent;
          case AnalysisMeasureType.GammaPercent: return GammaPercent;
          case AnalysisMeasureType.ThetaPercent: return ThetaPercent;
          case AnalysisMeasureType.VegaPercent: return VegaPercent;
          case AnalysisMeasureType.RhoPercent: return RhoPercent;
          case AnalysisMeasureType.NotionalDelta: return NotionalDelta;
        }

        // A measure with no case, including an integer value cast to the enum that it does not
        // define, reads as 0 rather than failing.
        return 0;
      }

      set
      {
        // Writes for a measure with no case are ignored without error.
        switch (measure)
        {
          case AnalysisMeasureType.AtNow: Payoff = value; return;
          case AnalysisMeasureType.Delta: Delta = value; return;
          case AnalysisMeasureType.Gamma: Gamma = value; return;
          case AnalysisMeasureType.Theta: Theta = value; return;
          case AnalysisMeasureType.Vega: Vega = value; return;
          case AnalysisMeasureType.Rho: Rho = value; return;
          case AnalysisMeasureType.Vanna: Vanna = value; return;
          case AnalysisMeasureType.Vomma: Vomma = value; return;
          case AnalysisMeasureType.Charm: Charm = value; return;
          case AnalysisMeasureType.Veta: Veta = value; return;
          case AnalysisMeasureType.Color: Color = value; return;
          case AnalysisMeasureType.Speed: Speed = value; return;
          case AnalysisMeasureType.Ultima: Ultima = value; return;
          case AnalysisMeasureType.Zomma: Zomma = value; return;
          case AnalysisMeasureType.TimeValue: TimeValue = value; return;
          case AnalysisMeasureType.Commitment: Commitment = value; return;
          case AnalysisMeasureType.ValueAtRisk: ValueAtRisk = value; return;
          case AnalysisMeasureType.DeltaPercent: DeltaPercent = value; return;
          case AnalysisMeasureType.GammaPercent: GammaPercent = value; return;
          case AnalysisMeasureType.ThetaPercent: ThetaPercent = value; return;
          case AnalysisMeasureType.VegaPercent: VegaPercent = value; return;
          case AnalysisMeasureType.RhoPercent: RhoPercent = value; return;
          case AnalysisMeasureType.NotionalDelta: NotionalDelta = value; return;
        }
      }
    }

    /// <summary>
    /// Adds rhs's results slot by slot into this point, so summing several strategies' points gives
    /// their combined results; inputs keep this point's values.
    /// </summary>
    public void SumResultsWith(AnalysisPointData rhs)
    {
      // A null rhs leaves this point unchanged.
      if (rhs == null)
        return;

      // With NUM_INPUTS 5 and NUM_VALUES 29 this touches indices 5 to 28, the 24 results including
      // TotalAmount; for example a Delta of 0.3 summed with 0.2 gives 0.5.
      for (int i = NUM_INPUTS; i < NUM_VALUES; ++i)
      {
        m_values[i] += rhs.m_values[i];
      }
    }

    /// <summary>
    /// Zeroes only the results, indices 5 to 28, and keeps the inputs, so a point can be reset and
    /// filled again for the same inputs.
    /// </summary>
    public void Clear()
    {
      Array.Clear(m_values, NUM_INPUTS, NUM_VALUES - NUM_INPUTS);
    }

    /// <summary>
    /// Returns four of the five inputs by parameter; ForeignRiskFreeRate and any other parameter
    /// give 0, whereas an unset input reached through its own case gives NaN.
    /// </summary>
    public double GetInput(InputParameterType input)
    {
      switch (input)
      {
        case InputParameterType.UnderlyingPrice: return UnderlyingPrice;
          
        case InputParameterType.AnalisysDate: return AnalysisDate;
          
        case InputParameterType.Volatility: return Volatility;
          
        case InputParameterType.RiskFreeRate: return RiskFreeRate;

        default:
          return 0;
      }
    }


    #region GetAnalysisMeasure

    /// <summary>
    /// Gives the display label for a measure: AtNow is shown as "Price" and several names gain
    /// spaces or a "Notional %" prefix.
    /// </summary>
    public static string GetAnalysisMeasureString(AnalysisMeasureType measure)
    {
      switch (measure)
      {
        case AnalysisMeasureType.AtNow        : return "Price";
        case AnalysisMeasureType.Delta        : return "Delta";
        case AnalysisMeasureType.Gamma        : return "Gamma";
        case AnalysisMeasureType.Theta        : return "Theta";
        case AnalysisMeasureType.Vega         : return "Vega";
        case AnalysisMeasureType.Rho          : return "Rho";
        case AnalysisMeasureType.Vanna        : return "Vanna";
        case AnalysisMeasureType.Vomma        : return "Vomma";
        case AnalysisMeasureType.Charm        : return "Charm";
        case AnalysisMeasureType.Veta         : return "Veta";
        case AnalysisMeasureType.Color        : return "Color";
        case AnalysisMeasureType.Speed        : return "Speed";
        case AnalysisMeasureType.Ultima       : return "Ultima";
        case AnalysisMeasureType.Zomma        : return "Zomma";
        case AnalysisMeasureType.TimeValue    : return "Time Value";
        case AnalysisMeasureType.Commitment   : return "Commitment";
        case AnalysisMeasureType.ValueAtRisk  : return "Value At Risk";
        case AnalysisMeasureType.DeltaPercent : return "Notional % Delta";
        case AnalysisMeasureType.GammaPercent : return "Notional % Gamma";
        case AnalysisMeasureType.ThetaPercent : return "Notional % Theta";
        case AnalysisMeasureType.VegaPercent  : return "Notional % Vega";
        case AnalysisMeasureType.RhoPercent   : return "Notional % Rho";
        case AnalysisMeasureType.NotionalDelta: return "Notional Delta";
      }

      // Any measure without a label falls back to its enum name, or to its number for a value the
      // enum does not define.
      return measure.ToString();
    }

    #endregion

    /// <summary>
    /// Multiplies the nine delta-related results of every point by ratio in place; other results
    /// and the inputs are left as they are.
    /// </summary>
    public static void ApplyBondRatio(List<AnalysisPointData> points, double ratio)
    {
      // A null or empty list is left as it is; the list's items must not be null, as each is
      // dereferenced.
      if (points == null || points.Count < 1) return;
      // When calneVo.Extensions.IsValidPrice rejects the ratio, no point is changed.
      if (!calneVo.Extensions.IsValidPrice(ratio)) return;

      foreach (var item in points)
      {
        // Each result is scaled once by the same ratio; for example a ratio of 0.5 turns a Delta
        // of 0.8 into 0.4 and a Gamma of 0.1 into 0.05.
        item.Delta *= ratio;
        item.DeltaPercent *= ratio;
        item.NotionalDelta *= ratio;
        item.Gamma *= ratio;
        item.Vanna *= ratio;
        item.Charm *= ratio;
        item.Speed *= ratio;
        item.Zomma *= ratio;
        item.Color *= ratio;
      }
    }

    /// <summary>
    /// Stores the measures as their integer values so that INT_LoadOutputsDefaultConfiguration can
    /// cast them back; returns false for a null list, otherwise whatever
    /// calneVo.LoadSave.SaveToFile reports.
    /// </summary>
    public static bool SaveOutputsConfigurationAsDefault(List<AnalysisMeasureType> config)
    {
      if (config == null) return false;
      // Same path as the loader builds, so the saved list is the one read back at the next load.
      string filePath = Path.Combine(calneVo.UserFolders.AppData, GlobalPaths.OutputsDefaultConfigFile);

      List<int> configInts = new List<int>();
      foreach (var item in config)
      {
        configInts.Add((int)item);
      }

      return calneVo.LoadSave.SaveToFile<List<int>>(configInts, filePath);
    }

    /// <summary>
    /// A null result from the file (no file or nothing loaded) gives the built-in five measures; a
    /// non-empty saved list is returned as stored.
    /// </summary>
    public static List<AnalysisMeasureType> LoadOutputsDefaultConfiguration()
    {
      var config = INT_LoadOutputsDefaultConfiguration();
      if (config != null)
      {
        if (config.Count > 0)
        {
          return config;
        }
      }
      else
      {
        return new List<AnalysisMeasureType>() { AnalysisMeasureType.AtNow,
                                                 AnalysisMeasureType.Delta,
                                                 AnalysisMeasureType.Theta,
                                                 AnalysisMeasureType.Vega,
                                                 AnalysisMeasureType.ValueAtRisk };
      }

      // Reached only with a list that loaded but is empty, which is returned as it is rather than
      // replaced by the built-in measures.
      return config;
    }

    /// <summary>
    /// Returns null when the file does not exist or calneVo.LoadSave.LoadFromFile gives null,
    /// otherwise the stored integers cast back to measures in their saved order.
    /// </summary>
    private static List<AnalysisMeasureType> INT_LoadOutputsDefaultConfiguration()
    {
      string filePath = Path.Combine(calneVo.UserFolders.AppData, GlobalPaths.OutputsDefaultConfigFile);
      if (!File.Exists(filePath)) return null;

      List<int> OutputDefaultConfig = calneVo.LoadSave.LoadFromFile<List<int>>(filePath);
      if (OutputDefaultConfig == null) return null;

      List<AnalysisMeasureType> config = new List<AnalysisMeasureType>();

      foreach (int item in OutputDefaultConfig)
      {
        try
        {
          // Casting an int to an enum does not check that the value is defined, so an unknown
          // number is kept and later reads as 0 through the indexer.
          config.Add((AnalysisMeasureType)item);
        }
        catch
        {
        }
      }

      return config;
    }

    /// <summary>
    /// Writes the header and the 28 doubles at indices 0 to 27, in index order, into a memory
    /// buffer, then passes that buffer to calneVo.LoadSave.Write for bw; TotalAmount is not in the
    /// record.
    /// </summary>
    internal void SaveBinaryWriter(BinaryWriter bw) // metodo interno - nao ampla uso
    {
      // A null writer writes nothing.
      if (bw == null)
        return;

      using (MemoryStream ms = new MemoryStream())
      {
        using (BinaryWriter bw2 = new BinaryWriter(ms))
        {
          // Header of two ints followed by 28 doubles, so the buffered record is 8 + 28 * 8 = 232
          // bytes.
          bw2.Write(MAGIC_NUMBER);
          bw2.Write(BINARYWRITER_VERSION);

          bw2.Write(UnderlyingPrice);
          bw2.Write(AnalysisDate);

          bw2.Write(Volatility);
          bw2.Write(RiskFreeRate);

          bw2.Write(ForeignRiskFreeRate);
          bw2.Write(Payoff);

          bw2.Write(Delta);
          bw2.Write(Gamma);

          bw2.Write(Theta);
          bw2.Write(Vega);

          bw2.Write(Rho);

          bw2.Write(Vanna);

          bw2.Write(Vomma);
          bw2.Write(Charm);

          bw2.Write(Veta);
          bw2.Write(Color);

          bw2.Write(Speed);
          bw2.Write(Ultima);
          bw2.Write(Zomma);
          bw2.Write(TimeValue);
          bw2.Write(Commitment);
          bw2.Write(ValueAtRisk);
          bw2.Write(DeltaPercent);
          bw2.Write(GammaPercent);
          bw2.Write(ThetaPercent);
          bw2.Write(VegaPercent);
          bw2.Write(RhoPercent);

          bw2.Write(NotionalDelta);

          // Called inside the inner using block, while bw2 and ms are still open.
          calneVo.LoadSave.Write(bw, ms);
        }
      }
    }

    /// <summary>
    /// Reverses SaveBinaryWriter: calneVo.LoadSave.Read fills a memory buffer from br, and the
    /// header and doubles are then read from that buffer in the order they were written.
    /// </summary>
    internal static AnalysisPointData ReadBinaryReader(BinaryReader br)
    {
      // A null reader gives a null point.
      if (br == null)
        return null;

      AnalysisPointData point;
      using (MemoryStream ms = new MemoryStream())
      {
        calneVo.LoadSave.Read(br, ms);
        // Filling the buffer leaves its position at the end, so it is rewound before reading;
        // without it the first read would hit the end of the stream.
        ms.Seek(0, SeekOrigin.Begin);

        using (BinaryReader br2 = new BinaryReader(ms))
        {
          // A wrong magic number gives null; this method does not reposition br afterwards.
          if (br2.ReadInt32() != MAGIC_NUMBER)
            return null;

          int version = br2.ReadInt32();

          // The constructor runs before the initializer, so the point starts with NaN inputs and
          // zero results, and each assignment then takes the next double in record order.
          point = new AnalysisPointData()
          {
            UnderlyingPrice = br2.ReadDouble(),
            AnalysisDate = br2.ReadDouble(),

            Volatility = br2.ReadDouble(),
            RiskFreeRate = br2.ReadDouble(),

            ForeignRiskFreeRate = br2.ReadDouble(),
            Payoff = br2.ReadDouble(),

            Delta = br2.ReadDouble(),
            Gamma = br2.ReadDouble(),
            Theta = br2.ReadDouble(),
            Vega = br2.ReadDouble(),
            Rho = br2.ReadDouble(),
            Vanna = br2.ReadDouble(),
            Vomma = br2.ReadDouble(),
            Charm = br2.ReadDouble(),
            Veta = br2.ReadDouble(),
            Color = br2.ReadDouble(),
            Speed = br2.ReadDouble(),

            Ultima = br2.ReadDouble(),
            Zomma = br2.ReadDouble(),
            TimeValue = br2.ReadDouble(),
            Commitment = br2.ReadDouble(),
            ValueAtRisk = br2.ReadDouble(),
          };

          // Only records with a version above 1 carry these two values; for version 1 they keep
          // the zero the constructor gave them.
          if (version > 1)
          {
            point.DeltaPercent = br2.ReadDouble();
            point.GammaPercent = br2.ReadDouble();
          }

          point.ThetaPercent = br2.ReadDouble();
          point.VegaPercent = br2.ReadDouble();
          point.RhoPercent = br2.ReadDouble();

          // TotalAmount is never read, so it stays at the constructor's zero.
          point.NotionalDelta = br2.ReadDouble();
        }
      }

      return point;
    }

    // Named by 053's PayoffAnalysisControl.6 (surface sort keys and axis values, the value per measure) and held by no
    // version of this class. Readings: Price is the AtNow value
    // (Payoff, shown as "Price"), X the underlying price, PF_YTE the analysis date (years to expiry axis), Bias the
    // volatility, Y the risk-free rate and PF_OE the foreign risk-free rate.
    public double Price => Payoff;
    public double X => UnderlyingPrice;
    public double PF_YTE => AnalysisDate;
    public double Bias => Volatility;
    public double Y => RiskFreeRate;
    public double PF_OE => ForeignRiskFreeRate;

    /// <summary>
    /// Same lookup as the indexer, so measures it does not map return 0.
    /// </summary>
    public double GetValue(AnalysisMeasureType measure) => this[measure];

    // Read by 053's SimulationAnalysisView.3, which sorts the points by the four inputs its switch plots (as the
    // root-namespace twin's members).
    public double PayoffValue => UnderlyingPrice;
    public double RatioAdjustedValue => AnalysisDate;
    public double YieldValue => Volatility;
    public double BaseValue => RiskFreeRate;

    /// <summary>
    /// Called by 053's PortfolioAnalysisControl.8. Reading: the base grid's points (an empty what-if portfolio) get zero results, so the strategies' results
    /// summed into them afterwards give the portfolio's Greeks; the inputs stay (as the twin SimulationAnalysisView.7
    /// clears them through PayoffColorPanel.ClearPoints).
    /// </summary>
    public void ComputeGreeks() => Clear();
  }
}
