// Stands in for DevComponents DotNetBar styles and theme colours: ElementStyle, ItemStyle, ColorEx, StyleManager.
// Colour scheme parts resolve against the current Metro theme (StyleManager.MetroColorGeneratorParameters).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace DevComponents.DotNetBar
{
    public partial class ElementStyle
    {
        public ElementStyle() { }
        public ElementStyle(string name) { Name = name; }
        public string Name { get; set; }
        public string Class { get; set; }
        public string Description { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart ColorSchemePart { get => BackColorSchemePart; set => BackColorSchemePart = value; }
        public eStyleBorderType Border { set { BorderTop = BorderBottom = BorderLeft = BorderRight = value; } get => BorderTop; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderWidth { set { BorderTopWidth = BorderBottomWidth = BorderLeftWidth = BorderRightWidth = value; } get => BorderTopWidth; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderBottomColor { get; set; }
        public Color BorderLeftColor { get; set; }
        public Color BorderRightColor { get; set; }
        public Color BorderTopColor { get; set; }
        public Color BorderColorLight { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart BorderBottomColorSchemePart { get; set; }
        public eColorSchemePart BorderLeftColorSchemePart { get; set; }
        public eColorSchemePart BorderRightColorSchemePart { get; set; }
        public eColorSchemePart BorderTopColorSchemePart { get; set; }
        public eCornerType CornerType { get; set; }
        public eCornerType Corner { get => CornerType; set => CornerType = value; }
        public eCornerType CornerTypeBottomLeft { get; set; }
        public eCornerType CornerTypeBottomRight { get; set; }
        public eCornerType CornerTypeTopLeft { get; set; }
        public eCornerType CornerTypeTopRight { get; set; }
        public int CornerDiameter { get; set; }
        public Color TextColor { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public Font Font { get; set; }
        public bool WordWrap { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public int MarginBottom { get; set; }
        public int MarginLeft { get; set; }
        public int MarginRight { get; set; }
        public int MarginTop { get; set; }
        public Image BackgroundImage { get; set; }
        public Color TextShadowColor { get; set; }
        public void Reset() { BackColor = BackColor2 = BorderColor = TextColor = Color.Empty; BackColorSchemePart = BackColor2SchemePart = BorderColorSchemePart = TextColorSchemePart = eColorSchemePart.None; }
        public void ApplyStyle(ElementStyle s) { if (s == null) return; if (!s.BackColor.IsEmpty) BackColor = s.BackColor; if (!s.BackColor2.IsEmpty) BackColor2 = s.BackColor2; if (!s.BorderColor.IsEmpty) BorderColor = s.BorderColor; if (!s.TextColor.IsEmpty) TextColor = s.TextColor; if (s.Font != null) Font = s.Font; }
        public Color EffectiveBackColor => !BackColor.IsEmpty ? BackColor : ColorScheme.Resolve(BackColorSchemePart);
        public Color EffectiveTextColor => !TextColor.IsEmpty ? TextColor : ColorScheme.Resolve(TextColorSchemePart);
        public Color EffectiveBorderColor => !BorderColor.IsEmpty ? BorderColor : ColorScheme.Resolve(BorderColorSchemePart);
    }

    public partial class ColorEx
    {
        public ColorEx() { }
        public ColorEx(Color color) { Color = color; }
        public ColorEx(eColorSchemePart part) { ColorSchemePart = part; }
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
        public int Alpha { get; set; } = 255;
        public Color Effective => !Color.IsEmpty ? Color : ColorScheme.Resolve(ColorSchemePart);
    }

    public partial class ItemStyle : ICloneable
    {
        public object Clone() => MemberwiseClone();
        public ColorEx BackColor1 { get; set; } = new ColorEx();
        public ColorEx BackColor { get => BackColor1; set => BackColor1 = value; }
        public ColorEx BackColor2 { get; set; } = new ColorEx();
        public ColorEx BorderColor { get; set; } = new ColorEx();
        public ColorEx ForeColor { get; set; } = new ColorEx();
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int BorderWidth { get; set; } = 1;
        public System.Drawing.Drawing2D.DashStyle BorderDashStyle { get; set; }
        public int GradientAngle { get; set; }
        public StringAlignment Alignment { get; set; }
        public StringAlignment LineAlignment { get; set; }
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public bool WordWrap { get; set; }
        public Font Font { get; set; }
        public Image BackgroundImage { get; set; }
        public eStyleBackgroundImage BackgroundImagePosition { get; set; }
        public StringTrimming TextTrimming { get; set; }
        public bool VerticalText { get; set; }
        public int BackgroundImageAlpha { get; set; } = 255;
    }

    public enum eStyleBackgroundImage { Stretch, CenterLeft, Center, Tile, TopLeft, TopRight, BottomLeft, BottomRight }

    /// <summary>The colours of the scheme parts for the current theme.</summary>
    public partial class ColorScheme
    {
        /// <summary>The text of a caption without its markup tags (&lt;b&gt;, &lt;font ...&gt;).</summary>
        public static string StripMarkup(string text) => text == null ? null : System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", "");
        public static Color GetColor(int rgb) => Color.FromArgb(255, Color.FromArgb(rgb));
        public static Color GetColor(string hex) => GetColor(Convert.ToInt32(hex.TrimStart('#'), 16));
        public static Color Resolve(eColorSchemePart part)
        {
            var p = StyleManager.MetroColorGeneratorParameters;
            Color canvas = p.CanvasColor.IsEmpty ? SystemColors.Control : p.CanvasColor, baseC = p.BaseColor.IsEmpty ? SystemColors.Highlight : p.BaseColor;
            Color text = canvas.GetBrightness() < 0.5f ? Color.WhiteSmoke : Color.Black;
            switch (part)
            {
                case eColorSchemePart.None: return Color.Empty;
                case eColorSchemePart.PanelText: case eColorSchemePart.ItemText: case eColorSchemePart.BarDockedText: return text;
                case eColorSchemePart.ItemPressedText: return Color.White;
                case eColorSchemePart.PanelBorder: case eColorSchemePart.BarDockedBorder: case eColorSchemePart.Border: case eColorSchemePart.ButtonHotBorder: case eColorSchemePart.ItemPressedBorder: return baseC;
                case eColorSchemePart.ItemPressedBackground: case eColorSchemePart.ItemPressedBackground2: case eColorSchemePart.ButtonPressedBackground: case eColorSchemePart.ButtonPressedBackground2: return baseC;
                default: return canvas;
            }
        }
        public Color ItemText => Resolve(eColorSchemePart.ItemText);
        public Color ItemBackground => Resolve(eColorSchemePart.PanelBackground);
        public Color ItemHotText => Resolve(eColorSchemePart.ItemText);
        public Color ItemHotBackground => Resolve(eColorSchemePart.ItemPressedBackground);
        public Color PanelBackground => Resolve(eColorSchemePart.PanelBackground);
        public Color PanelText => Resolve(eColorSchemePart.PanelText);
        Color? panelBorder;
        public Color PanelBorder { get => panelBorder ?? Resolve(eColorSchemePart.PanelBorder); set => panelBorder = value; }
        public Color ItemCheckedBorder { get; set; }
        public Color ItemDesignTimeBorder { get; set; }
        public Color ItemExpandedBorder { get; set; }
        public Color ItemHotBorder { get; set; }
        public Color ItemPressedBorder { get; set; }
        public Color MenuBorder { get; set; }
        public Color SplitterBorder { get; set; }
        public Color BarBackground => Resolve(eColorSchemePart.BarBackground);
        Color? barDockedBorder;
        public Color BarDockedBorder { get => barDockedBorder ?? Resolve(eColorSchemePart.BarDockedBorder); set => barDockedBorder = value; }
        public Color AutoHideSelectedTabBorder { get; set; }
        public Color AutoHideTabBorder { get; set; }
        public Color BarFloatingBorder { get; set; }
        public Color BarPopupBorder { get; set; }
    }

    public partial class StyleManager
    {
        static MetroColorGeneratorParameters parameters = MetroColorGeneratorParameters.Default;
        public StyleManager() { }
        public StyleManager(IContainer container) : this() { container?.Add(this); }
        public static eStyle Style { get; set; } = eStyle.Metro;
        public eStyle ManagerStyle { get => Style; set => ChangeStyle(value, Color.Empty); }
        public Color ManagerColorTint { get; set; }
        public MetroColorGeneratorParameters MetroColorParameters { get => MetroColorGeneratorParameters; set => MetroColorGeneratorParameters = value; }
        public static bool IsMetro => Style == eStyle.Metro;
        public static Color ColorTint { get; set; }
        public static MetroColorGeneratorParameters MetroColorGeneratorParameters
        {
            get => parameters;
            set { parameters = value; foreach (Form f in Application.OpenForms) UpdateAmbientColors(f); StyleChanged?.Invoke(null, EventArgs.Empty); }
        }
        public static event EventHandler StyleChanged;
        public static void ChangeStyle(eStyle style, Color tint) { Style = style; ColorTint = tint; StyleChanged?.Invoke(null, EventArgs.Empty); }
        /// <summary>Applies the theme colours to a control and its children (those without own colours are left as they are).</summary>
        public static void UpdateAmbientColors(Control control)
        {
            if (control == null) return;
            Color canvas = ColorScheme.Resolve(eColorSchemePart.PanelBackground), text = ColorScheme.Resolve(eColorSchemePart.PanelText);
            if (control is Form || control is PanelEx || control is PanelControl || control is UserControl || control is TabPage)
            {
                control.BackColor = canvas;
                control.ForeColor = text;
            }
            else if (control is ButtonX || control is TextBoxBase || control is ComboBox || control is ListView || control is TreeView)
            {
                // Buttons and input boxes get a shade between the canvas and the base colour, so their text stays readable.
                var shade = MetroColorGenerator.GenerateColors(MetroColorGeneratorParameters)[1];
                control.BackColor = shade;
                control.ForeColor = shade.GetBrightness() < 0.5f ? Color.WhiteSmoke : Color.Black;
            }
            foreach (Control c in control.Controls) UpdateAmbientColors(c);
            control.Invalidate();
        }
    }

    public partial class StyleManagerAmbient
    {
        readonly System.Collections.Generic.Dictionary<Control, eAmbientSettings> settings = new System.Collections.Generic.Dictionary<Control, eAmbientSettings>();
        public StyleManagerAmbient() { }
        public StyleManagerAmbient(IContainer container) : this() { container?.Add(this); }
        public void SetEnableAmbientSettings(Control control, eAmbientSettings value) { if (control != null) settings[control] = value; }
        public eAmbientSettings GetEnableAmbientSettings(Control control) => control != null && settings.TryGetValue(control, out var v) ? v : eAmbientSettings.All;
        public void SetAmbientSettings(Control control, eAmbientSettings value) => SetEnableAmbientSettings(control, value);
        public MetroColorGeneratorParameters MetroColorGeneratorParameters => StyleManager.MetroColorGeneratorParameters;
    }
}
