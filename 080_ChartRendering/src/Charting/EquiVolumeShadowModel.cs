/*
 * Holds an upper and lower price bound, both NaN until set, and derives their midpoint. Static
 * helpers pass calls through to WinForms, DateTime and D2DLib to get client bounds, convert to UTC
 * and draw styled ellipses.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using unvell.D2DLib;

namespace Charting
{
    internal sealed class EquiVolumeShadowModel
    {
      /// <summary>
      /// The upper bound is stored in range.low and the lower bound in range.high; the accessors
      /// below keep that mapping.
      /// </summary>
      private StockChartDX.EquiVolumeShadowParameters.PriceRange range;

      public EquiVolumeShadowModel()
      {
        this.range = new StockChartDX.EquiVolumeShadowParameters.PriceRange();
        double num = double.NaN;
        this.range.low = num;
        double cLowPrice = double.NaN;
        this.range.high = cLowPrice;
      }

      public EquiVolumeShadowModel(double cHighPrice, double cLowPrice)
      {
        this.range = new StockChartDX.EquiVolumeShadowParameters.PriceRange();
        double num = double.NaN;
        this.range.low = num;
        double cLowPrice1 = double.NaN;
        this.range.high = cLowPrice1;
        // Both bounds are NaN before these setters run, so the result matches the default
        // constructor followed by two setter calls.
        this.SetUpper(cHighPrice);
        this.SetLower(cLowPrice);
      }

      [SpecialName]
      public double GetUpper() => range.low;

      [SpecialName]
      public void SetUpper(double cHighPrice) => range.low = cHighPrice;

      [SpecialName]
      public double GetLower() => range.high;

      [SpecialName]
      public void SetLower(double cLowPrice) => range.high = cLowPrice;

      /// <summary>
      /// Yields NaN if either bound is unset; an upper of 110 and a lower of 90 give (110 + 90) *
      /// 0.5 = 100.
      /// </summary>
      [SpecialName]
      public double Midpoint() => (range.low + range.high) * 0.5;

      [SecuritySafeCritical]
      static EquiVolumeShadowModel() => LineOnCloseRenderer.RegisterResourceResolver();

      [SecuritySafeCritical]
      internal static Rectangle GetClientBounds<T4>(T4 control, char tag1, char tag2) where T4 : Control
      {
        return control.ClientRectangle;
      }

      [SecuritySafeCritical]
      internal static DateTime ToUniversal(ref DateTime dateTime, int tag1, char tag2)
      {
        // A Utc value comes back unchanged, while Local or Unspecified is treated as local time;
        // the ref argument itself is not modified.
        return dateTime.ToUniversalTime();
      }

      [SecuritySafeCritical]
      internal static void DrawStyledEllipse<T10>(
        T10 graphics,
        D2DEllipse ellipse,
        D2DColor color,
        float weight,
        D2DDashStyle dashStyle,
        D2DCapStyle startCap,
        D2DCapStyle endCap,
        D2DCapStyle dashCap,
        D2DLineJoinStyle lineJoin,
        float[] customDashes,
        short tag1,
        char tag2)
        where T10 : D2DGraphics
      {
        // Passes every stroke setting through unchanged.
        graphics.DrawEllipse(ellipse, color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, customDashes);
      }
    }
}
