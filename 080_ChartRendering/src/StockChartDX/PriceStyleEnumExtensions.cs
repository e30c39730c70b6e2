/*
 * Extension methods that answer per-style questions about a chart price style: its display
 * caption, which feature groups it belongs to, its default timeframe and minimum bar count, and
 * whether it can be used with the current data feed. Most answers come from a switch over
 * PriceStyleEnum, each with its own fallback for values not listed, so adding an enum member means
 * checking every switch. TryValidateStyle is the only member that reads outside state: the chart
 * context, the data feed registry and every open StockChartControl. Three internal helpers forward
 * straight to Math.Floor, Calendar.GetDayOfWeek and D2DGraphics.DrawLines.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Charting;

namespace StockChartDX
{
	public static partial class PriceStyleEnumExtensions
	{
		/// <summary>
		/// Returns Math.Floor of value, rounding toward negative infinity, so 2.7 gives 2 and -2.5
		/// gives -3; key and salt do not affect the result.
		/// </summary>
		internal static double FloorValue(double value, int key, int salt) => global::System.Math.Floor(value);
		/// <summary>
		/// Asks the given calendar for the weekday of date, so the answer follows that calendar's
		/// rules; key and salt do not affect the result.
		/// </summary>
		internal static global::System.DayOfWeek GetCalendarDayOfWeek<T0>(T0 calendar, global::System.DateTime date, int key, char salt) where T0 : global::System.Globalization.Calendar => calendar.GetDayOfWeek(date);
		/// <summary>
		/// Passes the points, color, weight, dash and cap settings unchanged to g.DrawLines; key
		/// and salt are not passed on.
		/// </summary>
		internal static void DrawStyledLines<T0>(T0 g, global::unvell.D2DLib.D2DPoint[] points, global::unvell.D2DLib.D2DColor color, float weight, global::unvell.D2DLib.D2DDashStyle dash, global::unvell.D2DLib.D2DCapStyle startCap, global::unvell.D2DLib.D2DCapStyle endCap, global::unvell.D2DLib.D2DCapStyle dashCap, global::unvell.D2DLib.D2DLineJoinStyle join, float[] dashes, char key, char salt) where T0 : global::unvell.D2DLib.D2DGraphics => g.DrawLines(points, color, weight, dash, startCap, endCap, dashCap, join, dashes);

		/// <summary>
		/// Maps a style to its localized caption from Resources.PriceStyle; any value without a
		/// case returns an empty string rather than throwing.
		/// </summary>
		public static string AsText(this PriceStyleEnum v)
		{
			switch (v)
			{
				case PriceStyleEnum.psCandleChart: return Resources.PriceStyle.CaCandle;
				case PriceStyleEnum.psOHLCBars: return Resources.PriceStyle.CaOHLC;
				case PriceStyleEnum.psPointAndFigure: return Resources.PriceStyle.CaPointAndFigure;
				case PriceStyleEnum.psRenko: return Resources.PriceStyle.CaRenko;
				case PriceStyleEnum.psKagi: return Resources.PriceStyle.CaKagi;
				case PriceStyleEnum.psThreeLineBreak: return Resources.PriceStyle.CaThreeLineBreak;
				case PriceStyleEnum.psEquiVolume: return Resources.PriceStyle.CaEquiVolume;
				case PriceStyleEnum.psEquiVolumeShadow: return Resources.PriceStyle.CaEquiVolumeShadow;
				case PriceStyleEnum.psCandleVolume: return Resources.PriceStyle.CaCandleVolume;
				case PriceStyleEnum.psHeikinAshi: return Resources.PriceStyle.CaHeikinAshi;
				case PriceStyleEnum.psLineOnClose: return Resources.PriceStyle.CaLineClose;
				case PriceStyleEnum.psCandleFootprint: return Resources.PriceStyle.CaCandlesFootprint;
				case PriceStyleEnum.psCandleImbalance: return Resources.PriceStyle.CaCandlesImbalance;
				case PriceStyleEnum.psTPO: return Resources.PriceStyle.CaTPO;
				case PriceStyleEnum.psHeatmap: return Resources.PriceStyle.CaHeatmap;
				case PriceStyleEnum.psArea: return Resources.PriceStyle.CaArea;
			}

			return string.Empty;
		}

		/// <summary>
		/// Seven styles count as standard, split into three groups that all return true; every
		/// other value, including unlisted ones, returns false.
		/// </summary>
		public static bool IsStandard(this PriceStyleEnum v)
		{
			switch (v)
			{
				case PriceStyleEnum.psCandleChart:
				case PriceStyleEnum.psOHLCBars:
					return true;

				case PriceStyleEnum.psHeikinAshi:
				case PriceStyleEnum.psLineOnClose:
				case PriceStyleEnum.psCandleFootprint:
				case PriceStyleEnum.psCandleImbalance:
					return true;

				case PriceStyleEnum.psArea:
					return true;
			}

			return false;
		}

		/// <summary>
		/// Only psTPO returns false; listed styles and any value without a case fall through to
		/// true.
		/// </summary>
		public static bool CanDrawObjects(this PriceStyleEnum v)
        {
            switch (v)
            {
                case PriceStyleEnum.psCandleChart:
                case PriceStyleEnum.psOHLCBars:
                case PriceStyleEnum.psPointAndFigure:
                case PriceStyleEnum.psRenko:
                case PriceStyleEnum.psKagi:
                case PriceStyleEnum.psThreeLineBreak:
                case PriceStyleEnum.psEquiVolume:
                case PriceStyleEnum.psEquiVolumeShadow:
                case PriceStyleEnum.psCandleVolume:
                case PriceStyleEnum.psHeikinAshi:
                case PriceStyleEnum.psLineOnClose:
                case PriceStyleEnum.psCandleFootprint:
                case PriceStyleEnum.psCandleImbalance:
                case PriceStyleEnum.psHeatmap:
                case PriceStyleEnum.psArea:
                    return true;

                case PriceStyleEnum.psTPO:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike CanDrawObjects, a value without a case returns false here, so a new enum member
        /// reports no parameters until it is added to this list.
        /// </summary>
        public static bool HasParameters(this PriceStyleEnum v)
        {
            switch (v)
            {
                case PriceStyleEnum.psCandleChart:
                case PriceStyleEnum.psOHLCBars:
                case PriceStyleEnum.psPointAndFigure:
                case PriceStyleEnum.psRenko:
                case PriceStyleEnum.psKagi:
                case PriceStyleEnum.psThreeLineBreak:
                case PriceStyleEnum.psEquiVolume:
                case PriceStyleEnum.psEquiVolumeShadow:
                case PriceStyleEnum.psCandleVolume:
                case PriceStyleEnum.psHeikinAshi:
                case PriceStyleEnum.psLineOnClose:
                case PriceStyleEnum.psCandleFootprint:
                case PriceStyleEnum.psCandleImbalance:
                case PriceStyleEnum.psTPO:
                case PriceStyleEnum.psHeatmap:
                case PriceStyleEnum.psArea:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A narrower set than HasParameters: these eight styles return true and every other value
        /// returns false.
        /// </summary>
        public static bool RequireParameters(this PriceStyleEnum v)
        {
            switch (v)
            {
                case PriceStyleEnum.psPointAndFigure:
                case PriceStyleEnum.psKagi:
                case PriceStyleEnum.psRenko:
                case PriceStyleEnum.psThreeLineBreak:
                    return true;

                case PriceStyleEnum.psCandleFootprint:
                case PriceStyleEnum.psCandleImbalance:
                case PriceStyleEnum.psTPO:
                case PriceStyleEnum.psHeatmap:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true for every style.
        /// </summary>
        public static bool HasOverlay(this PriceStyleEnum v)
		{
			return true;
		}

		/// <summary>
		/// Enum.GetValues yields every defined member in order of underlying value; the Cast runs
		/// lazily when the sequence is enumerated.
		/// </summary>
		public static IEnumerable<PriceStyleEnum> GetAvailableStyles()
		{
			return Enum.GetValues(typeof(PriceStyleEnum)).Cast<PriceStyleEnum>();
		}

		/// <summary>
		/// Returns true with an empty error, or false with the first failed check's localized
		/// message. The context and its selection are checked before any feed lookup, so a null
		/// context fails here instead of throwing.
		/// </summary>
		internal static bool TryValidateStyle(this PriceStyleEnum style, AverageTrueRangeIndicator context, out string error)
		{
			error = string.Empty;

			if (context?.GetSecondaryColor()?.SymbolSelection == null)
			{
				error = LocalizedStrings.GetAreaText();
				return false;
			}
			// The feed is looked up from the same GetSecondaryColor result whose SymbolSelection
			// was just checked for null.
			var df = DataFeed.AvailableDataFeeds.GetByChartSelection(context.GetSecondaryColor());
			if (df == null)
			{
				error = LocalizedStrings.GetImbalanceAltText();
				return false;
			}

			switch (style)
            {
				case PriceStyleEnum.psHeatmap:
                    {
						// The style-specific checks replace df with a feed found through
						// GetFillColor, so the feed checked above no longer matters for these
						// styles.
						df = DataFeed.AvailableDataFeeds.GetBySymbolSelection(context.GetFillColor());
						if (df == null)
						{
							error = LocalizedStrings.GetImbalanceAltText();
							return false;
						}

						// Heatmap needs both the Volume and DOM feature flags, and each missing
						// flag gives its own message.
						if (!df.CONFIG.Features.HasFlag(DataFeed.DatafeedFeatures.Volume))
						{
							error = LocalizedStrings.GetSeriesText();
							return false;
						}

						if (!df.CONFIG.Features.HasFlag(DataFeed.DatafeedFeatures.DOM))
						{
							error = LocalizedStrings.GetStyleAltText();
							return false;
						}

						// Counts every open chart control already set to heatmap, which can
						// include the control that is asking. With two such charts open,
						// ObjectCount is 2 and a third is refused.
						var ObjectCount = 0;
						foreach (var x in StockChartControl.Instances)
						{
							if (x.priceStyle == PriceStyleEnum.psHeatmap)
								ObjectCount++;
						}

						if (ObjectCount >= 2)
						{
							error = string.Format(LocalizedStrings.GetVolumeAltText(), style.AsText());
							return false;
						}

						break;
                    }
				case PriceStyleEnum.psCandleImbalance:
                case PriceStyleEnum.psCandleFootprint:
                {
					df = DataFeed.AvailableDataFeeds.GetBySymbolSelection(context.GetFillColor());
					if (df == null)
					{
						error = LocalizedStrings.GetImbalanceAltText();
						return false;
					}

					if (!df.CONFIG.Features.HasFlag(DataFeed.DatafeedFeatures.Volume))
					{
						error = LocalizedStrings.GetSeriesText();
						return false;
					}

					// A missing LastTradeAggressor flag gives the same message as a missing Volume
					// flag, so the message alone does not tell which flag failed.
					if (!df.CONFIG.Features.HasFlag(DataFeed.DatafeedFeatures.LastTradeAggressor))
					{
						error = LocalizedStrings.GetSeriesText();
						return false;
					}

					break;
				}

				// Styles without a case pass once the context and feed checks above succeed.
				default: return true;
			}

			return true;
		}

		/// <summary>
		/// TPO and heatmap are locked to a timeframe; they are also the two styles that get a
		/// non-daily default in GetDefaultTimeframe.
		/// </summary>
		public static bool CanChangeTimeframe(this PriceStyleEnum style)
		{
			switch (style)
			{
				case PriceStyleEnum.psTPO:
				case PriceStyleEnum.psHeatmap:
					return false;
			}

			return true;
		}

		/// <summary>
		/// For example, psTPO gives 5 minutes, psHeatmap 10 seconds, and psCandleChart falls
		/// through to daily.
		/// </summary>
		public static DataFeed.PeriodicityPair GetDefaultTimeframe(this PriceStyleEnum style)
		{
			if (style == PriceStyleEnum.psTPO)
				return DataFeed.PeriodicityPair.tf5Minutes;

			if (style == PriceStyleEnum.psHeatmap)
				return DataFeed.PeriodicityPair.tf10Seconds;

			return DataFeed.PeriodicityPair.tfDaily;
		}

		/// <summary>
		/// TPO asks for 5000 bars and heatmap for 1000; every other style needs only 3.
		/// </summary>
		public static int MinBarsCount(this PriceStyleEnum style)
		{
			switch (style)
			{
				case PriceStyleEnum.psTPO:
					return 5000;

				case PriceStyleEnum.psHeatmap:
					return 1000;
			}

			return 3;
		}
	}
}
