/*
 * Holds the inputs of a what-if scenario, namely an underlying price, a volatility shift and an
 * analysis date, and stores them in or reads them from a binary stream. Serialize packs a marker,
 * a version number and the three values into a memory buffer and hands it to LoadSave.Write.
 * Deserialize fills a buffer through LoadSave.Read and reads the fields back in the same order.
 */
using galdaLio.Options;
using calneVo;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace galdaLio.WhatIf
{
  /// <summary>
  /// What-if analysis conditions set
  /// </summary>
  public partial class WhatIfPlanConditions
  {
    private double underlyingPrice;
    private DateTime analysisDate;
    private WarrantPut.PriceBox volatilityBox;

    /// <summary>
    /// Underlying price
    /// </summary>
    public double UnderlyingPrice
    {
      get { return underlyingPrice; }
      set { underlyingPrice = value; }
    }

    /// <summary>
    /// Volatility parallel shift
    /// </summary>
    public double VolatilityChange
    {
      // The shift lives in the price box's Price, so the box must exist before this property is
      // used; the constructor creates it first.
      get { return volatilityBox.Price; }
      set { volatilityBox.Price = value; }
    }

    /// <summary>
    /// Analysis date
    /// </summary>
    public DateTime AnalysisDate
    {
      get { return analysisDate; }
      set { analysisDate = value; }
    }

    /// <summary>
    /// Save to file
    /// </summary>
    internal void Serialize(BinaryWriter writer)
    {
      if (writer == null)
        return;

      using (var str = new MemoryStream())
      {
        using (var internalWriter = new BinaryWriter(str))
        {
          // Deserialize checks this marker first and returns null when it differs; the fields
          // after it must stay in this order: price, volatility, then date ticks.
          internalWriter.Write(862167207);
          internalWriter.Write(1);
          internalWriter.Write(UnderlyingPrice);
          internalWriter.Write(VolatilityChange);
          internalWriter.Write(AnalysisDate.Ticks);

          LoadSave.Write(writer, str);
        }
      }
    }

    /// <summary>
    /// Load from file
    /// </summary>
    internal static WhatIfPlanConditions Deserialize(BinaryReader reader)
    {
      if (reader == null)
        return null;

      using (var str = new MemoryStream())
      {
        LoadSave.Read(reader, str);

        // Rewinds the filled buffer so reading starts at the marker.
        str.Seek(0L, SeekOrigin.Begin);

        using (var internalReader = new BinaryReader(str))
        {
          if (internalReader.ReadInt32() != 862167207)
            return null;
          // The version is read only to skip past it; its value is not checked.
          internalReader.ReadInt32();
          return new WhatIfPlanConditions
          {
            UnderlyingPrice = internalReader.ReadDouble(),
            VolatilityChange = internalReader.ReadDouble(),
            AnalysisDate = new DateTime(internalReader.ReadInt64())
          };
        }
      }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public WhatIfPlanConditions()
    {
      volatilityBox = new WarrantPut.PriceBox();
      // NaN and DateTime.MinValue mark values that have not been set yet.
      underlyingPrice = Double.NaN;
      volatilityBox.Price = Double.NaN;
      analysisDate = DateTime.MinValue;
    }

    internal sealed class ColorPair
    {
      internal Color FirstColor;
      internal Color SecondColor;
    }
  }
}
