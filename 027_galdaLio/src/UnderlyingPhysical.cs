/*
 * Represents an underlying stock whose security type is Physical, set by every constructor and
 * reported through the Type entries of the dynamic property maps. Saving writes a header constant
 * and a version into an in-memory buffer, then the base state, and passes the bytes to
 * GenericStorage. ReadFromStream rewinds a stream, checks the same header, rebuilds the instance
 * from the base reader using the stored version, and finishes with INT_OnDeserialized. Failures in
 * either direction are logged rather than thrown, and reading returns null on them. Small generic
 * helpers forward to members of symbol, dividend, option chain and order types.
 */
using System;
using System.IO;

using DataFeed;
using zalneBex;

namespace galdaLio
{
  public class UnderlyingPhysical : UnderlyingStock
  {
    protected override void InitDynamicProperties()
    {
      if (m_formattedPropertiesMap == null)
        m_formattedPropertiesMap = new System.Collections.Generic.Dictionary<Security.Properties, Func<string>>();

      if (m_propertiesMap == null)
        m_propertiesMap = new System.Collections.Generic.Dictionary<Security.Properties, Func<object>>();

      // A non-empty formatted map means initialization already ran, so repeated calls keep the
      // existing entries.
      if (m_formattedPropertiesMap.Count > 0)
        return;

      base.InitDynamicProperties();

      // The base class's Type entries are removed first so that Add below does not throw on a
      // duplicate key, and so the new getters return m_securityType.
      m_formattedPropertiesMap.Remove(Security.Properties.Type);
      m_propertiesMap.Remove(Security.Properties.Type);

      m_formattedPropertiesMap.Add(Security.Properties.Type, () => m_securityType.ToDescription());
      m_propertiesMap.Add(Security.Properties.Type, () => m_securityType);
    }

    #region Constructors 

    public UnderlyingPhysical()
    {
      m_securityType = SecurityType.Physical;
    }

    public UnderlyingPhysical(IDataFeed df, SymbolSelection ss) : base(df, ss)
    {
      m_securityType = SecurityType.Physical;
    }

   	public UnderlyingPhysical(UnderlyingStock rhs) : base(rhs)
    {
      m_securityType = SecurityType.Physical;
    }
    #endregion

    #region Serialization
    internal override void SerializeState(BinaryWriter writer)
    {
      try
      {
        if (writer != null)
        {
          using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
          {
            using (var bw = new BinaryWriter(ms))
            {
							// The header must match the value ReadFromStream checks, and the
							// version written next is passed to ReadBinaryReaderBase when reading.
							bw.Write(918231051);
              bw.Write(1);

              SaveBinaryWriterBase(bw);
              GenericStorage.Save(writer, ms.ToArray());
            }
          }
        }
        else
        {
          Logger.Iceberg.LogError(new ArgumentNullException());
        }
      }
      catch (Exception e)
      {
        Logger.Iceberg.Error(e);
      }
      return;
    }

    static internal UnderlyingPhysical ReadFromStream(System.IO.MemoryStream ms, bool bReadNext)
    {
      UnderlyingPhysical u = null;
      try
      {
        if (ms != null)
        {
          // Rewinding lets a stream that was just written or partly read be parsed from its
          // header.
          ms.Seek((long)0, SeekOrigin.Begin);

          using (var br = new BinaryReader(ms))
          {
            int header = br.ReadInt32();

            if (header != 918231051)
            {
              Logger.Iceberg.LogError(new ArgumentNullException());
              return null;
            }

            u = new UnderlyingPhysical();

            int version = br.ReadInt32();
            u.ReadBinaryReaderBase(br, version, bReadNext);

            u.INT_OnDeserialized();
          }
        }
        else
        {
          Logger.Iceberg.LogError(new ArgumentNullException());
        }
      }
      catch (Exception e)
      {
        Logger.Iceberg.Error(e);
        // Any exception while reading discards the partly built instance, so callers see null.
        u = null;
      }
      return u as UnderlyingPhysical;
    }
    #endregion

    #region Helpers
    internal static bool AreSymbolsEqual<T0, T1>(T0 first, T1 second, short d, int e)
      where T0 : SymbolSelection
      where T1 : SymbolSelection
    {
      // The comparison uses the == defined for SymbolSelection, which is reference equality unless
      // that class overloads it.
      return (SymbolSelection)first == (SymbolSelection)second;
    }

    internal static double GetTotalRealized<T0>(T0 dividends, char b, char d) where T0 : renlaVel.Dividends
    {
      return dividends.TotalRealized_AssetCurrency;
    }

    internal static string GetTradingClass<T0>(T0 chain, char b, char d) where T0 : OptionChain
    {
      return chain.GetDefaultTradingClass();
    }

    internal static void SetEnabled<T0>(T0 order, bool enabled, int d, short e) where T0 : OrderSmartMove
    {
      order.Enabled = enabled;
    }
    #endregion
  }
}
