/*
 * Exposes the fields of a ColorHelpers.StyleSettings through getter and setter methods whose names
 * do not match the fields they touch, and often not each other. Each pair reads and writes the
 * same field, so a value set through one name is read back through the other. The static helpers
 * each pass one call to a WinForms, resource, stream or D2D object.
 */
using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using unvell.D2DLib;

namespace Charting
{
	using StyleSettings = ColorHelpers.StyleSettings;

	internal sealed class PlotSettings
	{
		/// <summary>
		/// Mapping: Position/Period use Index, Minimum/Threshold use Opacity, Maximum/Lower use
		/// Thickness, Spacing/Weight use Radius, BorderColor/Color use FillColor,
		/// BackColor/BrushColor use OutlineColor, and Region/Area use Bounds.
		/// </summary>
		private StyleSettings style;
		
		public int Position()
		{
			return style.Index;
		}

		public void Period(int value)
		{
			style.Index = value;
		}

		public double Minimum()
		{
			return style.Opacity;
		}

		public void Threshold(double value)
		{
			style.Opacity = value;
		}

		public double Maximum()
		{
			return style.Thickness;
		}

		public void Lower(double value)
		{
			style.Thickness = value;
		}

		public double Spacing()
		{
			return style.Radius;
		}

		public void Weight(double value)
		{
			style.Radius = value;
		}

		public D2DColor BorderColor()
		{
			return style.FillColor;
		}

		public void Color(D2DColor value)
		{
			style.FillColor = value;
		}
		
		public D2DColor BackColor()
        {
            return style.OutlineColor;
        }

		public void BrushColor(D2DColor value)
		{
			style.OutlineColor = value;
		}


		public D2DRect Region()
		{
			return style.Bounds;
		}

		public void Area(D2DRect value)
		{
			style.Bounds = value;
		}

		/// <summary>
		/// Averages Opacity and Thickness, since those are what Minimum and Maximum return; e.g.
		/// 0.4 and 2.0 give 1.2.
		/// </summary>
		public double MidValue()
        {
            return (Minimum() + Maximum()) * 0.5;
        }

		/// <summary>
		/// Only OutlineColor is set here; every other field keeps the StyleSettings default.
		/// </summary>
		public PlotSettings()
		{
			style = new StyleSettings();
			style.OutlineColor = D2DColor.Transparent;
		}

		internal static string LookupResource<TName, TCulture, TManager>(TManager resourceManager, TName name, TCulture culture, short key1, int key2)
			where TName : class
			where TCulture : CultureInfo
			where TManager : ResourceManager
		{
			// The name is cast to string through object, so a name of any other reference type
			// throws InvalidCastException at this line.
			return resourceManager.GetString((string)(object)name, culture);
		}

		internal static Cursor GetCursor(short key1, short key2)
		{
			// Returns the hand cursor every time.
			return System.Windows.Forms.Cursors.Hand;
		}

		internal static void SetItemTag<TTag, TItem>(TItem item, TTag tag, char key1, char key2) where TItem : ToolStripItem
		{
			item.Tag = tag;
		}

		internal static void DrawBitmapAt<TGraphics, TBitmap>(TGraphics graphics, TBitmap bitmap, D2DRect rect, float opacity, D2DBitmapInterpolationMode interpolationMode, short key1, int key2)
			where TGraphics : D2DGraphics
			where TBitmap : D2DBitmapGraphics
		{
			graphics.DrawBitmap(bitmap, rect, opacity, interpolationMode);
		}

		/// <summary>
		/// Gives the next byte as 0 to 255, or -1 once the stream is at its end.
		/// </summary>
		internal static int ReadByteValue<TStream>(TStream stream, short key1, char key2) where TStream : Stream
		{
			return stream.ReadByte();
		}
	}
}
