/*
 * Defines a currency-cross underlying that keeps the base underlying's behaviour but reports its
 * own security type and adds FX option convention settings. The constructors tag the security
 * type, and the copy constructor also carries over the conventions. InitDynamicProperties builds
 * the property lookup maps once, then swaps the Type entry for its own. WriteBinary and LoadBinary
 * are paired: the writer emits a marker integer, a second integer and the base data, and the
 * loader checks the marker, then reads the integer and the base data in that same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Xml.Serialization;
using zalneBex;
using elbeRen;
using galdaLio.Analysis;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Loader;
using Security = galdaLio.Resources.Security;

namespace galdaLio.Underlyings
{
    public partial class UnderlyingCurrencyCross : Underlying
    {
        #region Initialization

        protected override void InitDynamicProperties()
        {
            // The maps are created lazily so that the base initializer always finds them non-null
            // when it fills them.
            if (m_formattedPropertiesMap == null)
            {
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            }

            if (m_propertiesMap == null)
            {
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            }

            // A non-empty formatted map means setup has already run for this instance, so later
            // calls leave the existing entries in place.
            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }

            base.InitDynamicProperties();

            // Type is removed before it is added again because Dictionary.Add throws on a
            // duplicate key. Removing an absent key does nothing.
            m_formattedPropertiesMap.Remove( Security.Properties.Type );
            m_propertiesMap.Remove( Security.Properties.Type );

            m_formattedPropertiesMap.Add( Security.Properties.Type, () => AssemblyResolver.Ⴈ( 4, 9, 330496476, null ) );
            m_propertiesMap.Add( Security.Properties.Type, () => AssemblyResolver.Ⴈ( 1, 0, 330496473, null ) );
        }

        #endregion        

        #region Properties
        
        public override FXPremiumConvention OptionPremiumConvention { get; set; }

        public override FXDeltaConvention OptionDeltaConvention { get; set; }

        public override FXPremiumConvention ExoticOptionPremiumConvention { get; set; }

        public override FXPaymentForeignDomesticEnum OptionPaymentForeignDomestic { get; set; }
        #endregion        

        public UnderlyingCurrencyCross()
        {
            // The type is set after the base constructor has run, so this value is the one that
            // stays.
            m_securityType = SecurityType.UNDERLYING_CURRENCY;
        }

        public UnderlyingCurrencyCross( IDataFeed df, SymbolSelection ss )
            : base( df, ss )
        {
            m_securityType = SecurityType.UNDERLYING_CURRENCY;
        }

        public UnderlyingCurrencyCross( UnderlyingCurrencyCross rhs ) : base( rhs )
        {
            m_securityType = SecurityType.UNDERLYING_CURRENCY;
            // The null check comes after base(rhs), so a null source still goes through the base
            // copy and then only the conventions are skipped.
            if ( rhs == null ) return;

            OptionPremiumConvention = rhs.OptionPremiumConvention;
            OptionDeltaConvention = rhs.OptionDeltaConvention;
            OptionPaymentForeignDomestic = rhs.OptionPaymentForeignDomestic;
        }      


        #region Serialisation

        internal override void WriteBinary( BinaryWriter w )
        {
            try
            {
                if ( w == null )
                {
                    Resources.Security.Error<object, Logger>( OptionFutureBinomialCall.ResolveLogger( '\u028e', 735 ), FXOptionFendetixBlackScholesPut.DecodeLookupString( 7, typeof( StrategyMarketSessionTimesMode ), 1921023997 ), 299, '\u010a' );
                    return;
                }
                // The payload is built in a separate memory stream and then passed with the outer
                // writer to WriteStreamData, rather than written to w directly.
                using ( var ms = new MemoryStream() )
                {
                    using ( var mbw = new BinaryWriter( ms ) )
                    {
                        // This integer must match the value that LoadBinary compares against, or
                        // loading fails.
                        OptionFutureBlackScholesPut.WriteValue( mbw, 649377448, 38, '#' );
                        OptionFutureBlackScholesPut.WriteValue( mbw, 1, 753, '\u02f4' );
                        SaveBinaryWriterBase( mbw );
                        UnderlyingFutureFendetix.WriteStreamData( w, ms, 723, 669 );
                    }
                }
            }
            catch ( Exception exception )
            {
                Logger.Iceberg.Error( exception );
            }
        }

        internal static UnderlyingCurrencyCross LoadBinary( MemoryStream ms, bool dropOldSymbol )
        {
            try
            {
                if ( ms == null )
                {
                    Resources.Security.Error<object, Logger>( OptionFutureBinomialCall.ResolveLogger( '\u0311', 832 ), Resources.Strategy.Ⴄ( 4, typeof( UnderlyingForward ), 1625825935 ), 293, '\u0104' );
                    return null;
                }

                // The read starts at offset 0 whatever the stream's current position is.
                GenericComparer.SeekStream( ms, 0L, SeekOrigin.Begin, 625, '\u020f' );
                // Disposing this reader also closes ms, so the caller cannot use the stream after
                // the load.
                using ( var br = new BinaryReader( ms ) )
                {
                    if ( FXOptionDoubleNoTouchWindow.ReadBinaryInt32( br, 708, 658 ) == 649377448 )
                    {
                        var result = new UnderlyingCurrencyCross();
                        // This reads the integer written second by WriteBinary and passes it to
                        // the base reader as the length.
                        var len = FXOptionDoubleNoTouchWindow.ReadBinaryInt32( br, 833, 791 );
                        result.ReadBinaryReaderBase( br, len, dropOldSymbol );
                        // The post-load hook runs only after all base fields have been read.
                        result.INT_OnDeserialized();
                        return result;
                    }
                    // A wrong marker is logged and yields null, as a null stream or a thrown
                    // exception does.
                    Resources.Security.Error<object, Logger>( OptionFutureBinomialCall.ResolveLogger( '\u0317', 838 ), galdaLio.Options.WarrantPut.DecodeString( 0, 35492009, null ), 961, '\u03e0' );
                    return null;
                }
            }
            catch ( Exception ex )
            {
                Logger.Iceberg.Error( ex );
                return null;
            }
        }

        #endregion
    }
}
