/*
 * Builds time-price profiles for the attached chart series and keeps cached results so a later
 * pass can reuse them. A static constructor fills a fixed color palette and a dimmed copy of it.
 * OnReset asks the chart for a new data selection of 5000 bars at periodicity 1 with interval 5
 * when the loaded data does not already match that shape. OnDetach builds profile blocks from the
 * loaded bars, or extends the cached Layout when it still matches the current parameters. It then
 * sets the chart's visible record range around the last profile.
 */
using System;
using System.Collections.Generic;
using System.Security;
using unvell.D2DLib;

namespace ChartRendering
{

    internal sealed partial class TpoProfileBuilder : ChartPanel
    {

        /// <summary>
        /// Holds 26 colors. The last four come straight from RGB values and the rest from Ⴓ calls.
        /// </summary>
        private static readonly D2DColor[] ChartPalette;

        /// <summary>
        /// Each entry is the ChartPalette color at the same index with alpha 0.6, so both arrays
        /// always have the same length.
        /// </summary>
        private static readonly D2DColor[] DimmedPalette;

        /// <summary>
        /// Assigned once in the static constructor from ResourceStrings.DecodeString.
        /// </summary>
        private static readonly string PrimaryKey;

        private static readonly string SecondaryKey;

        private string Title;

        private D2DRect Bounds;

        private string Caption;

        private float Spacing;

        private TpoProfileBuilder.ChartRangeState Options;

        private StockChartDX.OnRequestAddIndicatorArgs.IndicatorRequestState Provider;

        [SecuritySafeCritical]
        static TpoProfileBuilder()
        {
            StockChartDX.VolumeByPriceParameters.Ⴓ();
            ChartPalette = new D2DColor[]
            {
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(255, 50, 0, 'Ċ', 304),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(255, 100, 50, 'ϋ', 1009),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(255, 150, 100, '~', 68),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(255, 200, 150, 'ǔ', 494),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(0, 50, 255, 'h', 82),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(50, 100, 255, 'Ð', 234),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(100, 150, 255, 'ϒ', 1000),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(150, 200, 255, '\n', 48),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(0, 200, 0, 'ɴ', 590),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(50, 255, 0, '\u009D', 167),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(100, 255, 50, 'N', 116),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(150, 255, 100, 'Ř', 354),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(200, 255, 150, 'Ĉ', 306),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(130, 75, 0, 'ȳ', 521),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(165, 100, 30, 'í', 215),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(195, 140, 60, 'Ö', 236),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(225, 170, 90, ';', 1),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(255, 200, 120, '\u034F', 885),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(80, 80, 80, 'ʏ', 693),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(115, 115, 115, '̡', 795),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(150, 150, 150, '̀', 826),
            StockChartDX.OnHLineMovedEventArgs.Ⴓ(190, 190, 190, '\u001B', 33),
            D2DColor.FromArgb(110, 165, 30),
            D2DColor.FromArgb(140, 195, 60),
            D2DColor.FromArgb(170, 225, 90),
            D2DColor.FromArgb(200, 255, 120)
            };
            PrimaryKey = ResourceStrings.DecodeString(null, 6, 1794150083);
            SecondaryKey = ResourceStrings.DecodeString(null, 8, 1794149914);
            // The dimmed array is sized from ChartPalette after ChartPalette is filled, so the
            // copy loop covers every entry.
            DimmedPalette = new D2DColor[ChartPalette.Length];
            for (int i = 0; i < ChartPalette.Length; i++)
            {
                DimmedPalette[i] = new D2DColor(0.6f, ChartPalette[i]);
            }
        }

        public override void OnReset()
        {
            // Only ChartDataLoader series carry the selection that is checked below. Any other
            // series leaves the chart unchanged.
            ChartDataLoader loader = base.Series as ChartDataLoader;
            if (loader == null)
            {
                return;
            }
            // Returns early when AreSymbolsEqual reports the current selection's symbol as equal
            // to null.
            if (PercentLineDrawing.AreSymbolsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(loader.GetTextColor()?.SymbolSelection, null, 64, '\u0006'))
            {
                return;
            }
            // After these steps, flag stays false only when periodicity is 1, interval is at most
            // 10 and BarsCount is at least 5000. For example, periodicity 1, interval 5 and 6000
            // bars makes no request, while interval 15 does.
            bool flag = !(loader.GetTextColor().Periodicity == (DataFeed.Periodicity)1);
            flag |= loader.GetTextColor().Periodicity == (DataFeed.Periodicity)1 && loader.GetTextColor().Interval > 10;
            if (!flag && loader.GetTextColor().BarsCount < 5000)
            {
                flag = true;
            }
            if (!flag)
            {
                return;
            }
            // Copies the current selection and overrides only the bar count, periodicity, interval
            // and filtering. A selection that already equals this request leaves flag false on the
            // next reset.
            DataFeed.ChartSelection selection = new DataFeed.ChartSelection(loader.GetTextColor())
            {
                BarsCount = 5000,
                Periodicity = (DataFeed.Periodicity)1,
                Interval = 5,
                FilterData = false
            };
            StockChartDX.StockChartControl chart = base.Chart;
            if ((object)chart == null)
            {
                return;
            }
            chart.ႭႨႼ(selection);
        }

        public override void OnDetach()
        {
            if ((object)base.Chart == null)
            {
                return;
            }
            ChartDataLoader loader = base.Series as ChartDataLoader;
            if (loader == null)
            {
                return;
            }
            DataFeed.BarSerie bars = loader.GetLineStyle();
            // A null bar serie yields a null count, which GetValueOrDefault turns into 0, so the
            // method stops here.
            int? barCount = (object)bars == null
                ? default(int?)
                : new int?(StockChartDX.VolumeOverlayParameters.Ⴀ<DataFeed.BarSerieInterface>(bars, 606, 'ɲ'));
            if (barCount.GetValueOrDefault() < 1)
            {
                return;
            }
            StockChartDX.TPOParameters parameters = (StockChartDX.TPOParameters)CreateParameters();
            if (parameters == null)
            {
                return;
            }
            SeriesState state = new SeriesState();
            // The parameter Crc and the bar date together form the key that IsEqualTo compares
            // against the cached Layout.
            state.set_Count(parameters.Crc());
            state.set_Timestamp(TironeLevelsDrawing.GetBarDate<DataFeed.BarInterface>(StockChartDX.TradesAndVolumesDisplayItemExtensions.Ⴓ<DataFeed.BarSerie>(loader.GetLineStyle(), 'ʃ', 668), 'ɧ', 567));

            List<VolumeProfileCalculator> profiles;
            bool rebuilt = true;
            // Cached profiles are reused only when Layout exists, has items and a positive Depth,
            // and matches the new key.
            bool incremental = Layout != null
                && Layout.get_Items() != null
                && Layout.get_Depth() > 0
                && Layout.IsEqualTo(state);
            if (incremental)
            {
                profiles = new List<VolumeProfileCalculator>();
                state.set_Weight(Layout.get_Weight());
                profiles.AddRange(Layout.get_Items());
                // Only the blocks after the cached ones are built, using the cached Depth and
                // Weight. GroupByWeek chooses the builder on both this path and the full-build
                // path.
                List<VolumeProfileCalculator> added = parameters.GroupByWeek
                    ? BuildBarGroups(loader, parameters, Layout.get_Depth(), Layout.get_Weight())
                    : BuildTpoBlocksByCount(loader, parameters, Layout.get_Depth(), Layout.get_Weight());
                if (added != null)
                {
                    profiles.AddRange(added);
                }
                else
                {
                    // A null result keeps the cached items as the profile list and leaves Layout
                    // unchanged.
                    rebuilt = false;
                }
            }
            else
            {
                // A full rebuild computes a new price step first, because both builders take it as
                // the weight.
                state.set_Weight(ComputePriceStep(loader, parameters));
                profiles = parameters.GroupByWeek
                    ? BuildTpoBlocks(loader, parameters, state.get_Weight())
                    : BuildTpoProfiles(loader, parameters, state.get_Weight());
                if (profiles == null || profiles.Count < 1)
                {
                    return;
                }
            }

            if (rebuilt)
            {
                state.set_Items(new List<VolumeProfileCalculator>());
                // Every profile except the last is cached, and Depth records the last profile's
                // Period. For example, with 4 profiles, 3 are cached and Depth is
                // profiles[3].Period(), so the next incremental pass rebuilds the last profile.
                for (int i = 0; i < profiles.Count - 1; i++)
                {
                    state.get_Items().Add(profiles[i]);
                }
                state.set_Depth(profiles[profiles.Count - 1].Period());
                Layout = state;
            }

            // On the incremental path the list can be empty if the cached items were empty and
            // nothing was added.
            int count = profiles != null ? profiles.Count : 0;
            if (count < 1)
            {
                return;
            }
            VolumeProfileCalculator last = profiles[count - 1];
            if (last == null)
            {
                return;
            }
            // The first visible record comes from SelectSmaller on the chart's current value and
            // the last profile's Period. The last visible record is at least that profile's bar
            // index.
            int firstRecord = VolumeProfileCalculator.SelectSmaller(base.Chart.ႣႰႰ, last.Period(), 'Ϙ', 928);
            int lastRecord = Math.Max(base.Chart.ႣႣႨ, last.BarIndex());
            base.Chart.SetFirstLastVisibleRecord(firstRecord, lastRecord, true);
        }
    }
}
