using System.Collections;
using System.Linq;
using Nevron.Chart;
using Nevron.Chart.WinForm;

namespace beeOptimizer
{
    // Obfuscated proxy wrappers .PaintCallback's paint callback calls, in the classes the calls
    // name; the trailing char/int arguments are obfuscation. Each says what pins it.
    public partial class Tools
    {
        internal sealed partial class ႰႠႨႣ
        {
            // Pinned by .PaintCallback: the chart control's watermarks, counted (Icon_resources.GetCount) and read by index
            // (beeOptimizerBruteForce.ႰႠႤႤ.ႨႥ, cast to NWatermark). ResultAnalyzer.VisualSettings.cs adds its watermarks to the
            // control's Panels; the stand-in control has no Watermarks view, so they are taken from Panels here.
            internal static NWatermarkCollection Ⴐ<T0>(T0 chart, int a, int b) where T0 : NChartControl
            {
                NWatermarkCollection watermarks = new NWatermarkCollection();
                watermarks.AddRange(chart.Panels.OfType<NWatermark>());
                return watermarks;
            }
        }
    }

    public partial class beeOptimizerBruteForce
    {
        internal sealed partial class ႰႠႤႤ
        {
            // Pinned by .PaintCallback: the watermark at an index of the collection (the loop runs 0 .. count - 1).
            internal static object ႨႥ<T0>(IList items, int index, int a, int b)
            {
                return items[index];
            }
        }
    }

    public partial class ResultAnalyzer
    {
        internal sealed partial class ႰႠႥႤ
        {
            // Pinned by .PaintCallback: the chart control's panels, enumerated for its callouts (ResultAnalyzer.VisualSettings.cs adds them there).
            internal static IEnumerable GetPanels<T0>(T0 chart, int a, int b) where T0 : NChartControl
            {
                return chart.Panels;
            }
        }
    }

    public partial class MyGridGaugeEditControl
    {
        // Pinned by .PaintCallback: anchors a callout to the model point built just before (.ChartButtons sets NRoundedRectangularCallout.Anchor
        // the same way).
        internal static void SetAnchor<T0, T1>(NAnnotation callout, NAnchor anchor, int a, char b)
        {
            callout.Anchor = anchor;
        }
    }

    public partial class ResultAnalyzer
    {
        // Not pinned by any caller (which of the surface series' palette switches .Chart3DToolbar's palette handler sets to true):
        // does nothing.
        public partial class TagPerPoints
        {
            internal static void ႳႳ<T0>(T0 series, bool value, int a, char b) where T0 : NSurfaceSeriesBase
            {
            }
        }
    }
}

namespace beeOptimizer.My
{
    internal sealed partial class MyComputer
    {
        // Pinned by .PaintCallback: the enumerator over the chart's panels (MoveNext/Current, disposed in the finally block).
        internal static IEnumerator GetEnumerator<T0>(IEnumerable items, int a, char b)
        {
            return items.GetEnumerator();
        }
    }

    namespace Resources
    {
        internal sealed partial class Icon_resources
        {
            // Pinned by .PaintCallback: the number of watermarks (the loop's upper bound is this minus one).
            internal static int GetCount<T0>(ICollection items, int a, int b)
            {
                return items.Count;
            }
        }
    }
}
