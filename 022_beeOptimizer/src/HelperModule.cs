/*
 * Maps each TimeFrame value to a display string and wraps single property reads, writes and calls
 * on WinForms, Chart, DotNetBar, SuperGrid, Instrumentation and Nevron objects in generic static
 * methods. Each time-frame string comes from ResultAnalyzer.ႰႠႥႨ.Ⴄ, with every case passing its
 * own number, small integer and Type, and one fallback call for values not listed. Nine of the
 * wrappers do nothing with their trailing selector and key arguments. SetLabelSize and
 * GetTickMarks instead XOR those two arguments to choose which member to touch. The static
 * constructor runs beeOptimizerBruteForce.ႰႠႤႨ.Ⴅ before any member is first used.
 */
using System.Collections;
using System.Drawing;
using System.Security;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Instrumentation;
using Nevron.Chart.Windows;

namespace ႠႠ;
using beeOptimizer;

internal sealed class HelperModule
{
   public static string GetTimeFrameName(TimeFrame timeFrame, Lingua language)
   {
      switch (timeFrame)
      {
         case TimeFrame.TICK:
            return (string)ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920189835, 8, typeof(ResultAnalyzer.TagPerPoints));
         case TimeFrame.ONE_MINUTE:
            return (string)ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920189926, 0, typeof(TagPerWatermark));
         case TimeFrame.FIVE_MINUTE:
            return (string)ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920189931, 5, typeof(MyGridLabelEditControl));
         case TimeFrame.TEN_MINUTE:
            return (string)ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920189832, 3, typeof(WatermarkType));
         case TimeFrame.FIFTEEN_MINUTE:
            return (string)ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920189845, 7, typeof(ResultAnalyzer.TagPerPoints));
         case TimeFrame.THIRTY_MINUTE:
            return (string)ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920189894, 6, typeof(ResultAnalyzer.SurfaceAssign));
         case TimeFrame.ONE_HOUR:
            return (string)ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920189938, 4, typeof(ctlResultAnalyzerTrailing));
         case TimeFrame.FOUR_HOUR:
            return (string)ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920189840, 8, typeof(Tools.TextAlignment));
         case TimeFrame.ONE_DAY:
            return (string)ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920189947, 2, typeof(beeOptimizerTimeEstimator));
         case TimeFrame.ONE_WEEK:
            return (string)ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920189899, 0, typeof(ResultAnalyzer.ႰႠႥႥ));
         case TimeFrame.ONE_MONTH:
            return (string)ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920189916, 1, typeof(Object_3DTools_Measures_ComboBox));
         case TimeFrame.ONE_YEAR:
            return (string)ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920191014, 3, typeof(User_3D_Settings));
         // Any TimeFrame value without a case, including an integer cast to TimeFrame outside the
         // named members, reaches this call.
         default:
            return (string)ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920189913, 4, typeof(ႼႨ));
      }
   }

   /// <summary>
   /// The runtime runs this once, before the first access to any static member of HelperModule, so
   /// every helper below runs after this call has completed.
   /// </summary>
   [SecuritySafeCritical]
   static HelperModule()
   {
      beeOptimizerBruteForce.ႰႠႤႨ.Ⴅ();
   }

   [SecuritySafeCritical]
   internal static int AddToList<T0, T1>(T1 list, T0 item, int selector, int key) where T1 : ArrayList
   {
      // Returns the zero-based index that ArrayList.Add assigns, which equals the list's Count
      // before the add.
      return list.Add(item);
   }

   [SecuritySafeCritical]
   internal static MatchCollection GetMatches<T0, T1>(T0 regex, T1 input, short selector, char key) where T0 : Regex where T1 : class
   {
      // The cast through object compiles for any reference type T1, but it throws
      // InvalidCastException at run time unless input is a string or null, and Regex.Matches
      // rejects a null string with ArgumentNullException.
      return regex.Matches((string)(object)input);
   }

   [SecuritySafeCritical]
   internal static object GetNode<T0>(T0 nodes, int index, short selector, short key) where T0 : NNodeCollection
   {
      return nodes[index];
   }

   [SecuritySafeCritical]
   internal static void SetDock<T0>(T0 control, DockStyle dock, int selector, char key) where T0 : Control
   {
      control.Dock = dock;
   }

   [SecuritySafeCritical]
   internal static void SetRowHeight<T0>(T0 filter, int height, short selector, short key) where T0 : GridFilter
   {
      filter.RowHeight = height;
   }

   [SecuritySafeCritical]
   internal static SubItemsCollection GetSubItems<T0>(T0 item, short selector, short key) where T0 : BaseItem
   {
      return item.SubItems;
   }

   [SecuritySafeCritical]
   internal static void SetLabelSize<T0>(T0 label, int size, short selector, int key) where T0 : LabelItem
   {
      // Short selector is widened to int before the XOR, so a negative selector sign-extends. For
      // example, key 5 and selector 3 give 6, case 0, Height. Key 7 and selector 0 give case 1,
      // Width. Any other result leaves the label unchanged.
      switch ((key ^ selector) - 6)
      {
         case 0:
            label.Height = size;
            break;
         case 1:
            label.Width = size;
            break;
      }
   }

   [SecuritySafeCritical]
   internal static double GetNewSelectionEnd<T0>(T0 args, short selector, int key) where T0 : CursorEventArgs
   {
      return args.NewSelectionEnd;
   }

   [SecuritySafeCritical]
   internal static void SetForeColor<T0>(T0 stripLine, Color color, int selector, int key) where T0 : StripLine
   {
      stripLine.ForeColor = color;
   }

   [SecuritySafeCritical]
   internal static GaugeTickMark GetTickMarks<T0>(T0 scale, short selector, int key) where T0 : GaugeScale
   {
      // For example, key 24 and selector 2 XOR to 26, case 0, minor marks. Key 27 and selector 0
      // give case 1, major marks.
      switch ((key ^ selector) - 26)
      {
         case 0:
            return scale.MinorTickMarks;
         case 1:
            return scale.MajorTickMarks;
         default:
            // Any other XOR result returns null instead of a tick mark, so callers receive no
            // scale member in that case.
            return null;
      }
   }

   [SecuritySafeCritical]
   internal static GaugeLinearScaleCollection GetLinearScales<T0>(T0 gauge, short selector, char key) where T0 : GaugeControl
   {
      return gauge.LinearScales;
   }
}
