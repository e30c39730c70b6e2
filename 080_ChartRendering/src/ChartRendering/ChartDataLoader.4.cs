/*
 * Maps each bar builder's creation time to an index in the chart's date list and passes the
 * builder and index to ProcessSeries. RunLoad drives the load: it calls BuildTimeLevels when a
 * cursor is set, then LoadBars when a mode is set. The nested LevelBucket holds buy and sell
 * volumes and trade counts for one level and derives totals, delta, percentages and formatted
 * display values from them.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace ChartRendering
{
	internal sealed partial class ChartDataLoader : DrawingObject2
	{
		private void LoadBars()
		{
			// Both early returns come before dates[0] and dates[Count - 1] are read, so an empty
			// list cannot cause an index error.
			var dates = (List<DateTime>)((BarSerieInterface)GetLineStyle()).GetDateAsList(-1);
			if (dates == null)
				return;

			if (dates.Count < 1)
				return;

			var now = SpeedLinesDrawing.ResolveDate(346, 341);
			var dtFrom = dates[0];
			var dtTo = dates[dates.Count - 1];
			var n = StockChartDX.IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.GetCurrentTimeframe<ChartSelection>(GetTextColor(), 'q', 18);
			// n is raised to at least 1 before it is passed to OffsetTime.
			if (n < 1)
				n = 1;
			// lastBarOpen decides below whether builders created after the last date are attached
			// to the last index or skipped.
			var lastBarOpen = IndicatorObject.OffsetTime(ref dtTo, n, 435, 415) >= now;

			var builders = state.mode.GetBarBuilders() as List<BarSeriesBuilder>;
			if (builders == null)
				return;

			if (builders.Count < 1)
				return;

			// The clear comes after the early returns, so a missing or empty builder list leaves
			// the earlier contents in place.
			LayoutsByVolume().Clear();
			foreach (var builder in builders)
			{
				if (builder == null)
					continue;

				var barTime = ChartMath.ToLocalTimeValue(ref builder.CreatedAt, 462, 430);
				if (barTime < dtFrom)
					continue;

				var index = -1;
				// Builders before the first date are skipped; builders after the last date go to
				// the last index only while lastBarOpen holds.
				if (barTime > dtTo)
				{
					if (!lastBarOpen)
						continue;
					index = dates.Count - 1;
				}
				else
				{
					// The scan takes the first date at or after barTime whose offset value from
					// OffsetTime is not below it. For dates 10:00, 10:05 and 10:10 and a barTime
					// of 10:03, the first candidate is 10:05, chosen only if the offset value is
					// at least 10:05. If nothing matches, index stays -1 and ProcessSeries still
					// receives it.
					for (var i = 0; i < dates.Count; i++)
					{
						var date = dates[i];
						if (date >= barTime && IndicatorObject.OffsetTime(ref barTime, n, 275, 319) >= date)
						{
							index = i;
							break;
						}
					}
				}

				ProcessSeries(builder, index);
			}
		}

		private ChartDataLoader Resolve(Guid tickUID, ChartDataLoader data)
		{
			return this;
		}

		private void RunLoad()
		{
			// The catch swallows every exception, so a failure in BuildTimeLevels also means
			// LoadBars does not run for this call.
			try
			{
				if (state.cursor != null)
					BuildTimeLevels();
				
				if (state.mode != null)
					LoadBars();
			}
			catch { }
		}

		/// <summary>
		/// BinaryReader.ReadSingle reads four bytes at the current position and advances the reader
		/// past them.
		/// </summary>
		internal static float ReadRecordValue<T>(T reader, short tag, short check) where T : BinaryReader
		{
			return reader.ReadSingle();
		}

		internal static void SeekRecord<T>(T stream, long position, char tag, short check) where T : Stream
		{
			stream.Position = position;
		}

		/// <summary>
		/// Copies the bar's date and OHLCV values into the caller's ref variables.
		/// </summary>
		internal static void ReadBarValues<T>(T bar, ref DateTime date, ref double open, ref double high, ref double low, ref double close, ref double volume, int tag, short check) where T : BarInterface
		{
			bar.GetValues(out date, out open, out high, out low, out close, out volume);
		}

		public sealed partial class LevelBucket
		{
			private double buyVolume;
			private double sellVolume;
			private int sellTrades;
			/// <summary>
			/// BuyTrades is kept in tradeCounters.index rather than in a plain field.
			/// </summary>
			private ElementState.ChartIndexHolder tradeCounters = new ElementState.ChartIndexHolder();

			public double BuyVolume { get { return buyVolume; } set { buyVolume = value; } }
			public double SellVolume { get { return sellVolume; } set { sellVolume = value; } }
			public int BuyTrades { get { return tradeCounters.index; } set { tradeCounters.index = value; } }
			public int SellTrades { get { return sellTrades; } set { sellTrades = value; } }

			public double TotalVolume { get { return BuyVolume + SellVolume; } }
			public int TotalTrades { get { return BuyTrades + SellTrades; } }
			/// <summary>
			/// With a buy volume of 30 and a sell volume of 50, Delta is 20 and TotalVolume is 80.
			/// </summary>
			public double Delta { get { return SellVolume - BuyVolume; } }

			public double DeltaPercent
			{
				get
				{
					var basis = SeriesBuilder.RoundToTick(BuyVolume, SellVolume, 'Ə', 441);
					// When the basis is effectively zero, the getter returns 0 instead of dividing
					// by it.
					if (ChartMath.AbsoluteOffset(basis, 'Ϧ', 985) < double.Epsilon)
						return 0d;
					return 100d * (Delta / basis);
				}
			}

			public double BuyVolumePercent
			{
				get
				{
					// With a buy volume of 30 and a sell volume of 50, the total is 80 and this
					// returns 37.5. A total of zero returns 0 rather than NaN.
					var total = BuyVolume + SellVolume;
					if (ChartMath.AbsoluteOffset(total, 'ǣ', 476) < double.Epsilon)
						return 0d;
					return 100d * (BuyVolume / total);
				}
			}

			public double SellVolumePercent
			{
				get
				{
					var total = BuyVolume + SellVolume;
					if (ChartMath.AbsoluteOffset(total, 'ͨ', 855) < double.Epsilon)
						return 0d;
					return 100d * (SellVolume / total);
				}
			}

			public double GetDisplayValue(TradesAndVolumesDisplayItem item, bool absolute = false)
			{
				// When absolute is true, each case applies Math.Abs or a helper to the value. None
				// and any unlisted item return 0.
				switch (item)
				{
					case TradesAndVolumesDisplayItem.TotalTrades:
						return absolute ? Math.Abs(TotalTrades) : TotalTrades;
					case TradesAndVolumesDisplayItem.BuyTrades:
						return absolute ? PriceLevel.ComputeOffset(SellTrades, 'Ƽ', 'Ƙ') : SellTrades;
					case TradesAndVolumesDisplayItem.SellTrades:
						return absolute ? PriceLevel.ComputeOffset(BuyTrades, 'ɀ', 'ɤ') : BuyTrades;
					case TradesAndVolumesDisplayItem.TotalVolume:
						return absolute ? Math.Abs(TotalVolume) : TotalVolume;
					case TradesAndVolumesDisplayItem.BuyVolume:
						return absolute ? ChartMath.AbsoluteOffset(SellVolume, 'c', 92) : SellVolume;
					case TradesAndVolumesDisplayItem.SellVolume:
						return absolute ? ChartMath.AbsoluteOffset(BuyVolume, 'Ȓ', 557) : BuyVolume;
					case TradesAndVolumesDisplayItem.BuyVolumePercent:
						return absolute ? ChartMath.AbsoluteOffset(SellVolumePercent, ',', 19) : SellVolumePercent;
					case TradesAndVolumesDisplayItem.SellVolumePercent:
						return absolute ? ChartMath.AbsoluteOffset(BuyVolumePercent, '·', 136) : BuyVolumePercent;
					case TradesAndVolumesDisplayItem.Delta:
						return absolute ? ChartMath.AbsoluteOffset(Delta, '̥', 794) : Delta;
					case TradesAndVolumesDisplayItem.DeltaPercent:
						return absolute ? ChartMath.AbsoluteOffset(DeltaPercent, 'Ʃ', 406) : DeltaPercent;
					case TradesAndVolumesDisplayItem.None:
						return 0d;
					default:
						return 0d;
				}
			}

			public string FormatDisplayValue(TradesAndVolumesDisplayItem item, bool absolute = false)
			{
				var value = GetDisplayValue(item, absolute);
				// Percentage items use a format template, None yields an empty string, and every
				// other item uses the invariant culture so the output does not depend on the
				// user's locale.
				switch (item)
				{
					case TradesAndVolumesDisplayItem.BuyVolumePercent:
					case TradesAndVolumesDisplayItem.SellVolumePercent:
					case TradesAndVolumesDisplayItem.DeltaPercent:
						return VolumeByPriceDrawing.FormatText<object, string>(ResourceStrings.DecodeString(null, 2, 1794149735), value.ToString(AreaSeriesRenderer.DecodeText(null, typeof(RecordStore), 8, 1562233394), (IFormatProvider)CursorController.GetInvariantCulture(157, 142)), 203, 142);
					case TradesAndVolumesDisplayItem.None:
						return string.Empty;
					default:
						return value.ToString(ResourceStrings.DecodeString(null, 6, 1794150043), CultureInfo.InvariantCulture);
				}
			}
		}
	}
}
