/*
 * Four static helpers check whether a boxed value b matches a typed value c, and each counts a
 * null b as a match. The int and double helpers also count an unreadable or NaN b as a match, then
 * compare both sides as text through TextEquals. The date helper compares directly and falls back
 * to text in a fixed format. The bool helper first turns the boxed type into true or false.
 */
#pragma warning disable CS0108, CS0169, CS0219, CS0436, CS0618, CS1717, CS1718
using System ;
using System . Collections ;
using System . Collections . Generic ;
using System . ComponentModel ;
using System . Data ;
using System . Drawing ;
using System . Diagnostics ;
using System . Globalization ;
using System . Linq ;
using System . Windows . Forms ;
using System . Threading . Tasks ;
using DataFeed ;
using IB . IBDataFeed ;
using IB . Resources ;
using SymbolManagerConnector ;
using static SymbolManagerConnector.UnderlyingGrid;
namespace App . Trading {
    internal sealed partial class SymbolGridPanel : UserControl {
        private static bool ObjectEqualsInt ( object b , int c ) {
            if ( b is null )
                return true ;
            // int.MinValue is a sentinel, so both a failed cast and a real int.MinValue in b
            // return true.
            int x = int . MinValue ;
            try {
                // Unboxing succeeds only for a boxed int; a boxed long or short throws and falls
                // to the sentinel.
                x = ( int ) b ;
            } catch ( InvalidCastException ) {
                x = int . MinValue ;
            }
            if ( x == int . MinValue )
                return true ;
            return TextEquals ( x . ToString ( ) , c . ToString ( ) ) ;
        }

        private static bool ObjectEqualsDouble ( object b , double c ) {
            if ( b is null )
                return true ;
            double x = Convert . ToDouble ( b ) ;
            if ( double . IsNaN ( x ) )
                return true ;
            // Invariant culture keeps the separator fixed, so 1.5 renders as "1.5" on both sides
            // whatever the thread culture.
            return TextEquals ( x . ToString ( CultureInfo . InvariantCulture ) , c . ToString ( CultureInfo . InvariantCulture ) ) ;
        }

        private static bool ObjectEqualsDateTime ( object b , DateTime? c ) {
            if ( b is null )
                return true ;
            // A non-null b never matches a missing c.
            if ( ! c . HasValue )
                return false ;

            try {
                DateTime x = ( DateTime ) b ;
                return x == c ;
            } catch ( InvalidCastException ) {

                // In case b is not a valid DateTime.
                return TextEquals ( b . ToString ( ) , c . Value . ToString ( "yyyyMMdd HH:mm:ss" ) ) ;
            }
        }

        private static bool ObjectEqualsBool ( object b , bool c ) {
            if ( b is null )
                return true ;
            // Numbers count as true when non-zero; float and double must exceed Epsilon in
            // magnitude, so zero and the smallest subnormal both count as false.
            TypeCode x = Convert . GetTypeCode ( b ) ;
            switch ( x ) {
                case TypeCode . Boolean :
                return ( bool ) b == c ;
                case TypeCode . Char :
                return ( char ) b != '\0' == c ;
                case TypeCode . SByte :
                return ( sbyte ) b != 0 == c ;
                case TypeCode . Byte :
                return ( byte ) b != 0 == c ;
                case TypeCode . Int16 :
                return ( short ) b != 0 == c ;
                case TypeCode . UInt16 :
                return ( ushort ) b != 0 == c ;
                case TypeCode . Int32 :
                return ( int ) b != 0 == c ;
                case TypeCode . UInt32 :
                return ( uint ) b != 0 == c ;
                case TypeCode . Int64 :
                return ( long ) b != 0 == c ;
                case TypeCode . UInt64 :
                return ( ulong ) b != 0 == c ;
                case TypeCode . Single :
                return Math . Abs ( ( float ) b ) > float . Epsilon == c ;
                case TypeCode . Double :
                return Math . Abs ( ( double ) b ) > double . Epsilon == c ;
                case TypeCode . Decimal :
                return Math . Abs ( ( decimal ) b ) > decimal . Zero == c ;
                case TypeCode . String :
                // Text parses as a boolean first, then as a culture-dependent decimal, so " 0 "
                // gives false and unparsable text like "abc" counts as false.
                string text = ( ( string ) b ) . Trim ( ) ;
                if ( bool . TryParse ( text , out bool flag ) )
                    return flag == c ;
                if ( decimal . TryParse ( text , out decimal number ) )
                    return number != decimal . Zero == c ;
                return false == c ;
            }
            // Other type codes, such as DateTime, DBNull or Object, count as a match whatever c
            // is.
            return true ;
        }
    }
}
