/*
 * Holds per-chart state: a scale factor and an offset that start as NaN, plus a concurrent
 * dictionary owned by a LineSeries callback cache. Static helpers each wrap one call on data-feed
 * or WinForms types: comparing periodicity pairs and names, reading a tick's symbol selection,
 * setting button text alignment and computing position profit/loss.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security;
using DataFeed;
using unvell.D2DLib;
namespace App.Charting
{
 internal sealed class ChartState
 {
  /// <summary>
  /// Stays NaN until set; NaN carries through any arithmetic, so double.IsNaN tells whether a value
  /// was assigned.
  /// </summary>
  private double scaleFactor;
  private double offset;
  private LineSeries.CallbackCache callbackCache;

  public ConcurrentDictionary<double, double> GetPages()
  {
   // Hands out the live dictionary, so entries callers add or remove change this state's cache.
   return this.callbackCache.cache;
  }

  public double GetScaleFactor()
  {
   return this.scaleFactor;
  }

  public void SetScaleFactor(double value)
  {
   this.scaleFactor = value;
  }

  public double GetOffset()
  {
   return this.offset;
  }

  public void SetOffset(double value)
  {
   this.offset = value;
  }

  public ChartState()
  {
   this.callbackCache = new LineSeries.CallbackCache();
   this.callbackCache.cache = new ConcurrentDictionary<double, double>();
   this.scaleFactor = double.NaN;
   this.offset = double.NaN;
  }

  [SecuritySafeCritical]
  static ChartState()
  {
   // Runs once, before the first instance is built or any static member is used.
   TpoProfile.RegisterResourceResolver();
  }

  [SecuritySafeCritical]
  internal static float MeasureRectScale(ref D2DRect rect, char chr, int intIndx)
  {
   // Result is only the rectangle's height.
   return rect.Height;
  }

  [SecuritySafeCritical]
  internal static bool ComparePeriodicity<T0, T1>(T0 prcdVal, T1 prcdRFVal, short shrt, char chr) where T0 : DataFeed.PeriodicityPair where T1 : DataFeed.PeriodicityPair
  {
   // The casts make the comparison use the < operator declared on PeriodicityPair.
   return (PeriodicityPair)prcdVal < (PeriodicityPair)prcdRFVal;
  }

  [SecuritySafeCritical]
  internal static SymbolSelection FindSymbolSelection<T0>(T0 libTick, short shrt, int intIndx)
   where T0 : DataFeed.Tick
  {
   object obj = libTick.SymbolSelection;
   // as yields null when the tick's value is not a SymbolSelection.
   return obj as SymbolSelection;
  }

  [SecuritySafeCritical]
  internal static int CompareNames<T0, T1>(T1 val, T0 compareVal, bool intCompare, char chr, short shrt)
   where T0 : class
   where T1 : class
  {
   // Arguments that are not strings throw InvalidCastException; true means a case-insensitive
   // comparison, and null sorts before any string.
   return string.Compare((string)(object)val, (string)(object)compareVal, intCompare);
  }

  [SecuritySafeCritical]
  internal static void ApplyTextAlignment<T0>(T0 libButton, ContentAlignment txtAlgmt, int intIndx, char chr)
   where T0 : ButtonBase
  {
   libButton.TextAlign = txtAlgmt;
  }

  [SecuritySafeCritical]
  internal static double CalculateProfitLoss<T0, T1>(T0 libOP, T1 libSS, double valTick, short shrt, int intIndx)
   where T0 : DataFeed.OpenPosition
   where T1 : DataFeed.SymbolSelection
  {
   return libOP.GetProfitLoss(libSS, valTick);
  }

  internal sealed class StyleInfo
  {
   internal Guid correlationId;
   internal ChartDrawingObject context;
   internal StockChartDX.AreaDrawingMode drawingMode;
   internal D2DColor color;

   internal StyleInfo()
   {
   }
  }
 }
}
