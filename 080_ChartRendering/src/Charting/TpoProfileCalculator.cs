/*
 * Holds a TPO profile's price range, its price-keyed level map and several threshold prices, and
 * supplies small predicates and per-level actions over them. The balance checks compare a layer
 * index with a share of the configured balance percentages, while the level filters compare each
 * entry's price key with ReferenceLevel and the four threshold fields. Those public fields are
 * read at call time, so they must be set before the filters run. The static generic helpers each
 * return one property of their argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
	internal sealed class TpoProfileCalculator
	{
		/// <summary>
		/// Supplies the three balance percentages and the minimum price step used when summarizing
		/// levels.
		/// </summary>
		private readonly TPOParameters parameters;
		public PriceHelpers Range;
		public Dictionary<double, PriceLevelGroup> Levels;
		public double ScaleFactor;
		public double ReferenceLevel;
		public double HighThreshold;
		public double HighCutoff;
		public double LowCutoff;
		public double LowThreshold;

		/// <summary>
		/// An index of zero or below never passes; otherwise it is compared with 2 * percent / 100
		/// rounded to zero digits away from zero, so 25 percent gives 0.5 before rounding.
		/// </summary>
		private bool PreFixBalanceLow(ChartLayer entry)
		{
			if (0 >= entry.Index)
				return false;
			return entry.Index <= (int)FibonacciTimeZones.RoundValue(2 * parameters.InitialBalance1Percent / 100f, 0, MidpointRounding.AwayFromZero, 830, 870);
		}

		private bool AfterLunchBalanceLow(ChartLayer entry)
		{
			if (0 >= entry.Index)
				return false;
			return entry.Index <= (int)FibonacciTimeZones.RoundValue(2 * parameters.InitialBalance2Percent / 100f, 0, MidpointRounding.AwayFromZero, 983, 911);
		}

		private bool PreCloseBalanceLow(ChartLayer entry)
		{
			if (0 >= entry.Index)
				return false;
			return entry.Index <= (int)FibonacciTimeZones.RoundValue(2 * parameters.InitialBalance3Percent / 100f, 0, MidpointRounding.AwayFromZero, 643, 731);
		}

		/// <summary>
		/// Shifts the price by half of (Low - High) before tick rounding; with Low 90 and High 110
		/// the price rises by 10.
		/// </summary>
		private double RoundToMinPriceStep(double price)
		{
			return MathHelpers.RoundToTick(price - (Range.Low - Range.High) / 2.0, 842, 848);
		}

		private double RoundToPriceEdge(double price)
		{
			double price1 = price;
			double c = (Range.Low - Range.High) / 2.0;

			return MathHelpers.RoundToTick(price1 - c, 161, 187);
		}

		/// <summary>
		/// Both conditions are strict, so a level exactly at ReferenceLevel or holding a single
		/// item is left out.
		/// </summary>
		private bool IsAboveReference(KeyValuePair<double, PriceLevelGroup> entry6)
		{
			if (!(entry6.Key > ReferenceLevel)) return false;
			return entry6.Value.Items.Count() > 1;
		}

		private bool IsBelowReference(KeyValuePair<double, PriceLevelGroup> entry5)
		{
			if (!(entry5.Key < ReferenceLevel)) return false;
			return entry5.Value.Items.Count() > 1;
		}

		private bool IsHighPrice(KeyValuePair<double, PriceLevelGroup> entry4)
		{
			double key = entry4.Key;
			double highThreshold = HighThreshold;
			return key > highThreshold;
		}

		private bool IsNotHighPrice(KeyValuePair<double, PriceLevelGroup> entry3)
		{
			double key = entry3.Key;
			double lowCutoff = LowCutoff;
			return key < lowCutoff;
		}

		private void SummarizeLevel(PriceLevelGroup tpoRow3)
		{
			tpoRow3.Summarize(parameters.MinPriceStepReal);
		}

		void UpdateWeight(PriceLevelGroup tpoRow2)
		{
			// A ScaleFactor of zero makes the weight infinite or NaN under double division.
			tpoRow2.Weight = tpoRow2.TotalValue / ScaleFactor;
		}

		private bool MinMaxRowPriceFilter(KeyValuePair<double, PriceLevelGroup> entry2)
		{
			return entry2.Key > HighCutoff;
		}

		private bool HigherPriceRowPriceFilter(KeyValuePair<double, PriceLevelGroup> entry)
		{
			return entry.Key < LowThreshold;
		}

		internal static bool IsAntialiasEnabled<T0>(T0 graphics, char key1, char key2) where T0 : D2DGraphics
		{
			return graphics.Antialias;
		}

		internal static Assembly GetAssembly<T0>(T0 type, short key1, short key2) where T0 : Type
		{
			return type.Assembly;
		}

		internal static ConnectionState GetConnectionState<T0>(T0 connection, char key1, short key2) where T0 : DbConnection
		{
			return connection.State;
		}

		internal static SymbolSelection GetSymbolSelection<T0>(T0 depth, short key1, char key2) where T0 : MarketDepth
		{
			return depth.SymbolSelection;
		}

		internal static double ComputeMinTick<T0>(T0 selection, double price, short key1, char key2) where T0 : SymbolSelection
		{
			return selection.GetMinTick(price);
		}

		/// <summary>
		/// Auto layout lets the runtime order the fields, so the struct is not meant for interop
		/// marshaling.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct ButtonState
		{
			internal MouseButtons Buttons;
		}
	}
}
