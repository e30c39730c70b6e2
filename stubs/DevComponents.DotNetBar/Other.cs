// Stands in for DevComponents DotNetBar (DevComponents.DotNetBar.MicroCharts, DevComponents.DotNetBar.Ribbon, DevComponents.DotNetBar.ScrollBar): plain WinForms-based controls, items and style holders
// written from the calls the program makes; only the members it uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.MicroCharts;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Ribbon;
using DevComponents.DotNetBar.ScrollBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Instrumentation;


namespace DevComponents.DotNetBar.Ribbon
{
    public partial class QatCustomizeDialog : RibbonForm { }
}

namespace DevComponents.DotNetBar.ScrollBar
{
    public partial class HScrollBarAdv : ScrollBarAdv { }
    public partial class VScrollBarAdv : ScrollBarAdv { }
}

namespace DevComponents.DotNetBar.MicroCharts
{
    public partial class LineMicroChartStyle
    {
        public Color LineColor { get; set; }
        public Color HighPointColor { get; set; }
        public Color LowPointColor { get; set; }
        public Color LastPointColor { get; set; }
        public Color FirstPointColor { get; set; }
        public Color AverageLineColor { get; set; }
        public Color ZeroLineColor { get; set; }
        public Color ControlLine1Color { get; set; }
        public Color ControlLine2Color { get; set; }
        public bool DrawZeroLine { get; set; }
        public bool DrawAverageLine { get; set; }
        public bool DrawControlLine1 { get; set; }
        public bool DrawControlLine2 { get; set; }
        public double ControlLine1StartValue { get; set; }
        public double ControlLine2StartValue { get; set; }
        public double ZeroValue { get; set; }
    }
    public partial class AreaMicroChartStyle
    {
        public Color AreaColor { get; set; }
        public Color LineColor { get; set; }
        public Color HighPointColor { get; set; }
        public Color LowPointColor { get; set; }
        public Color LastPointColor { get; set; }
        public bool DrawZeroLine { get; set; }
    }
}

namespace DevComponents.DotNetBar.ColorPickers
{
    /// <summary>A colour picker: a grid of swatches; clicking one selects its colour.</summary>
    public class ColorCombControl : Control
    {
        Color selected;
        static readonly Color[] Swatches = typeof(Color).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Where(p => p.PropertyType == typeof(Color)).Select(p => (Color)p.GetValue(null)).Where(c => c.A == 255).ToArray();
        public ColorCombControl() { DoubleBuffered = true; Size = new Size(200, 160); }
        public Color SelectedColor { get => selected; set { selected = value; Invalidate(); SelectedColorChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler SelectedColorChanged;
        int Cols => Math.Max(1, Width / 14);
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < Swatches.Length; i++)
            {
                var r = new Rectangle(i % Cols * 14, i / Cols * 14, 13, 13);
                using (var b = new SolidBrush(Swatches[i])) e.Graphics.FillRectangle(b, r);
                if (Swatches[i].ToArgb() == selected.ToArgb()) e.Graphics.DrawRectangle(Pens.Black, r);
            }
        }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); int i = e.Y / 14 * Cols + e.X / 14; if (e.X / 14 < Cols && i >= 0 && i < Swatches.Length) SelectedColor = Swatches[i]; }
    }
}

// Namespaces the program imports without using a type from them (an internal marker makes each exist).
namespace DevComponents.Schedule.Model { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.TabStrip { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Charting { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Charting.Data { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Charting.Plugin { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Charting.Style { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Charts { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Charts.Style { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.ContainerControls { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Data { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Editors { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Keyboard { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Layout { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Main { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Metro.Style { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Metro.Symbols { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Schedule { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Suggestions { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.SuperGrid.Cells { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.SuperGrid.Layout { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.SuperGrid.Style.New { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.SuperGrid.TemplateControls { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.SuperGrid.Tree { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Validator { internal static class NamespaceMarker { } }
namespace DevComponents.Editors.ComboTree { internal static class NamespaceMarker { } }
namespace DevComponents.Editors.ExpressionEditor { internal static class NamespaceMarker { } }
namespace DevComponents.Editors.IntegerAdv { internal static class NamespaceMarker { } }
namespace DevComponents.Editors.Spinners { internal static class NamespaceMarker { } }
namespace DevComponents.Editors.SuperGrid { internal static class NamespaceMarker { } }
namespace DevComponents.Grid { internal static class NamespaceMarker { } }
namespace DevComponents.SuperGrid { internal static class NamespaceMarker { } }
namespace DevComponents.SuperGrid.Style { internal static class NamespaceMarker { } }
namespace DevComponents.SuperTreeModel { internal static class NamespaceMarker { } }
namespace DevComponents.Tree { internal static class NamespaceMarker { } }
namespace DevComponents.UI.ContentManager { internal static class NamespaceMarker { } }
namespace DevComponents.WinForms { internal static class NamespaceMarker { } }
