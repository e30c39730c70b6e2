using System;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nevron.Chart;
using Nevron.Chart.WinForm;

namespace beeOptimizer
{
    // Obfuscated proxy wrappers the ResultAnalyzer pieces call, in the classes the calls
    // name; the trailing char/int arguments are obfuscation. Each says what pins it.
    public partial class ResultAnalyzer
    {
        // The string table these decoders read is not in the source: they return no text.
        // (.RowSelection.cs calls the same decoder under the plain name EncodedStrings.Get, with the same arguments.)
        internal sealed class ႰႠႤႷ
        {
            internal static string Ⴃ(int a, object b, int c, int d) => string.Empty;

            internal static string ႣႨ(int a, int b) => string.Empty;

            // Not pinned by any caller (which dimension of the size is set): does nothing.
            internal static void ႣႼ(ref System.Drawing.Size size, int value, int a, int b)
            {
            }

            // The task dialog disposed in Dispose (the window's MyNtd, then set to null).
            internal static void Dispose<T0>(T0 disposable, char a, int b) where T0 : Nevron.UI.NDisposableObject
            {
                disposable.Dispose();
            }

            // A chart element's tag (.PaintCallback compares it with TagPerWatermark and reads its watermark type).
            internal static object GetTag<T0>(T0 element, int a, int b) where T0 : NChartElement
            {
                return element.Tag;
            }
        }

        // The string table this decoder reads is not in the source: it returns no text.
        internal sealed partial class ႰႠႥႨ
        {
            internal static string Ⴄ(int a, int b, Type c) => string.Empty;
        }

        // The series at an index of a chart's series (.Chart3DToolbar casts it to its triangulated surface series).
        internal sealed class ႰႠႥႼ
        {
            internal static NSeriesBase ႰႭ<T0>(T0 series, int index, int a, int b) where T0 : NSeriesCollection
            {
                return series[index];
            }
        }
    }

    public partial class beeOptimizerBruteForce
    {
        internal sealed partial class ႰႠႤႼ
        {
            // Sets a button's checked state: .Chart3DToolbar's drag-mode handlers read it back with FormResultAnalyzer.GetChecked and set
            // the third button's Checked directly in the same toggle.
            internal static void SetChecked<T0>(T0 button, bool value, int a, char b) where T0 : ButtonItem
            {
                button.Checked = value;
            }

            // The assembly of a type (the second argument of the resource managers' ResourceManager(string, Assembly)).
            internal static Assembly GetAssembly<T0>(T0 type, int a, int b) where T0 : Type
            {
                return type.Assembly;
            }
        }
    }
}

namespace beeOptimizer.My.Resources
{
    internal sealed partial class FormResultAnalyzer
    {
        // A button's checked state (see beeOptimizerBruteForce.ႰႠႤႼ.ႭႣ).
        internal static bool GetChecked<T0>(T0 button, char a, int b) where T0 : ButtonItem
        {
            return button.Checked;
        }
    }
}

namespace beeOptimizer
{
    public abstract partial class beeOptimizerBase
    {
        // The chart at an index of a chart control's charts (Tools.ႰႠႨႣ.Ⴍ).
        internal static NChart Ⴃ<T0>(T0 charts, int index, char a, int b) where T0 : NChartCollection
        {
            return charts[index];
        }

        // An item shown or hidden: .Chart3DToolbar's tab handler sets the same three tabs' Visible as the constructor does plainly.
        internal static void SetVisible<T0>(T0 item, bool value, char a, char b) where T0 : BaseItem
        {
            item.Visible = value;
        }

        internal sealed class ႰႠႤႰ
        {
            // A chart's series (ResultAnalyzer.ႰႠႥႼ.ႰႭ takes its series collection).
            internal static NSeriesCollection GetSeries<T0>(T0 chart, int a, char b) where T0 : NChart
            {
                return chart.Series;
            }

            // A control's child controls (the constructor adds the trailing control to them).
            internal static Control.ControlCollection GetControls<T0>(T0 control, int a, char b) where T0 : Control
            {
                return control.Controls;
            }
        }
    }

    public partial class Tools
    {
        internal sealed partial class ႰႠႨႣ
        {
            // A chart control's charts (beeOptimizerBase.Ⴃ takes them).
            internal static NChartCollection GetCharts<T0>(T0 chartControl, int a, int b) where T0 : NChartControl
            {
                return chartControl.Charts;
            }
        }

        internal sealed partial class ႰႠႨႰ
        {
            // A combo box item's items (the constructor adds the folder choices to them).
            internal static System.Collections.IList GetItems<T0>(T0 combo, int a, char b) where T0 : ComboBoxItem
            {
                return combo.Items;
            }
        }
    }
}

namespace beeOptimizer
{
    public partial class beeOptimizerBruteForce
    {
        internal sealed partial class ႰႠႤႤ
        {
            // The string table this decoder reads is not in the source: it returns no text.
            internal static string Ⴜ(int a, string b, int c) => string.Empty;
        }

        internal sealed class ႰႠႤႨ
        {
            // Called first by the resource classes' static constructors; not pinned by any caller: does nothing.
            internal static void Ⴅ()
            {
            }

            // The resource classes' first-use check (object.ReferenceEquals(resourceMan, null) in a generated resource class).
            internal static bool ႷႭ<T0, T1>(T0 a, T1 b, int c, int d)
            {
                return ReferenceEquals(a, b);
            }
        }
    }

    public partial class MyTextBoxEditControl
    {
        // Whether a value is nothing: .PaintCallback skips the watermarks with no tag this way before testing the tag's type, and the
        // constructor adds the trailing control it has just created only when this is false.
        internal static bool Ⴄ<T0>(T0 value, int a, char b)
        {
            return value == null;
        }
    }

    public partial class Tools
    {
        internal sealed partial class ႰႠႨႰ
        {
            // A value passed through RuntimeHelpers.GetObjectValue, as compiled VB code does before IsNothing(x.Tag).
            internal static object GetObjectValue<T0>(T0 value, int a, int b)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(value);
            }
        }
    }
}

namespace ႠႠ
{
    internal static class ႼႨ
    {
        // A chart control's document (what Nevron's NPrintManager(NDocument) takes).
        internal static Nevron.Chart.NDocument GetDocument<T0>(T0 chartControl, int a, int b) where T0 : Nevron.Chart.WinForm.NChartControl
        {
            return chartControl.Document;
        }

        // The ribbon's selected tab: .Chart3DToolbar selects the home tab this way where the constructor writes
        // ႭႣႰ().SelectedRibbonTabItem = ႭႰႳ().
        internal static void SetSelectedRibbonTabItem<T0, T1>(T0 ribbon, T1 tab, char a, int b) where T0 : DevComponents.DotNetBar.RibbonControl where T1 : DevComponents.DotNetBar.RibbonTabItem
        {
            ribbon.SelectedRibbonTabItem = tab;
        }
    }

    internal static class ႼႭ
    {
        // Not pinned by any caller (a bool set on the result grid next to two other unpinned ones): does nothing.
        internal static void Ⴀ<T0>(T0 grid, bool value, char a, int b) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
        }
    }
}

namespace beeOptimizer
{
    // Pinned by the plain twin in .VisualSettings.cs (ApplyShowMaxMin): nVector3DF.X = chart.Axis(StandardAxis.PrimaryX)
    // .TransformScaleToModel(false, Actual_MaxXValue), which .PaintCallback writes as Tools.TransformScaleToModel(MyGridGaugeRenderControl.Axis(chart, axis), false, value).
    public partial class MyGridGaugeRenderControl
    {
        internal static NAxis Axis<T0>(T0 chart, StandardAxis axis, char a, char b) where T0 : NChart
        {
            return chart.Axis(axis);
        }
    }

    public partial class Tools
    {
        internal static float TransformScaleToModel<T0>(T0 axis, bool clamp, double value, int a, int b) where T0 : NAxisBase
        {
            return axis.TransformScaleToModel(clamp, (float)value);
        }
    }
}

namespace beeOptimizer.My
{
    // Pinned by .Chart3DToolbar's tab handler: the selected tab of the result tab strip (null-checked), its Tag tested for TabType as
    // the constructor sets it (ႣႭႭ().Tag = TabType.Grid, ...), the Tag passed through GetObjectValue before the cast.
    internal sealed partial class MyComputer
    {
        internal static SuperTabItem GetSelectedTab<T0>(T0 tabControl, int a, int b) where T0 : SuperTabControl
        {
            return tabControl.SelectedTab;
        }

        internal static object GetObjectValue<T0>(T0 value, char a, int b)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(value);
        }
    }

    internal sealed partial class MyApplication
    {
        internal static object GetTag<T0>(T0 item, int a, char b) where T0 : BaseItem
        {
            return item.Tag;
        }
    }
}

namespace beeOptimizer
{
    public partial class MyGridGaugeRenderControl
    {
        // A size given to a control (the trailing panel's host gets back the size read with ResultAnalyzer.GetSize).
        internal static void SetSize<T0>(T0 control, System.Drawing.Size size, int a, int b) where T0 : Control
        {
            control.Size = size;
        }

        // The stopwatch the constructor creates and passes on at once: started.
        internal static void Start<T0>(T0 stopwatch, int a, int b) where T0 : System.Diagnostics.Stopwatch
        {
            stopwatch.Start();
        }

        // Not pinned by any caller (which dimension of the trailing control is read): returns the empty value.
        internal static int Ⴍ<T0>(T0 control, char a, char b) where T0 : Control
        {
            return 0;
        }
    }

    // Not pinned by any caller (the constructor's calls name neither the property nor the test): they do nothing or return
    // the empty value of their type.
    public abstract partial class beeOptimizerBase
    {
        internal static object Ⴅ<T0, T1>(T0 a, T1 b, int c, int d)
        {
            return null;
        }
    }

    public partial class beeOptimizerBruteForce
    {
        internal sealed partial class ႰႠႤႤ
        {
            internal static void ႤႨ<T0>(T0 grid, bool value, int a, char b) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
            {
            }
        }
    }
}

namespace beeOptimizer.My
{
    internal sealed partial class MyApplication
    {
        // Not pinned by any caller: does nothing.
        internal static void Ⴜ<T0>(T0 panel, bool value, int a, char b) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
        }
    }
}

namespace beeOptimizer.My.Resources
{
    // Not pinned by any caller: they do nothing or return the empty value of their type.
    internal sealed partial class FormResultAnalyzer
    {
        internal static bool Ⴐ<T0>(T0 value, int a, int b)
        {
            return false;
        }
    }

    internal sealed partial class Images
    {
        internal static void Ⴃ<T0>(T0 control, bool value, int a, int b) where T0 : System.Windows.Forms.Control
        {
        }
    }
}

namespace beeOptimizer
{
    // A surface series' fill, frame and frame colour modes (each pinned by its enum argument: the series has one property
    // of each of these types).
    public partial class MyTextBoxEditControl
    {
        internal static void SetFillMode<T0>(T0 series, SurfaceFillMode mode, int a, int b) where T0 : NSurfaceSeriesBase
        {
            series.FillMode = mode;
        }
    }

    public partial class Tools
    {
        internal sealed partial class ႰႠႨႣ
        {
            internal static void SetFrameMode<T0>(T0 series, SurfaceFrameMode mode, int a, char b) where T0 : NSurfaceSeriesBase
            {
                series.FrameMode = mode;
            }
        }
    }

    public partial class MyGridGaugeEditControl
    {
        internal static void SetFrameColorMode<T0>(T0 series, SurfaceFrameColorMode mode, int a, int b) where T0 : NSurfaceSeriesBase
        {
            series.FrameColorMode = mode;
        }
    }
}

namespace beeOptimizer
{
    // The constructor gives the result grid's two scroll bars the application's appearance: ScrollBarAdv.Appearance pinned
    // by its arguments; MyTextBoxEditControl.GetVScrollBar and Tools.ႰႠႨႰ.ႨႥ each return one of the grid's two scroll bars (which
    // name is which is not pinned; both get the same appearance).
    public partial class ResultAnalyzer
    {
        public partial class TagPerPoints
        {
            internal static void SetAppearance<T0>(T0 scrollBar, eScrollBarAppearance appearance, int a, char b) where T0 : ScrollBarAdv
            {
                scrollBar.Appearance = appearance;
            }
        }
    }

    public partial class MyTextBoxEditControl
    {
        internal static ScrollBarAdv GetVScrollBar<T0>(T0 grid, int a, char b) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            return grid.VScrollBar;
        }
    }

    public partial class Tools
    {
        internal sealed partial class ႰႠႨႰ
        {
            internal static ScrollBarAdv GetHScrollBar<T0>(T0 grid, int a, int b) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
            {
                return grid.HScrollBar;
            }
        }
    }
}

namespace beeOptimizer
{
    // ColumnTAG.GetColum (.PaintCallback): the new column's header text, width, render and editor types from the description's fields
    // of those names; the default cell style's alignment as the else branch sets it plainly
    // (column.CellStyles.Default.Alignment = _Alignment).
    public partial class beeOptimizerBruteForce
    {
        internal sealed partial class ႰႠႤႤ
        {
            internal static void SetHeaderText<T0, T1>(T0 column, T1 text, int a, int b) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn where T1 : class
            {
                column.HeaderText = (string)(object)text;
            }
        }

        internal sealed partial class ႰႠႤႼ
        {
            // Key-switched: the call with key 430 passes the render type, the call with key 546 the editor type; other keys
            // are pinned by no call and do nothing.
            internal static void ႭႳ<T0, T1>(T1 column, T0 type, int key, int b) where T0 : Type where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn
            {
                switch (key)
                {
                    case 430:
                        column.RenderType = type;
                        break;
                    case 546:
                        column.EditorType = type;
                        break;
                }
            }
        }
    }

    public partial class Tools
    {
        internal sealed partial class ႰႠႨႣ
        {
            internal static void SetWidth<T0>(T0 column, int width, int a, char b) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
            {
                column.Width = width;
            }
        }

        internal sealed partial class ႰႠႨႰ
        {
            internal static object GetCellStyles<T0>(T0 column, char a, char b) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
            {
                return column.CellStyles;
            }
        }

        internal static void SetAlignment<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.Alignment alignment, int a, int b) where T0 : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle
        {
            style.Alignment = alignment;
        }
    }
}

namespace beeOptimizer
{
    public partial class ResultAnalyzer
    {
        internal sealed partial class ႰႠႥႨ
        {
            // The chart control's view: the same call as ControlAccessors.GetChartView (.ControlAccessors.Designer.cs), its plain twin.
            internal static Nevron.Chart.View.NView ႤႰ<T0>(T0 chartControl, int a, int b) where T0 : NChartControl
            {
                return (object)chartControl.View as Nevron.Chart.View.NView;
            }
        }
    }

    public partial class beeOptimizerBruteForce
    {
        // The view's context (the first argument of NModel3DToViewTransformation(NViewContext, NProjection)).
        internal sealed class ႰႠႤႠ
        {
            internal static Nevron.Chart.View.NViewContext GetContext<T0>(T0 view, int a, int b) where T0 : Nevron.Chart.View.NView
            {
                return view.Context;
            }
        }

        // The wheel's delta (.Chart3DToolbar divides it by 120, one notch).
        internal sealed class ႰႠႨႷ
        {
            internal static int GetDelta<T0>(T0 e, char a, int b) where T0 : MouseEventArgs
            {
                return e.Delta;
            }
        }
    }

    public partial class MyGridGaugeEditControl
    {
        // The chart's projection (its one NProjection; .Chart3DToolbar reads its zoom, .PaintCallback passes it to NModel3DToViewTransformation).
        internal static Nevron.GraphicsCore.NProjection GetProjection<T0>(T0 chart, char a, char b) where T0 : NChart
        {
            return chart.Projection;
        }
    }
}
