/*
 * Builds and shows a price-profile layer on a chart from minute bars. Update switches the host's
 * chart selection to 5000 five-minute bars when the current selection is coarser or shorter.
 * Dispose2 then builds profiles, grouped by week or by range as TPOParameters chooses. It keeps
 * every profile but the last in State, so a later call with the same Crc() value and last bar date
 * reuses them and builds only from the stored Revision onward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
	internal sealed partial class TpoProfileBuilder : ChartLayer
	{
		private static readonly D2DColor[] BasePalette;

		private static readonly D2DColor[] FadedPalette;

		private static readonly string FirstLabel;

		private static readonly string FallbackLabel;

		private D2DRect Bounds2;

		private string Label;

		private ChartSession Session;

		private IEnumerable<PriceAggregator> Items;

		private ChartTextRenderer.LabelInfo Host2;

		static TpoProfileBuilder()
		{
			TpoProfile.RegisterResourceResolver();
			BasePalette = new D2DColor[]
			{
				D2DColor.FromArgb(255, 50, 0),
				D2DColor.FromArgb(255, 100, 50),
				D2DColor.FromArgb(255, 150, 100),
				D2DColor.FromArgb(255, 200, 150),
				D2DColor.FromArgb(0, 50, 255),
				D2DColor.FromArgb(50, 100, 255),
				D2DColor.FromArgb(100, 150, 255),
				D2DColor.FromArgb(150, 200, 255),
				D2DColor.FromArgb(0, 200, 0),
				D2DColor.FromArgb(50, 255, 0),
				D2DColor.FromArgb(100, 255, 50),
				D2DColor.FromArgb(150, 255, 100),
				D2DColor.FromArgb(200, 255, 150),
				D2DColor.FromArgb(130, 75, 0),
				D2DColor.FromArgb(165, 100, 30),
				D2DColor.FromArgb(195, 140, 60),
				D2DColor.FromArgb(225, 170, 90),
				D2DColor.FromArgb(255, 200, 120),
				D2DColor.FromArgb(80, 80, 80),
				D2DColor.FromArgb(115, 115, 115),
				D2DColor.FromArgb(150, 150, 150),
				D2DColor.FromArgb(190, 190, 190),
				D2DColor.FromArgb(110, 165, 30),
				D2DColor.FromArgb(140, 195, 60),
				D2DColor.FromArgb(170, 225, 90),
				D2DColor.FromArgb(200, 255, 120)
			};
			FirstLabel = RealTimeVolumeRenderer.LookupText('G', 1309737403, null, 6);
			FallbackLabel = RealTimeVolumeRenderer.LookupText('ö', 1309737349, null, 1);
			// Index i here matches BasePalette[i]: the same colour with alpha set to 0.6.
			FadedPalette = new D2DColor[BasePalette.Length];
			for (int i = 0; i < BasePalette.Length; i++)
			{
				FadedPalette[i] = new D2DColor(0.6f, BasePalette[i]);
			}
		}

		public override void Update()
		{
			CandleCursorHandler value = Host as CandleCursorHandler;
			if (value == null)
			{
				return;
			}
			if (value.ChartSelection()?.SymbolSelection == null)
			{
				return;
			}
			// For example, Minute with Interval 15 needs a reload; Minute with Interval 1 and 5000
			// bars returns here; Minute with Interval 1 and 3000 bars still falls through and
			// reloads.
			bool needsReload = value.ChartSelection().Periodicity != Periodicity.Minute;
			needsReload |= value.ChartSelection().Periodicity == Periodicity.Minute && value.ChartSelection().Interval > 10;
			if (!needsReload && value.ChartSelection().BarsCount >= 5000)
			{
				return;
			}
			// The copy keeps the host's symbol selection and replaces only the bar count,
			// periodicity, interval and data filtering.
			ChartSelection selection = new ChartSelection(value.ChartSelection())
			{
				BarsCount = 5000,
				Periodicity = Periodicity.Minute,
				Interval = 5,
				FilterData = false
			};
			Chart?.LoadChartSelection(selection);
		}

		public override void Dispose2()
		{
			if (Chart == null)
			{
				return;
			}
			CandleCursorHandler value = Host as CandleCursorHandler;
			if (value == null)
			{
				return;
			}
			// A missing bar list counts as zero bars, so this guard also covers null.
			if ((value.Bars()?.Count).GetValueOrDefault() < 1)
			{
				return;
			}
			TPOParameters parameters = GetTpoParameters() as TPOParameters;
			if (parameters == null)
			{
				return;
			}
			// The Crc() value plus the date of the newest bar identify the cached state for the
			// IsSameAs check below.
			ReferenceLineState crc = new ReferenceLineState
			{
				Index = parameters.Crc(),
				LastUpdated = value.Bars().Last().Date
			};
			List<PriceAggregator> profiles;
			// Cached path: the stored profiles are kept, and the grouping chosen by GroupByWeek
			// builds only from State.Revision on, using the stored Weight.
			if (State != null && State.ReferenceLines != null && State.Revision > 0 && State.IsSameAs(crc))
			{
				profiles = new List<PriceAggregator>();
				crc.Weight = State.Weight;
				profiles.AddRange(State.ReferenceLines);
				List<PriceAggregator> newProfiles = parameters.GroupByWeek
					? BuildProfiles(value, parameters, State.Revision, State.Weight)
					: BuildTpoProfilesForRange(value, parameters, State.Revision, State.Weight);
				if (newProfiles != null)
				{
					profiles.AddRange(newProfiles);
				}
			}
			else
			{
				// Full rebuild: the minimum price step is worked out again and every profile is
				// built from scratch.
				crc.Weight = ComputeMinPriceStep(value, parameters);
				profiles = parameters.GroupByWeek
					? BuildTpoProfileList(value, parameters, crc.Weight)
					: BuildTpoProfiles(value, parameters, crc.Weight);
			}
			if (profiles == null || profiles.Count < 1)
			{
				return;
			}
			crc.ReferenceLines = new List<PriceAggregator>();
			// The last profile is left out of the cache, and its PeriodLength() becomes the
			// Revision that the next cached call resumes from.
			for (int i = 0; i < profiles.Count - 1; i++)
			{
				crc.ReferenceLines.Add(profiles[i]);
			}
			crc.Revision = profiles[profiles.Count - 1].PeriodLength();
			State = crc;
			PriceAggregator lastProfile = profiles[profiles.Count - 1];
			if (lastProfile == null)
			{
				return;
			}
			// This only widens the visible range so it takes in the last profile's span; it never
			// narrows it.
			int firstRecord = Math.Min(Chart.FirstVisibleRecord, lastProfile.PeriodLength());
			int lastRecord = Math.Max(Chart.LastVisibleRecord, lastProfile.Lookback());
			Chart.SetFirstLastVisibleRecord(firstRecord, lastRecord, true);
		}
	}
}
