/*
 * Keeps a TPO profile chart element's data request and visible range in step with its panel. On
 * detach it may replace the panel's chart request with one for 5000 five-minute bars. On layout
 * change it builds the profile list, caches all but the last profile in a ProfileSeriesContext,
 * and reuses that cache on later calls so only the recent profiles are rebuilt. It then moves the
 * chart's visible record range to the last profile. The static constructor fills the shared color
 * tables and letter strings once for all instances.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Generic;
using unvell.D2DLib;
using ChartRendering;

namespace ChartRendering
{
    internal sealed partial class TpoProfileRenderer : ChartElement
    {
        /// <summary>
        /// Holds 26 colors, filled once in the static constructor.
        /// </summary>
        private static readonly D2DColor[] DefaultLetterOutlineColors;

        /// <summary>
        /// Index-aligned with DefaultLetterOutlineColors: each entry is the matching color at alpha
        /// 0.6.
        /// </summary>
        private static readonly D2DColor[] BlendedColors;

        private static readonly string PrimaryLetters;

        private static readonly string SecondaryLetters;

        /// <summary>
        /// Cache from the last full build. It is null until a build returns at least one profile
        /// and is replaced only by another full build.
        /// </summary>
        private ProfileSeriesContext cachedSettings;

        private D2DRect BoundsRect;

        private D2DRect LabelRect;

        private string Caption;

        private SeriesCache CurrentProfile;

        private float Threshold;

        private D2DRect ClipRect;

        private CursorState filter;

        private IEnumerable<SeriesCache> items;

        private StockChartDX.PriceStyles.Settings.Interfaces.IImbalanceParametersExtensions.Ⴍ imbalanceParameters;

        [System.Security.SecuritySafeCritical]
        static TpoProfileRenderer()
        {
            ColoredAreaDataExtensions.Ⴓ();
            // Of the 26 entries, 22 come from the Ⴈ helper, each given an RGB triple plus two more
            // arguments, and the last four from plain RGB values.
            DefaultLetterOutlineColors = new D2DColor[26]
            {
                OnDrawingDeletingEventArgs.Ⴈ(255, 50, 0, '̽', 860),
                OnDrawingDeletingEventArgs.Ⴈ(255, 100, 50, 'ƨ', 457),
                OnDrawingDeletingEventArgs.Ⴈ(255, 150, 100, 'ğ', 382),
                OnDrawingDeletingEventArgs.Ⴈ(255, 200, 150, '͊', 811),
                OnDrawingDeletingEventArgs.Ⴈ(0, 50, 255, 'ȯ', 590),
                OnDrawingDeletingEventArgs.Ⴈ(50, 100, 255, 'Ȱ', 593),
                OnDrawingDeletingEventArgs.Ⴈ(100, 150, 255, 'ʡ', 704),
                OnDrawingDeletingEventArgs.Ⴈ(150, 200, 255, 'ɮ', 527),
                OnDrawingDeletingEventArgs.Ⴈ(0, 200, 0, 'ȝ', 636),
                OnDrawingDeletingEventArgs.Ⴈ(50, 255, 0, 'ɽ', 540),
                OnDrawingDeletingEventArgs.Ⴈ(100, 255, 50, '̦', 839),
                OnDrawingDeletingEventArgs.Ⴈ(150, 255, 100, 'ņ', 295),
                OnDrawingDeletingEventArgs.Ⴈ(200, 255, 150, 'Ɵ', 510),
                OnDrawingDeletingEventArgs.Ⴈ(130, 75, 0, 'ǆ', 423),
                OnDrawingDeletingEventArgs.Ⴈ(165, 100, 30, 'ŷ', 278),
                OnDrawingDeletingEventArgs.Ⴈ(195, 140, 60, 'F', 39),
                OnDrawingDeletingEventArgs.Ⴈ(225, 170, 90, 'ͅ', 804),
                OnDrawingDeletingEventArgs.Ⴈ(255, 200, 120, 'Ε', 1012),
                OnDrawingDeletingEventArgs.Ⴈ(80, 80, 80, '¯', 206),
                OnDrawingDeletingEventArgs.Ⴈ(115, 115, 115, 'Ɏ', 559),
                OnDrawingDeletingEventArgs.Ⴈ(150, 150, 150, '\u009C', 253),
                OnDrawingDeletingEventArgs.Ⴈ(190, 190, 190, '\u0005', 100),
                D2DColor.FromArgb(110, 165, 30),
                D2DColor.FromArgb(140, 195, 60),
                D2DColor.FromArgb(170, 225, 90),
                D2DColor.FromArgb(200, 255, 120)
            };
            PrimaryLetters = ClusterSummary.DecodeString(null, 7, 6L, 361120290);
            SecondaryLetters = ClusterSummary.DecodeString(null, 1, 1L, 361120365);
            // Sized from DefaultLetterOutlineColors, so the same index picks matching colors in
            // both tables.
            BlendedColors = new D2DColor[DefaultLetterOutlineColors.Length];
            for (int i = 0; i < DefaultLetterOutlineColors.Length; i++)
            {
                BlendedColors[i] = new D2DColor(0.6f, DefaultLetterOutlineColors[i]);
            }
        }

        public override void OnDetach()
        {
            ChartPanelRenderer panel = Owner as ChartPanelRenderer;
            if (panel == null)
            {
                return;
            }
            // Stops when AreSameSelection reports the panel's symbol selection as matching null.
            if (HeikinAshiBarRenderer.AreSameSelection<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(panel.Selection()?.SymbolSelection, null, 'π', 'Ϟ'))
            {
                return;
            }
            // flag ends false only for minutely data with an interval of 10 or less and at least
            // 5000 bars. Example: hourly or 15-minute data sets it at once, and 5-minute data with
            // 3000 bars sets it below. 5-minute data with 6000 bars leaves it false, so nothing
            // changes.
            bool flag = panel.Selection().Periodicity != Periodicity.Minutely;
            flag |= panel.Selection().Periodicity == Periodicity.Minutely && panel.Selection().Interval > 10;
            if (!flag && panel.Selection().BarsCount < 5000)
            {
                flag = true;
            }
            if (!flag)
            {
                return;
            }
            // Copies the current selection and forces 5000 five-minute bars with FilterData off.
            // The copy reaches the chart only when Chart is non-null.
            ChartSelection selection = new ChartSelection(panel.Selection())
            {
                BarsCount = 5000,
                Periodicity = Periodicity.Minutely,
                Interval = 5,
                FilterData = false
            };
            StockChartDX.StockChartControl stockChartControl = Chart;
            if (stockChartControl != null)
            {
                stockChartControl.ႠႭႼ(selection);
            }
        }

        public override void OnLayoutChanged()
        {
            if (Chart == null)
            {
                return;
            }
            ChartPanelRenderer panel = Owner as ChartPanelRenderer;
            if (panel == null)
            {
                return;
            }
            BarSerie series = panel.PrimarySeries();
            int? barCount = series == null ? (int?)null : LineSegment.GetBarCount<BarSerieInterface>(series, 'ʌ', '˟');
            // A null series gives a null count, which GetValueOrDefault turns into 0, so a missing
            // series and an empty series both end here.
            if (barCount.GetValueOrDefault() < 1)
            {
                return;
            }
            StockChartDX.TPOParameters parameters = GetTpoParameters() as StockChartDX.TPOParameters;
            if (parameters == null)
            {
                return;
            }
            // The new context holds the parameters' Crc and a value taken from the first bar.
            // MatchesState compares it with the cached context to decide whether cached profiles
            // can be reused.
            ProfileSeriesContext context = new ProfileSeriesContext();
            context.ႣႳ(parameters.Crc());
            context.ႣႣ(ThreeLineBreakParameters.Ⴗ<BarInterface>(ChartRenderer.GetFirstBar<BarSerie>(panel.PrimarySeries(), 352, 'ĕ'), 'O', 69));
            List<SeriesCache> profiles;
            // Incremental path: copy the cached profiles, then build only the recent ones from the
            // cached Level and Scale. BuildGroups is used when GroupByWeek is set and
            // BuildTpoRanges otherwise, and a null result leaves just the cached list.
            if (cachedSettings != null && cachedSettings.Items() != null && cachedSettings.Level() > 0 && cachedSettings.MatchesState(context))
            {
                profiles = new List<SeriesCache>();
                profiles.AddRange(cachedSettings.Items());
                List<SeriesCache> recent = parameters.GroupByWeek
                    ? BuildGroups(panel, parameters, cachedSettings.Level(), cachedSettings.Scale())
                    : BuildTpoRanges(panel, parameters, cachedSettings.Level(), cachedSettings.Scale());
                if (recent != null)
                {
                    profiles.AddRange(recent);
                }
            }
            else
            {
                // Full rebuild: the minimum price step is stored in the context first, and the
                // builders then receive context.Scale().
                context.ႣႤ(ComputeMinPriceStep(panel, parameters));
                profiles = parameters.GroupByWeek
                    ? BuildTpoLevels(panel, parameters, context.Scale())
                    : BuildTpoProfiles(panel, parameters, context.Scale());
                if (profiles == null || profiles.Count < 1)
                {
                    return;
                }
                // Only profiles before the last are cached, and the context records the last one's
                // Period. Example: 8 built profiles cache indices 0 to 6 and store the Period of
                // profile 7.
                context.ႣႨ(new List<SeriesCache>());
                for (int i = 0; i < profiles.Count - 1; i++)
                {
                    context.Items().Add(profiles[i]);
                }
                context.ႣႷ(profiles[profiles.Count - 1].Period());
                // Assigned only after a non-empty build, so an empty or null build keeps the
                // previous cache.
                cachedSettings = context;
            }
            // The incremental path can arrive here with an empty list when the cached items are
            // empty and no recent profiles were built.
            int count = profiles.Count;
            if (count < 1)
            {
                return;
            }
            SeriesCache last = profiles[count - 1];
            if (last == null)
            {
                return;
            }
            // The window starts at ClampIndex over the last profile's Period and ends at the later
            // of Chart.ႤႤႣ and that profile's Shift, so the view never ends before the last
            // profile.
            int firstRecord = VolumeOverlayController.ClampIndex(Chart.ႤႰႰ, last.Period(), '\\', 70);
            int lastRecord = Math.Max(Chart.ႤႤႣ, last.Shift());
            Chart.SetFirstLastVisibleRecord(firstRecord, lastRecord, true);
        }
    }
}
