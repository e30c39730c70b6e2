/*
 * Handles teardown and shared helpers for the calculator. ReleaseCaches disposes every non-null
 * value in five key/value collections (Panels, Overlays, Indicators, Markers and Annotations),
 * clears those collections, and drops the Chart and ActivePanel references. A visibility flag
 * guards this work so that it runs once. The static constructor fills SeriesNames. The nested
 * classes hold name predicates, an alias matcher, and in-place transforms of value arrays against
 * the owner's MaxValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ChartRendering
{
	internal sealed partial class AxisScaleCalculator : IDisposable
	{
		/// <summary>
		/// The work runs only while GetIsVisible is false, and SetIsVisible(true) at the end marks
		/// it done, so a second call does nothing. When disposing is false, the collections are
		/// left untouched but the references are still dropped.
		/// </summary>
		protected void ReleaseCaches(bool disposing)
		{
			if (!GetIsVisible())
			{
				if (disposing)
				{
					foreach (var item in Panels)
					{
						// Null values are skipped. Values are disposed before the collections are
						// cleared below, so each entry is disposed before it is removed.
						item.Value?.Dispose();
					}
					foreach (var item2 in Overlays)
					{
						item2.Value?.Dispose();
					}
					foreach (var item3 in Indicators)
					{
						item3.Value?.Dispose();
					}
					foreach (var item4 in Markers)
					{
						item4.Value?.Dispose();
					}
					foreach (var item5 in Annotations)
					{
						item5.Value?.Dispose();
					}
					Panels.Clear();
					Overlays.Clear();
					Indicators.Clear();
					Markers.Clear();
					Annotations.Clear();
				}
				Chart = null;
				ActivePanel = null;
				SetIsVisible(true);
			}
		}

		public void Dispose()
		{
			ReleaseCaches(true);
			// Finalization is suppressed because cleanup has already run through
			// ReleaseCaches(true).
			GC.SuppressFinalize(this);
		}

		static AxisScaleCalculator()
		{
			// This fixed array of four names is built once for the type.
			SeriesNames = new string[4]
			{
				StockChartDX.OnItemMouseEventArgs.DecodeString(1, 5, 174896244),
				StockChartDX.OnItemMouseEventArgs.DecodeString(0, 13, 174896991),
				StockChartDX.SupportResistanceZonesLengthExtensions.DecodeString(8, null, 1213823665),
				ClusterSummary.DecodeString(null, 8, 9L, 361120032)
			};
		}

		[Serializable]
		internal sealed class DelegateCache
		{
			/// <summary>
			/// This single shared instance is created by the static constructor below.
			/// </summary>
			public static readonly DelegateCache Instance;

			public static Func<string, bool> IsPanelKey;

			public static Func<string, bool> IsSeriesKey;

			public static Func<KeyValuePair<string, DrawingObject2>, int> GetUsageCount;

			public static Func<string, bool> IsMarkerKey;

			public static Func<string, bool> IsOverlayKey;

			public static Func<DrawingObject2, bool> IsSeriesItem;

			public static Func<string, bool> IsIndicatorKey;

			static DelegateCache()
			{
				Instance = new DelegateCache();
			}

			public DelegateCache()
			{
			}

			internal bool IsKnownName(string name)
			{
				return DoubleRange.StringEndsWith<string, string>(name, SpeedLinesOverlay.DecodeString(2051959328, 6, null), 288, 276) || StockChartDX.AreaOpacityEnumExtensions.MatchText<string, string>(name, ClusterSummary.DecodeString(null, 3, 0L, 361120508), '\u0324', 841);
			}

			internal bool IsKnownAlias(string name)
			{
				return DoubleRange.StringEndsWith<string, string>(name, SpeedLinesOverlay.DecodeString(2051959334, 0, null), 632, 588) || StockChartDX.AreaOpacityEnumExtensions.MatchText<string, string>(name, ClusterSummary.DecodeString(null, 1, 12L, 361120510), '\u014C', 289);
			}

			/// <summary>
			/// Returns the ZIndex of the entry's value. A null Value throws NullReferenceException.
			/// </summary>
			internal int GetUsageCount2(KeyValuePair<string, DrawingObject2> entry)
			{
				return entry.Value.ZIndex;
			}

			internal bool IsTaggedName(string name)
			{
				return StockChartDX.OnExceptionEventArgs.CheckText<string, string>(name, SpeedLinesOverlay.DecodeString(2051959329, 7, null), 683, 653) || StockChartDX.AreaOpacityEnumExtensions.MatchText<string, string>(name, ClusterSummary.DecodeString(null, 3, 15L, 361120508), '^', 51);
			}

			internal bool IsReservedName(string name)
			{
				return DoubleRange.StringEndsWith<string, string>(name, StockChartDX.SupportResistanceZonesLengthExtensions.DecodeString(5, null, 1213823931), 626, 582);
			}

			internal bool IsPlaceholderSeries(DrawingObject2 item)
			{
				// Only ChartPanelRenderer instances match. Any other DrawingObject2 returns false.
				return item is ChartPanelRenderer;
			}

			internal bool IsDefaultName(string name)
			{
				return StockChartDX.OnExceptionEventArgs.CheckText<string, string>(name, SpeedLinesOverlay.DecodeString(2051959331, 5, null), 449, 487) || StockChartDX.AreaOpacityEnumExtensions.MatchText<string, string>(name, ClusterSummary.DecodeString(null, 2, 6L, 361120509), '\u0159', 308);
			}
		}

		private sealed class TagFilter
		{
			public string Tag;

			/// <summary>
			/// Matches when the item's aliases contain Tag exactly. Tag must be set before this
			/// method is used.
			/// </summary>
			internal bool MatchesTag(DrawingObject2 item)
			{
				return item.GetAliases().Contains(Tag);
			}
		}

		private sealed class ForEachState
		{
			public double BaseValue;

			public int Multiplier;

			public AxisScaleCalculator Owner;

			/// <summary>
			/// Changes the array in place and ignores a null array. Zero entries stay as they are.
			/// Any other entry becomes BaseValue minus Multiplier times the normalized rounded
			/// value, so BaseValue 100, Multiplier 2 and a normalized value of 10 give 80. Results
			/// above MaxValue minus 5 snap to MaxValue: with MaxValue 200, a result of 197 becomes
			/// 200.
			/// </summary>
			internal void ApplyTransform(double[] values)
			{
				if (values == null)
				{
					return;
				}
				for (int i = 0; i < values.Length; i++)
				{
					double num = values[i];
					if (!DateConversionExtensions.IsZero(num))
					{
						double num2 = BaseValue - Multiplier * Owner.NormalizeValue(MathHelpers.Round(num, 240, 179));
						if (num2 > Owner.MaxValue - 5.0)
						{
							num2 = Owner.MaxValue;
						}
						values[i] = num2;
					}
				}
			}

			/// <summary>
			/// Uses the same mapping without rounding. A result within 0.5 of MaxValue becomes
			/// MaxValue minus 1, so with MaxValue 200, a result of 199.7 becomes 199.
			/// </summary>
			internal void ApplyInverseTransform(double[] values)
			{
				if (values == null)
				{
					return;
				}
				for (int i = 0; i < values.Length; i++)
				{
					double num = values[i];
					if (!DateConversionExtensions.IsZero(num))
					{
						double num2 = BaseValue - Multiplier * Owner.NormalizeValue(num);
						if (FibonacciRetracementTool.AbsoluteValue(num2 - Owner.MaxValue, 155, '\u0098') < 0.5)
						{
							num2 = Owner.MaxValue - 1.0;
						}
						values[i] = num2;
					}
				}
			}
		}
	}
}
