using System.Security;
using DevComponents.DotNetBar;
using unvell.D2DLib;

namespace Charting
{
   /// <summary>
   /// Holds a straight chart line as two coordinate pairs in chart drawing space; the end points
   /// are exposed as Direct2D points for rendering.
   /// </summary>
   internal sealed class LineSegment
   {
      public double StartX;

      public double EndX;

      public double StartY;

      public double EndY;

      /// <summary>
      /// Leaves all four coordinates at zero, so the segment is a single point at the origin until
      /// the fields are assigned.
      /// </summary>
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

      /// <summary>
      /// Narrows double to float, so coordinates beyond float precision lose digits. For example,
      /// 123456789.5 becomes 123456792.
      /// </summary>
      public D2DPoint StartPoint()
      {
         return new D2DPoint((float)this.StartX, (float)this.StartY);
      }

      public D2DPoint EndPoint()
      {
         return new D2DPoint((float)this.EndX, (float)this.EndY);
      }

      /// <summary>
      /// Runs once, before the first use of this type, so the resolver registration happens before
      /// any segment is built or drawn.
      /// </summary>
      [SecuritySafeCritical]
      static LineSegment()
      {
         LineOnCloseRenderer.RegisterResourceResolver();
      }

      [SecuritySafeCritical]
      internal static void ConfigureBar<T0>(T0 bar, bool stretch, char key, int salt) where T0 : Bar
      {
         int guard = 0;
         char[] table = StockChartDX.OnOrderQuantityChangeRequestedEventArgs.CharTable;
         int state = 2;
         while (true)
         {
            switch (state)
            {
               case 0:
                  guard++;
                  state = table[550] - 34566;
                  continue;
               case 1:
                  state = (((key ^ salt) - 42 ^ guard) == 0) ? 8 : 7;
                  continue;
               case 3:
               case 7:
                  state = 0;
                  continue;
               case 4:
                  state = table[550] - 34566;
                  continue;
               case 5:
                  // Writes into the shared SeriesInfo.IndexTable, which CreateGradientBrush also
                  // reads, so calling this changes later dispatch there.
                  StockChartDX.SeriesInfo.IndexTable[205] = (StockChartDX.SeriesInfo.IndexTable[205] - salt) & 108;
                  return;
               case 6:
               case 8:
                  bar.Stretch = stretch;
                  state = 0;
                  continue;
               default:
                  guard = 0;
                  state = 1;
                  continue;
            }
         }
      }

      [SecuritySafeCritical]
      internal static D2DLinearGradientBrush CreateGradientBrush<T0>(T0 device, float startX, float startY, float endX, float endY, D2DGradientStop[] stops, D2DGradientExtendMode extendMode, D2DGradientGamma gamma, char key, char salt) where T0 : D2DDevice
      {
         D2DLinearGradientBrush brush = null;
         int check = 0;
         int guard = 0;
         char[] startTable = VolumeByPriceTool.LookupChars;
         char[] fallbackTable = StockChartDX.OnOrderQuantityChangeRequestedEventArgs.CharTable;
         char[] matchTable = StockChartDX.TradesAndVolumesDisplayItemExtensions.ItemLookupChars;
         int[] indexTable = StockChartDX.SeriesInfo.IndexTable;
         char[] resumeTable = StockChartDX.AreaSeriesIdentifier.lookupChars;
         int state = 6;
         while (true)
         {
            switch (state)
            {
               case 0:
                  brush = null;
                  state = 8;
                  continue;
               case 1:
                  state = (((key ^ salt) - 74 ^ guard) == 0) ? matchTable[203] - 51179 : fallbackTable[454] - 21638;
                  continue;
               case 2:
                  state = 3;
                  continue;
               case 3:
                  state = (check % 2 != 0) ? indexTable[276] - 31267 : 4;
                  continue;
               case 4:
                  return brush;
               case 5:
                  brush = device.CreateLinearGradientBrush(startX, startY, endX, endY, stops, extendMode, gamma);
                  state = 8;
                  continue;
               case 8:
                  guard++;
                  check = key * key;
                  check = key + check;
                  state = 3;
                  continue;
               case 11:
                  state = resumeTable[213] - 21216;
                  continue;
               default:
                  guard = 0;
                  state = startTable[165] - 36692;
                  continue;
            }
         }
      }

      /// <summary>
      /// Ties a page state to a plot box with a float weight. No range is enforced on Weight here.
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
