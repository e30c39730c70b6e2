/*
 * Nested types inside ImpliedVolatilityChart that hold volatility data. VolatilityPoint stores a
 * timestamp, six band levels, and current and spot values. Its Reference field selects one band
 * level as the reference value, and each Deviation method subtracts a band level from that
 * reference. ChartSnapshot is a plain holder of eight doubles with no behaviour.
 */
using System;
using DevComponents.DotNetBar;
using System.Windows.Forms.DataVisualization.Charting;

using System.Linq.Expressions;
using IxroLio.UI;
using DataFeed;
using IxroLio.Volatility.Controls;
using IxroLio.Tools;
using beeUI;
using System.Drawing.Printing;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace VolatilityCharts
{
	internal sealed partial class ImpliedVolatilityChart : AbstractPartControl
	{
		internal sealed class VolatilityPoint
		{
			public double ConeWidth;
			public StockVolatilityReference Reference;
			public DateTime Timestamp = DateTime.MinValue;
			/// <summary>
			/// The band levels and the current and spot values start as NaN, so an unset level
			/// makes the matching deviation NaN rather than a misleading number computed from zero.
			/// </summary>
			public double Minimum = double.NaN;
			public double Percentile25 = double.NaN;
			public double Percentile50 = double.NaN;
			public double Percentile75 = double.NaN;
			public double Percentile90 = double.NaN;
			public double Percentile100 = double.NaN;
			public double Current = double.NaN;
			public double Spot = double.NaN;

			/// <summary>
			/// Maps each Reference case to one field: for example, HV30 returns Percentile25 and
			/// HV150 returns Percentile100. VolatilityIndex and any value not listed both fall back
			/// to Minimum.
			/// </summary>
			public double ResolveReferenceValue()
			{
				switch (Reference)
				{
					case StockVolatilityReference.VolatilityIndex:
						return Minimum;
					case StockVolatilityReference.HV30:
						return Percentile25;
					case StockVolatilityReference.HV50:
						return Percentile50;
					case StockVolatilityReference.HV75:
						return Percentile75;
					case StockVolatilityReference.HV100:
						return Percentile90;
					case StockVolatilityReference.HV150:
						return Percentile100;
					default:
						return Minimum;
				}
			}

			/// <summary>
			/// Returns NaN if the reference value or Percentile25 is NaN. For example, a reference
			/// of 0.32 against a Percentile25 of 0.25 gives 0.07. The other Deviation methods
			/// follow the same pattern.
			/// </summary>
			public double DeviationFromPercentile25()
			{
				double value = ResolveReferenceValue();
				if (double.IsNaN(value) || double.IsNaN(Percentile25))
					return double.NaN;
				return value - Percentile25;
			}

			public double DeviationFromPercentile50()
			{
				double value = ResolveReferenceValue();
				if (double.IsNaN(value) || double.IsNaN(Percentile50))
					return double.NaN;
				return value - Percentile50;
			}

			public double DeviationFromPercentile75()
			{
				double value = ResolveReferenceValue();
				if (double.IsNaN(value) || double.IsNaN(Percentile75))
					return double.NaN;
				return value - Percentile75;
			}

			public double DeviationFromPercentile90()
			{
				double value = ResolveReferenceValue();
				if (double.IsNaN(value) || double.IsNaN(Percentile90))
					return double.NaN;
				return value - Percentile90;
			}

			public double DeviationFromPercentile100()
			{
				double value = ResolveReferenceValue();
				if (double.IsNaN(value) || double.IsNaN(Percentile100))
					return double.NaN;
				return value - Percentile100;
			}

			/// <summary>
			/// When Reference resolves to Minimum itself, the result is 0 whenever Minimum is set.
			/// </summary>
			public double DeviationFromMinimum()
			{
				double value = ResolveReferenceValue();
				if (double.IsNaN(value) || double.IsNaN(Minimum))
					return double.NaN;
				return value - Minimum;
			}
		}

		/// <summary>
		/// Its fields are not initialised, so they start at 0 rather than NaN as VolatilityPoint's
		/// levels do.
		/// </summary>
		private sealed class ChartSnapshot
		{
			public double Floor;
			public double Ceiling;
			public double Low90;
			public double Low100;
			public double High75;
			public double Min;
			public double Max;
			public double Mid;
		}
	}
}
