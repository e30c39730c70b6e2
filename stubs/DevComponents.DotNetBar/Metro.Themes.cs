// Stands in for DevComponents DotNetBar Metro forms and colour themes (DevComponents.DotNetBar.Metro,
// .Metro.ColorTables, .Rendering): a theme is a canvas colour and a base colour; forms paint with it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.DotNetBar.Metro
{
    public partial class MetroForm
    {
        public MetroForm() { RenderFormText = true; }
        public override Size GetPreferredSize(Size proposedSize) => DockedPreferredSize.Of(this, base.GetPreferredSize(proposedSize));
        public eBorderType BorderType { get; set; }
        public bool EnableMaximizeOnTitleDoubleClick { get; set; }
        public bool ShowCustomizeMenuButton { get; set; }
        public Color BorderColor { get; set; }
    }
    public partial class MetroAppForm { }
    public partial class MetroToolbar : IItemHost
    {
        public MetroToolbar() { Items = new SubItemsCollection { OwnerControl = this }; Height = 32; }
        public SubItemsCollection Items { get; }
        IEnumerable<BaseItem> IItemHost.HostedItems => Items;
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public int ItemSpacing { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        public bool Expanded { get; set; }
        public bool ExpandButtonVisible { get; set; }
        public string LicenseKey { get; set; }
        public void RecalcLayout() => ItemPresenter.Refresh(this);
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ItemPresenter.Refresh(this); }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public partial struct MetroColorGeneratorParameters : IEquatable<MetroColorGeneratorParameters>
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor) : this(canvasColor, baseColor, null) { }
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor, string themeName) { CanvasColor = canvasColor; BaseColor = baseColor; ThemeName = themeName; }
        public Color CanvasColor { get; set; }
        public Color BaseColor { get; set; }
        public string ThemeName { get; set; }
        public static MetroColorGeneratorParameters Default => new MetroColorGeneratorParameters(Color.White, Color.FromArgb(0x2B, 0x57, 0x9A), "Default");
        public static MetroColorGeneratorParameters Office2010Alt => new MetroColorGeneratorParameters(Color.White, Color.FromArgb(0x2B, 0x57, 0x9A), "Office2010Alt");
        public static MetroColorGeneratorParameters Office2016 => new MetroColorGeneratorParameters(Color.White, Color.FromArgb(0x2B, 0x57, 0x9A), "Office2016");
        public static MetroColorGeneratorParameters Office2016Dark => new MetroColorGeneratorParameters(Color.FromArgb(0x25, 0x25, 0x25), Color.FromArgb(0x1E, 0x76, 0xC5), "Office2016Dark");
        public static MetroColorGeneratorParameters Silver => new MetroColorGeneratorParameters(Color.FromArgb(0xF0, 0xF0, 0xF0), Color.FromArgb(0x70, 0x70, 0x70), "Silver");
        public static MetroColorGeneratorParameters VisualStudio2012Light => new MetroColorGeneratorParameters(Color.FromArgb(0xEF, 0xEF, 0xF2), Color.FromArgb(0x00, 0x7A, 0xCC), "VisualStudio2012Light");
        public static MetroColorGeneratorParameters VisualStudio2012Dark => new MetroColorGeneratorParameters(Color.FromArgb(0x2D, 0x2D, 0x30), Color.FromArgb(0x00, 0x7A, 0xCC), "VisualStudio2012Dark");
        public static MetroColorGeneratorParameters Black => new MetroColorGeneratorParameters(Color.Black, Color.FromArgb(0x44, 0x44, 0x44), "Black");
        public static MetroColorGeneratorParameters BlackClouds => new MetroColorGeneratorParameters(Color.FromArgb(0x1E, 0x1E, 0x1E), Color.FromArgb(0x55, 0x55, 0x55), "BlackClouds");
        public static MetroColorGeneratorParameters DarkBlue => new MetroColorGeneratorParameters(Color.FromArgb(0x1B, 0x29, 0x3E), Color.FromArgb(0x3E, 0x6B, 0xA8), "DarkBlue");
        public static MetroColorGeneratorParameters Orange => new MetroColorGeneratorParameters(Color.White, Color.FromArgb(0xE6, 0x7E, 0x22), "Orange");
        public static MetroColorGeneratorParameters Green => new MetroColorGeneratorParameters(Color.White, Color.FromArgb(0x21, 0x73, 0x46), "Green");
        public static MetroColorGeneratorParameters Red => new MetroColorGeneratorParameters(Color.White, Color.FromArgb(0xC0, 0x39, 0x2B), "Red");
        public static MetroColorGeneratorParameters Magenta => new MetroColorGeneratorParameters(Color.White, Color.FromArgb(0xB4, 0x00, 0x9E), "Magenta");
        public static MetroColorGeneratorParameters Blue => new MetroColorGeneratorParameters(Color.White, Color.FromArgb(0x1E, 0x76, 0xC5), "Blue");
        public static MetroColorGeneratorParameters[] GetAllPredefinedThemes() => new[] { Default, Office2010Alt, Office2016, Office2016Dark, Silver, VisualStudio2012Light, VisualStudio2012Dark, Black, BlackClouds, DarkBlue, Orange, Green, Red, Magenta, Blue };
        public bool Equals(MetroColorGeneratorParameters o) => CanvasColor.ToArgb() == o.CanvasColor.ToArgb() && BaseColor.ToArgb() == o.BaseColor.ToArgb();
        public override bool Equals(object obj) => obj is MetroColorGeneratorParameters o && Equals(o);
        public override int GetHashCode() => CanvasColor.ToArgb() ^ BaseColor.ToArgb();
        public static bool operator ==(MetroColorGeneratorParameters a, MetroColorGeneratorParameters b) => a.Equals(b);
        public static bool operator !=(MetroColorGeneratorParameters a, MetroColorGeneratorParameters b) => !a.Equals(b);
        public override string ToString() => ThemeName ?? base.ToString();
    }

    public partial class MetroColorGenerator
    {
        /// <summary>Background shades from the canvas towards the base colour.</summary>
        public static Color[] GenerateColors(MetroColorGeneratorParameters p) => Enumerable.Range(0, 4).Select(i => Blend(p.CanvasColor, p.BaseColor, i / 6f)).ToArray();
        static Color Blend(Color a, Color b, float t) => Color.FromArgb((int)(a.R + (b.R - a.R) * t), (int)(a.G + (b.G - a.G) * t), (int)(a.B + (b.B - a.B) * t));
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    public partial class SuperTabColorTable
    {
        public SuperTabLinearGradientColorTable Background { get; set; } = new SuperTabLinearGradientColorTable();
        public Color BorderColor { get; set; }
        public Color InnerBorderColor { get; set; }
        public Color OuterBorderColor { get; set; }
        public SuperTabControlBoxColorTable ControlBox { get; set; } = new SuperTabControlBoxColorTable();
        public SuperTabControlBoxStateColorTable ControlBoxDefault { get => ControlBox.Default; set => ControlBox.Default = value; }
        public SuperTabControlBoxStateColorTable ControlBoxMouseOver { get; set; } = new SuperTabControlBoxStateColorTable();
        public SuperTabControlBoxStateColorTable ControlBoxPressed { get; set; } = new SuperTabControlBoxStateColorTable();
        public Color InsertMarker { get; set; }
        public Color SelectionMarker { get; set; }
    }
    public partial class SuperTabLinearGradientColorTable
    {
        public SuperTabLinearGradientColorTable() { }
        public SuperTabLinearGradientColorTable(Color color) { Colors = new[] { color }; }
        public SuperTabLinearGradientColorTable(Color start, Color end) { Colors = new[] { start, end }; }
        public Color[] Colors { get; set; } = new Color[0];
        public float[] Positions { get; set; }
        public int GradientAngle { get; set; }
        public bool AdaptiveGradient { get; set; }
    }
    public class SuperTabControlBoxColorTable { public SuperTabControlBoxStateColorTable Default { get; set; } = new SuperTabControlBoxStateColorTable(); public SuperTabControlBoxStateColorTable MouseOver { get; set; } = new SuperTabControlBoxStateColorTable(); public SuperTabControlBoxStateColorTable Pressed { get; set; } = new SuperTabControlBoxStateColorTable(); }
    public partial class SuperTabControlBoxStateColorTable
    {
        public Color Background { get; set; }
        public Color Border { get; set; }
        public Color Image { get; set; }
    }
    public partial class SuperTabItemColorTable { public SuperTabItemStateColorTable Default { get; set; } = new SuperTabItemStateColorTable(); public SuperTabItemStateColorTable Selected { get; set; } = new SuperTabItemStateColorTable(); public SuperTabItemStateColorTable MouseOver { get; set; } = new SuperTabItemStateColorTable(); }
    public partial class SuperTabItemStateColorTable { public SuperTabItemColorTableInner Normal { get; set; } = new SuperTabItemColorTableInner(); }
    public class SuperTabItemColorTableInner { public SuperTabLinearGradientColorTable Background { get; set; } = new SuperTabLinearGradientColorTable(); public Color Text { get; set; } public Color InnerBorder { get; set; } public Color OuterBorder { get; set; } }
    public partial class SuperTabPanelColorTable { public SuperTabPanelItemColorTable Default { get; set; } = new SuperTabPanelItemColorTable(); }
    public partial class SuperTabPanelItemColorTable { public SuperTabLinearGradientColorTable Background { get; set; } = new SuperTabLinearGradientColorTable(); public Color InnerBorder { get; set; } public Color OuterBorder { get; set; } }
}
