/*
 * Decides whether the chart's visible record range should be moved to show this provider's price
 * blocks, and applies that range when it changes. CanRemove returns false at the first missing
 * prerequisite: chart, owner, bar count, parameters, blocks, items or summary. It then widens or
 * clamps a RangeFilter before handing it to the chart. GetValueRange scans the cached blocks for
 * the vertical extent and falls back to the base range when none is usable.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DataFeed;
using StockChartDX;
using StockChartDX.Resources;

namespace Charting
{

	sealed partial class ChartTooltipProvider : SeriesIndicator
    {
		public override bool CanRemove()
		{
			RangeFilter range = new RangeFilter();
			if (base.Chart == null)
				return false;

			AverageTrueRangeIndicator indicator = Owner as AverageTrueRangeIndicator;
			if (indicator == null)
				return false;

			BarSerie serie = indicator.GetLineWidth();
			int? barCount = serie == null
				? null
				: OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(serie, 'ɔ', 605);
			if (barCount.GetValueOrDefault() < 1)
				return false;

			TPOParameters parameters = GetTpoParameters();
			if (parameters == null)
				return false;

			List<PageCache2> pages = BuildTpoBlocks(parameters, indicator);
			if (pages == null || pages.Count < 1)
				return false;

			int itemCount = base.Chart.CountSeriesItems();
			if (itemCount < 1)
				return false;

			ProfileSummary summary = Summary;
			if (summary == null)
				return false;

			range.Minimum = base.Chart.FirstVisibleIndex;
			range.Maximum = base.Chart.LastIndex;
			// A visible window already at least summary.Span() wide is left alone.
			if (range.Maximum - range.Minimum >= summary.Span())
				return false;

			if (summary.Start() == 1)
			{
				// Near the end, with itemCount 100 and Maximum 99, the gap is 1, so the window
				// becomes the last block's PageIndex through 99; otherwise Minimum is lowered to
				// Upper() and Maximum raised to Anchor().
				if (itemCount - range.Maximum < 2)
				{
					range.Maximum = itemCount - 1;
					range.Minimum = pages[pages.Count - 1].PageIndex;
				}
				else
				{
					if (range.Minimum > summary.Upper())
						range.Minimum = summary.Upper();
					if (range.Maximum < summary.Anchor())
						range.Maximum = summary.Anchor();
				}
			}
			else
			{
				while (true)
				{
					// The predicate is created once and bound to range, so each pass tests the
					// bounds as they have grown so far.
					if (range.Predicate == null)
						range.Predicate = new Func<PageCache2, bool>(range.Matches);

					if (pages.Where(range.Predicate).Count() > 0)
						break;

					bool expanded = false;
					// Maximum grows one step per pass up to itemCount before Minimum shrinks
					// toward 0; with neither able to move, no block matches and the method returns
					// false.
					if (range.Maximum < itemCount)
					{
						range.Maximum++;
						expanded = true;
					}
					else if (range.Minimum > 0)
					{
						range.Minimum--;
						expanded = true;
					}

					if (!expanded)
						return false;
				}
			}

			// The result is true only when the chart's visible records actually change.
			if (base.Chart.FirstVisibleIndex == range.Minimum && base.Chart.LastIndex == range.Maximum)
				return false;

			base.Chart.SetFirstLastVisibleRecord(range.Minimum, range.Maximum, true);
			return true;
		}

		public override void Recalculate()
		{
			Layout.Source = null;
			Refresh();
		}

		public override void Initialize(StockChartControl chart, ChartIndicator2 owner)
		{
			base.Chart = chart;
			// The chart is reassigned on every call, but invalidation happens only when the owner
			// changes.
			if (Owner != owner)
			{
				Owner = owner;
				Invalidate();
			}
		}

		public override void GetValueRange(out double min, out double max)
		{
			if (items == null)
			{
				base.GetValueRange(out min, out max);
				return;
			}

			// Starting at the infinities lets the first box set both bounds.
			min = double.PositiveInfinity;
			max = double.NegativeInfinity;

			foreach (PageCache2 page in items)
			{
				if (page == null)
					continue;

				foreach (var level in page.pages)
				{
					if (level.Value == null)
						continue;

					foreach (var box in level.Value)
					{
						if (box.Value == null)
							continue;

						min = OnFlatOpenPositionArgs.SelectMathResult(min, box.Value.Minimum(), 146, 162);
						max = RectangleTool.ClampMax(max, box.Value.Maximum(), 403, 'Ə');
					}
				}
			}

			// If either bound fails its check, both are replaced by the base range.
			if (!Cursors.IsValidPriceValue(min, 'Ť', 358) || !calneVo.Extensions.IsValidPrice(max))
				base.GetValueRange(out min, out max);
		}
	}
}
