/*
 * Holds static helpers that each forward to one member of a strategy, grid, layout, chart or date
 * type, plus one routine that builds strings from shared character tables and caches them. The
 * numeric key and salt parameters only affect the result in SelectPortfolioMetric.
 * ResolveCachedText reads the emptyIntArray and charBuffer fields and writes into the keyTable
 * field, so each result is built once and then returned from that shared cache.
 */
using System;
using System.Reflection;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DataFeed;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Rendering;

using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using zalneBex;

using Globals = beeUI.Globals;

namespace IxroLio.Portfolio.Views
{
   public partial class ctlViewHistoryMesh
   {
      [SecuritySafeCritical]
      internal static bool TryAddSecurity<T0, T1>( T1 context, T0 security, int key, char salt ) where T0 : Security where T1 : StrategyContext
      {
         return context.AddSecurity( security );
      }

      internal static string ResolveCachedText( int index, int seed, Type owner )
      {
         // The start position comes from XORing seed, index and a fixed constant, so the same pair
         // always maps to the same table entry.
         var position = seed ^ 1365469683 ^ index;

         var source = (char[])emptyIntArray;

         // The cache slot is the XOR of the entry's first and third chars, so entries that share a
         // slot share one cached string.
         var slot = source[ position + 2 ] ^ source[ position ];

         var cache = (string[])keyTable;

         var text = cache[ slot ];

         if ( text != null ) return text;

         var key = (char[])charBuffer;

         var builder = new StringBuilder();

         var mask = source[ position ];

         var header = source[ position + 1 ] ^ mask;

         position += 3;

         // Bits 0–4 and bits 6–15 of the header form the length, and bit 5 is a flag. For example,
         // header 69 gives 5 | (64 >> 1) = 37, with no extension.
         var length = ( header & 31 ) | ( ( header & 65472 ) >> 1 );

         if ( ( header & 32 ) != 0 )
         {
            // When bit 5 is set, the next char adds 15 more low bits, so lengths above 15 bits
            // fit.
            length = ( length << 15 ) | ( source[ position++ ] ^ mask );
         }

         for ( var i = 1; i <= length; i++ )
         {
            // Chars are read from the end of the run backwards. Each one is XORed with the mask
            // and with a char of charBuffer chosen by a rotating index.
            builder.Append( (char)( mask ^ source[ position + length - i ] ^ key[ ( i + position + 17 ) % key.Length ] ) );
         }

         text = builder.ToString();

         cache[ slot ] = text;

         return text;
      }

      [SecuritySafeCritical]
      internal static Assembly FindEntryAssembly( int key, short salt )
      {
         return Assembly.GetEntryAssembly();
      }

      [SecuritySafeCritical]
      internal static void LogError<T0, T1>( T1 logger, T0 exception, char salt, int key ) where T0 : Exception where T1 : Logger
      {
         logger.Error( exception );
      }

      [SecuritySafeCritical]
      internal static string ShowSaveDialog<T0, T1, T2>( T2 title, T0 filter, T1 fileName, int key, short salt ) where T0 : class where T1 : class where T2 : class
      {
         // Each argument is cast back to string, so any other runtime type throws
         // InvalidCastException. A null passes the cast.
         return Globals.SaveDialog( (string)(object)title, (string)(object)filter, (string)(object)fileName );
      }

      [SecuritySafeCritical]
      internal static double GetProfitLossValue<T0>( T0 security, ProfitLossPrice price, int key, char salt ) where T0 : Security
      {
         return security.GetProfitLossPrice( price );
      }

      [SecuritySafeCritical]
      internal static double SelectPortfolioMetric<T0>( T0 portfolio, char salt, int key ) where T0 : PortfolioData
      {
         // With key ^ salt = 68, the case is 2 and the result is MarginAdjusted. Values outside
         // 66–69 fall to the fixed default.
         switch ( ( key ^ salt ) - 66 )
         {
            case 0:
               return portfolio.MontecarloMaxProfitChange;

            case 1:
               return portfolio.MarginBaseline;

            case 2:
               return portfolio.MarginAdjusted;

            case 3:
               return portfolio.UserDefinedRealized;

            default:
               return 0.4156247180875056;
         }
      }

      [SecuritySafeCritical]
      internal static GridColumnHeader GetColumnHeader<T0>( T0 panel, short salt, char key ) where T0 : GridPanel
      {
         return panel.ColumnHeader;
      }

      [SecuritySafeCritical]
      internal static void SetFilterLevel<T0>( T0 panel, FilterLevel level, short salt, char key ) where T0 : GridPanel
      {
         panel.FilterLevel = level;
      }

      [SecuritySafeCritical]
      internal static void AddControlToLayout<T0, T1>( T1 controls, T0 control, int column, int row, short salt, short key ) where T0 : Control where T1 : TableLayoutControlCollection
      {
         controls.Add( control, column, row );
      }

      [SecuritySafeCritical]
      internal static SuperTabLinearGradientColorTable GetBackgroundGradientTable<T0>( T0 colorTable, short salt, int key ) where T0 : SuperTabColorTable
      {
         return colorTable.Background;
      }

      [SecuritySafeCritical]
      internal static DateTime AddSecondsToDate( ref DateTime date, double seconds, short salt, char key )
      {
         // DateTime is immutable, so the ref argument is left unchanged and only the returned
         // value carries the added seconds.
         return date.AddSeconds( seconds );
      }

      [SecuritySafeCritical]
      internal static string ScaleAsString<T0>( double value, T0 format, int scale, short salt, short key ) where T0 : class
      {
         return calneVo.Extensions.ScaleString( value, (string)(object)format, scale );
      }

      [SecuritySafeCritical]
      internal static void SetStartFromZero<T0>( T0 axis, bool startFromZero, short salt, short key ) where T0 : Axis
      {
         axis.IsStartedFromZero = startFromZero;
      }
   }
}
