/*
 * Json.NET request and notification shapes for order book subscriptions, plus a text dump of one
 * book update. BookSubscriptionRequest and its unsubscribe subclass differ only in the method name
 * they send, and both carry a BaseSubscriptionRequestParams. An incoming notification deserializes
 * as BookSubscriptionResponse. Its params hold a BookSubscriptionData with ask and bid rows as
 * untyped arrays, change IDs, a timestamp and a quote type, and GetDescription renders that data
 * for display.
 */
using System;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Not sealed, so the unsubscribe request can reuse its params field and constructor.
    /// </summary>
    internal class BookSubscriptionRequest : BaseRequest
    {
        [JsonProperty( PropertyName = "params", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public BaseSubscriptionRequestParams Parameters;

        public BookSubscriptionRequest()
        {
            // Method comes from BaseRequest, and the params object is created here so it is never
            // null after construction.
            Method     = FendetixConstants.METHOD_SUBSCRIBE;
            Parameters = new BaseSubscriptionRequestParams();
        }
    }

    internal sealed class BookUnSubscriptionRequest : BookSubscriptionRequest
    {
        public BookUnSubscriptionRequest()
        {
            // The base constructor runs first, so this replaces the subscribe method name and
            // keeps the Parameters object already created.
            Method = FendetixConstants.METHOD_UN_SUBSCRIBE;
        }
    }

    internal sealed class BookSubscriptionData
    {
        /// <summary>
        /// Each row is a JSON array of mixed values kept untyped. Json.NET boxes fractional numbers
        /// as double, integers as long and text as string, and GetDescription formats each cell by
        /// its runtime type.
        /// </summary>
        [JsonProperty( PropertyName = "asks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public object[][] Asks;

        [JsonProperty( PropertyName = "bids", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public object[][] Bids;

        [JsonProperty( PropertyName = "change_id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public long? ChangeID;

        [JsonProperty( PropertyName = "instrument_name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public string InstrumentName;

        [JsonProperty( PropertyName = "prev_change_id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public long? PrevChangeID;

        [JsonProperty( PropertyName = "type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public string QuoteType;

        [JsonProperty( PropertyName = "timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public ulong? Timestamp;

        public BookSubscriptionData()
        {
            Asks = Bids = null;
            PrevChangeID = ChangeID = null;
            InstrumentName = null;
            Timestamp = null;
            QuoteType = null;
        }

        /// <summary>
        /// Builds multi-line text of the instrument, ask and bid rows, IDs, timestamp and quote
        /// type, reading fields only. A null side writes nothing after its label, so the next label
        /// follows on the same line.
        /// </summary>
        public string GetDescription()
        {
            var sb = new StringBuilder();

            sb.Append( "Instrument: " ).Append( InstrumentName ).AppendLine();

            sb.Append( "Ask Orders: " );

            // The bid block below repeats these steps, so both sides print alike only while the
            // two blocks are kept in step.
            if ( Asks != null )
            {
                // Doubles whose magnitude is below this bound print as "0.0" and skip the format
                // string.
                const double MINIMUM_VALUE    = 1.00001E-50;
                int          len              = Asks.Length;

                sb.Append( '[' );

                for ( int i = 0; i < len; i++ )
                {
                    // A null row writes "NULL" and an empty row "null", both with no row label or
                    // line break, so they run into the text that follows.
                    if ( Asks[ i ] == null )
                    {
                        sb.Append( "NULL" );
                        continue;
                    }

                    int asksLen = Asks[ i ].Length;

                    if ( asksLen < 1 )
                    {
                        sb.Append( "null" );
                        continue;
                    }

                    // Each non-empty row gets nine spaces, a 1-based index padded to two
                    // characters and then the bracketed values, e.g. i = 0 gives "Row  1 = ". The
                    // first row follows the opening '[' on the label's line.
                    sb.Append( new string( ' ', 9 ) ).Append( "Row " ).Append( ( i + 1 ).ToString().PadLeft( 2, ' ' ) ).Append( " = " );
                    sb.Append( '[' );
                    var tmpAry1 = new string[ asksLen ];
                    for ( int j = 0; j < asksLen; j++ )
                    {
                        // Null cells print "NULL" so each comma-separated position still matches
                        // its array index.
                        if ( Asks[ i ][ j ] == null )
                        {
                            tmpAry1[ j ] = "NULL";
                            continue;
                        }

                        object readValue = Asks[ i ][ j ];
                        if ( readValue is double )
                        {
                            double value = (double)readValue;

                            if ( Math.Abs( value ) < MINIMUM_VALUE )
                            {
                                tmpAry1[ j ] = "0.0";
                            }
                            else
                            {
                                // InvariantCulture keeps '.' as the separator. The pattern forces
                                // at least one digit on each side and allows up to 14 decimals, so
                                // 2 prints "2.0", 1234.5 prints "1234.5" and 0.125 prints "0.125".
                                tmpAry1[ j ] = value.ToString( "#########0.0#############", CultureInfo.InvariantCulture );
                            }
                        }
                        else
                        {
                            // Non-double cells, such as a long or a string, use their own
                            // ToString().
                            tmpAry1[ j ] = readValue.ToString();
                        }
                    }

                    sb.Append( string.Join( ",", tmpAry1 ) );
                    sb.Append( ']' ).AppendLine();
                }

                // Closes the side's list, so a side with zero rows prints "[]" right after its
                // label.
                sb.Append( ']' ).AppendLine();
            }

            sb.Append( "Bid Orders: " );

            if ( Bids != null )
            {
                // Same bound and number format as the ask side.
                const double MINIMUM_VALUE    = 1.00001E-50;
                int          len              = Bids.Length;

                sb.Append( '[' );

                for ( int i = 0; i < len; i++ )
                {
                    if ( Bids[ i ] == null )
                    {
                        sb.Append( "NULL" );
                        continue;
                    }

                    int bidsLen = Bids[ i ].Length;

                    if ( bidsLen < 1 )
                    {
                        sb.Append( "null" );
                        continue;
                    }

                    sb.Append( new string( ' ', 9 ) ).Append( "Row " ).Append( ( i + 1 ).ToString().PadLeft( 2, ' ' ) ).Append( " = " );
                    sb.Append( '[' );
                    var tmpAry1 = new string[ bidsLen ];

                    for ( int j = 0; j < bidsLen; j++ )
                    {
                        if ( Bids[ i ][ j ] == null )
                        {
                            tmpAry1[ j ] = "NULL";
                            continue;
                        }

                        object readValue = Bids[ i ][ j ];

                        if ( readValue is double )
                        {
                            double value = (double)readValue;

                            if ( Math.Abs( value ) < MINIMUM_VALUE )
                            {
                                tmpAry1[ j ] = "0.0";
                            }
                            else
                            {
                                tmpAry1[ j ] = value.ToString( "#########0.0#############", CultureInfo.InvariantCulture );
                            }
                        }
                        else
                        {
                            tmpAry1[ j ] = readValue.ToString();
                        }
                    }

                    sb.Append( string.Join( ",", tmpAry1 ) );
                    sb.Append( ']' ).AppendLine();
                }

                sb.Append( ']' ).AppendLine();
            }

            // The nullable values are boxed for Append, so a null ID, timestamp or quote type
            // leaves only the label on its line.
            sb.Append( "Change ID: " ).Append( ChangeID ).AppendLine();
            sb.Append( "Prev Change ID: " ).Append( PrevChangeID ).AppendLine();
            sb.Append( "Timestamp: " ).Append( Timestamp ).AppendLine();
            sb.Append( "Quote Type: " ).Append( QuoteType ).AppendLine();

            return sb.ToString();
        }
    }

    /// <summary>
    /// Params of an order book notification, with Data holding a single book update.
    /// </summary>
    internal sealed class BookSubscriptionParams : BaseSubscriptionParams
    {
        [JsonProperty( PropertyName = "data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public BookSubscriptionData Data;

        public BookSubscriptionParams()
        {
            Data = null;
        }
    }

    /// <summary>
    /// Top-level shape that an order book notification deserializes into; fields other than params
    /// come from BaseSubscriptionResponse.
    /// </summary>
    internal sealed class BookSubscriptionResponse : BaseSubscriptionResponse
    {
        [JsonProperty( PropertyName = "params", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public BookSubscriptionParams Parameters;

        public BookSubscriptionResponse()
        {
            Parameters = null;
        }
    }
}
