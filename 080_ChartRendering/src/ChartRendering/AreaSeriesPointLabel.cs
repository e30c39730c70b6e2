/*
 * Serves as the base for labels tied to one point of an area series. It holds the host renderer,
 * an anchor point that starts unset and some cache fields, and it offers empty virtual hooks for
 * loading, unloading, ticks, hit testing, drawing and label lookup for subclasses to override. Its
 * one concrete helper, DrawValueLabel, builds a box of names and values beside a location, keeps
 * it inside the plot area, and fills and labels it using the chart's colors and font.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using DataFeed;
using StockChartDX;

namespace ChartRendering
{
	/// <summary>
	/// Base type of labels that belong to an area series point.
	/// </summary>
	internal class AreaSeriesPointLabel
	{
		#region Fields

		protected ChartPanelRenderer ChartHost;
		private D2DPoint anchorPoint;

		internal ConcurrentDictionary<double, double> PointCache;
		internal Tuple<double, double> ValueRange;
		internal DateTime LastUpdated;
		internal DateTime Timestamp;

		#endregion

		public AreaSeriesPointLabel(ChartPanelRenderer host)
		{
			// The anchor starts as NaN, so a new label has no position until one is assigned.
			anchorPoint = D2DPoint.NaN;
			ChartHost = host;
		}

		#region Properties

		/// <summary>
		/// The point the label belongs to.
		/// </summary>
		public virtual D2DPoint AnchorPoint
		{
			get
			{
				return anchorPoint;
			}
			set
			{
				anchorPoint = value;
			}
		}

		#endregion

		#region Virtual Methods

		public virtual void RenderLayer(D2DGraphics g)
		{
		}

		public virtual void OnLoaded()
		{
		}

		public virtual void OnUnloaded()
		{
		}

		public virtual void OnTick(Tick tick, int index)
		{
		}

		public virtual bool HitTest(D2DPoint p)
		{
			// By default a label never claims a hit.
			return false;
		}

		public virtual void Draw(D2DGraphics g)
		{
		}

		/// <summary>
		/// Draws a box with the names and the values next to the specified location.
		/// </summary>
		/// <param name="g">Represents direct2d graphics object of the chart.</param>
		/// <param name="location">The point the box is placed beside.</param>
		/// <param name="values">The names and values to be shown.</param>
		protected virtual void DrawValueLabel(D2DGraphics g, D2DPoint location, Dictionary<string, string> values)
		{
			if (g == null)
				return;

			// Drawing goes ahead only when the host and its context's chart both exist; otherwise
			// the method returns silently.
			StockChartControl chart = ChartHost == null ? null : ((DrawingObject2)ChartHost).GetContext()?.Chart;
			if (chart == null)
				return;

			var context = ((DrawingObject2)ChartHost).GetContext();

			// All keys are joined into one string and all values into another, so each column is
			// measured and drawn as a single block.
			string keysText = string.Join(OnDrawingDeletingEventArgs.DecodeString('˷', '˽'), values.Keys);
			string valuesText = string.Join(OnDrawingDeletingEventArgs.DecodeString('Þ', 'Ô'), values.Values);

			Font font = chart.Font;

			D2DSize keysSize = chart.MeasureText(g, keysText, font);
			D2DSize valuesSize = chart.MeasureText(g, valuesText, font);
			// The width is the keys width, an 8 px gap and the values width; the height is the
			// taller column's. For example, keys 40 wide and values 30 wide give 78.
			D2DSize size = new D2DSize(keysSize.width + 8f + valuesSize.width, Math.Max(keysSize.height, valuesSize.height));

			float left = location.x + 10f;
			// If the box plus 8 px padding would pass the right axis, it is shifted left to end
			// there. With ChartWidth 500, RightAxisWidth 60 and width 78, left becomes at most
			// 354.
			if (left + size.width + 8f > chart.ChartWidth - chart.RightAxisWidth)
				left = chart.ChartWidth - chart.RightAxisWidth - size.width - 8f;

			float top = location.y + 21f;
			// The box is pulled up so its text height does not pass the context's bottom.
			if (top + size.height > (float)context.Bottom)
				top = (float)(context.Bottom - size.height);

			D2DRect backRect = new D2DRect(left, top, size.width + 8f, size.height + 8f);
			D2DRect keysRect = new D2DRect(left + 2f, top + 2f, keysSize.width + 4f, size.height + 4f);
			// The values column starts after the keys width and the same 8 px gap used in the
			// size.
			D2DRect valuesRect = new D2DRect(left + 2f + keysSize.width + 8f, top + 2f, valuesSize.width + 4f, size.height + 4f);

			D2DColor backColor = chart.ValuePanelBackgroundColor;
			g.FillRectangle(backRect, backColor);

			D2DColor textColor = AreaIndicator.GetInverseColor(ref backColor, 574, 517);
			// Alpha is forced to 1 so the text stays opaque even over a translucent background.
			textColor.a = 1f;

			g.DrawText(keysText, textColor, font, keysRect,
				DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
				font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
				font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
				DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);

			g.DrawText(valuesText, textColor, chart.Font, valuesRect,
				DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
				chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
				chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
				DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
		}

		internal virtual bool TryGetLabel(out string key, out Dictionary<string, string> values, out double valuesHintY)
		{
			// By default there is no label: outputs are null, the hint is NaN and the result is
			// false.
			key = null;
			values = null;
			valuesHintY = Double.NaN;
			return false;
		}

		#endregion

		protected static double Normalize(double value)
		{
			return ChartRenderHelper.ComputeRoundedValue(value, false, 607, 639);
		}
	}
}
