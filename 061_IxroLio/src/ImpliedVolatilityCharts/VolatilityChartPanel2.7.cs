/*
 * Supplies the chart panel's two static colour palettes and its small range tests. The outer class
 * compares values with its lowerBound and upperBound fields, and its differences from those bounds
 * go through CtlHistoricalImpliedComparison.ႷႣ. AxisRange holds its own offset and strict limits,
 * and Projections holds identity mappings plus static delegate slots.
 */
using DataFeed;
using System;
using System.Drawing;
using System.Security;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Comparison;

namespace ImpliedVolatilityCharts
{
	internal sealed partial class VolatilityChartPanel2 : AbstractPartControl
	{
		[SecuritySafeCritical]
		static VolatilityChartPanel2()
		{
			// Both palettes have 16 entries. Several dark entries are about half of the bright
			// entry at the same index, for example (50, 205, 50) and (25, 103, 25).
			VolatilityChartPanel2.brightPalette = new Color[]
			{
				Color.FromArgb(135, 206, 135),
				Color.FromArgb(50, 205, 50),
				Color.FromArgb(186, 85, 211),
				Color.FromArgb(240, 128, 128),
				Color.FromArgb(70, 130, 180),
				Color.FromArgb(154, 205, 50),
				Color.FromArgb(64, 224, 208),
				Color.FromArgb(255, 105, 180),
				Color.FromArgb(240, 230, 140),
				Color.FromArgb(210, 180, 140),
				Color.FromArgb(143, 188, 139),
				Color.FromArgb(100, 149, 237),
				Color.FromArgb(221, 160, 221),
				Color.FromArgb(95, 158, 160),
				Color.FromArgb(255, 218, 185),
				Color.FromArgb(255, 160, 122)
			};
			VolatilityChartPanel2.darkPalette = new Color[]
			{
				Color.FromArgb(68, 103, 68),
				Color.FromArgb(25, 103, 25),
				Color.FromArgb(93, 43, 106),
				Color.FromArgb(120, 64, 64),
				Color.FromArgb(35, 75, 90),
				Color.FromArgb(77, 103, 25),
				Color.FromArgb(32, 112, 104),
				Color.FromArgb(128, 53, 90),
				Color.FromArgb(120, 115, 70),
				Color.FromArgb(105, 90, 70),
				Color.FromArgb(72, 94, 70),
				Color.FromArgb(50, 75, 119),
				Color.FromArgb(111, 80, 111),
				Color.FromArgb(48, 79, 80),
				Color.FromArgb(128, 109, 93),
				Color.FromArgb(128, 80, 61)
			};
		}

		/// <summary>
		/// Despite the name, this returns true only when d lies in the closed range from lowerBound
		/// to upperBound, with both ends included. For example, with bounds 10 and 20, the values
		/// 10 and 20 pass and 9.9 fails.
		/// </summary>
		private bool IsBelowUpperBound(double d)
		{
			if (d >= this.lowerBound)
			{
				return d <= this.upperBound;
			}
			return false;
		}

		private bool IsAboveLowerBound(double d)
		{
			// The test is greater than double.Epsilon, so a result of zero or any negative value
			// counts as not above.
			return CtlHistoricalImpliedComparison.ႷႣ(d - this.lowerBound, 787, 848) > double.Epsilon;
		}

		private double ComputeDistanceFromLower(double d)
		{
			return CtlHistoricalImpliedComparison.ႷႣ(d - this.lowerBound, 1002, 937);
		}

		private bool IsAboveUpperBound(double d)
		{
			return CtlHistoricalImpliedComparison.ႷႣ(d - this.upperBound, 546, 609) > double.Epsilon;
		}

		private double ComputeDistanceFromUpper(double d)
		{
			return CtlHistoricalImpliedComparison.ႷႣ(d - this.upperBound, 291, 352);
		}

		private sealed class AxisRange
		{
			internal double ComputeOffset(double d)
			{
				return CtlHistoricalImpliedComparison.ႷႣ(d - this.Offset, 956, 1023);
			}

			/// <summary>
			/// These limit tests are strict: a value equal to UpperLimit or LowerLimit fails,
			/// unlike the inclusive check in the outer class.
			/// </summary>
			internal bool IsBelowUpperLimit(double d)
			{
				return d < this.UpperLimit;
			}

			internal bool IsAboveLowerLimit(double d)
			{
				return d > this.LowerLimit;
			}

			public double Offset;

			public double UpperLimit;

			public double LowerLimit;
		}

		private sealed class Projections
		{
			public Projections()
			{
			}

			/// <summary>
			/// Returns its argument unchanged; IdentityValue and IdentityAmount do the same for
			/// doubles.
			/// </summary>
			internal OptionChainTradingClassExpirySelection IdentityChain(OptionChainTradingClassExpirySelection d)
			{
				return d;
			}

			internal double IdentityValue(double d)
			{
				return d;
			}

			internal double IdentityAmount(double d)
			{
				return d;
			}

			/// <summary>
			/// A single shared instance that the identity methods can be bound through.
			/// </summary>
			public static readonly VolatilityChartPanel2.Projections Instance = new VolatilityChartPanel2.Projections();

			public static Func<OptionChainTradingClassExpirySelection, OptionChainTradingClassExpirySelection> chainSelector;

			public static Func<double, double> valueSelector;

			public static Func<double, double> amountSelector;
		}
	}
}
