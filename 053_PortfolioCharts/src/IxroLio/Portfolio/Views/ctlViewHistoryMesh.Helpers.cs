/*
 * Static helpers for the history-mesh view, each forwarding one call, property read or assignment
 * to its first argument, so the view reaches strategy, logging, dialog, grid, layout, color-table,
 * date, formatting and chart-axis members through one method apiece. The helpers keep no state and
 * need no call order. Only SelectPortfolioMetric makes a choice from its numeric arguments; the
 * others return whatever the wrapped member returns.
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
      /// <summary>
      /// Returns the context's own AddSecurity result, so a false result comes from the context,
      /// not from this wrapper.
      /// </summary>
      [SecuritySafeCritical]
      internal static bool TryAddSecurity<T0, T1>( T1 context, T0 security, int key, char salt ) where T0 : Security where T1 : StrategyContext
      {
         return context.AddSecurity( security );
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

      /// <summary>
      /// Each class-constrained argument is cast through object to string; a null stays a null
      /// string, while a non-string argument throws InvalidCastException before the dialog opens.
      /// </summary>
      [SecuritySafeCritical]
      internal static string ShowSaveDialog<T0, T1, T2>( T2 title, T0 filter, T1 fileName, int key, short salt ) where T0 : class where T1 : class where T2 : class
      {
         return Globals.SaveDialog( (string)(object)title, (string)(object)filter, (string)(object)fileName );
      }

      [SecuritySafeCritical]
      internal static double GetProfitLossValue<T0>( T0 security, ProfitLossPrice price, int key, char salt ) where T0 : Security
      {
         return security.GetProfitLossPrice( price );
      }

      /// <summary>
      /// Picks one of four portfolio figures by XORing key with salt and subtracting 66; for
      /// example key 70 with salt 4 gives 66, then 0, returning MontecarloMaxProfitChange, while
      /// any result outside 0 to 3 falls to the fixed default.
      /// </summary>
      [SecuritySafeCritical]
      internal static double SelectPortfolioMetric<T0>( T0 portfolio, char salt, int key ) where T0 : PortfolioData
      {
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

      /// <summary>
      /// Column and row go straight to the table layout collection's Add, placing the control in
      /// that cell.
      /// </summary>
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

      /// <summary>
      /// The date is taken by ref but only read; AddSeconds returns a new DateTime, so the caller's
      /// date is left unchanged.
      /// </summary>
      [SecuritySafeCritical]
      internal static DateTime AddSecondsToDate( ref DateTime date, double seconds, short salt, char key )
      {
         return date.AddSeconds( seconds );
      }

      /// <summary>
      /// The format is cast through object to string, as in the dialog helper, then handed with
      /// value and scale to ScaleString.
      /// </summary>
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
