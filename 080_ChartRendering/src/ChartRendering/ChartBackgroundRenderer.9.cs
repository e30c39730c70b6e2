/*
 * Releases the renderer's cached drawing objects and builds the static key table, and defines
 * nested helpers for matching cache keys and mapping value arrays to positions. ReleaseCaches
 * disposes every non-null entry of five dictionaries, empties them, and then sets the visible
 * flag, which later calls treat as "already released". Dispose is the public entry that releases
 * with disposing set to true. The BatchContext helpers rewrite value arrays in place against the
 * owner's BaseLine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;

namespace ChartRendering
{
	internal sealed partial class ChartBackgroundRenderer : IDisposable
	{
		/// <summary>
		/// Runs once: the flag set at the end makes every later call return at the first check.
		/// Chart and ActiveSeries are cleared even when disposing is false, but the dictionaries
		/// are then left untouched.
		/// </summary>
		protected void ReleaseCaches(bool disposing)
		{
			if (GetVisible())
			{
				return;
			}
			// Disposes each value before clearing its dictionary, so no entry is dropped
			// undisposed; null values are skipped rather than throwing.
			if (disposing)
			{
				foreach (KeyValuePair<string, DrawingObject2> entry in Labels)
				{
					DrawingObject2 label = entry.Value;
					if (label == null)
					{
						continue;
					}
					label.Dispose();
				}
				foreach (KeyValuePair<string, DrawingLayer> entry in Candles)
				{
					DrawingLayer candle = entry.Value;
					if (candle == null)
					{
						continue;
					}
					candle.Dispose();
				}
				foreach (KeyValuePair<string, DrawingObject3> entry in Lines)
				{
					DrawingObject3 line = entry.Value;
					if (line == null)
					{
						continue;
					}
					line.Dispose();
				}
				foreach (KeyValuePair<string, AxisLayer> entry in Markers)
				{
					AxisLayer marker = entry.Value;
					if (marker == null)
					{
						continue;
					}
					marker.Dispose();
				}
				foreach (KeyValuePair<string, LineInfo> entry in DrawingCache)
				{
					LineInfo cached = entry.Value;
					if (cached == null)
					{
						continue;
					}
					cached.Dispose();
				}
				Labels.Clear();
				Candles.Clear();
				Lines.Clear();
				Markers.Clear();
				DrawingCache.Clear();
			}
			Chart = null;
			ActiveSeries = null;
			SetVisible(true);
		}

		public void Dispose()
		{
			ReleaseCaches(true);
			// Runs after the caches are released, so the release step always comes first.
			OnOpenColoredAreasSettingsArgs.SuppressFinalize<object>(this, 991, 'ϗ');
		}

		[SecuritySafeCritical]
		static ChartBackgroundRenderer()
		{
			// Initialization must run before the key array is built, since the array's entries are
			// resolved by calls that follow it.
			VolumeByPriceParameters.Initialize();
			ResourceKeys = new string[4] { TpoProfile.ResolveString(775985760, typeof(FootprintDrawingStyleExtensions), 7, null), ElementState.ResolveString(1699189186, 16, 0, '¬'), TpoProfile.ResolveString(775986170, typeof(TpoProfileBuilder.ChartRangeState), 1, null), OnIndicatorPropertiesClickedEventArgs.DecodeString(7, 22, 12, 397789225) };
		}

		[Serializable]
		private sealed class DelegateCache
		{
			public static readonly DelegateCache Instance;

			public static Func<string, bool> SettingsKeyTest;

			public static Func<string, bool> PageKeyTest;

			public static Func<KeyValuePair<string, DrawingObject2>, int> SizeSelector;

			public static Func<string, bool> IndexKeyTest;

			public static Func<string, bool> DrawingKeyTest;

			public static Func<DrawingObject2, bool> ExtendedItemTest;

			public static Func<string, bool> BarKeyTest;

			[SecuritySafeCritical]
			static DelegateCache()
			{
				VolumeByPriceParameters.Initialize();
				Instance = new DelegateCache();
			}

			/// <summary>
			/// True when the key has the first resolved prefix or ends with the resolved suffix;
			/// the suffix test runs only if the prefix test fails.
			/// </summary>
			internal bool IsCachedKey(string key)
			{
				if (TradesAndVolumesDisplayItemExtensions.TextStartsWith<string, string>(key, CandlesPainter.DecodeString(9, null, 1539749203, 5), 107, 99))
				{
					return true;
				}
				return OnExceptionEventArgs.TextEndsWith<string, string>(key, ResourceStrings.DecodeString(null, 5, 1794149982), 'ǂ', 395);
			}

			internal bool IsPageKey(string key)
			{
				if (TradesAndVolumesDisplayItemExtensions.TextStartsWith<string, string>(key, CandlesPainter.DecodeString(10, null, 1539749203, 5), 633, 625))
				{
					return true;
				}
				return OnExceptionEventArgs.TextEndsWith<string, string>(key, ResourceStrings.DecodeString(null, 4, 1794149983), 'Ǘ', 414);
			}

			/// <summary>
			/// Returns the entry's Index; a null value throws NullReferenceException.
			/// </summary>
			internal int GetSize(KeyValuePair<string, DrawingObject2> entry)
			{
				return entry.Value.Index;
			}

			/// <summary>
			/// Uses a contains test rather than a prefix test, then falls back to the suffix check.
			/// </summary>
			internal bool IsIndexKey(string key)
			{
				if (ErrorChannelTool.TextContains<string, string>(key, CandlesPainter.DecodeString(13, null, 1539749214, 8), 461, 'Ɖ'))
				{
					return true;
				}
				return OnExceptionEventArgs.TextEndsWith<string, string>(key, ResourceStrings.DecodeString(null, 5, 1794149982), 'í', 164);
			}

			internal bool IsDrawingKey(string key)
			{
				return TradesAndVolumesDisplayItemExtensions.TextStartsWith<string, string>(key, TpoProfile.ResolveString(775985761, typeof(TpoProfileBuilder.ProfileState), 3, key), 11, 3);
			}

			internal bool IsExtendedItem(DrawingObject2 item)
			{
				// A null item is not of any type, so this returns false for it.
				return item is ChartDataLoader;
			}

			internal bool IsBarKey(string key)
			{
				if (ErrorChannelTool.TextContains<string, string>(key, CandlesPainter.DecodeString(5, null, 1539749207, 1), 157, 'Ù'))
				{
					return true;
				}
				return OnExceptionEventArgs.TextEndsWith<string, string>(key, ResourceStrings.DecodeString(null, 8, 1794149971), 'Ψ', 993);
			}
		}

		private sealed class NameFilter
		{
			public string Pattern;

			/// <summary>
			/// Checks whether the item's names include Pattern.
			/// </summary>
			internal bool Matches(DrawingObject2 item)
			{
				return item.GetNames().Contains(Pattern);
			}
		}

		private sealed class BatchContext
		{
			public double Baseline;

			public int Step;

			public ChartBackgroundRenderer Owner;

			/// <summary>
			/// Rewrites the array in place and leaves invalid values unchanged. Example: with
			/// Baseline and Owner.BaseLine both 400, Step 10 and a normalized value of 0.3, the
			/// position is 397. That is above 395, so it snaps to 400.
			/// </summary>
			internal void ApplyForward(double[] values)
			{
				if (values == null)
				{
					return;
				}
				for (int i = 0; i < values.Length; i++)
				{
					double value = values[i];
					if (DoubleUtil.IsInvalid(value))
					{
						continue;
					}
					double position = Baseline - Step * Owner.NormalizeValue(OnChangeBarsCountArgs.ConvertValue(value, '\u0019', 45));
					if (position > Owner.BaseLine - 5d)
					{
						position = Owner.BaseLine;
					}
					values[i] = position;
				}
			}

			/// <summary>
			/// Unlike ApplyForward, the raw value is normalized without conversion.
			/// </summary>
			internal void ApplyReverse(double[] values)
			{
				if (values == null)
				{
					return;
				}
				for (int i = 0; i < values.Length; i++)
				{
					double value = values[i];
					if (DoubleUtil.IsInvalid(value))
					{
						continue;
					}
					double position = Baseline - Step * Owner.NormalizeValue(value);
					// A position within 0.5 of Owner.BaseLine is moved to BaseLine minus 1. For
					// example, 399.8 against 400 becomes 399.
					if (ChartMath.AbsoluteOffset(position - Owner.BaseLine, 'ŵ', 330) < 0.5)
					{
						position = Owner.BaseLine - 1d;
					}
					values[i] = position;
				}
			}
		}
	}
}
