// Stand-in for the Nevron core libraries (Nevron, Nevron.GraphicsCore, Nevron.Dom, Nevron.Presentation):
// plain value types and styles that hold what they are given; nothing is rendered by them.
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

namespace Nevron
{
    public class NLicense
    {
        public NLicense(string key) { Key = key; }
        public string Key { get; }
    }
    public class NLicenseManager
    {
        public static NLicenseManager Instance { get; } = new NLicenseManager();
        public NLicense License { get; private set; }
        public bool LockLicense { get; set; }
        public void SetLicense(NLicense license) { License = license; }
    }
    public class NDateTimeSpan { }
}

namespace Nevron.GraphicsCore
{
    public class NRange1DD
    {
        public NRange1DD() { }
        public NRange1DD(double begin, double end) { Begin = begin; End = end; }
        public double Begin { get; set; }
        public double End { get; set; }
    }
    public class NLength
    {
        public NLength(float value) : this(value, NGraphicsUnit.Point) { }
        public NLength(float value, NMeasurementUnit unit) { Value = value; MeasurementUnit = unit; }
        public float Value { get; set; }
        public NMeasurementUnit MeasurementUnit { get; set; }
    }
    public class NMeasurementUnit { }
    public class NGraphicsUnit : NMeasurementUnit
    {
        public static NGraphicsUnit Pixel { get; } = new NGraphicsUnit();
        public static NGraphicsUnit Point { get; } = new NGraphicsUnit();
    }
    public class NRelativeUnit : NMeasurementUnit
    {
        public static NRelativeUnit ParentPercentage { get; } = new NRelativeUnit();
    }
    public struct NPointF
    {
        public NPointF(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }
    public class NPointL
    {
        public NPointL() { }
        public NPointL(NLength x, NLength y) { X = x; Y = y; }
        public NPointL(float x, float y) : this(new NLength(x), new NLength(y)) { }
        public NLength X { get; set; }
        public NLength Y { get; set; }
    }
    public struct NSizeF
    {
        public NSizeF(float width, float height) { Width = width; Height = height; }
        public float Width { get; set; }
        public float Height { get; set; }
    }
    public class NSizeL
    {
        public NSizeL() { }
        public NSizeL(NLength width, NLength height) { Width = width; Height = height; }
        public NLength Width { get; set; }
        public NLength Height { get; set; }
    }
    public class NSize
    {
        public NSize(int width, int height) { Width = width; Height = height; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
    public struct NRectangleF
    {
        public NRectangleF(float x, float y, float width, float height) { X = x; Y = y; Width = width; Height = height; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }
    public class NMarginsL
    {
        public NMarginsL(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
    }
    public struct NVector2DD
    {
        public NVector2DD(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }
    public struct NVector3DF
    {
        public NVector3DF(float x, float y, float z) { X = x; Y = y; Z = z; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
    }
    public class NFontStyle
    {
        public NFontStyle() { }
        public NFontStyle(string name, float emSize) { Name = name; EmSize = new NLength(emSize); }
        public NFontStyle(string name, float emSize, FontStyle style) : this(name, emSize) { Style = style; }
        public string Name { get; set; } = "Arial";
        public NLength EmSize { get; set; } = new NLength(9);
        public FontStyle Style { get; set; }
    }
    public class NTextStyle : INAttributeContainer
    {
        public NTextStyle() { }
        public NTextStyle(Font font, Color color) { FontStyle = new NFontStyle(font.Name, font.Size, font.Style); FillStyle = new NColorFillStyle(color); }
        public NFontStyle FontStyle { get; set; } = new NFontStyle();
        public NFillStyle FillStyle { get; set; } = new NColorFillStyle(Color.Black);
    }
    public abstract class NFillStyle { }
    public class NColorFillStyle : NFillStyle
    {
        public NColorFillStyle() { }
        public NColorFillStyle(Color color) { Color = color; }
        public Color Color { get; set; }
    }
    public class NGradientFillStyle : NFillStyle
    {
        public NGradientFillStyle(Color beginColor, Color endColor) { BeginColor = beginColor; EndColor = endColor; }
        public Color BeginColor { get; set; }
        public Color EndColor { get; set; }
    }
    public class NImageFillStyle : NFillStyle
    {
        public NImageFillStyle(Image image) { Image = image; }
        public Image Image { get; set; }
    }
    public class NStrokeStyle : INInvertible
    {
        public NStrokeStyle() { }
        public NStrokeStyle(Color color) { Color = color; }
        public NStrokeStyle(float width, Color color) { Width = new NLength(width); Color = color; }
        public Color Color { get; set; } = Color.Black;
        public NLength Width { get; set; } = new NLength(1);
    }
    public class NCapStyle
    {
        public CapStyle Style { get; set; }
    }
    public class NBackgroundStyle
    {
        public NFillStyle FillStyle { get; set; }
    }
    public partial class NProjection
    {
        public float Zoom { get; set; } = 100;
        public float PerspectiveAngle { get; set; }
        private PredefinedProjection predefined;
        public void SetPredefinedProjection(PredefinedProjection projection) { predefined = projection; }
    }
    public class NGraphics
    {
        public float Resolution { get; set; } = 96;
        public Graphics DeviceGraphics { get; set; }
        public void PaintRectangle(NFillStyle fillStyle, NStrokeStyle strokeStyle, NRectangleF rect) { }
        public void PaintText(string text, NTextStyle textStyle, NPointF location) { }
        public void PaintText(NTextStyle textStyle, string text, NPointF location, bool clip) { }
        public NSizeF MeasureText(string text, NTextStyle textStyle)
        {
            using (var font = new Font(textStyle.FontStyle.Name, textStyle.FontStyle.EmSize.Value, textStyle.FontStyle.Style))
            {
                var size = TextRenderer.MeasureText(text ?? "", font);
                return new NSizeF(size.Width, size.Height);
            }
        }
        public NSizeF MeasureText(NTextStyle textStyle, string text) => MeasureText(text, textStyle);
    }
    public interface INImageFormat { }
    public class NPngImageFormat : INImageFormat { }
    public enum PredefinedProjection { Standard, Perspective, Orthogonal, OrthogonalTop, OrthogonalHorizontalLeft, PerspectiveTilted, Isometric }
    public enum BoundsMode { None, Fit, Stretch }
    public enum ShapeRenderingMode { None, AntiAlias, HighSpeed, HighQuality, Default }
    public enum FontStyleEx { Regular = 0, Bold = 1, Italic = 2, Underline = 4, Strikeout = 8 }
    public enum CapStyle { None, NoCap }
}

namespace Nevron.Dom
{
    public interface INNode { }
    public interface INAttributeContainer { }
    public class NAttribute { }
    public class NValueFormatter
    {
        public string FormatSpecifier { get; set; }
        public virtual object Clone() => MemberwiseClone();
        public virtual string FormatValue(double value) => value.ToString(FormatSpecifier);
        public virtual string FormatValue(object value) => FormatValue(Convert.ToDouble(value));
    }
    public class NDateTimeValueFormatter : NValueFormatter
    {
        public NDateTimeValueFormatter() { }
        public NDateTimeValueFormatter(string formatSpecifier) { FormatSpecifier = formatSpecifier; }
        public override string FormatValue(double value) => DateTime.FromOADate(value).ToString(FormatSpecifier);
    }
}

namespace Nevron.Presentation
{
    internal static class PresentationNamespace
    {
        // Eight files import this namespace without naming a type of it; this type keeps it in the assembly.
    }
}
