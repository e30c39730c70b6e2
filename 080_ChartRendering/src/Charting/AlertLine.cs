/*
 * Draws a horizontal alert line at a price level, clipped to the plot area, with the formatted
 * price as a label above its right end. Depending on a stored direction, it also draws one or two
 * small triangle markers to the left of the label. The constructor seeds Items in a fixed order:
 * an active flag, a direction and a string. OnDraw reads the first two entries back by index and
 * casts them. When the tool has changed, a polyline is drawn over the line through evenly spaced
 * points. The static generic helpers each forward one property read or write.
 */
using System.ComponentModel;
using System.Security;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
	internal sealed class AlertLine : HorizontalLineTool
	{
		#region Constructors and Destructors

		/// <summary>
		/// The Items order must stay as set here, because OnDraw casts Items[0] to bool and
		/// Items[1] to AlertLineDirection; a different order or type would throw on drawing.
		/// </summary>
		public AlertLine(D2DColor color, string name, ChartObjectStore store) : base(color, name, store)
		{
			ObjectKind = ObjectType.otAlertLine;
			Items.Clear();
			Items.Add(false);
			Items.Add(AlertLineDirection.None);
			Items.Add(string.Empty);
		}

		[SecuritySafeCritical]
		static AlertLine()
		{
			// A static constructor runs once, before the type is first used.
			LineOnCloseRenderer.RegisterResourceResolver();
		}

		#endregion

		#region Methods

		protected override void OnDraw(D2DGraphics a)
		{
			if (Chart == null)
			{
				return;
			}

			// Pixel positions are refreshed before the hidden check, so they stay current even
			// when nothing is drawn.
			ConvertValuesToPixels();
			if (IsHidden)
			{
				return;
			}
			// A line at exactly y = 0, or below the plot height, is skipped entirely, including
			// its label and markers.
			if (StartPoint.y <= 0f || StartPoint.y > Chart.PlotHeight)
			{
				return;
			}

			float startX = StartPoint.x;
			float endX = EndPoint.x;
			float lineY = StartPoint.y;
			// Only the horizontal ends are clamped to 0..PlotWidth; lineY needs no clamp because
			// of the check above.
			if (startX < 0f)
			{
				startX = 0f;
			}
			if (endX > Chart.PlotWidth)
			{
				endX = Chart.PlotWidth;
			}

			// Stroke values of 5 or more fall back to Solid, and lower values are cast straight to
			// D2DDashStyle, so their numeric values must match.
			LineStyle lineStyle = (int)Stroke >= 5 ? LineStyle.Solid : Stroke;
			D2DDashStyle dashStyle = (D2DDashStyle)lineStyle;
			ChartUtilities.DrawStyledLine<D2DGraphics>(a, startX, lineY, endX, lineY, Color, LineWidth, dashStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 103, 11);

			string text = Scale.FormatLabel(StartValue.Y);
			priceText = text;
			D2DSize textSize = Chart.MeasureText(a, text, TextFont);
			D2DRect labelRect = new D2DRect(0f, 0f, 0f, 0f);
			// The label box sits above the line. With a text height of 12 and lineY of 100, top =
			// 100 - 16 = 84 and bottom = 98, leaving a 2-pixel gap above the line.
			labelRect.top = lineY - (2f + textSize.height + 2f);
			labelRect.bottom = labelRect.top + textSize.height + 2f;
			labelRect.right = EndPoint.x - 2f;
			labelRect.left = labelRect.right - textSize.width;
			HeikinAshiSeriesRenderer.DrawText<D2DGraphics, string, System.Drawing.Font>(a, text, Color, TextFont, labelRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, DWriteFontWeight.Normal, DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.None, 708, '\u0280');

			// Only indices 0 and 1 are read here, so a count above 1 is enough.
			if (Items.Count > 1)
			{
				bool isActive = (bool)Items[0];
				AlertLineDirection direction = (AlertLineDirection)Items[1];
				// An active alert fills the arrows with the line color; an inactive one fills them
				// with the chart's top background color, so only the outline stands out.
				D2DColor fillColor = isActive ? Color : Chart.BackGradientTop;

				switch (direction)
				{
					case AlertLineDirection.Up:
					{
						// The arrow points up: the apex is 3 pixels above the center and an
						// 8-pixel-wide base is 3 pixels below it.
						D2DRect upRect = new D2DRect(labelRect.left - 2f - PlotBox.ScaleHeight(ref labelRect, 182, 141), labelRect.top, PlotBox.ScaleHeight(ref labelRect, 927, 932), PlotBox.ScaleHeight(ref labelRect, 708, 767));
						D2DPoint upCenter = OnFlatOpenPositionArgs.GetRectCenter(ref upRect, 704, '\u02A8');
						D2DPoint[] upArrow = new D2DPoint[]
						{
							new D2DPoint(upCenter.x - 4f, upCenter.y + 3f),
							new D2DPoint(upCenter.x + 4f, upCenter.y + 3f),
							new D2DPoint(upCenter.x, upCenter.y - 3f)
						};
						TradeRecord.RenderPolygon<D2DGraphics>(a, upArrow, Color, 1f, D2DDashStyle.Solid, fillColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 273, 354);
						break;
					}
					case AlertLineDirection.Down:
					{
						// The apex is 3 pixels below the center, so this arrow points down.
						D2DRect downRect = new D2DRect(labelRect.left - 2f - PlotBox.ScaleHeight(ref labelRect, 278, 301), labelRect.top, PlotBox.ScaleHeight(ref labelRect, 1012, 975), PlotBox.ScaleHeight(ref labelRect, 344, 355));
						D2DPoint downCenter = OnFlatOpenPositionArgs.GetRectCenter(ref downRect, 613, '\u020D');
						D2DPoint[] downArrow = new D2DPoint[]
						{
							new D2DPoint(downCenter.x - 4f, downCenter.y - 3f),
							new D2DPoint(downCenter.x + 4f, downCenter.y - 3f),
							new D2DPoint(downCenter.x, downCenter.y + 3f)
						};
						TradeRecord.RenderPolygon<D2DGraphics>(a, downArrow, Color, 1f, D2DDashStyle.Solid, fillColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 159, 236);
						break;
					}
					case AlertLineDirection.Both:
					{
						// For Both, a down-pointing arrow is drawn first.
						D2DRect bothRect = new D2DRect(labelRect.left - 2f - PlotBox.ScaleHeight(ref labelRect, 93, 102), labelRect.top, PlotBox.ScaleHeight(ref labelRect, 179, 136), PlotBox.ScaleHeight(ref labelRect, 963, 1016));
						D2DPoint center = OnFlatOpenPositionArgs.GetRectCenter(ref bothRect, 995, '\u038B');
						D2DPoint[] arrow = new D2DPoint[]
						{
							new D2DPoint(center.x - 4f, center.y - 3f),
							new D2DPoint(center.x + 4f, center.y - 3f),
							new D2DPoint(center.x, center.y + 3f)
						};
						TradeRecord.RenderPolygon<D2DGraphics>(a, arrow, Color, 1f, D2DDashStyle.Solid, fillColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 552, 603);

						// An up-pointing arrow is then drawn at the center of the rectangle after
						// it is offset by -10 on x.
						MathHelpers.OffsetRect(ref bothRect, -10f, 0f, '\u012C', 257);
						center = OnFlatOpenPositionArgs.GetRectCenter(ref bothRect, 629, '\u021D');
						arrow = new D2DPoint[]
						{
							new D2DPoint(center.x - 4f, center.y + 3f),
							new D2DPoint(center.x + 4f, center.y + 3f),
							new D2DPoint(center.x, center.y - 3f)
						};
						TradeRecord.RenderPolygon<D2DGraphics>(a, arrow, Color, 1f, D2DDashStyle.Solid, fillColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 379, 264);
						break;
					}
				}
			}

			// The marker polyline is drawn only while the tool is flagged as changed.
			if (!HasChanged)
			{
				return;
			}

			D2DPoint[] markerPoints;
			// The segment count comes from the width divided by 180. A 900-pixel span gives 5
			// segments with a step of 180 and 6 points; counts below 2 use just the two ends.
			int segmentCount = (int)OhlcSeriesPainter.RoundValue((endX - startX) / 180f, '\u0226', 625);
			if (segmentCount >= 2)
			{
				float step = (endX - startX) / segmentCount;
				markerPoints = new D2DPoint[segmentCount + 1];
				for (int i = 0; i <= segmentCount; i++)
				{
					float markerX = startX + i * step;
					markerPoints[i] = new D2DPoint(markerX, lineY);
				}
			}
			else
			{
				markerPoints = new D2DPoint[]
				{
					new D2DPoint(startX, lineY),
					new D2DPoint(endX, lineY)
				};
			}
			Chart.DrawPolyline(a, markerPoints, Color, LineWidth);
		}

		[SecuritySafeCritical]
		internal static System.Drawing.Font GetControlFont<T0>(T0 control, int key1, char key2) where T0 : System.Windows.Forms.Control
		{
			return control.Font;
		}

		[SecuritySafeCritical]
		internal static int ReadPeriodicity<T0>(T0 selection, short key1, short key2) where T0 : DataFeed.ChartSelection
		{
			return selection.GetPeriodicity();
		}

		[SecuritySafeCritical]
		internal static void SetCancel<T0>(T0 args, bool cancel, short key1, short key2) where T0 : CancelEventArgs
		{
			args.Cancel = cancel;
		}

		[SecuritySafeCritical]
		internal static void SetAutoSize<T0>(T0 control, bool autoSize, int key1, short key2) where T0 : System.Windows.Forms.Control
		{
			control.AutoSize = autoSize;
		}

		#endregion
	}
}
