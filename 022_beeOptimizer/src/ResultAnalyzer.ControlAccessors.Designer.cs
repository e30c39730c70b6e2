using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using Microsoft.VisualBasic.CompilerServices;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Chart.View;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class ControlAccessors
        {
            internal static string GetCaptureValue<T0>(T0 capture, int key1, char key2) where T0 : System.Text.RegularExpressions.Capture
            {
                return capture.Value;
            }

            internal static void SetBackGradientStyle<T0>(T0 area, System.Windows.Forms.DataVisualization.Charting.GradientStyle style, short key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
            {
                area.BackGradientStyle = style;
            }

            internal static void SetStripLineToolTip<T0, T1>(T1 stripLine, T0 toolTip, short key1, char key2) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.StripLine
            {
                stripLine.ToolTip = (string)(object)toolTip;
            }

            internal static int IncrementValue(ref int value, int key1, char key2)
            {
                return Interlocked.Increment(ref value);
            }

            internal static NView GetChartView<T0>(T0 chartControl, short key1, int key2) where T0 : NChartControl
            {
                return (object)chartControl.View as NView;
            }

            internal static void SetSeriesChartArea<T0, T1>(T0 series, T1 chartArea, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series where T1 : class
            {
                series.ChartArea = (string)(object)chartArea;
            }

            internal static void SetRibbonLocalizationText<T0, T1>(T0 localization, T1 text, short key1, short key2) where T0 : RibbonLocalization where T1 : class
            {
                string value = (string)(object)text;
                switch ((key2 ^ key1) - 70)
                {
                    case 0:
                        localization.MinimizeRibbonText = value;
                        break;
                    case 1:
                        localization.QatDialogCategoriesLabel = value;
                        break;
                    case 2:
                        localization.QatPlaceAboveRibbonText = value;
                        break;
                    case 3:
                        localization.QatPlaceBelowRibbonText = value;
                        break;
                }
            }

            internal static void SetShapeRenderingMode<T0>(T0 settings, Nevron.GraphicsCore.ShapeRenderingMode mode, short key1, int key2) where T0 : NSettings
            {
                settings.ShapeRenderingMode = mode;
            }

            internal static void SetChartDepth<T0>(T0 chart, float depth, short key1, int key2) where T0 : NChart
            {
                chart.Depth = depth;
            }

            internal static GridColumnCollection GetColumns<T0>(T0 panel, short key1, int key2) where T0 : GridPanel
            {
                return panel.Columns as GridColumnCollection;
            }

            internal static IEnumerable GetSelectedRows<T0>(T0 panel, int key1, char key2) where T0 : GridPanel
            {
                return panel.SelectedRows as IEnumerable;
            }

            internal static string ConcatStrings(string[] parts, short key1, short key2)
            {
                return string.Concat(parts);
            }

            internal static void SetTitleDocking<T0>(T0 title, System.Windows.Forms.DataVisualization.Charting.Docking docking, int key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Title
            {
                title.Docking = docking;
            }

            internal static bool ToBoolean<T0>(T0 value, char key1, int key2)
            {
                return Conversions.ToBoolean((object)value);
            }

            internal static IEnumerator GetCollectionEnumerator<T0>(T0 collection, int key1, char key2) where T0 : CollectionBase
            {
                return collection.GetEnumerator();
            }

            internal static void RemoveSubItem<T0, T1>(T0 items, T1 item, int key1, short key2) where T0 : SubItemsCollection where T1 : BaseItem
            {
                items.Remove((BaseItem)item);
            }

            internal static void SetScaleBorderWidth<T0>(T0 scale, int width, char key1, short key2) where T0 : DevComponents.Instrumentation.GaugeScale
            {
                scale.BorderWidth = width;
            }

            internal static void SetTickMarkLength<T0>(T0 layout, float length, char key1, char key2) where T0 : DevComponents.Instrumentation.TickMarkLayout
            {
                layout.Length = length;
            }
        }

        internal sealed partial class TextHolder
        {
            public string Text;
        }
    }
}
