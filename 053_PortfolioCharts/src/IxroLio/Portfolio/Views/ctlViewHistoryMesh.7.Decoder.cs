using System;
using System.Text;

namespace IxroLio.Portfolio.Views
{
   public partial class ctlViewHistoryMesh
   {
      /// <summary>
      /// Returns the text stored in the cache slot, building and storing it on first use so later
      /// calls with the same slot skip decoding.
      /// </summary>
      internal static string ResolveCachedText( int index, int seed, Type owner )
      {
         var position = seed ^ 1365469683 ^ index;

         var source = (char[])emptyIntArray;

         // The slot comes from two entries of the source table, so different positions can share
         // one cache entry.
         var slot = source[ position + 2 ] ^ source[ position ];

         var cache = (string[])keyTable;

         var text = cache[ slot ];

         if ( text != null ) return text;

         var key = (char[])charBuffer;

         var builder = new StringBuilder();

         var mask = source[ position ];

         var header = source[ position + 1 ] ^ mask;

         position += 3;

         // Low five bits plus bits six and up shifted down one; bit 5 is a flag. Header 69 gives 5
         // | (64 >> 1) = 37 characters.
         var length = ( header & 31 ) | ( ( header & 65472 ) >> 1 );

         // With the flag set, one more source entry extends the length by fifteen bits.
         if ( ( header & 32 ) != 0 )
         {
            length = ( length << 15 ) | ( source[ position++ ] ^ mask );
         }

         // Characters are read from the end of the run backwards, each unmasked and mixed with a
         // rotating key entry.
         for ( var i = 1; i <= length; i++ )
         {
            builder.Append( (char)( mask ^ source[ position + length - i ] ^ key[ ( i + position + 17 ) % key.Length ] ) );
         }

         text = builder.ToString();

         cache[ slot ] = text;

         return text;
      }
   }
}
