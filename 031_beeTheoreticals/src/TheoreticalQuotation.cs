/*
 * Holds one quote's numbers: a price, a delta, seven more doubles, an optional display price and
 * an underlying price. They are copied between instances by the copy constructor, which locks the
 * source, or by CopyFrom. Clear and IsEmpty treat all-zero values with a NaN display price as the
 * empty state. Serialize buffers a magic number, a version and ten doubles in memory before
 * passing them to LoadSave.Write, and Deserialize reads that same layout back, so the two must
 * change together.
 */
using System;
using System.IO;


using renlaVel;
using calneVo;
using elbeRen;
using OpenInterest;


namespace beeTheoreticals
{
    public class TheoreticalQuotation
    {

        private double _theoPrice;
        public double Price
        {
            get
            {
                return _theoPrice;
            }
            set
            {
                _theoPrice = value;
            }
        }


        private double _ti_Delta = 0;
        public double Delta
        {
            get
            {
                return _ti_Delta;
            }
            set
            {
                _ti_Delta = value;
            }
        }


        /// <summary>
        /// Gamma through RiskFreeRate have no fields of their own: each lives in one field of this
        /// object (Gamma in Spot, Theta in Strike, Vega in Rate, Rho in Expiry, TimeValue in Bid,
        /// ImplVolatility in Ask, RiskFreeRate in Mid).
        /// </summary>
        private BinaryHelpers.PricingInputs _ti_Greeks = new BinaryHelpers.PricingInputs();
        public double Gamma
        {
            get
            {
                return _ti_Greeks.Spot;
            }
            set
            {
                _ti_Greeks.Spot = value;
            }
        }

        public double Theta
        {
            get
            {
                return _ti_Greeks.Strike;
            }
            set
            {
                _ti_Greeks.Strike = value;
            }
        }

        public double Vega
        {
            get
            {
                return _ti_Greeks.Rate;
            }
            set
            {
                _ti_Greeks.Rate = value;
            }
        }

        public double Rho
        {
            get
            {
                return _ti_Greeks.Expiry;
            }
            set
            {
                _ti_Greeks.Expiry = value;
            }
        }

        public double TimeValue
        {
            get
            {
                return _ti_Greeks.Bid;
            }
            set
            {
                _ti_Greeks.Bid = value;
            }
        }


        public double ImplVolatility
        {
            get
            {
                return _ti_Greeks.Ask;
            }
            set
            {
                _ti_Greeks.Ask = value;
            }
        }

        public double RiskFreeRate
        {
            get
            {
                return _ti_Greeks.Mid;
            }
            set
            {
                _ti_Greeks.Mid = value;
            }
        }



        /// <summary>The underlying price the quote was computed at.</summary>
        public double UnderlyingPrice { get; set; }

        /// <summary>
        /// NaN marks the display price as unset, and GetDisplayPrice then falls back to Price.
        /// </summary>
        double _ti_displayPrice;


        public double DisplayPrice
        {
            get
            {
                return _ti_displayPrice;
            }
            set
            {
                _ti_displayPrice = value;
            }
        }


        /// <summary>
        /// RiskFreeRate and UnderlyingPrice are not checked, so a quote keeps counting as empty
        /// whatever rate or underlying it holds; Math.Sign throws ArithmeticException if any
        /// checked value is NaN.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if( Math.Sign( Price ) != 0 )
                    return false;
                if( Math.Sign( Delta ) != 0 )
                    return false;
                if( Math.Sign( Gamma ) != 0 )
                    return false;
                if( Math.Sign( Theta ) != 0 )
                    return false;
                if( Math.Sign( Vega ) != 0 )
                    return false;
                if( Math.Sign( Rho ) != 0 )
                    return false;
                if( Math.Sign( TimeValue ) != 0 )
                    return false;
                if( Math.Sign( ImplVolatility ) != 0 )
                    return false;
                // Zero is not enough here: DisplayPrice must be NaN, as the constructors and Clear
                // leave it.
                if( !Double.IsNaN( DisplayPrice ) )
                    return false;

                return true;
            }
        }




        public TheoreticalQuotation()
        {
            Price = 0;
            Delta = 0;
            Gamma = 0;
            Theta = 0;
            Vega = 0;
            Rho = 0;
            TimeValue = 0;
            ImplVolatility = 0;
            // The only non-zero default; UnderlyingPrice stays at 0.
            RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;

            DisplayPrice = Double.NaN;
        }




        /// <summary>
        /// A null source gives the same state as the parameterless constructor.
        /// </summary>
        public TheoreticalQuotation( TheoreticalQuotation rhs )
        {
            if( rhs == null )
            {
                Price = 0;
                Delta = 0;
                Gamma = 0;
                Theta = 0;
                Vega = 0;
                Rho = 0;
                TimeValue = 0;
                ImplVolatility = 0;
                RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;

                DisplayPrice = Double.NaN;

                return;
            }

            // Locks on the source instance, so the copy is serialized only against other code that
            // locks that same object; CopyFrom takes no lock.
            lock( rhs )
            {
                Price = rhs.Price;
                Delta = rhs.Delta;
                Gamma = rhs.Gamma;
                Theta = rhs.Theta;
                Vega = rhs.Vega;
                Rho = rhs.Rho;
                TimeValue = rhs.TimeValue;
                ImplVolatility = rhs.ImplVolatility;
                RiskFreeRate = rhs.RiskFreeRate;

                DisplayPrice = rhs.DisplayPrice;
                UnderlyingPrice = rhs.UnderlyingPrice;
            }
        }




        /// <summary>
        /// RiskFreeRate and UnderlyingPrice are left as they are, so a cleared quote keeps its rate
        /// and reports IsEmpty as true.
        /// </summary>
        public void Clear()
        {
            Price = 0;
            Delta = 0;
            Gamma = 0;
            Theta = 0;
            Vega = 0;
            Rho = 0;
            TimeValue = 0;
            ImplVolatility = 0;

            DisplayPrice = Double.NaN;
        }




        /// <summary>
        /// A null source leaves this instance unchanged rather than clearing it.
        /// </summary>
        public void CopyFrom( TheoreticalQuotation rhs  )
        {
            if( rhs != null )
            {
                Price = rhs.Price;
                Delta = rhs.Delta;
                Gamma = rhs.Gamma;
                Theta = rhs.Theta;
                Vega = rhs.Vega;
                Rho = rhs.Rho;
                TimeValue = rhs.TimeValue;
                ImplVolatility = rhs.ImplVolatility;
                RiskFreeRate = rhs.RiskFreeRate;

                DisplayPrice = rhs.DisplayPrice;
                UnderlyingPrice = rhs.UnderlyingPrice;
            }
        }



        /// <summary>
        /// With DisplayPrice NaN and Price 1.25 this returns 1.25; once DisplayPrice is set to 1.30
        /// it returns 1.30.
        /// </summary>
        public double GetDisplayPrice()
        {
            if( double.IsNaN( DisplayPrice ) )
                return Price;
            return DisplayPrice;
        }


        /// <summary>
        /// Read first by Deserialize; data that does not start with this value is rejected.
        /// </summary>
        const int MAGIC_BYTES_V2 = 50469829;
        const int TAKE_BAG_VERSION2 = 2;

        /// <summary>
        /// A null writer writes nothing. The payload is 4 + 4 + 10 × 8 = 88 bytes; UnderlyingPrice
        /// is not stored, so it comes back as 0.
        /// </summary>
        internal void Serialize( BinaryWriter pw )
        {
            if( pw == null )
                return;

            using( var pw2 = new MemoryStream() )
            using( var pw3 = new BinaryWriter( pw2 ) )
            {
                pw3.Write( MAGIC_BYTES_V2 );// first, just a int with 4 diff bytes, so that at loading time, we can identify if these data are for V1 format or V2 format at fast.
                pw3.Write( TAKE_BAG_VERSION2 );// then the version.
                {
                    pw3.Write( Price );
                    pw3.Write( Delta );
                    pw3.Write( Gamma );
                    pw3.Write( Theta );
                    pw3.Write( Vega );
                    pw3.Write( Rho );
                    pw3.Write( TimeValue );
                    pw3.Write( ImplVolatility );
                    pw3.Write( RiskFreeRate );

                    // Written last, so only readers that check for a version above 1 read it.
                    pw3.Write( DisplayPrice );
                }

                // The buffered bytes are passed to LoadSave.Write together with the outer writer,
                // and Deserialize reads them back through ChainHtmlAnalyzer.CopyBinaryData.
                LoadSave.Write( pw, pw2 );
            }
        }


        /// <summary>
        /// Returns null for a null reader or a wrong magic number; otherwise builds a fresh quote,
        /// so values it does not read stay at the constructor defaults.
        /// </summary>
        internal static TheoreticalQuotation Deserialize( BinaryReader pr )
        {
            if( pr == null )
                return null;

            using( var pr2 = new MemoryStream() )
            {
                ChainHtmlAnalyzer.CopyBinaryData( pr, pr2 );
                pr2.Seek( 0, System.IO.SeekOrigin.Begin );


                using( var pr3 = new BinaryReader( pr2 ) )
                {
                    // On a mismatch nothing more is read from the buffer.
                    if( pr3.ReadInt32() != MAGIC_BYTES_V2 )
                        return null;


                    var ver = pr3.ReadInt32();

                    // The reads must follow the write order in Serialize exactly, because the
                    // doubles carry no tags.
                    var bag = new TheoreticalQuotation
                    {
                        Price = pr3.ReadDouble(),
                        Delta = pr3.ReadDouble(),
                        Gamma = pr3.ReadDouble(),
                        Theta = pr3.ReadDouble(),
                        Vega = pr3.ReadDouble(),
                        Rho = pr3.ReadDouble(),
                        TimeValue = pr3.ReadDouble(),
                        ImplVolatility = pr3.ReadDouble(),
                        RiskFreeRate = pr3.ReadDouble(),
                    };
                    // For version 1 data DisplayPrice stays NaN from the constructor, so
                    // GetDisplayPrice falls back to Price.
                    if( ver > 1 )
                        bag.DisplayPrice = pr3.ReadDouble();

                    return bag;
                }
            }
        }
    }
}
