using System.Drawing;

namespace unvell.D2DLib.WinForm
{
	public static class D2DWinFormExtensions
	{
		/// <summary>
		/// Draws text in a Windows Forms font; see D2DGraphics.DrawText.
		/// </summary>
		public static void DrawText(this D2DGraphics g, string text, D2DColor color, Font font, D2DRect rect,
			DWriteTextAlignment halign = DWriteTextAlignment.Leading, DWriteParagraphAlignment valign = DWriteParagraphAlignment.Near,
			DWriteFontWeight weight = DWriteFontWeight.Normal, DWriteFontStyle style = DWriteFontStyle.Normal,
			DWriteFontStretch stretch = DWriteFontStretch.Normal, DWriteWordWrapping wordWrapping = DWriteWordWrapping.Wrap,
			DWriteTextOptions options = DWriteTextOptions.None)
		{
			g.DrawText(text, color, font, rect, halign, valign, weight, style, stretch, wordWrapping, options);
		}
	}
}
