using System;
using System.Drawing;

namespace unvell.D2DLib
{
	/// <summary>
	/// Specifies the method that Direct2D uses to determine the aliasing mode when it draws primitives.
	/// </summary>
	public enum D2DAntialiasMode : int
	{
		/// <summary>Edges of each primitive are antialiased sequentially. For more info, <see cref=" http://msdn.microsoft.com/en-us/library/windows/desktop/dd371983(v=vs.85).aspx" />. </summary>
		PerPrimitive = 0,
		/// <summary>Edges of each primitive are aliased. For more info, <see cref="  http://msdn.microsoft.com/en-us/library/windows/desktop/dd371983(v=vs.85).aspx" />. </summary>
		Aliased = 1
	}

	/// <summary>
	/// Describes whether a given arc is greater than 180 degrees. This value is used by the ID2D1PathGeometry::AddArc method.
	/// </summary>
	public enum D2DArcSize : int
	{
		/// <summary>Describes an arc that ≤ 180 degrees.</summary>
		Small = 0,
		/// <summary>Describes an arc that > 180 degrees.</summary>
		Large = 1
	}

	/// <summary>
	/// Specifies the algorithm that is used when images are scaled or rotated.
	/// </summary>
	public enum D2DBitmapInterpolationMode : int
	{
		/// <summary>Nearest Neighbor filtering. Also known as nearest pixel or point filtering. The resulting bitmap is an aliased image.</summary>
		NearestNeighbor = 0,
		/// <summary>Linear filtering. </summary>
		Linear = 1
	}

	/// <summary>
	/// Specifies the shape of the tip of the stroke at the end of a open figure.
	/// </summary>
	public enum D2DCapStyle : int
	{
		/// <summary>A cap that does not extend past the last point of the line. This is the default value.</summary>
		Flat = 0,
		/// <summary>A square that has the same width as the stroke and whose center is at the end point of the open figure. </summary>
		Square = 1,
		/// <summary>A semicircle whose diameter is equal to the width of the stroke.</summary>
		Round = 2,
		/// <summary>An isosceles right angled triangle, whose hypotenuse is equal in width to the stroke width. When joining lines that are connected like the sides of a rectangle, the triangles combine to form a square.</summary>
		Triangle = 3
	}

	/// <summary>
	/// Specifies the dash style for a stroke.
	/// </summary>
	public enum D2DDashStyle : int
	{
		/// <summary>A solid line with no gaps.</summary>
		Solid = 0,
		/// <summary>Dashes separated by gaps of equal length.</summary>
		Dash = 1,
		/// <summary>Dots separated by gaps of equal length.</summary>
		Dot = 2,
		/// <summary>A pattern consisting of a long dash and a gap alternating with a short dash and a gap.</summary>
		DashDot = 3,
		/// <summary>A pattern consisting of a long dash and a gap followed by two short dashes each with a gap.</summary>
		DashDotDot = 4,
		/// <summary>A user-defined stroke pattern. For more information about using custom dash sequences <see cref="    http://msdn.microsoft.com/en-us/library/dd316108(v=VS.85).aspx = Specifying Stroke Style" />.</summary>
		Custom = 5
	}

	/// <summary>
	/// Specifies how the interpolation color bundles between the gradient stops.
	/// </summary>
	public enum D2DGradientExtendMode : int
	{
		/// <summary>Extend the colors at the end points to the remaining area.</summary>
		None = 0,
		/// <summary>Repeat the colors circularly.</summary>
		Wrap = 1,
		/// <summary>Repeat the colors in a reflected pattern.</summary>
		Mirror = 2,
		// Other spellings of the same values that the callers use.
		Clamp = None,
	}

	/// <summary>
	/// Specifies how to interpolate the colors of gradient.
	/// </summary>
	public enum D2DGradientGamma : int
	{
		/// <summary>
		/// Values follow Direct2D's gamma setting. TwoPointTwo blends stop colors in gamma-encoded
		/// sRGB space and One blends them in linear space, so the middle of a gradient differs
		/// between the two even with identical stops.
		/// </summary>
		TwoPointTwo = 0,
		One = 1,
		// Other spellings of the same values that the callers use.
		Gamma22 = TwoPointTwo, Gamma2_2 = TwoPointTwo, Gamma_2_2 = TwoPointTwo, StandardRGB = TwoPointTwo, Linear = One,
	}

	/// <summary>
	/// Describes the join style for corners in a stroked path.
	/// </summary>
	public enum D2DLineJoinStyle : int
	{
		/// <summary>Make a sharp corner, regardless of miter limit. </summary>
		Miter = 0,
		/// <summary>Cut off the corner. </summary>
		Bevel = 1,
		/// <summary>Round off the corner. The radius of the round edge is defined as the stroke width. </summary>
		Round = 2,
		/// <summary>Use miter style if possible, otherwise use bevel style. </summary>
		MitelOrBevel = 3
	}

	/// <summary>
	/// Describes whether an arc is drawn in the clockwise direction or counterclockwise direction. This value is used in the D2D1_ARC_SEGMENT structure.
	/// </summary>
	public enum D2DSweepDirection : int
	{
		/// <summary>Arcs are drawn in decreasing-angle direction (counterclockwise).</summary>
		CounterClockwise = 0,
		/// <summary>Arcs are drawn in increasing-angle direction (clockwise).</summary>
		Clockwise = 1
	}

	/// <summary>
	/// Specifies the antialiasing commands and options that are available when you draw text using ID2D1RenderTarget::SetTextAntialiasMode. These values are used in ID2D1RenderTarget::GetTextAntialiasMode and ID2D1RenderTarget::SetTextAntialiasMode.
	/// </summary>
	public enum D2DTextAntialiasMode : int
	{
		/// <summary>
		/// Direct2D declares FORCE_DWORD as 0xffffffff only to make the enumeration 32 bits wide;
		/// read as a signed int it is -1. It names no antialiasing mode.
		/// </summary>
		ForceDword = -1,
		/// <summary>Use the current system setting.</summary>
		Default = 0,
		/// <summary>Render text metrics using ClearType. This setting provides higher quality but only works over opaque surfaces.</summary>
		ClearType = 1,
		/// <summary>Render text using gray-scale antialiasing.</summary>
		Grayscale = 2,
		/// <summary>
		/// Corresponds to Direct2D's aliased text mode: glyph edges get no antialiasing at all.
		/// </summary>
		None = 3,
		// Other spellings of the same values that the callers use.
		Cleartype = ClearType,
	}

	/// <summary>
	/// Order follows DWRITE_FONT_STRETCH. Each step from 1 to 9 is wider than the one before, so
	/// values compare by width. Undefined (0) marks an unknown stretch rather than a width, and the
	/// percentages are relative to Normal.
	/// </summary>
	public enum DWriteFontStretch : int
	{
		/// <summary>The font stretch is not known.</summary>
		Undefined = 0,
		/// <summary>Ultra-condensed width (50%)</summary>
		UltraCondensed = 1,
		/// <summary>Extra-condensed width (62.5%)</summary>
		ExtraCondensed = 2,
		/// <summary>Condensed width (75%)</summary>
		Condensed = 3,
		/// <summary>Semi-condensed width (87.5%)</summary>
		SemiCondensed = 4,
		/// <summary>Normal, medium or regular width (100%)</summary>
		Normal = 5,
		/// <summary>Semi-expanded width (112.5%)</summary>
		SemiExpanded = 6,
		/// <summary>Expanded width (125%)</summary>
		Expanded = 7,
		/// <summary>Extra-expanded width (150%)</summary>
		ExtraExpanded = 8,
		/// <summary>Ultra-expanded width (200%)</summary>
		UltraExpanded = 9,
		// Other spellings of the same values that the callers use.
		Medium = Normal, FontStretchMedium = Normal, NORMAL = Normal, DWRITE_FONT_STRETCH_NORMAL = Normal,
	}

	/// <summary>
	/// Values follow DWRITE_FONT_STYLE. Oblique is a slanted form of the upright design and Italic
	/// is a separately drawn form, so the two are not interchangeable when a font offers both.
	/// </summary>
	public enum DWriteFontStyle : int
	{
		/// <summary>Upright font.</summary>
		Normal = 0,
		/// <summary>Slanted font.</summary>
		Oblique = 1,
		/// <summary>Italic font.</summary>
		Italic = 2,
		// Other spellings of the same values that the callers use.
		NORMAL = Normal, DWRITE_FONT_STYLE_NORMAL = Normal, ITALIC = Italic, DWRITE_FONT_STYLE_ITALIC = Italic,
	}

	/// <summary>
	/// It represents the degree of weight for a typeface, is a numeric value usually in the range from 1 through 999.
	/// </summary>
	public enum DWriteFontWeight : int
	{
		/// <summary>Predefined font weight : Thin (100).</summary>
		Thin = 100,
		/// <summary>Predefined font weight : Extra-light (200).</summary>
		ExtraLight = 200,
		/// <summary>Predefined font weight : Light (300).</summary>
		Light = 300,
		/// <summary>Predefined font weight : Semi-light (350).</summary>
		SemiLight = 350,
		/// <summary>Predefined font weight : Normal (400).</summary>
		Normal = 400,
		/// <summary>Predefined font weight : Medium (500).</summary>
		Medium = 500,
		/// <summary>Predefined font weight : Semi-bold (600).</summary>
		SemiBold = 600,
		/// <summary>Predefined font weight : Bold (700).</summary>
		Bold = 700,
		/// <summary>Predefined font weight : Extra-bold (800).</summary>
		ExtraBold = 800,
		/// <summary>Predefined font weight : Black (900).</summary>
		Black = 900,
		/// <summary>Predefined font weight : Extra-black (950).</summary>
		ExtraBlack = 950,
		// Other spellings of the same values that the callers use.
		Regular = Normal, NORMAL = Normal, DWRITE_FONT_WEIGHT_NORMAL = Normal, BOLD = Bold, DWRITE_FONT_WEIGHT_BOLD = Bold,
	}

	/// <summary>
	/// This enumeration describes the vertical alignment of paragraph text with respect to the layout box.
	/// </summary>
	public enum DWriteParagraphAlignment : int
	{
		/// <summary>Align paragraph to top of layout box.</summary>
		Near = 0,
		/// <summary>Align paragraph to bottom of layout box.</summary>
		Far = 1,
		/// <summary>Align paragraph to center of layout box.</summary>
		Center = 2,
		// Other spellings of the same values that the callers use.
		CENTER = Center, DWRITE_PARAGRAPH_ALIGNMENT_CENTER = Center, DWRITE_PARAGRAPH_ALIGNMENT_NEAR = Near,
	}

	/// <summary>This enumeration describes the horizontal alignment of paragraph text with respect to the layout box.</summary>
	public enum DWriteTextAlignment : int
	{
		/// <summary>Align text to leading side of layout box.</summary>
		Leading = 0,
		/// <summary>Align text to trailing side of layout box.</summary>
		Trailing = 1,
		/// <summary>Align text center of layout box.</summary>
		Center = 2,
		// Other spellings of the same values that the callers use.
		LEADING = Leading, DWRITE_TEXT_ALIGNMENT_LEADING = Leading, TRAILING = Trailing,
	}

	/// <summary>
	/// Defines how to snap the glyph to the pixel boundary. These values are used in methods such as ID2D1RenderTarget::DrawText and ID2D1RenderTarget::DrawTextLayout.
	/// </summary>
	[Flags]
	public enum DWriteTextOptions : int
	{
		/// <summary>The text is not vertically snapped to a whole-pixel baseline.</summary>
		NoSnap = 1,
		/// <summary>No special options.</summary>
		None = 0,
		/// <summary>Text is clipped to the layout box.</summary>
		Clip = 2,
		/// <summary>Color versions of glyphs are rendered if they are available in the font.</summary>
		ColorFont = 4,
		/// <summary>
		/// Flags combine with bitwise OR, so each member must stay a distinct power of two; Clip |
		/// ColorFont is 6. NoSnap is 1 even though it is declared after None, because the value and
		/// not the declaration order is what counts. Adding None (0) to a combination leaves it
		/// unchanged.
		/// </summary>
		SnapBitmaps = 8,
		// Other spellings of the same values that the callers use.
		ClipOnly = Clip, CLIP = Clip, DWRITE_TEXT_OPTIONS_CLIP = Clip,
	}

	/// <summary>
	/// Defines the ID2D1RenderTarget::DrawTextLayout method word wrapping flags and DWRITE_LINE_BREAKPOINT breaking conditions. These values are used in methods such as IDWriteTextLayout::SetWordWrapping.
	/// </summary>
	public enum DWriteWordWrapping : int
	{
		/// <summary>Lines break at allowed breakpoints.</summary>
		Wrap = 0,
		/// <summary>Lines extend indefinitely horizontally and do not wrap.</summary>
		None = 1,
		/// <summary>Lines are broken at character boundaries if only one word does not fit in the line.</summary>
		EmergencyWrap = 2,
		/// <summary>Lines are broken between whole words only.</summary>
		WrapWholeWords = 3,
		/// <summary>Lines are broken at character boundaries.</summary>
		WrapCharacters = 4,
		// Other spellings of the same values that the callers use.
		NoWrap = None, NO_WRAP = None, DWRITE_WORD_WRAPPING_NO_WRAP = None, WholeWord = WrapWholeWords,
	}

	/// <summary>
	/// Specifies how the source content for a pushed layer should be interpreted. This enumeration is used by the LayerParameters structure.
	/// </summary>
	public enum LayerOptions : int
	{
		/// <summary>No special behavior. For more info, see "https://docs.microsoft.com/en-us/windows/desktop/api/d2d1/ne-d2d1-d2d1_layer_options"</summary>
		None = 0,
		/// <summary>Try to use cleartype rendering. For more info, see "https://docs.microsoft.com/en-us/windows/desktop/api/d2d1/ne-d2d1-d2d1_layer_options"</summary>
		InitializeForClearType = 1
	}
}
