/*
 * Summarize adds up the Step of every control whose Low–High span, widened by half the range,
 * covers Threshold. It then writes counts into the Summary counters, taking the level counts from
 * the first layer's profile. The class also wraps a bar-series read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;

namespace Charting
{
	internal sealed class PriceLevelGroup
	{
		public double Weight;

		public List<ChartLayer> Items;

		public double Threshold;

		public ChartUtilities Summary;

		public double TotalValue;

		public void Summarize(double range)
		{
			// For example, a range of 0.5 gives an offset of 0.25, so a span of 10.0–10.5 matches
			// any Threshold from 9.75 to 10.75.
			double offset = range * 0.5;

			IEnumerable<ControlHelpers> inRange = this.Items
				.SelectMany(layer => layer.Controls)
				.Where(item => item.Helpers.Low - offset <= this.Threshold && this.Threshold <= item.Helpers.High + offset);
			this.TotalValue = inRange.Sum(item => item.Helpers.Step);

			this.Summary.Count = this.Items.Count<ChartLayer>();

			// Only the first layer's Layout is used. If Items is empty, this is null and the
			// Levels access throws.
			TpoProfileCalculator profile = this.Items.Select(layer => layer.Layout).FirstOrDefault<TpoProfileCalculator>();
			// Levels holding a single layer are skipped, and a level at exactly Threshold counts
			// in neither sum.
			this.Summary.ItemsAbove = profile.Levels
				.Where(level => level.Key > this.Threshold && level.Value.Items.Count<ChartLayer>() > 1)
				.Sum(level => level.Value.Items.Count<ChartLayer>());
			this.Summary.ItemsBelow = profile.Levels
				.Where(level => level.Key < this.Threshold && level.Value.Items.Count<ChartLayer>() > 1)
				.Sum(level => level.Value.Items.Count<ChartLayer>());
		}

		internal static void ReadBar<T>(T series, int index, ref DateTime time, ref double open, ref double high, ref double low, ref double close, ref double volume, char reserved, char reservedFlag) where T : BarSerieInterface
		{
			series.GetItem(index, out time, out open, out high, out low, out close, out volume);
		}

		internal sealed class IndexRange
		{
			internal int StartIndex;

			internal int EndIndex;

			internal int Level;

			internal IndexRange()
			{
			}
		}

		internal sealed class ValueSeries
		{
			internal List<double> Values;

			internal int Length;

			internal ValueSeries()
			{
			}
		}
	}
}
