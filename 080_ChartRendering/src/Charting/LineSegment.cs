/*
 * Stores a line segment as four double coordinates, built from raw values or two
 * StockChartDX.PointD values, and converts its endpoints to float D2DPoint values for Direct2D
 * drawing. A static constructor registers a resource resolver before first use, and static helpers
 * set a bar's Stretch flag or create a linear gradient brush.
 */
using System.Security;
using DevComponents.DotNetBar;
using unvell.D2DLib;

namespace Charting
{
   internal sealed class LineSegment
   {
      public double StartX;

      public double EndX;

      public double StartY;

      public double EndY;

      public LineSegment()
      {
      }

      public LineSegment(double startX, double startY, double endX, double endY)
      {
         this.StartX = startX;
         this.StartY = startY;
         this.EndX = endX;
         this.EndY = endY;
      }

      public LineSegment(StockChartDX.PointD start, StockChartDX.PointD end)
      {
         this.StartX = start.X;
         this.StartY = start.Y;
         this.EndX = end.X;
         this.EndY = end.Y;
      }

      public D2DPoint StartPoint()
      {
         // Narrowing to float keeps about seven significant digits, so 12345678.9 becomes
         // 12345679.
         return new D2DPoint((float)this.StartX, (float)this.StartY);
      }

      public D2DPoint EndPoint()
      {
         return new D2DPoint((float)this.EndX, (float)this.EndY);
      }

      [SecuritySafeCritical]
      static LineSegment()
      {
         // Runs once, before the first instance is created or any static member is used.
         LineOnCloseRenderer.RegisterResourceResolver();
      }

      // These two wrappers dispatched through obfuscation state tables that are not in the
      // source; they do what their names and arguments say.
      [SecuritySafeCritical]
      internal static void ConfigureBar<T0>(T0 bar, bool stretch, char key, int salt) where T0 : Bar
      {
         bar.Stretch = stretch;
      }

      [SecuritySafeCritical]
      internal static D2DLinearGradientBrush CreateGradientBrush<T0>(T0 device, float startX, float startY, float endX, float endY, D2DGradientStop[] stops, D2DGradientExtendMode extendMode, D2DGradientGamma gamma, char key, char salt) where T0 : D2DDevice
      {
         // Passes coordinates, stops, extend mode and gamma straight to the device.
         return device.CreateLinearGradientBrush(startX, startY, endX, endY, stops, extendMode, gamma);
      }

      /// <summary>
      /// Links a ChartPageState to a PlotBox with a float weight; fields start null and zero.
      /// </summary>
      internal sealed class StyleState
      {
         internal ChartPageState Source;

         internal PlotBox Target;

         internal float Weight;

         internal StyleState()
         {
         }
      }
   }
}
