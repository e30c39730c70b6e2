/*
 * Supplies the data a chart panel needs from one candle series: label and value pairs for a bar's
 * open, high, low and close, a colour stop at the series' last price, the price range over a span
 * of bars, and mouse-down selection. Every method first reads the series through Bars(). Most
 * return null or NaN when there is no series or panel rather than throwing. GetRange and
 * OnMouseDown first check whether the chart's ႣႭႣ object is hosted by this handler. When it is,
 * GetRange takes its range from that object and OnMouseDown uses it for the hit test.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using unvell.D2DLib;
using StockChartDX;

namespace App.Charting
{
	internal sealed partial class CandleCursorHandler : ChartDrawingObject
	{
		/// <summary>
		/// Returns null when no series is attached or the index is outside the bar count. Otherwise
		/// it reads that bar and returns four entries for open, high, low and close. Volume and
		/// time are read but not returned.
		/// </summary>
		public override Dictionary<string, string> GetParameters(int index)
		{
			if (Bars() == null)
			{
				return null;
			}
			if (index < 0 || index >= CandlesFootprintParameters.ႥႤ<BarSerieInterface>(Bars(), 976, 'ϋ'))
			{
				return null;
			}
			DateTime dateTime = default(DateTime);
			double open = 0.0;
			double high = 0.0;
			double low = 0.0;
			double close = 0.0;
			double volume = 0.0;
			ChartStateRecord.ReadBarItem<BarSerieInterface>(Bars(), index, ref dateTime, ref open, ref high, ref low, ref close, ref volume, 805, 'ͼ');
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			// Set when the panel's fe collection holds a different CandleCursorHandler. Each key
			// is then combined with this handler's Text, so its entries can be told apart from the
			// other handler's.
			bool flag = false;
			if (GetPanel() != null)
			{
				foreach (KeyValuePair<string, ChartDrawingObject> pair in GetPanel().fe)
				{
					CandleCursorHandler other = pair.Value as CandleCursorHandler;
					if (other != null && other != this)
					{
						flag = true;
						break;
					}
				}
			}
			if (flag)
			{
				// ChartSelection() may be null. The null-conditional passes null into the check
				// instead of throwing. This check chooses between formatting through the symbol
				// selection and formatting with a numeric format string.
				if (!StockChartDX.OnDeleteSeriesEventArgs.Ⴀ<SymbolSelection, SymbolSelection>(ChartSelection()?.SymbolSelection, null, 218, 193))
				{
					dictionary.Add(AlertLineDirectionExtensions.Ⴅ<object, string>(StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyleExtensions.Ⴐ(5L, 2, 1347869829), Text, 'Ə', 418), StockChartDX.OnEndPanelResizeEventArgs.Ⴓ<SymbolSelection>(ChartSelection().SymbolSelection, open, 92, 35));
					dictionary.Add(AlertLineDirectionExtensions.Ⴅ<object, string>(RealTimeVolumeRenderer.LookupText('H', 1309737509, null, 7), Text, 'p', 93), StockChartDX.OnEndPanelResizeEventArgs.Ⴓ<SymbolSelection>(ChartSelection().SymbolSelection, high, 289, 350));
					dictionary.Add(AlertLineDirectionExtensions.Ⴅ<object, string>(StockChartDX.SeriesInfo.Ⴍ(2L, 636144794, 3), Text, 'ł', 367), StockChartDX.OnEndPanelResizeEventArgs.Ⴓ<SymbolSelection>(ChartSelection().SymbolSelection, low, 418, 477));
					dictionary.Add(AlertLineDirectionExtensions.Ⴅ<object, string>(RaffRegressionDrawing.DecodeString(0, index, 1142944232, 5), Text, 'Ǥ', 457), StockChartDX.OnEndPanelResizeEventArgs.Ⴓ<SymbolSelection>(ChartSelection().SymbolSelection, close, 988, 931));
				}
				else
				{
					string format;
					// A positive Chart.ႣႣႨ is built into the format string. Zero or a negative
					// value falls back to a fixed format.
					if (Chart.ႣႣႨ > 0)
					{
						format = AlertLineDirectionExtensions.Ⴅ<object, string>(PriceAggregator.ResolveEncodedString(1481493888, null, 4), (object)Chart.ႣႣႨ, 'ϫ', 966);
					}
					else
					{
						format = StringDecoder.DecodeString(309606441, 7, null, 12);
					}
					// This branch formats with the culture from PanelHost.GetCulture. The
					// single-handler branch further down uses InvariantCulture.
					dictionary.Add(AlertLineDirectionExtensions.Ⴅ<object, string>(StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyleExtensions.Ⴐ(1L, 0, 1347869831), Text, 'ɒ', 639), open.ToString(format, (IFormatProvider)PanelHost.GetCulture('Ʃ', 391)));
					dictionary.Add(AlertLineDirectionExtensions.Ⴅ<object, string>(RealTimeVolumeRenderer.LookupText('\u0003', 1309737510, null, 4), Text, 'î', 195), high.ToString(format, (IFormatProvider)PanelHost.GetCulture('ˊ', 740)));
					dictionary.Add(AlertLineDirectionExtensions.Ⴅ<object, string>(StockChartDX.SeriesInfo.Ⴍ(12L, 636144797, 4), Text, 'Ȯ', 515), low.ToString(format, (IFormatProvider)PanelHost.GetCulture('ʒ', 700)));
					dictionary.Add(AlertLineDirectionExtensions.Ⴅ<object, string>(RaffRegressionDrawing.DecodeString(13, 15, 1142944229, 8), Text, 'Ǉ', 490), close.ToString(format, (IFormatProvider)PanelHost.GetCulture('̔', 826)));
				}
			}
			else if (!StockChartDX.OnDeleteSeriesEventArgs.Ⴀ<SymbolSelection, SymbolSelection>(ChartSelection()?.SymbolSelection, null, 120, 99))
			{
				dictionary.Add(RaffRegressionDrawing.DecodeString(index, 4, 1142944157, 4), StockChartDX.OnEndPanelResizeEventArgs.Ⴓ<SymbolSelection>(ChartSelection().SymbolSelection, open, 616, 535));
				dictionary.Add(StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyleExtensions.Ⴐ(6L, 2, 1347869840), StockChartDX.OnEndPanelResizeEventArgs.Ⴓ<SymbolSelection>(ChartSelection().SymbolSelection, high, 86, 41));
				dictionary.Add(PriceAggregator.ResolveEncodedString(1481493981, null, 7), StockChartDX.OnEndPanelResizeEventArgs.Ⴓ<SymbolSelection>(ChartSelection().SymbolSelection, low, 416, 479));
				dictionary.Add(StockChartDX.Resources.Images.Ⴐ(typeof(TpoProfileBuilder.InitialBalanceContext), 7, 1336555854, 'Ú'), StockChartDX.OnEndPanelResizeEventArgs.Ⴓ<SymbolSelection>(ChartSelection().SymbolSelection, close, 432, 463));
			}
			else
			{
				string format;
				if (Chart.ႣႣႨ > 0)
				{
					format = string.Format(PriceAggregator.ResolveEncodedString(1481493895, null, 3), (object)Chart.ႣႣႨ);
				}
				else
				{
					format = StringDecoder.DecodeString(309606438, 8, null, 7);
				}
				dictionary.Add(RaffRegressionDrawing.DecodeString(3, 5, 1142944154, 3), open.ToString(format, CultureInfo.InvariantCulture));
				dictionary.Add(StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyleExtensions.Ⴐ(4L, 1, 1347869843), high.ToString(format, CultureInfo.InvariantCulture));
				dictionary.Add(PriceAggregator.ResolveEncodedString(1481493983, null, 5), low.ToString(format, CultureInfo.InvariantCulture));
				dictionary.Add(StockChartDX.Resources.Images.Ⴐ(typeof(BitOps.ႤႷႠႼ), 7, 1336555854, 'ê'), close.ToString(format, CultureInfo.InvariantCulture));
			}
			return dictionary;
		}

		/// <summary>
		/// Produces at most one stop, pairing BorderColor with the series' last price. It returns
		/// null for a missing or empty series, a missing panel, or a minimized panel, so no marker
		/// is drawn in those cases.
		/// </summary>
		public override List<Tuple<D2DColor, double>> GetColorStops()
		{
			if (Bars() == null)
			{
				return null;
			}
			if (CandlesFootprintParameters.ႥႤ<BarSerieInterface>(Bars(), 954, 'Ρ') < 1)
			{
				return null;
			}
			if (GetPanel() == null)
			{
				return null;
			}
			if (GetPanel().fl == ChartPanelStatus.Minimized)
			{
				return null;
			}
			return new List<Tuple<D2DColor, double>>
			{
				new Tuple<D2DColor, double>(BorderColor, ValueRange.GetSeriesLastPrice<BarSerieInterface>(Bars(), 'Ɔ', 387))
			};
		}

		/// <summary>
		/// Scans bars from first up to end. For example, first = -5 is raised to 0, and if end
		/// comes out at 0 the range is reported as NaN.
		/// </summary>
		public override void GetRange(int first, int last, out double minimum, out double maximum)
		{
			try
			{
				if (Bars() == null || Chart?.ႣႭႣ == null)
				{
					minimum = maximum = double.NaN;
					return;
				}
				// When the chart's ႣႭႣ object is hosted by this handler, its price range replaces
				// the bar scan entirely.
				if (Chart.ႣႭႣ.Host == this)
				{
					Chart.ႣႭႣ.GetPriceRange(out minimum, out maximum);
					return;
				}
				if (first < 0)
				{
					first = 0;
				}
				int end = RealTimeVolumeRenderer.ClampLength(last, CandlesFootprintParameters.ႥႤ<BarSerieInterface>(Bars(), 483, 'Ǹ'), 'î', '\u0084');
				if (end <= first)
				{
					minimum = maximum = double.NaN;
					return;
				}
				// The infinities are starting values that the first scanned bar's prices replace.
				// Note that the helper takes maximum before minimum.
				minimum = double.PositiveInfinity;
				maximum = double.NegativeInfinity;
				StockChartDX.OnPaintEventArgs.Ⴃ<BarSerieInterface>(Bars(), first, end, ref maximum, ref minimum, 678, 643);
			}
			catch (Exception ex)
			{
				// Any failure leaves both bounds NaN and passes the exception to the chart instead
				// of letting it escape into layout.
				minimum = maximum = double.NaN;
				Chart?.ႨႰႼ(ex);
			}
		}

		/// <summary>
		/// Mouse wheel input is ignored by this handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public override void OnMouseWheel(D2DPoint point)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public override bool OnMouseDoubleClick(D2DPoint point)
		{
			// A double click counts as handled only while the cursor is selected.
			return Selected;
		}

		/// <summary>
		/// A click on the object hosted by this handler returns the chart to normal cursor mode and
		/// stops. Otherwise the click selects the cursor when it falls on the bar's high-to-low
		/// span.
		/// </summary>
		public override void OnMouseDown(D2DPoint point)
		{
			if (!IsVisible)
			{
				return;
			}
			if (Chart?.ႣႭႣ?.Host == this && Chart.ႣႭႣ.HitTest(point))
			{
				Chart.ႥႨႼ(CursorMode.NORMAL_MODE, false);
				Chart.ႣႷႼ.ႠႤ(MouseCursorEnum.MOUSE_DEFAULT);
				return;
			}
			BarSerie bars = Bars();
			// The count is 0 when no series is attached, so the check below returns early.
			int count = (bars != null) ? CandlesFootprintParameters.ႥႤ<BarSerieInterface>(bars, 14, '\u0015') : 0;
			if (!IsVisible || !IsCreated || Bars() == null || count <= 0)
			{
				return;
			}
			// The pixel X becomes a bar value, is shifted by Chart.ႣႳႳ, and is rounded to an
			// index. Clicks left of the first bar or past the last are ignored.
			int index = (int)KagiSeriesRenderer.RoundPrice(Chart.XValueFromPixel(point.x) + Chart.ႣႳႳ, 'Ɣ', 387);
			if (index < 0 || index >= count)
			{
				return;
			}
			DateTime dateTime = default(DateTime);
			double open = 0.0;
			double high = 0.0;
			double low = 0.0;
			double close = 0.0;
			double volume = 0.0;
			ChartStateRecord.ReadBarItem<BarSerieInterface>(Bars(), index, ref dateTime, ref open, ref high, ref low, ref close, ref volume, 500, 'ƭ');
			// This margin, in panel coordinates, widens the hit span on both ends. For example,
			// with highY 100 and lowY 150, a click at y 155 selects and one at y 165 does not.
			double tolerance = 10.0;
			bool handled = false;
			double highY = ToPanelCoordinate(high);
			double lowY = ToPanelCoordinate(low);
			if (highY - tolerance < point.y && lowY + tolerance > point.y)
			{
				Chart.ႥႰႨ();
				Selected = true;
				handled = true;
			}
			else if (Chart.ႥႰႥ() > 0)
			{
				Selected = false;
				if (GetPanel().fs == this)
				{
					GetPanel().fs = null;
				}
				handled = true;
			}
			// The panel and chart are redrawn only when the selection state was changed.
			if (handled)
			{
				GetPanel().ႰႥ();
				Chart.ႥႰႳ();
			}
		}
	}
}
