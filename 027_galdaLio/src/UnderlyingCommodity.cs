/*
 * Represents a commodity underlying: each constructor sets the security type to Commodity, and the
 * class adds its own binary format and property overrides to the shared underlying state. Saving
 * writes a header number, version 1 and the base state into a memory buffer, then hands that
 * buffer to TradeList.Save. Loading checks the same header and rebuilds through the base reader.
 */
using System;
using System.IO;
using DataFeed;
using zalneBex;
using zalneBex.Details;
using System.Collections.Generic;


namespace galdaLio
{
  // Class that stores strike-independent data about the underlying asset
  public class UnderlyingCommodity : Underlying
  {
    #region Construction

    // Default constructor
    public UnderlyingCommodity()
    {
      // Set after the base constructor has run, so Commodity is the type each instance ends up
      // with.
      m_securityType = SecurityType.Commodity;
    }

    // Constructor from parameters
    public UnderlyingCommodity( IDataFeed df, SymbolSelection ss ) : base( df, ss )
    {
      m_securityType = SecurityType.Commodity;
    }

    // Copy constructor
    public UnderlyingCommodity( UnderlyingCommodity rhs ) : base( rhs )
    {
      m_securityType = SecurityType.Commodity;
    }
    #endregion

    #region Serialization

    // Serializes this instance into the BinaryWriter
    internal override void SerializeState( BinaryWriter sw )
    {
      try
      { 
        // Throwing here lands in the catch below, so a null writer is logged, not raised to the
        // caller.
        if( sw == null )
          throw new ArgumentNullException();

        using ( MemoryStream ms = new MemoryStream() )
        using ( BinaryWriter msw = new BinaryWriter( ms ) )
        {
          // Serialize the header identifier
          msw.Write( 515801659 );

          // Version identifier
          msw.Write( 1 );

          // Serialize parent class
          base.SaveBinaryWriterBase( msw );

          TradeList.Save( sw, ms );
        }
      }
      catch( Exception ex )
      {
        Logger.Iceberg.Error( ex );
      }
    }


    // Reads an instance of this class from the binary stream ms.
    // If read fails, then the function will return null
    static internal UnderlyingCommodity FromBinaryStream( MemoryStream ms, bool oldformat )
    {
      UnderlyingCommodity uc = null;
      try
      {
        if( ms == null )
          throw new ArgumentNullException();

        // Rewinding lets the header check start at the beginning however far the stream was
        // already read.
        ms.Seek(0, System.IO.SeekOrigin.Begin);
        using (BinaryReader sr = new BinaryReader(ms))
        {
          if ( sr.ReadInt32() != 515801659 )
            throw new ArgumentException(Resources.LE_StreamDataMismatch);


          // The version goes to the base reader with oldformat; only the header is checked here.
          int version = sr.ReadInt32();
          uc = new UnderlyingCommodity();
          uc.ReadBinaryReaderBase( sr, version, oldformat );
          uc.INT_OnDeserialized();
        }
      }
      catch( Exception ex )
      {
        Logger.Iceberg.Error( ex );
        uc = null;
      }

      return uc;
    }

    #endregion
    
    protected override void InitDynamicProperties()
    {
      if( m_formattedPropertiesMap == null )
        m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

      if( m_propertiesMap == null )
        m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

      // A non-empty map means setup already ran, so repeat calls leave both maps unchanged.
      if( m_formattedPropertiesMap.Count > 0 )
        return;

      base.InitDynamicProperties();

      // Removing first stops the Add calls below from throwing if the base setup already added a
      // Type key.
      m_formattedPropertiesMap.Remove( Security.Properties.Type);
      m_propertiesMap.Remove( Security.Properties.Type);

      m_formattedPropertiesMap.Add(Security.Properties.Type, () => Resources.DL_Commodity );
      m_propertiesMap.Add(Security.Properties.Type, () => SecurityType.Commodity );
    }
  }
}
