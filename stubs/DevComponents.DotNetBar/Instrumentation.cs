// Stands in for DevComponents DotNetBar (DevComponents.Instrumentation): plain WinForms-based controls, items and style holders
// written from the calls the program makes; only the members it uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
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


namespace DevComponents.Instrumentation
{
    public partial class GaugeControl : Control, ISupportInitialize { public void BeginInit() { } public void EndInit() { Invalidate(); } }
    public partial class GaugeItem : Component { }
    public partial class GaugeScale : GaugeItem { }
    public partial class GaugeCircularScale : GaugeScale { }
    public partial class GaugeLinearScale : GaugeScale { }
    public partial class GaugeCircularScaleCollection : Collection<GaugeCircularScale> { }
    public partial class GaugeLinearScaleCollection : Collection<GaugeLinearScale> { }
    public partial class GaugePointer : GaugeItem { }
    public partial class GaugePointerCollection : Collection<GaugePointer> { }
    public partial class GaugeFrame { }
    public partial class GaugeCustomLabel : GaugeItem { }
    public partial class GaugeTickMarkBase { }
    public partial class GaugeTickMark : GaugeTickMarkBase { }
    public partial class GaugeTickMarkLabel { }
    public partial class GaugeBaseLabel : GaugeItem { }
    public partial class GaugePin : GaugeItem { }
    public partial class GradientFillColor { }
    public partial class PointerChangedEventArgs : EventArgs { }
    public enum GradientFillType { Auto, None, Angle, StartToEnd, Center, HorizontalCenter, VerticalCenter, Circle }
    public enum NeedlePointerStyle { Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8 }
    public enum NeedlePointerCapStyle { None, Style1, Style2 }
    public enum PointerStyle { Bar, Marker, Needle, Thermometer }
    public enum GaugeFrameStyle { None, Circular, Rectangular }
    public enum GaugeMarkerStyle { None, Circle, Diamond, Rectangle, Star5, Triangle, OctagonVertical, Wedge }
    public enum DisplayPlacement { Near, Center, Far }


}
