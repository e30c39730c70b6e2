/*
 * Draws the per-profile overlays of a TPO chart and computes the price span of a run of profiles.
 * GetPriceRange maps two index values onto the date-ordered ProfitGroups and returns their lowest
 * and highest prices with padding, or (0, 1) when nothing usable is found. The drawing methods
 * place each shape inside a profile column that starts at the column's integer position and is
 * scaled by the group's Duration. Chart coordinates are converted to pixels through
 * TransformPoint. The value-area methods write fallback bounds back into the group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using App.Formatting;
using Nevron.Chart;
using Nevron.GraphicsCore;

namespace velroLio
{
	public partial class TPOSeries : INCustomSeriesCallback
	{
		/// <summary>
		/// The index values are swapped if reversed and clamped to the group count, so a partly
		/// off-chart request still returns a range.
		/// </summary>
		internal NRange1DD GetPriceRange(double first, double last)
		{
			int startIndex = (int)ChartOptionsForm.AbsOrRound(first, 170, 157);
			int endIndex = (int)ChartOptionsForm.AbsOrRound(last, 333, 378);
			if (endIndex < startIndex)
			{
				int swap = startIndex;
				startIndex = endIndex;
				endIndex = swap;
			}
			if (this.chartState.ProfitGroups == null)
			{
				return new NRange1DD(0d, 1d);
			}
			if (startIndex < 0)
			{
				startIndex = 0;
			}
			if (endIndex > this.chartState.ProfitGroups.Count - 1)
			{
				endIndex = this.chartState.ProfitGroups.Count - 1;
			}
			if (startIndex > this.chartState.ProfitGroups.Count - 1 || endIndex < 0)
			{
				return new NRange1DD(0d, 1d);
			}
			// Keys are sorted so that an index means chronological position; dictionary
			// enumeration order is not relied on.
			List<DateTime> keys = (from key in this.chartState.ProfitGroups.Keys orderby key select key).ToList();
			DateTime rangeStart = keys[startIndex];
			DateTime rangeEnd = keys[endIndex];
			List<TPOProfitGroupInfo> groups = (from a in this.chartState.ProfitGroups
				where a.Key >= rangeStart && a.Key <= rangeEnd
				select a.Value).ToList<TPOProfitGroupInfo>();
			if (groups == null)
			{
				return new NRange1DD(0d, 1d);
			}
			if (groups.Count < 1)
			{
				return new NRange1DD(0d, 1d);
			}
			// num ends up as the upper bound and num2 as the lower bound of the returned range.
			double num = double.NegativeInfinity;
			double num2 = double.PositiveInfinity;
			using (List<TPOProfitGroupInfo>.Enumerator enumerator = groups.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					TPOProfitGroupInfo groupInfo;
					// Null groups and groups without prices are skipped instead of failing the
					// whole range.
					if ((groupInfo = enumerator.Current) != null && groupInfo.Prices != null && groupInfo.Prices.Count >= 1)
					{
						double x = System.Linq.Enumerable.Max(groupInfo.Prices);
						double x2 = System.Linq.Enumerable.Min(groupInfo.Prices);
						num = SerializationSupport.ClampValue(num, x, '\u00E1', '\u0094');
						num2 = SerializationSupport.ClampValue(num2, x2, '\u0357', '\u0320');
					}
				}
			}
			if (TPOViewPoint.IsInvalidPrice(num, 705, '\u02E5'))
			{
				return new NRange1DD(0d, 1d);
			}
			if (TPOViewPoint.IsInvalidPrice(num2, 807, '\u0303'))
			{
				return new NRange1DD(0d, 1d);
			}
			// Each side is padded by 1.5 price steps, e.g. prices 100 to 105 with a step of 0.25
			// give 99.625 to 105.375.
			num2 -= this.options.MinPriceStepReal * 1.5;
			num += this.options.MinPriceStepReal * 1.5;
			return new NRange1DD(num2, num);
		}

		/// <summary>
		/// The rectangle's x runs from the end of the primary area (primaryWidth times Duration)
		/// across an innerGap-wide strip, and its y runs from VAL to VAH.
		/// </summary>
		private void DrawValueArea(TPOProfitGroupInfo group, NGraphics graphics, NChartRenderingContext2D context, int position)
		{
			NStrokeStyle nstrokeStyle = new NStrokeStyle(1f, options.ValueAreaColor);
			double x = position + geometry.primaryWidth * group.Duration;
			double x2 = x + geometry.innerGap * group.Duration;
			// A bound below double.Epsilon is treated as unset and replaced by the bar's high or
			// low; the replacement is stored on the group, so later draws reuse it.
			if (group.VAH < double.Epsilon)
			{
				group.VAH = group.Bar.High;
			}
			if (group.VAL < double.Epsilon)
			{
				group.VAL = group.Bar.Low;
			}
			double y = group.VAL;
			double y2 = group.VAH;
			NPointF nPointF = default(NPointF);
			TransformPoint(new NVector2DD(x, y), ref nPointF, true);
			NPointF nPointF2 = default(NPointF);
			TransformPoint(new NVector2DD(x2, y2), ref nPointF2, true);
			// The top edge comes from the VAH point and the height is VAL's Y minus VAH's Y.
			NRectangleF marketProfilegroup = new NRectangleF(nPointF.X, nPointF2.Y, nPointF2.X - nPointF.X, nPointF.Y - nPointF2.Y);
			NColorFillStyle fill = new NColorFillStyle(options.ValueAreaColor);
			ChartOptionsForm.PaintRectangle2(graphics, fill, nstrokeStyle, marketProfilegroup, '\u0106', 310);
			// HideIBLabels also hides these value-area price labels.
			if (!options.HideIBLabels)
			{
				DrawPriceLabel(group, graphics, context, x, position + (1.0 - geometry.volumeShare) * group.Duration, y, FormatPrice(y), "", options.ValueAreaColor);
				DrawPriceLabel(group, graphics, context, x, position + (1.0 - geometry.volumeShare) * group.Duration, y2, FormatPrice(y2), "", options.ValueAreaColor);
			}
		}

		/// <summary>
		/// Same layout as DrawValueArea, but uses the volume-based bounds VALVo/VAHVo and the
		/// volume colours.
		/// </summary>
		private void DrawValueAreaVolume(TPOProfitGroupInfo group, NGraphics graphics, NChartRenderingContext2D context, int position)
		{
			NStrokeStyle nstrokeStyle = new NStrokeStyle(1f, options.ValueAreaVolumeColor);
			double x = position + geometry.primaryWidth * group.Duration;
			double x2 = x + geometry.innerGap * group.Duration;
			if (group.VAHVo < double.Epsilon)
			{
				group.VAHVo = group.Bar.High;
			}
			if (group.VALVo < double.Epsilon)
			{
				group.VALVo = group.Bar.Low;
			}
			double num = group.VALVo;
			double num2 = group.VAHVo;
			NPointF nPointF = default(NPointF);
			TransformPoint(new NVector2DD(x, num), ref nPointF, true);
			NPointF nPointF2 = default(NPointF);
			TransformPoint(new NVector2DD(x2, num2), ref nPointF2, true);
			NRectangleF marketProfilegroup = new NRectangleF(nPointF.X, nPointF2.Y, nPointF2.X - nPointF.X, nPointF.Y - nPointF2.Y);
			NColorFillStyle fill = new NColorFillStyle(options.ValueAreaVolumeColor);
			ChartOptionsForm.PaintRectangle2(graphics, fill, nstrokeStyle, marketProfilegroup, '\u0179', 329);
			if (!options.HideIBLabels)
			{
				DrawPriceLabel(group, graphics, context, x, position + (1.0 - geometry.volumeShare) * group.Duration, num, FormatPrice(num), "", options.ValueAreaVolumeColor);
				DrawPriceLabel(group, graphics, context, x, position + (1.0 - geometry.volumeShare) * group.Duration, num2, FormatPrice(num2), "", options.ValueAreaVolumeColor);
			}
		}

		/// <summary>
		/// With ExtendNakedPOCLines on, the POC line runs to the next profile by ProfitStart. If
		/// there is no next profile, it runs to the latest profile, which can be this same group.
		/// Otherwise it ends inside the group's own column.
		/// </summary>
		private void DrawPocLine(TPOProfitGroupInfo group, List<TPOProfitGroupInfo> groups, NGraphics graphics, NChartRenderingContext2D context, int position)
		{
			TPOProfitGroupInfo earlierGroup = group;
			TPOProfitGroupInfo laterGroup = earlierGroup;
			ProfileLayout layout = this.geometry;
			int endPosition = -1;
			bool extend = this.options.ExtendNakedPOCLines;
			if (extend)
			{
				laterGroup = (from x in groups
					where x.ProfitStart > earlierGroup.ProfitStart
					orderby x.ProfitStart
					select x).FirstOrDefault<TPOProfitGroupInfo>();
				if (laterGroup == null)
				{
					laterGroup = (from x in groups
						orderby x.ProfitStart
						select x).Last<TPOProfitGroupInfo>();
				}
				else
				{
					laterGroup = (from x in groups
						where x.ProfitStart > earlierGroup.ProfitStart
						orderby x.ProfitStart
						select x).FirstOrDefault<TPOProfitGroupInfo>();
					if (laterGroup == null)
					{
						laterGroup = (from x in groups
							orderby x.ProfitStart
							select x).Last<TPOProfitGroupInfo>();
					}
				}
				// The search uses reference equality to turn the chosen group into its column
				// index in the list.
				int j;
				for (j = 0; j < groups.Count; j++)
				{
					if (groups[j] == laterGroup)
					{
						endPosition = j;
						break;
					}
				}
				if (endPosition < 0)
				{
					endPosition = groups.Count - 1;
				}
				// The layout is rebuilt for the later group, so the line's end uses that group's
				// volumeShare and Duration instead of this group's.
				layout = new ProfileLayout();
				layout.ApplyLayout(options, laterGroup);
			}
			else
			{
				endPosition = position;
			}
			double x2 = position + this.geometry.topMargin * earlierGroup.Duration;
			double x3 = endPosition + (1.0 - layout.volumeShare) * laterGroup.Duration;
			// The POC price is raised by half a price step, which puts the line in the middle of
			// that price row instead of on its lower edge.
			double y = earlierGroup.POC + this.options.MinPriceStepReal / 2.0;
			string text = this.FormatPrice(earlierGroup.POC);
			this.DrawPriceLabel(earlierGroup, graphics, context, x2, x3, y, text, "ᵖ", this.options.POCColor);
		}

		private void DrawVolumePocLine(TPOProfitGroupInfo group, NGraphics graphics, NChartRenderingContext2D context, int position)
		{
			// The line spans this group's column only, from its top margin to where the volume
			// share begins.
			double num = position + geometry.topMargin * group.Duration;
			double num2 = position + (1.0 - geometry.volumeShare) * group.Duration;
			double y = group.POCVo + this.options.MinPriceStepReal / 2.0;
			string text = this.FormatPrice(group.POCVo);
			this.DrawPriceLabel(group, graphics, context, num, num2, y, text, "ᵛóᶫ", this.options.POCVolumeLineColor);
		}

		/// <summary>
		/// Moves each colour channel towards 255 by factor while keeping alpha. Factor 0 leaves the
		/// colour unchanged and 1 gives white; for example, R = 100 with factor 0.5 gives 177 after
		/// truncation.
		/// </summary>
		private static Color BlendColor(float factor, Color color)
		{
			return System.Drawing.Color.FromArgb(color.A, (int)((255 - color.R) * factor + color.R), (int)((255 - color.G) * factor + color.G), (int)((255 - color.B) * factor + color.B));
		}
	}
}
