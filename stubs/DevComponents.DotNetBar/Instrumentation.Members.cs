// Stands in for DevComponents Instrumentation gauges: scales, pointers, labels and frame hold what the program sets;
// the control paints each circular scale's first pointer as a needle over its range.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.Instrumentation
{
    public partial class GaugeControl
    {
        public GaugeControl() { DoubleBuffered = true; }
        public GaugeCircularScaleCollection CircularScales { get; } = new GaugeCircularScaleCollection();
        public GaugeLinearScaleCollection LinearScales { get; } = new GaugeLinearScaleCollection();
        public GaugeFrame Frame { get; } = new GaugeFrame();
        public string LicenseKey { get; set; }
        public event EventHandler<PointerChangedEventArgs> PointerValueChanged, PointerValueChanging;
        internal void OnPointerChanged(GaugePointer p, double oldValue) { PointerValueChanged?.Invoke(this, new PointerChangedEventArgs { Pointer = p, OldValue = oldValue, NewValue = p.Value }); Invalidate(); }
        public GaugeItem GetPointerAt(Point p) => null;
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics; var r = new Rectangle(4, 4, Math.Min(Width, Height) - 8, Math.Min(Width, Height) - 8);
            if (r.Width <= 0) return;
            g.DrawEllipse(Pens.Gray, r);
            foreach (var s in CircularScales)
                foreach (var p in s.Pointers)
                {
                    double span = s.MaxValue - s.MinValue; if (span <= 0) continue;
                    double a = (s.StartAngle + (p.Value - s.MinValue) / span * s.SweepAngle) * Math.PI / 180;
                    var c = new PointF(r.X + r.Width / 2f, r.Y + r.Height / 2f);
                    g.DrawLine(Pens.Red, c, new PointF(c.X + (float)Math.Cos(a) * r.Width / 2.2f, c.Y + (float)Math.Sin(a) * r.Height / 2.2f));
                }
        }
    }

    public partial class GaugeItem
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public string Tooltip { get; set; }
    }

    public partial class GaugeScale
    {
        public double MinValue { get; set; }
        public double MaxValue { get; set; } = 100;
        public double MinLimit { get; set; }
        public double MaxLimit { get; set; } = 100;
        public GaugePin MaxPin { get; } = new GaugePin();
        public GaugePin MinPin { get; } = new GaugePin();
        public GaugeTickMarkLabel Labels { get; } = new GaugeTickMarkLabel();
        public GaugeTickMark MajorTickMarks { get; } = new GaugeTickMark();
        public GaugeTickMark MinorTickMarks { get; } = new GaugeTickMark();
        public GaugePointerCollection Pointers { get; } = new GaugePointerCollection();
        public GaugeCustomLabelCollection CustomLabels { get; } = new GaugeCustomLabelCollection();
        public List<GaugeSection> Sections { get; } = new List<GaugeSection>();
        public List<GaugeRange> Ranges { get; } = new List<GaugeRange>();
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public float Width { get; set; }
        public GradientFillColor FillColor { get; set; } = new GradientFillColor();
    }
    public partial class GaugeCircularScale
    {
        public float Radius { get; set; } = .4f;
        public float StartAngle { get; set; } = 135;
        public float SweepAngle { get; set; } = 270;
        public PointF PivotPoint { get; set; }
    }
    public partial class GaugeLinearScale
    {
        public PointF Location { get; set; }
        public SizeF Size { get; set; }
        public Orientation Orientation { get; set; }
    }
    public class GaugeSection : GaugeItem { public GaugeSection() { } public GaugeSection(GaugeScale scale) { Scale = scale; } public GaugeScale Scale { get; set; } public double StartValue { get; set; } public double EndValue { get; set; } public GradientFillColor FillColor { get; set; } = new GradientFillColor(); public float Width { get; set; } public float ScaleOffset { get; set; } }
    public class GaugeRange : GaugeSection { }
    public class GaugeCustomLabelCollection : System.Collections.ObjectModel.Collection<GaugeCustomLabel> { public void AddRange(GaugeCustomLabel[] labels) { foreach (var l in labels) Add(l); } }
    public partial class GaugeCircularScaleCollection { public void AddRange(GaugeCircularScale[] scales) { foreach (var s in scales) Add(s); } public GaugeCircularScale this[string name] => this.FirstOrDefault(s => s.Name == name); }
    public partial class GaugeLinearScaleCollection { public void AddRange(GaugeLinearScale[] scales) { foreach (var s in scales) Add(s); } public GaugeLinearScale this[string name] => this.FirstOrDefault(s => s.Name == name); }
    public partial class GaugePointerCollection { public void AddRange(GaugePointer[] pointers) { foreach (var p in pointers) Add(p); } public GaugePointer this[string name] => this.FirstOrDefault(p => p.Name == name); }

    public partial class GaugePointer
    {
        double value;
        public GaugePointer() { }
        public GaugePointer(GaugeScale scale) { Scale = scale; }
        public GaugeScale Scale { get; set; }
        public double Value { get => value; set { var old = this.value; this.value = value; ValueChanged?.Invoke(this, new PointerChangedEventArgs { Pointer = this, OldValue = old, NewValue = value }); } }
        public event EventHandler<PointerChangedEventArgs> ValueChanged;
        public bool AllowUserChange { get; set; }
        public float CapInnerBevel { get; set; }
        public float CapOuterBevel { get; set; }
        public NeedlePointerCapStyle CapStyle { get; set; }
        public float CapWidth { get; set; }
        public Cursor ChangeCursor { get; set; }
        public GradientFillColor FillColor { get; set; } = new GradientFillColor();
        public GradientFillColor CapFillColor { get; set; } = new GradientFillColor();
        public GradientFillColor ThermoBackColor { get; set; } = new GradientFillColor();
        public bool HonorMaxPin { get; set; }
        public bool HonorMinPin { get; set; }
        public float Length { get; set; }
        public GaugeMarkerStyle MarkerStyle { get; set; }
        public NeedlePointerStyle NeedleStyle { get; set; }
        public int OriginInterval { get; set; }
        public PointerOrigin Origin { get; set; }
        public double SnapInterval { get; set; }
        public DisplayPlacement Placement { get; set; }
        public float ScaleOffset { get; set; }
        public PointerStyle Style { get; set; }
        public float Width { get; set; }
    }
    public enum PointerOrigin { Minimum, Maximum, Custom, Complex }

    public partial class GaugeFrame
    {
        public GradientFillColor BackColor { get; set; } = new GradientFillColor();
        public GradientFillColor FrameColor { get; set; } = new GradientFillColor();
        public float BackSigmaFocus { get; set; }
        public float BackSigmaScale { get; set; }
        public float FrameSigmaFocus { get; set; }
        public float FrameSigmaScale { get; set; }
        public float InnerBevel { get; set; }
        public float OuterBevel { get; set; }
        public float RoundRectangleArc { get; set; }
        public GaugeFrameStyle Style { get; set; }
    }

    public partial class GaugeTickMarkBase
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public TickMarkLayout Layout { get; set; } = new TickMarkLayout();
    }
    public partial class GaugeTickMark { public double Interval { get; set; } = 10; public double IntervalOffset { get; set; } }
    public partial class GaugeTickMarkLabel
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public LabelLayout Layout { get; set; } = new LabelLayout();
        public string FormatString { get; set; }
        public bool ShowMaxLabel { get; set; } = true;
        public bool ShowMinLabel { get; set; } = true;
    }
    public class TickMarkLayout : ICloneable
    {
        public object Clone() => MemberwiseClone();
        public GradientFillColor FillColor { get; set; } = new GradientFillColor();
        public float Length { get; set; }
        public float Width { get; set; }
        public float ScaleOffset { get; set; }
        public DisplayPlacement Placement { get; set; }
        public GaugeMarkerStyle Style { get; set; }
    }
    public class LabelLayout
    {
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public DisplayPlacement Placement { get; set; }
        public float ScaleOffset { get; set; }
        public bool AutoSize { get; set; }
        public bool AutoOrientLabel { get; set; }
        public bool RotateLabel { get; set; }
        public float Angle { get; set; }
    }
    public partial class GaugeCustomLabel
    {
        public string Text { get; set; }
        public double Value { get; set; }
        public LabelLayout Layout { get; set; } = new LabelLayout();
        public GaugeTickMarkLabel TickMark { get; set; } = new GaugeTickMarkLabel();
    }
    public partial class GaugeBaseLabel { public LabelLayout Layout { get; set; } = new LabelLayout(); }
    public partial class GaugePin { public float Length { get; set; } public float Width { get; set; } public float ScaleOffset { get; set; } }
    public partial class GradientFillColor
    {
        public GradientFillColor() { }
        public GradientFillColor(Color color) { Color1 = color; }
        public GradientFillColor(Color color1, Color color2) { Color1 = color1; Color2 = color2; }
        public GradientFillColor(Color color1, Color color2, float angle) : this(color1, color2) { GradientAngle = angle; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public Color StartColor { get => Color1; set => Color1 = value; }
        public Color EndColor { get => Color2; set => Color2 = value; }
        public float GradientAngle { get; set; }
        public GradientFillType GradientFillType { get; set; }
    }
    public partial class PointerChangedEventArgs { public GaugePointer Pointer { get; set; } public double OldValue { get; set; } public double NewValue { get; set; } public bool Cancel { get; set; } }
}
