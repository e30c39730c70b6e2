// Stands in for DevComponents DotNetBar SuperGrid styles (DevComponents.DotNetBar.SuperGrid.Style):
// visual styles per state that hold the colours, borders, fonts and alignment the program sets.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public partial class Thickness
    {
        public Thickness() { }
        public Thickness(int all) { All = all; }
        public Thickness(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
        public int All { get => Left; set => Left = Top = Right = Bottom = value; }
        public int Horizontal => Left + Right;
        public int Vertical => Top + Bottom;
        public bool IsEmpty => Left == 0 && Top == 0 && Right == 0 && Bottom == 0;
    }
    public partial class Padding
    {
        public Padding() { }
        public Padding(int all) : base(all) { }
        public Padding(int left, int top, int right, int bottom) : base(left, top, right, bottom) { }
    }
    public partial class BorderPattern
    {
        public BorderPattern() { }
        public BorderPattern(LinePattern all) { All = all; }
        public BorderPattern(LinePattern left, LinePattern top, LinePattern right, LinePattern bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public LinePattern Left { get; set; }
        public LinePattern Top { get; set; }
        public LinePattern Right { get; set; }
        public LinePattern Bottom { get; set; }
        public LinePattern All { get => Left; set => Left = Top = Right = Bottom = value; }
    }
    public class BorderColor
    {
        public BorderColor() { }
        public BorderColor(Color all) { All = all; }
        public BorderColor(Color left, Color top, Color right, Color bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public Color Left { get; set; }
        public Color Top { get; set; }
        public Color Right { get; set; }
        public Color Bottom { get; set; }
        public Color All { get => Left; set => Left = Top = Right = Bottom = value; }
        public bool IsEmpty => Left.IsEmpty && Top.IsEmpty && Right.IsEmpty && Bottom.IsEmpty;
    }
    public partial class Background
    {
        public Background() { }
        public Background(Color color) { Color1 = color; }
        public Background(Color color1, Color color2) { Color1 = color1; Color2 = color2; }
        public Background(Color color1, Color color2, int angle) : this(color1, color2) { GradientAngle = angle; }
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public int GradientAngle { get; set; } = 90;
        public BackFillType BackFillType { get; set; }
        public bool IsEmpty => Color1.IsEmpty && Color2.IsEmpty;
        public Color Color { get => Color1; set => Color1 = value; }
    }
    public enum BackFillType { NotSet, Angle, Center, HorizontalCenter, VerticalCenter, ForwardDiagonal, BackwardDiagonal, Radial }

    public partial class BaseVisualStyle
    {
        public object Tag { get; set; }
        public string Class { get; set; }
    }
    public partial class VisualStyle
    {
        public Background Background { get; set; } = new Background();
        public BorderColor BorderColor { get; set; } = new BorderColor();
        public BorderPattern BorderPattern { get; set; } = new BorderPattern();
        public Thickness BorderThickness { get; set; } = new Thickness();
        public Padding Padding { get; set; } = new Padding();
        public Padding Margin { get; set; } = new Padding();
        public Padding ImagePadding { get; set; } = new Padding();
        public BorderPattern Border { get => BorderPattern; set => BorderPattern = value; }
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public Alignment Alignment { get; set; }
        public Alignment ImageAlignment { get; set; }
        public Tbool AllowWrap { get; set; }
        public Tbool AllowMultiLine { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public ImageOverlay ImageOverlay { get; set; }
        public void ApplyStyle(VisualStyle s)
        {
            if (s == null) return;
            if (!s.Background.IsEmpty) Background = s.Background;
            if (!s.BorderColor.IsEmpty) BorderColor = s.BorderColor;
            if (s.Font != null) Font = s.Font;
            if (!s.TextColor.IsEmpty) TextColor = s.TextColor;
            if (s.Alignment != Alignment.NotSet) Alignment = s.Alignment;
            if (s.AllowWrap != Tbool.NotSet) AllowWrap = s.AllowWrap;
        }
    }
    public enum ImageOverlay { NotSet, None, Top, Middle, Bottom }
    public partial class CellVisualStyle { }
    public partial class GridPanelVisualStyle
    {
        public Color HeaderLineColor { get; set; }
        public Color HorizontalLineColor { get; set; }
        public Color VerticalLineColor { get; set; }
        public Color TreeLineColor { get; set; }
        public LinePattern HeaderLinePattern { get; set; }
        public LinePattern TreeLinePattern { get; set; }
        public LinePattern HeaderHLinePattern { get; set; }
        public LinePattern HeaderVLinePattern { get; set; }
        public BorderPattern Border { get => BorderPattern; set => BorderPattern = value; }
        public LinePattern HorizontalLinePattern { get; set; }
        public LinePattern VerticalLinePattern { get; set; }
        public TreeButtonVisualStyle CircleTreeButtonStyle { get; set; } = new TreeButtonVisualStyle();
        public TreeButtonVisualStyle SquareTreeButtonStyle { get; set; } = new TreeButtonVisualStyle();
        public TreeButtonVisualStyle TriangleTreeButtonStyle { get; set; } = new TreeButtonVisualStyle();
    }
    public partial class BaseTreeButtonVisualStyle
    {
        public Color BorderColor { get; set; }
        public Color LineColor { get; set; }
        public Color HotBorderColor { get; set; }
        public Color HotLineColor { get; set; }
        public Background Background { get; set; } = new Background();
        public Background HotBackground { get; set; } = new Background();
    }
    public partial class TreeButtonVisualStyle
    {
        public BaseTreeButtonVisualStyle ExpandButton { get; set; } = new BaseTreeButtonVisualStyle();
        public BaseTreeButtonVisualStyle CollapseButton { get; set; } = new BaseTreeButtonVisualStyle();
    }
    public partial class BaseRowHeaderVisualStyle
    {
        public Color DirtyMarkerBackground { get; set; }
        public Color ActiveRowIndicatorColor { get; set; }
        public Color EditingRowIndicatorColor { get; set; }
        public Background RowHeaderBackground { get; set; } = new Background();
    }
    public partial class RowHeaderVisualStyle { public Alignment TextAlignment { get => Alignment; set => Alignment = value; } }
    public class RowVisualStyle : VisualStyle { public RowHeaderVisualStyle RowHeaderStyle { get; set; } = new RowHeaderVisualStyle(); public Background RowHeader { get; set; } = new Background(); }
    public class RowVisualStyles : VisualStyles<RowVisualStyle> { }
    public partial class ColumnHeaderVisualStyle { public Color BackColor { get => Background.Color1; set => Background.Color1 = value; } public Color BackgroundColor { get => Background.Color1; set => Background.Color1 = value; } public Color SortIndicatorColor { get; set; } public Padding FilterImagePadding { get; set; } = new Padding(); }
    public partial class FilterColumnHeaderVisualStyle { public Color ErrorBackground { get; set; } }
    public partial class GroupHeaderVisualStyle { public Color UnderlineColor { get; set; } public Background GroupHeaderBackground { get; set; } = new Background(); }
    public partial class GroupByVisualStyle { public Color InsertMarkerBorderColor { get; set; } public Color InsertMarkerBackColor { get; set; } public Color GroupBoxBorderColor { get; set; } public Color GroupBoxConnectorColor { get; set; } public Color WatermarkTextColor { get; set; } public Color WatermarkColor { get => WatermarkTextColor; set => WatermarkTextColor = value; } public Font WatermarkFont { get; set; } }
    public partial class TextRowVisualStyle { }

    public partial class VisualStyles<T>
    {
        readonly T[] styles = new T[32];
        public T this[StyleType type] { get { int i = (int)type; return styles[i] ?? (styles[i] = new T()); } set => styles[(int)type] = value; }
        public T Default { get => this[StyleType.Default]; set => this[StyleType.Default] = value; }
        public T MouseOver { get => this[StyleType.MouseOver]; set => this[StyleType.MouseOver] = value; }
        public T Selected { get => this[StyleType.Selected]; set => this[StyleType.Selected] = value; }
        public T SelectedMouseOver { get => this[StyleType.SelectedMouseOver]; set => this[StyleType.SelectedMouseOver] = value; }
        public T ReadOnly { get => this[StyleType.ReadOnly]; set => this[StyleType.ReadOnly] = value; }
        public T ReadOnlyMouseOver { get => this[StyleType.ReadOnlyMouseOver]; set => this[StyleType.ReadOnlyMouseOver] = value; }
        public T ReadOnlySelected { get => this[StyleType.ReadOnlySelected]; set => this[StyleType.ReadOnlySelected] = value; }
        public T ReadOnlySelectedMouseOver { get => this[StyleType.ReadOnlySelectedMouseOver]; set => this[StyleType.ReadOnlySelectedMouseOver] = value; }
        public T Empty { get => this[StyleType.Empty]; set => this[StyleType.Empty] = value; }
        public T NotSelectable { get => this[StyleType.NotSelectable]; set => this[StyleType.NotSelectable] = value; }
    }

    public partial class DefaultVisualStyles
    {
        public CellVisualStyles CellStyles { get; set; } = new CellVisualStyles();
        public CellVisualStyles AlternateRowCellStyles { get; set; } = new CellVisualStyles();
        public CellVisualStyles AlternateColumnCellStyles { get; set; } = new CellVisualStyles();
        public ColumnHeaderVisualStyles ColumnHeaderStyles { get; set; } = new ColumnHeaderVisualStyles();
        public FilterColumnHeaderVisualStyles FilterColumnHeaderStyles { get; set; } = new FilterColumnHeaderVisualStyles();
        public GridPanelVisualStyle GridPanelStyle { get; set; } = new GridPanelVisualStyle();
        public GroupByVisualStyles GroupByStyles { get; set; } = new GroupByVisualStyles();
        public GroupHeaderVisualStyles GroupHeaderStyles { get; set; } = new GroupHeaderVisualStyles();
        public RowVisualStyles RowStyles { get; set; } = new RowVisualStyles();
        public RowHeaderVisualStyles ColumnHeaderRowHeaderStyles { get; set; } = new RowHeaderVisualStyles();
        public RowHeaderVisualStyles FilterRowHeaderStyles { get; set; } = new RowHeaderVisualStyles();
        public TextRowVisualStyles TitleStyles { get; set; } = new TextRowVisualStyles();
        public TextRowVisualStyles FooterStyles { get; set; } = new TextRowVisualStyles();
        public TextRowVisualStyles HeaderStyles { get; set; } = new TextRowVisualStyles();
        public TextRowVisualStyles CaptionStyles { get; set; } = new TextRowVisualStyles();
    }
}

namespace DevComponents.DotNetBar.SuperGrid.Primitives
{
    public partial class CustomCollection<T>
    {
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
    }
}
