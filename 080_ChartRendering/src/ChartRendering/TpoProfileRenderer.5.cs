/*
 * Draws a row of time-price profiles across a chart panel, along with an info panel that can be
 * collapsed to a button. Draw checks the owner, chart and primary series, then builds the profile
 * levels. It calls DrawLabels first, because that sets ClipRect, BoundsRect and LabelRect, and
 * then lays the filtered profiles out in equal-width columns. While doing so it records a
 * bar-index-to-x map on the chart and draws each profile, then the reference lines. ContainsPoint
 * reads the rects from the last DrawLabels call and flips InfoPanel, so a click switches between
 * the collapsed button and the expanded panel with its close cross.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
	internal sealed partial class TpoProfileRenderer : ChartElement
	{
		/// <summary>
		/// Hit test that also toggles the panel: a point in BoundsRect (the close cross) collapses
		/// it, and a point in ClipRect (the collapsed button) expands it. If the parameters are not
		/// TPOParameters, every point counts as a hit.
		/// </summary>
		public override bool ContainsPoint(D2DPoint a)
		{
			object obj = this.GetTpoParameters();
			TPOParameters tpoparameters;
			if ((tpoparameters = (obj as TPOParameters)) != null)
			{
				// Only one of BoundsRect and ClipRect is non-NaN at a time, depending on which
				// mode DrawLabels last drew.
				if (!PriceLabel.IsRectNaN(ref this.BoundsRect, 155, 212) && this.BoundsRect.Contains(a.x, a.y))
				{
					tpoparameters.InfoPanel = false;
					return true;
				}
				if (PriceLabel.IsRectNaN(ref this.ClipRect, 803, 876) || !this.ClipRect.Contains(a.x, a.y))
				{
					return false;
				}
				tpoparameters.InfoPanel = true;
			}
			return true;
		}

		public override void Draw(D2DGraphics graphics, bool resetCache = false)
		{
			ChartPanelRenderer obj;
			if (graphics != null && (this.Owner != null && this.Owner.GetContext() != null) && this.Chart != null && (obj = this.Owner as ChartPanelRenderer) != null)
			{
				BarSerie barSerie = obj.PrimarySeries();
				// A null series counts as zero bars, so nothing is drawn.
				if (((barSerie != null) ? new int?(LineSegment.GetBarCount<BarSerieInterface>(barSerie, '\u030A', '\u0359')) : null).GetValueOrDefault() >= 1)
				{
					object obj2 = this.GetTpoParameters();
					TPOParameters tpoparameters;
					if ((tpoparameters = (obj2 as TPOParameters)) != null)
					{
						// Filled across every DrawTpoProfile call and then handed to
						// DrawReferenceLines, so it must outlive the column loop.
						Dictionary<double, float> dictionary = new Dictionary<double, float>();
						if (resetCache)
						{
							this.cachedSettings = null;
						}
						List<SeriesCache> list = this.BuildProfileLevels(tpoparameters, obj) as List<SeriesCache>;
						if (((list != null) ? list.Count : 0) >= 1)
						{
							// Runs before the layout, because the LabelRect it sets is read below
							// to reserve space for the expanded panel.
							this.DrawLabels(graphics);
							FilterContext filterContext = new FilterContext();
							filterContext.Owner = this;
							filterContext.Limit = this.Chart.ႤႤႣ + 1;
							// A negative offset is clamped to zero before it reaches the cursor
							// state.
							if (this.Chart.ႤႰႰ < 0)
							{
								this.Chart.ႤႰႰ = 0;
							}
							// Cleared on every draw so the map reflects only the current column
							// layout.
							this.Chart.ႤႨႣ.Clear();
							IEnumerable<SeriesCache> enumerable = list.Where(filterContext.IsWithinLimit);
							this.Chart.ႤႰႳ = enumerable.Count();
							if (this.Chart.ႤႰႳ >= 1)
							{
								this.items = enumerable;
								CursorState cursorState = new CursorState();
								cursorState.SetStart(this.Chart.ႤႰႳ);
								cursorState.SetOffset(this.Chart.ႤႰႰ);
								cursorState.SetLength(this.Chart.ႤႤႣ);
								// The end is set to the smallest bar index among the visible
								// profiles, and the size to the largest bar count.
								cursorState.SetEnd(enumerable.Select<SeriesCache, int>(Selectors.Instance.ReadBarIndex).Min());
								cursorState.SetSize(enumerable.Select<SeriesCache, int>(Selectors.Instance.ReadBarCount).Max());
								this.filter = cursorState;
								float num = 0f;
								float num2 = this.Chart.ႤႰႷ - this.Chart.ႤႥႨ - this.Chart.ႤႤႼ;
								// With the panel expanded, the columns start 4 px right of it and
								// the width shrinks by that much; for example, LabelRect.right 150
								// gives a start of 154 and turns a width of 1000 into 846.
								if (tpoparameters.InfoPanel && !PriceLabel.IsRectNaN(ref this.LabelRect, 668, 723))
								{
									num = this.LabelRect.right + 4f;
									num2 -= num;
								}
								// The column width is floored to whole pixels; for example, 846
								// with ႤႤႼ = 6 over 4 profiles gives (840)/4 = 210.
								int num3 = (int)RenderSurface.FloorValue((num2 - this.Chart.ႤႤႼ) / this.Chart.ႤႰႳ, 122, '\u001D');
								float num5 = num;
								foreach (SeriesCache seriesCache in enumerable)
								{
									// The centre x of the column, for example 154 + 105 = 259.
									double u = num5 + num3 * 0.5;
									for (int num6 = seriesCache.Period(); num6 <= seriesCache.Shift(); num6++)
									{
										// When profiles overlap, the first column that claims a
										// bar index keeps it.
										if (!this.Chart.ႤႨႣ.ContainsKey(num6))
										{
											this.Chart.ႤႨႣ.Add(num6, u);
										}
									}
									this.DrawTpoProfile(graphics, tpoparameters, seriesCache, this.Chart.ႤႰႳ, (float)num3, num5, dictionary);
									num5 += (float)num3;
								}
								this.DrawReferenceLines(graphics, tpoparameters, obj, num, num2, dictionary);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws either the collapsed button or the expanded panel, and sets the rects that
		/// ContainsPoint tests. Without a symbol selection it returns early and leaves the previous
		/// rects untouched.
		/// </summary>
		private void DrawLabels(D2DGraphics graphics)
		{
			if (graphics != null && this.Chart != null && this.Owner?.GetContext() != null)
			{
				if ((this.Owner as ChartPanelRenderer)?.Selection()?.SymbolSelection == null)
				{
					return;
				}
				TPOParameters tpoparameters;
				if ((tpoparameters = (this.GetTpoParameters() as TPOParameters)) != null)
				{
					Font font = this.Chart.Font;
					DWriteFontWeight fontWeight = font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal;
					DWriteFontStyle fontStyle = font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal;
					if (!tpoparameters.InfoPanel)
					{
						D2DSize buttonSize = this.Chart.ႷႰႨ(graphics, VolumeByPriceOverlay.LookupString(542236666, 2, 10), font);
						// The button sits 20 px above the context's MaxValue. The other rects are
						// cleared so that only the button responds to hits.
						float top = (float)(this.Owner.GetContext().MaxValue - 20.0 - buttonSize.height);
						D2DRect buttonRect = new D2DRect(4f, top, buttonSize.width, buttonSize.height);
						this.DrawLabel(graphics, buttonRect);
						this.ClipRect = buttonRect;
						this.BoundsRect = D2DRect.NaN;
						this.LabelRect = D2DRect.NaN;
						return;
					}
					this.ClipRect = D2DRect.NaN;
					D2DColor foreColor = this.Chart.ChartForeColor;
					// The background is the inverse of the foreground, with white replaced by dark
					// gray, then made 66% opaque.
					D2DColor backColor = AreaIndicator.GetInverseColor(ref foreColor, 161, 154);
					if (backColor.Equals(D2DColor.White))
					{
						backColor = D2DColor.DarkGray;
					}
					backColor = new D2DColor(0.66f, backColor);
					string text = this.label;
					string text2 = this.Caption;
					D2DSize sizeF = this.Chart.ႷႰႨ(graphics, text, font);
					D2DSize sizeF2 = this.Chart.ႷႰႨ(graphics, text2, font);
					float num = Math.Max(sizeF.height, sizeF2.height);
					D2DSize sizeF3 = this.Chart.ႷႰႨ(graphics, VolumeByPriceOverlay.LookupString(542235849, 3, 12), font);
					D2DSize sizeF4 = this.Chart.ႷႰႨ(graphics, StockChartDX.PriceStyles.Settings.HeatmapParameters.Ⴅ(8, 220965376, typeof(ႠႰႭ), null), font);
					// The height is the sum of three rows: the title, the time range, and the
					// taller of label and caption.
					num += sizeF3.height + sizeF4.height;
					float num2 = sizeF.width + sizeF2.width;
					// The width is the wider of the label-plus-caption row and the time row, plus
					// 12; for example, 60+40=100 against 120 gives 132.
					num2 = Math.Max(num2, sizeF4.width) + 12f;
					// Threshold only ever grows, so the panel never narrows between draws.
					this.Threshold = Math.Max(this.Threshold, num2);
					num2 = this.Threshold;
					D2DRect panelRect = new D2DRect(4f, (float)(this.Owner.GetContext().MinValue + 50.0), num2, num);
					this.LabelRect = panelRect;
					graphics.FillRectangle(panelRect, backColor);
					D2DRect titleRect = new D2DRect(panelRect.left + 4f, panelRect.top, sizeF3.width, sizeF3.height);
					// The close box is a square with the title's height, placed flush against the
					// panel's right edge.
					D2DRect closeRect = new D2DRect(panelRect.right - sizeF3.height, panelRect.top, sizeF3.height, sizeF3.height);
					D2DWinFormExtensions.DrawText(graphics, VolumeByPriceOverlay.LookupString(542235855, 5, 9), foreColor, font, titleRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, fontWeight, fontStyle, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
					this.DrawFrame(graphics, closeRect);
					// Sets the close box as BoundsRect, which ContainsPoint uses to collapse the
					// panel.
					this.BoundsRect = closeRect;
					D2DRect profileRect = new D2DRect(panelRect.left + 4f, titleRect.bottom, sizeF4.width, sizeF4.height);
					if (this.CurrentProfile != null)
					{
						D2DWinFormExtensions.DrawText(graphics, this.CurrentProfile.FormatTimeRange(), foreColor, font, profileRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, fontWeight, fontStyle, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
					}
					D2DRect labelRect = new D2DRect(panelRect.left + 4f, profileRect.bottom, sizeF.width, sizeF.height);
					D2DWinFormExtensions.DrawText(graphics, text, foreColor, font, labelRect, DWriteTextAlignment.Trailing, DWriteParagraphAlignment.Center, fontWeight, fontStyle, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
					// The caption starts 4 px after the label text.
					D2DRect captionRect = new D2DRect(panelRect.left + 4f + sizeF.width + 4f, profileRect.bottom, sizeF2.width, sizeF2.height);
					D2DWinFormExtensions.DrawText(graphics, text2, foreColor, font, captionRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, fontWeight, fontStyle, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
				}
			}
		}

		/// <summary>
		/// Draws an X inside the rect, inset by 20% of the shorter side, in Coral or Red depending
		/// on whether a value taken from the foreground colour is above 127.
		/// </summary>
		private void DrawFrame(D2DGraphics graphics, D2DRect rect)
		{
			D2DColor foreColor = this.Chart.ChartForeColor;
			D2DColor color;
			if (StockChartDX.IntrabarsVolumeParameters.Ⴃ(ref foreColor, 343, '\u010F') > 127)
			{
				color = D2DColor.Coral;
			}
			else
			{
				color = D2DColor.Red;
			}
			// The inset for a 16×16 rect is 3.2. Max with zero keeps a negative size from
			// producing a negative inset.
			float num = Math.Max(Math.Min(rect.Width, rect.Height) * 0.2f, 0f);
			graphics.DrawLine(rect.left + num, rect.top + num, rect.right - num, rect.bottom - num, color, 2f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
			graphics.DrawLine(rect.right - num, rect.top + num, rect.left + num, rect.bottom - num, color, 2f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
		}
	}
}
