/*
 * Keeps a tooltip indicator's data and cached page layout in step with the chart it belongs to,
 * working only when its owner is an AverageTrueRangeIndicator. The static constructor builds a
 * fixed outline palette and derives a semi-transparent fill palette from it. Invalidate asks the
 * chart to reload when the owner's selection is too coarse or too short. Refresh builds or extends
 * a list of PageCache2 pages, keeps a reusable copy in Layout.Source and then widens the chart's
 * visible record range to cover the newest page.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;

namespace Charting
{
	internal sealed partial class ChartTooltipProvider : SeriesIndicator
	{
		static ChartTooltipProvider()
		{
			LineOnCloseRenderer.RegisterResourceResolver();
			DefaultOutlinePalette = new D2DColor[]
			{
				ColorHelpers.MakeD2DColor(255, 50, 0, 433, 495),
				ColorHelpers.MakeD2DColor(255, 100, 50, 970, 916),
				ColorHelpers.MakeD2DColor(255, 150, 100, 663, 713),
				ColorHelpers.MakeD2DColor(255, 200, 150, 280, 326),
				ColorHelpers.MakeD2DColor(0, 50, 255, 478, 384),
				ColorHelpers.MakeD2DColor(50, 100, 255, 261, 347),
				ColorHelpers.MakeD2DColor(100, 150, 255, 394, 468),
				ColorHelpers.MakeD2DColor(150, 200, 255, 890, 804),
				ColorHelpers.MakeD2DColor(0, 200, 0, 984, 902),
				ColorHelpers.MakeD2DColor(50, 255, 0, 987, 901),
				ColorHelpers.MakeD2DColor(100, 255, 50, 513, 607),
				ColorHelpers.MakeD2DColor(150, 255, 100, 424, 502),
				ColorHelpers.MakeD2DColor(200, 255, 150, 643, 733),
				ColorHelpers.MakeD2DColor(130, 75, 0, 138, 212),
				ColorHelpers.MakeD2DColor(165, 100, 30, 613, 571),
				ColorHelpers.MakeD2DColor(195, 140, 60, 595, 525),
				ColorHelpers.MakeD2DColor(225, 170, 90, 91, 5),
				ColorHelpers.MakeD2DColor(255, 200, 120, 100, 58),
				ColorHelpers.MakeD2DColor(80, 80, 80, 60, 98),
				ColorHelpers.MakeD2DColor(115, 115, 115, 931, 1021),
				ColorHelpers.MakeD2DColor(150, 150, 150, 269, 339),
				ColorHelpers.MakeD2DColor(190, 190, 190, 868, 826),
				D2DColor.FromArgb(110, 165, 30),
				D2DColor.FromArgb(140, 195, 60),
				D2DColor.FromArgb(170, 225, 90),
				D2DColor.FromArgb(200, 255, 120)
			};
			PrimaryLabel = CandlesFootprintImbalanceAborptionParameters.DecodeString(4, null, 1181158710);
			AlternateLabel = CandlesFootprintImbalanceAborptionParameters.DecodeString(4, null, 1181158671);
			// The fill palette matches the outline palette index for index, so a colour picked by
			// index is valid in both arrays.
			DefaultFillPalette = new D2DColor[DefaultOutlinePalette.Length];
			for (int i = 0; i < DefaultOutlinePalette.Length; i++)
			{
				// Each fill keeps the outline colour but sets alpha to 0.6.
				DefaultFillPalette[i] = new D2DColor(0.6f, DefaultOutlinePalette[i]);
			}
		}

		public override void Invalidate()
		{
			AverageTrueRangeIndicator indicator = Owner as AverageTrueRangeIndicator;
			bool flag = indicator == null;
			if (flag)
			{
				return;
			}
			ChartSelection selection = indicator.GetSecondaryColor();
			// The null-conditional turns a missing selection into a null argument, so a missing
			// selection reaches this comparison instead of throwing here.
			bool flag2 = LineOnCloseRenderer.AreSymbolsEqual<SymbolSelection, SymbolSelection>(selection?.SymbolSelection, null, 970, '\u0385');
			if (flag2)
			{
				return;
			}
			// A reload is skipped only when the data is minutely, the interval is at most 10 and
			// there are at least 5000 bars. For example, minutely with interval 1 and 3000 bars
			// reloads, while minutely with interval 5 and 5000 bars does not.
			bool needsReload = selection.Periodicity != Periodicity.Minutely;
			needsReload |= selection.Periodicity == Periodicity.Minutely && selection.Interval > 10;
			if (!needsReload && selection.BarsCount < 5000)
			{
				needsReload = true;
			}
			if (!needsReload)
			{
				return;
			}
			// The requested selection (minutely, interval 5, 5000 bars) passes every test above,
			// so the next Invalidate does not request it again.
			ChartSelection reloadSelection = new ChartSelection(selection)
			{
				BarsCount = 5000,
				Periodicity = Periodicity.Minutely,
				Interval = 5,
				FilterData = false
			};
			StockChartControl chart = base.Chart;
			if (chart != null)
			{
				chart.RaiseChartSelectionChanged(reloadSelection);
			}
		}

		public override void Refresh()
		{
			if (base.Chart == null)
			{
				return;
			}
			AverageTrueRangeIndicator indicator = Owner as AverageTrueRangeIndicator;
			if (indicator == null)
			{
				return;
			}
			BarSerie bars = indicator.GetLineWidth();
			// A null bar series gives a null count, which GetValueOrDefault turns into 0, so the
			// method also returns when there is no series.
			int? barCount = bars != null ? new int?(OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(bars, 'D', 77)) : null;
			if (barCount.GetValueOrDefault() < 1)
			{
				return;
			}
			TPOParameters parameters = GetTpoParameters();
			if (parameters == null)
			{
				return;
			}
			ChartPageState state = new ChartPageState();
			// The cache key pairs a checksum of the parameters with the date of the first bar. A
			// change to either makes the cached pages unusable.
			state.Index = parameters.Crc();
			state.Timestamp = ColoredAreaDataExtensions.GetBarDate<BarInterface>(LineOnCloseParameters.GetFirstBar<BarSerie>(indicator.GetLineWidth(), 198, 168), '\u0139', '\u0131');
			List<PageCache2> pages;
			ChartPageState cached = Layout.Source;
			// Reuse needs stored items and a Priority above 0. If the last page's PageIndex was 0,
			// every refresh takes the full rebuild path.
			if (cached != null && cached.Items != null && cached.Priority > 0 && cached.IsEquivalentTo(state))
			{
				pages = new List<PageCache2>();
				pages.AddRange(cached.Items);
				// Only pages from the stored Priority index onward are rebuilt, using the stored
				// Ratio so their price step matches the cached pages.
				List<PageCache2> newPages = parameters.GroupByWeek
					? BuildAreas(indicator, parameters, cached.Priority, cached.Ratio)
					: BuildTpoPeriodsFrom(indicator, parameters, cached.Priority, cached.Ratio);
				if (newPages != null)
				{
					pages.AddRange(newPages);
				}
			}
			else
			{
				state.Ratio = ComputeMinPriceStep(indicator, parameters);
				pages = parameters.GroupByWeek
					? BuildTpoPeriods(indicator, parameters, state.Ratio)
					: BuildTpoProfiles(indicator, parameters, state.Ratio);
				if (pages == null || pages.Count < 1)
				{
					return;
				}
				state.Items = new List<PageCache2>();
				// Every page except the last is cached. The last page's PageIndex becomes
				// Priority, so the next refresh rebuilds that page and any after it.
				for (int i = 0; i < pages.Count - 1; i++)
				{
					state.Items.Add(pages[i]);
				}
				state.Priority = pages[pages.Count - 1].PageIndex;
				Layout.Source = state;
			}
			int count = pages.Count;
			if (count < 1)
			{
				return;
			}
			PageCache2 lastPage = pages[count - 1];
			if (lastPage == null)
			{
				return;
			}
			int first = DepthLevel.ClampValue(base.Chart.FirstVisibleIndex, lastPage.PageIndex, 467, 499);
			// The end of the visible range is never pulled back. It grows to the last page's Depth
			// only when that lies past the current LastIndex.
			int last = Math.Max(base.Chart.LastIndex, lastPage.Depth);
			base.Chart.SetFirstLastVisibleRecord(first, last, true);
		}

		private static readonly D2DColor[] DefaultOutlinePalette;

		private static readonly D2DColor[] DefaultFillPalette;

		private static readonly string PrimaryLabel;

		private static readonly string AlternateLabel;

		private D2DRect ValueRect;

		private D2DRect TitleRect;

		private string label;

		private PageCache2 DetailItem;

		private D2DRect HitRect;

		private ChartTooltipProvider.ProfileSummary Summary;

		/// <summary>
		/// Its Source holds the ChartPageState that Refresh reuses between calls.
		/// </summary>
		private LineSegment.StyleState Layout;
	}
}
