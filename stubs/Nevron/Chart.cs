// Stand-in for the Nevron chart model (Nevron.Chart, Nevron.Chart.Windows): charts, axes, scales and
// series that hold their values and settings, so the callers' own chart logic runs; nothing is drawn,
// so paint callbacks and custom series callbacks are held but never called.
using Nevron;
using Nevron.GraphicsCore;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Chart.View;
using Nevron.Chart.Windows;
using Nevron.Dom;
using Nevron.UI;
using Nevron.UI.WinForm;
using Nevron.UI.WinForm.Controls;
using Nevron.Presentation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.Chart
{
    public class NChartElement : INAttributeContainer
    {
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public void Refresh() { }
    }
    public class NChartElementCollection : List<NChartElement> { }
    public class NChartElementComposite : NChartElement, IEnumerable
    {
        public NChartElementCollection ChildPanels { get; } = new NChartElementCollection();
        public IEnumerator GetEnumerator() => ChildPanels.GetEnumerator();
    }
    public class NPanel : NChartElementComposite
    {
        public NPointL Location { get; set; }
        public NSizeL Size { get; set; }
        public ContentAlignment ContentAlignment { get; set; }
        public BoundsMode BoundsMode { get; set; }
        public PanelDockMode DockMode { get; set; }
        public NFillStyle BackgroundFillStyle { get; set; }
        public INPaintCallback PaintCallback { get; set; }
        public NMarginsL Margins { get; set; }
    }
    public class NDockPanel : NPanel { }
    public class NContentPanel : NAutoSizeableDockPanel { }
    public class NAutoSizeableDockPanel : NDockPanel { public bool AutomaticSize { get; set; } }
    public class NAnchorPanel : NPanel { }
    public class NWatermark : NContentPanel
    {
        public NFillStyle FillStyle { get; set; }
        public NStandardFrameStyle StandardFrameStyle { get; } = new NStandardFrameStyle();
        public void TransformViewPointToParent(ref NPointF point) { }
    }
    public class NStandardFrameStyle
    {
        public NLength InnerBorderWidth { get; set; } = new NLength(0);
    }
    public class NWatermarkCollection : List<NWatermark> { }
    public class NLegend : NDockPanel
    {
        public LegendMode Mode { get; set; }
    }
    public class NLegendCollection : List<NLegend> { }
    public class NChartBase : NContentPanel { }
    public partial class NChart : NChartBase
    {
        private readonly Dictionary<StandardAxis, NAxis> axes = new Dictionary<StandardAxis, NAxis>();
        public NAxis Axis(StandardAxis axis) { if (!axes.TryGetValue(axis, out var a)) axes[axis] = a = new NAxis(); return a; }
        public NSeriesCollection Series { get; } = new NSeriesCollection();
        public NProjection Projection { get; } = new NProjection();
        public NRectangleF ContentArea { get; set; } = new NRectangleF();
        public bool Enable3D { get; set; }
        public float Depth { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public NRangeSelectionCollection RangeSelections { get; } = new NRangeSelectionCollection();
        public event EventHandler ContentAreaChanged;
    }
    public class NCartesianChart : NChart
    {
        public NSizeF GetAxisDockZoneSize(AxisDockZone zone) => new NSizeF(0, 0);
    }
    public class NChartCollection : List<NChart> { }
    public class NPanelDeck : List<NChartElement> { }
    public partial class NAxisBase : NChartElement
    {
        public NScaleConfigurator ScaleConfigurator { get; set; } = new NLinearScaleConfigurator();
        public NAxisPagingView PagingView { get; set; } = new NAxisPagingView();
        public float TransformScaleToModel(bool clamp, float value)
        {
            var range = PagingView.ViewRange;
            return range.End == range.Begin ? 0f : (float)((value - range.Begin) / (range.End - range.Begin));
        }
    }
    public class NAxis : NAxisBase
    {
        public NAxisAnchor Anchor { get; set; }
    }
    public class NAxisAnchor { }
    public class NDockAxisAnchor : NAxisAnchor
    {
        public NDockAxisAnchor(AxisDockZone zone) { Zone = zone; }
        public AxisDockZone Zone { get; set; }
    }
    public class NAnchor { }
    public class NChartAnchor : NAnchor { }
    public class NModelPointAnchor : NChartAnchor
    {
        public NModelPointAnchor(NChart chart, NVector3DF modelPoint) { Chart = chart; ModelPoint = modelPoint; }
        public NChart Chart { get; set; }
        public NVector3DF ModelPoint { get; set; }
    }
    public class NScaleConfigurator
    {
        public NScaleTitleStyle Title { get; set; } = new NScaleTitleStyle();
        public bool Invert { get; set; }
        public NRulerStyle RulerStyle { get; set; } = new NRulerStyle();
        public NScaleTickStyle InnerMajorTickStyle { get; set; } = new NScaleTickStyle();
        public NScaleTickStyle OuterMajorTickStyle { get; set; } = new NScaleTickStyle();
        public NScaleTickStyle InnerMinorTickStyle { get; set; } = new NScaleTickStyle();
        public NScaleTickStyle OuterMinorTickStyle { get; set; } = new NScaleTickStyle();
        public NScaleTickStyle MajorTickStyle { get; set; } = new NScaleTickStyle();
        public NScaleTickStyle MinorTickStyle { get; set; } = new NScaleTickStyle();
        public NScaleGridStyle MajorGridStyle { get; set; } = new NScaleGridStyle();
        public NScaleGridStyle MinorGridStyle { get; set; } = new NScaleGridStyle();
        public NScaleLabelStyle LabelStyle { get; set; } = new NScaleLabelStyle();
        public NValueFormatter LabelValueFormatter { get; set; } = new NValueFormatter();
        public List<NCustomValueLabel> CustomLabels { get; } = new List<NCustomValueLabel>();
        public LabelFitMode[] CustomLabelFitModes { get; set; }
        public NDateTimeSpan CustomStep { get; set; }
    }
    public class NStandardScaleConfigurator : NScaleConfigurator { }
    public class NLinearScaleConfigurator : NStandardScaleConfigurator { }
    public class NDateTimeScaleConfigurator : NStandardScaleConfigurator { }
    public class NScaleTickStyle
    {
        public bool Visible { get; set; } = true;
        public NLength Length { get; set; } = new NLength(5);
        public NStrokeStyle LineStyle { get; set; } = new NStrokeStyle();
    }
    public partial class NScaleGridStyle
    {
        public bool Visible { get; set; }
        public NStrokeStyle LineStyle { get; set; } = new NStrokeStyle();
        public ChartWallType[] ShowAtWalls { get; set; } = new ChartWallType[0];
        public void SetShowAtWall(ChartWallType wall, bool show)
        {
            ShowAtWalls = show ? ShowAtWalls.Union(new[] { wall }).ToArray() : ShowAtWalls.Where(w => w != wall).ToArray();
        }
    }
    public class NScaleTitleStyle
    {
        public string Text { get; set; }
        public NTextStyle TextStyle { get; set; } = new NTextStyle();
        public NScaleLabelAngle Angle { get; set; } = new NScaleLabelAngle();
        public NLength Offset { get; set; } = new NLength(0);
    }
    public class NScaleLabelStyle
    {
        public NTextStyle TextStyle { get; set; } = new NTextStyle();
        public ContentAlignment ContentAlignment { get; set; }
        public bool KeepInsideRuler { get; set; }
        public int ZOrder { get; set; }
    }
    public class NScaleLabelAngle
    {
        public NScaleLabelAngle() { }
        public NScaleLabelAngle(ScaleLabelAngleMode mode, float customAngle) { Mode = mode; CustomAngle = customAngle; }
        public ScaleLabelAngleMode Mode { get; set; }
        public float CustomAngle { get; set; }
    }
    public class NRulerStyle
    {
        public NStrokeStyle BorderStyle { get; set; } = new NStrokeStyle();
        public NFillStyle FillStyle { get; set; }
        public NCapStyle BeginCap { get; set; } = new NCapStyle();
        public NCapStyle EndCap { get; set; } = new NCapStyle();
        public NCapStyle BeginCapStyle { get => BeginCap; set => BeginCap = value; }
        public NCapStyle EndCapStyle { get => EndCap; set => EndCap = value; }
        public NCapStyle ScaleBreakCapStyle { get; set; } = new NCapStyle();
    }
    public class NCustomValueLabel
    {
        public NCustomValueLabel() { }
        public NCustomValueLabel(double value, string text) { Value = value; Text = text; }
        public double Value { get; set; }
        public string Text { get; set; }
        public NScaleLabelStyle Style { get; set; } = new NScaleLabelStyle();
    }
    public class NAxisPagingView
    {
        public NRange1DD ViewRange { get; set; } = new NRange1DD(0, 1);
        public double Begin { get => ViewRange.Begin; set => ViewRange.Begin = value; }
        public double End { get => ViewRange.End; set => ViewRange.End = value; }
        public double BeginValue => Begin;
        public double EndValue => End;
    }
    public class NNumericAxisPagingView : NAxisPagingView { }
    public class NRangeSelection { }
    public class NRangeSelectionCollection : List<NRangeSelection> { }
    public class NSeriesBase : NChartElement { }
    public class NSeriesCollection : List<NSeriesBase> { }
    public abstract class NDataSeriesBase
    {
        public abstract int Count { get; }
        public abstract void Clear();
    }
    public class NDataSeries<T> : NDataSeriesBase, IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();
        public T this[int index] { get => items[index]; set => items[index] = value; }
        public override int Count => items.Count;
        public void Add(T value) { items.Add(value); }
        public override void Clear() { items.Clear(); }
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
    public class NDataSeriesDouble : NDataSeries<double> { }
    public class NListDataSeries : NDataSeries<object> { }
    public class NSurfaceSeriesBase : NSeriesBase
    {
        public NDataSeriesDouble Values { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble XValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble ZValues { get; } = new NDataSeriesDouble();
        public int Count => Values.Count;
        public NPalette Palette { get; } = new NPalette();
        public bool AutomaticPalette { get; set; }
        public bool SmoothPalette { get; set; }
        public bool SyncPaletteWithAxisScale { get; set; }
        public int PaletteSteps { get; set; }
        public NValueFormatter ValueFormatter { get; set; } = new NValueFormatter();
        public NSeriesLegend Legend { get; set; } = new NSeriesLegend();
        public ShadingMode ShadingMode { get; set; }
        public SurfaceFillMode FillMode { get; set; }
        public SurfaceFrameMode FrameMode { get; set; }
        public SurfaceFrameColorMode FrameColorMode { get; set; }
    }
    public class NSeriesLegend
    {
        public SeriesLegendMode Mode { get; set; }
        public string Format { get; set; }
    }
    public class NAutoLegend : NSeriesLegend { }
    public partial class NTriangulatedSurfaceSeries : NSurfaceSeriesBase { }
    public class NSurfaceTriangle
    {
        public int DataPointIndex1 { get; set; }
        public int DataPointIndex2 { get; set; }
        public int DataPointIndex3 { get; set; }
        public int DataIndex1 => DataPointIndex1;
        public int DataIndex2 => DataPointIndex2;
        public int DataIndex3 => DataPointIndex3;
        public int I => DataPointIndex1;
        public int J => DataPointIndex2;
        public int K => DataPointIndex3;
        public int a => DataPointIndex1;
        public int a1 => DataPointIndex2;
        public int a2 => DataPointIndex3;
    }
    public class NCustomSeries : NSeriesBase
    {
        public INCustomSeriesCallback Callback { get; set; }
    }
    public interface INCustomSeriesCallback { }
    public interface INPaintCallback
    {
        void OnBeforePaint(NPanel panel, NPanelPaintEventArgs eventArgs);
        void OnAfterPaint(NPanel panel, NPanelPaintEventArgs eventArgs);
    }
    public class NPaintCallback : INPaintCallback
    {
        public virtual void OnBeforePaint(NPanel panel, NPanelPaintEventArgs eventArgs) { }
        public virtual void OnAfterPaint(NPanel panel, NPanelPaintEventArgs eventArgs) { }
    }
    public class NPanelPaintEventArgs : EventArgs
    {
        public NGraphics Graphics { get; set; }
    }
    public class NChartRenderingContext2D
    {
        public NGraphics TextRenderer { get; set; }
    }
    public class NAnnotation : NChartElement
    {
        public NTextStyle TextStyle { get; set; } = new NTextStyle();
        public NAnchor Anchor { get; set; }
        public NLength ArrowLength { get; set; }
        public ContentAlignment ContentAlignment { get; set; }
        public bool UseAutomaticSize { get; set; }
        public float Orientation { get; set; }
        public string Text { get; set; }
    }
    public class NCallout : NAnnotation { }
    public class NRoundedRectangularCallout : NCallout { }
    public class NHitTestResult
    {
        public NHitTestResult(object obj) { Object = obj; }
        public object Object { get; }
        public object ObjectHit => Object;
    }
    public class NSettings
    {
        public ShapeRenderingMode ShapeRenderingMode { get; set; }
    }
    public class NDocument { }
    public partial class NPrintManager
    {
        public NPrintManager(NDocument document) { Document = document; }
        public NPrintManager(Nevron.Chart.WinForm.NChartControl chartControl) : this(chartControl.Document) { }
        public NDocument Document { get; }
        public void Print() { }
    }
    public class NPalette : NAttribute
    {
        private readonly List<KeyValuePair<double, Color>> entries = new List<KeyValuePair<double, Color>>();
        public void Add(double value, Color color) { entries.Add(new KeyValuePair<double, Color>(value, color)); }
        public void Clear() { entries.Clear(); }
    }
    public class NModel3DToViewTransformation
    {
        public NModel3DToViewTransformation(NViewContext context, NProjection projection) { }
        public void Transform(NVector3DF model, ref NPointF view) { view = new NPointF(model.X, model.Y); }
    }
    public class NViewToScale2DTransformation
    {
        public NViewToScale2DTransformation(NViewContext context, NChart chart, int horzAxisId, int vertAxisId) { }
        public bool Transform(NPointF view, ref NVector2DD scale) { scale = new NVector2DD { X = view.X, Y = view.Y }; return true; }
    }
    public interface INInvertible { }
    public enum StandardAxis { PrimaryY, PrimaryX, Depth, SecondaryY, SecondaryX }
    public enum SurfaceFillMode { None, Uniform, Zone, CustomColors }
    public enum SurfaceFrameMode { None, Mesh, Contour, MeshContour, Dots }
    public enum SurfaceFrameColorMode { Uniform, Zone }
    public enum ShadingMode { Flat, Smooth }
    public enum PanelDockMode { None, Top, Bottom, Left, Right, Fill }
    public enum AxisDockZone { FrontLeft, FrontRight, FrontBottom, FrontTop, BackLeft, BackRight }
    public enum ChartWallType { Back, Left, Right, Floor, Top, Front }
    public enum LabelFitMode { None, Stagger, AutoScale, Wrap, RemoveOverlap }
    public enum ScaleLabelAngleMode { View, Scale }
    public enum SeriesLegendMode { None, Series, DataPoints, SeriesLogic }
    public enum LegendMode { Disabled, Automatic, Manual }
    public enum ProjectionType { Orthogonal, Perspective }
}

namespace Nevron.Chart.View
{
    public class NView
    {
        public NViewContext Context { get; } = new NViewContext();
    }
    public class NViewContext { }
}

namespace Nevron.Chart.Windows
{
    public class NController
    {
        public NToolCollection Tools { get; } = new NToolCollection();
        public NSelection Selection { get; } = new NSelection();
    }
    public class NTool { }
    public class NToolCollection : List<NTool> { }
    public class NDragTool : NTool
    {
        public event EventHandler Drag;
    }
    public class NZoomTool : NDragTool { }
    public class NTrackballTool : NDragTool { }
    public class NOffsetTool : NDragTool { }
    public partial class NSelection
    {
        public List<object> SelectedObjects { get; } = new List<object>();
    }
    public class NNodeCollection : List<object> { }
}
