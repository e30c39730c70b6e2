/*
 * Base type for chart drawing objects that keeps each shape's position in two forms: chart
 * coordinates in StartPoint/EndPoint (absolute period index and price) and pixel corners in
 * TopLeft/BottomRight. UpdatePixelPoints converts chart coordinates to pixels and UpdateFromPixels
 * converts back, using Chart for the horizontal axis and PriceScale for the vertical one. Both
 * conversions do nothing until Attach has set Chart and IsAttached and a PriceScale is present.
 * Input, paint and bounds hooks are empty virtuals for derived tools to override. ToDrawingObject
 * packs the current state into a DrawingObject, looking up dates from the chart's timestamps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using DataFeed;
using DevComponents.DotNetBar;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;

namespace Charting
{
	internal class DrawingTool : IDisposable
	{
		// Obfuscated-string decoder: its table is not in the source, so it returns no text.
		internal static string DecodeString(int index, int seed, int key) => string.Empty;

		public DrawingKind State;

		public bool IsAttached;

		public D2DPoint TopLeft;

		public D2DPoint BottomRight;

		public string Text;

		public string Key;

		public D2DRect Bounds;

		public ObjectType Kind;

		public ChartObjectStore PriceScale;

		public StockChartControl Chart;

		/// <summary>
		/// Chart coordinates: X is an absolute period index and Y a price; ResetState sets both
		/// points to NaN.
		/// </summary>
		public PointD StartPoint;

		public PointD EndPoint;

		public bool Selectable;

		public bool Hidden;

		public string Label;

		/// <summary>
		/// Set to true by UpdateBounds and cleared by Refresh and ClearRedrawFlag.
		/// </summary>
		public bool NeedsRedraw;

		public ZOrder Layer;

		internal bool IsReady;

		private FootprintDrawingStyleExtensions.ColorState colorState = new FootprintDrawingStyleExtensions.ColorState();

		/// <summary>
		/// ResetState clears Chart but never PriceScale, so the store passed in here is kept.
		/// </summary>
		public DrawingTool(ChartObjectStore p)
		{
			PriceScale = p;
			Chart = null;
			ResetState();
		}

		public DrawingTool()
		{
			PriceScale = null;
			Chart = null;
			ResetState();
		}

		public virtual D2DColor Color
		{
			get
			{
				return colorState.Color;
			}
			set
			{
				colorState.Color = value;
			}
		}

		public bool Filled
		{
			get
			{
				return colorState.IsSet;
			}
			private set
			{
				colorState.IsSet = value;
			}
		}

		public virtual void OnPointerDown(D2DPoint p)
		{
		}

		public virtual void OnPointerMove(D2DPoint p)
		{
		}

		public virtual void OnActivate()
		{
		}

		public virtual void Attach(StockChartControl chart)
		{
			Chart = chart;
			IsAttached = true;
		}

		public virtual void OnPointerEnter(D2DPoint p)
		{
		}

		public virtual void OnDoubleClick(D2DPoint p)
		{
		}

		public virtual void OnPointerUp(D2DPoint point2)
		{
		}

		public virtual void OnPaint(D2DGraphics g)
		{
		}

		public virtual void OnPointerLeave(D2DPoint point)
		{
		}

		public virtual D2DRect GetBounds()
		{
			return new D2DRect(0f, 0f, 0f, 0f);
		}

		public virtual void OnDetach()
		{
		}

		public virtual void OnCancel()
		{
		}

		/// <summary>
		/// The flag is cleared first, but UpdateBounds sets it back to true, so Refresh(true) on an
		/// attached tool ends with NeedsRedraw true.
		/// </summary>
		public virtual void Refresh(bool p)
		{
			NeedsRedraw = false;
			if (Chart != null)
			{
				ClearRedrawFlag();
				if (p)
				{
					UpdateBounds();
				}
			}
		}

		public virtual void UpdateBounds()
		{
			NeedsRedraw = true;
			if (Chart != null)
			{
				Bounds.left = 0f;
				Bounds.right = 0f;
				Bounds.top = 0f;
				Bounds.bottom = 0f;
				// Bounds keeps the zero rectangle when the chart has no series or when GetBounds
				// throws, because the exception is swallowed.
				if (Chart.seriesList.Count != 0)
				{
					try
					{
						Bounds = GetBounds();
					}
					catch
					{
					}
				}
			}
		}

		public virtual void ClearRedrawFlag()
		{
			NeedsRedraw = false;
		}

		/// <summary>
		/// Leaves PriceScale, Text, Key, Label, Bounds and IsReady untouched. Color is assigned
		/// through the virtual property, so an override runs here, even when ResetState is called
		/// from a base constructor before the derived constructor body.
		/// </summary>
		public void ResetState()
		{
			StartPoint = PointD.NaN;
			EndPoint = PointD.NaN;
			TopLeft = D2DPoint.NaN;
			BottomRight = D2DPoint.NaN;
			NeedsRedraw = false;
			Selectable = true;
			Hidden = false;
			IsAttached = false;
			Color = D2DColor.Black;
			Layer = ZOrder.zOrderFront;
			Chart = null;
			State = default(DrawingKind);
			Kind = ObjectType.otSymbolObject;
		}

		public virtual void OnResize(float width, float height)
		{
		}

		public virtual void Render(D2DGraphics g)
		{
		}

		/// <summary>
		/// X is taken relative to the first visible period, rounded and cast to int before pixel
		/// lookup; for example StartPoint.X 150 with FirstVisibleIndex 100 gives period 50.
		/// </summary>
		public virtual void UpdatePixelPoints()
		{
			if (!IsAttached || Chart == null || PriceScale == null)
			{
				return;
			}
			float x = (float)StartPoint.X - Chart.FirstVisibleIndex;
			float x2 = (float)EndPoint.X - Chart.FirstVisibleIndex;
			TopLeft.x = (float)Chart.XPixelFromPeriod((int)OhlcSeriesPainter.RoundValue(x, 'ɟ', 520), true);
			BottomRight.x = (float)Chart.XPixelFromPeriod((int)OhlcSeriesPainter.RoundValue(x2, 'ȹ', 622), true);
			TopLeft.y = (float)PriceScale.PriceToY(StartPoint.Y);
			BottomRight.y = (float)PriceScale.PriceToY(EndPoint.Y);
		}

		/// <summary>
		/// Reverse of UpdatePixelPoints: the period from XValueFromPixel is shifted by 1.0 and by
		/// FirstVisibleIndex, so a pixel value of 49 with FirstVisibleIndex 100 gives X 150.
		/// </summary>
		public virtual void UpdateFromPixels()
		{
			if (!IsAttached || Chart == null || PriceScale == null)
			{
				return;
			}
			StartPoint.X = Chart.XValueFromPixel(TopLeft.x) + 1.0 + Chart.FirstVisibleIndex;
			EndPoint.X = Chart.XValueFromPixel(BottomRight.x) + 1.0 + Chart.FirstVisibleIndex;
			StartPoint.Y = PriceScale.YToPrice(TopLeft.y);
			EndPoint.Y = PriceScale.YToPrice(BottomRight.y);
		}

		/// <summary>
		/// Corners are stored as given, without swapping left and right; if the tool is not
		/// attached, only the pixel corners change and StartPoint/EndPoint stay as they were.
		/// </summary>
		public virtual void SetBounds(float left, float top, float right, float bottom)
		{
			TopLeft.x = left;
			TopLeft.y = top;
			BottomRight.x = right;
			BottomRight.y = bottom;
			UpdateFromPixels();
		}

		public virtual void SetRect(D2DRect quad)
		{
			TopLeft.x = quad.left;
			TopLeft.y = quad.top;
			BottomRight.x = quad.right;
			BottomRight.y = quad.bottom;
			UpdateFromPixels();
		}

		/// <summary>
		/// The base version returns null, so callers receive null unless a derived tool overrides
		/// it.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual Dictionary<string, string> GetProperties()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual string GetDisplayText()
		{
			return null;
		}

		/// <summary>
		/// Style fields are fixed values, and the X values are rounded to int period indexes.
		/// </summary>
		public DrawingObject ToDrawingObject()
		{
			D2DColor color = Color;
			DrawingObject drawingObject = new DrawingObject
			{
				Key = Key,
				Color = SeriesBuffer.ColorToIndex(ref color, 'ƺ', 479),
				FillStyle = FillStyle.fsOpaque,
				LineStyle = 0,
				LineWidth = 1,
				ObjectType = Kind,
				Selectable = Selectable,
				Text = Label,
				X1 = (int)OhlcSeriesPainter.RoundValue(StartPoint.X, 'Ġ', 375),
				X2 = (int)OhlcSeriesPainter.RoundValue(EndPoint.X, '̠', 887),
				Y1 = StartPoint.Y,
				Y2 = EndPoint.Y,
				Y1Value = StartPoint.Y,
				Y2Value = EndPoint.Y,
				ZOrder = Layer,
				Font = null,
				Parameters = null
			};
			int? num;
			if (Chart == null)
			{
				num = null;
			}
			else
			{
				List<DateTime> timestamps = Chart.Timestamps;
				num = ((timestamps != null) ? new int?(timestamps.Count) : null);
			}
			int? num2 = num;
			int valueOrDefault = num2.GetValueOrDefault();
			// With no chart or no timestamps the count is 0 and both dates keep their default; an
			// index outside the list gets DateTime.MinValue, so with 500 timestamps X1 of -3 gives
			// MinValue and X2 of 499 gives Timestamps[499].
			if (valueOrDefault > 0)
			{
				drawingObject.X1Date = ((drawingObject.X1 < 0 || drawingObject.X1 >= valueOrDefault) ? DateTime.MinValue : Chart.Timestamps[drawingObject.X1]);
				drawingObject.X2Date = ((drawingObject.X2 < 0 || drawingObject.X2 >= valueOrDefault) ? DateTime.MinValue : Chart.Timestamps[drawingObject.X2]);
			}
			return drawingObject;
		}

		/// <summary>
		/// Filled acts as a one-time guard here: the first call drops both references and sets it,
		/// and later calls do nothing.
		/// </summary>
		protected virtual void ReleaseResources(bool disposing)
		{
			if (!Filled)
			{
				PriceScale = null;
				Chart = null;
				Filled = true;
			}
		}

		public void Dispose()
		{
			// Chart references are dropped before finalization of this instance is suppressed.
			ReleaseResources(true);
			TrendLineTool.DisposeQuietly<object>(this, 'Ɯ', 418);
		}

		/// <summary>
		/// The name goes through object to string, so a non-null T0 that is not a string throws
		/// InvalidCastException.
		/// </summary>
		internal static void SetBarName<T0, T1>(T1 bar, T0 name, int key1, int key2) where T0 : class where T1 : DevComponents.DotNetBar.Bar
		{
			bar.Name = (string)(object)name;
		}

		/// <summary>
		/// Both arguments are ignored, and the invariant culture is always returned.
		/// </summary>
		internal static CultureInfo GetCulture(int key1, short key2)
		{
			return CultureInfo.InvariantCulture;
		}

		internal static string GetSymbolIdentifier<T0>(T0 symbol, short key1, short key2) where T0 : SymbolSelection
		{
			return symbol.Identifier;
		}

		/// <summary>
		/// Returns the result of Lighter for the given amount; key1 and key2 do not affect it.
		/// </summary>
		internal static D2DColor LightenColor(ref D2DColor color, float amount, char key1, int key2)
		{
			return color.Lighter(amount);
		}
	}
}
