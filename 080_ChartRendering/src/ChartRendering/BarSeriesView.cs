/*
 * Holds the values for one bar or price block on a chart and turns them into display strings.
 * Index, Period, High, Code and both colours are stored in an inner IndicatorRequestState object,
 * while Low, the two times, Volume and both rectangles live in this class's own fields. The
 * formatting methods read MidPrice, Code, the times and Volume, and hand price and number
 * formatting to a SymbolSelection.
 */
using System;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
	internal sealed class BarSeriesView
	{
		private double PriceOverAxis;

		private DateTime crosshairTime;

		private DateTime HHV;

		private double LLV;

		private D2DRect crosshairPriceRect;

		private D2DRect crosshairBarRect;

		/// <summary>
		/// Created in the constructor and never replaced, so every property that forwards to it
		/// reads and writes the same object.
		/// </summary>
		private OnRequestAddIndicatorArgs.IndicatorRequestState data;

		public int Index
		{
			get
			{
				return data.Index;
			}
			set
			{
				data.Index = value;
			}
		}

		public int Period
		{
			get
			{
				return data.Period;
			}
			set
			{
				data.Period = value;
			}
		}

		public double High
		{
			get
			{
				return data.High;
			}
			set
			{
				data.High = value;
			}
		}

		public double Low
		{
			get
			{
				return PriceOverAxis;
			}
			set
			{
				PriceOverAxis = value;
			}
		}

		/// <summary>
		/// With High 105 and Low 95 this gives 100. With the constructor defaults it is +∞ plus −∞,
		/// which is NaN.
		/// </summary>
		public double MidPrice
		{
			get
			{
				return (High + Low) * 0.5;
			}
		}

		public DateTime StartTime
		{
			get
			{
				return crosshairTime;
			}
			set
			{
				crosshairTime = value;
			}
		}

		public DateTime EndTime
		{
			get
			{
				return HHV;
			}
			set
			{
				HHV = value;
			}
		}

		public double Volume
		{
			get
			{
				return LLV;
			}
			set
			{
				LLV = value;
			}
		}

		public char Code
		{
			get
			{
				return data.Code;
			}
			set
			{
				data.Code = value;
			}
		}

		public D2DColor FillColor
		{
			get
			{
				return data.FillColor;
			}
			set
			{
				data.FillColor = value;
			}
		}

		public D2DColor LineColor
		{
			get
			{
				return data.LineColor;
			}
			set
			{
				data.LineColor = value;
			}
		}

		public D2DRect Bounds
		{
			get
			{
				return crosshairPriceRect;
			}
			set
			{
				crosshairPriceRect = value;
			}
		}

		public D2DRect ClipBounds
		{
			get
			{
				return crosshairBarRect;
			}
			set
			{
				crosshairBarRect = value;
			}
		}

		/// <summary>
		/// The defaults are High +∞, Low −∞, StartTime DateTime.MaxValue and EndTime
		/// DateTime.MinValue, so each one sits at the opposite end of its range. Code starts as
		/// 'A', both colours are transparent, and both rectangles are NaN.
		/// </summary>
		public BarSeriesView()
		{
			data = new OnRequestAddIndicatorArgs.IndicatorRequestState();
			double priceOverAxis = double.PositiveInfinity;
			data.High = priceOverAxis;
			PriceOverAxis = double.NegativeInfinity;
			crosshairTime = DateTime.MaxValue;
			HHV = DateTime.MinValue;
			char lastCandle = 'A';
			data.Code = lastCandle;
			D2DColor fillColor = D2DColor.Transparent;
			data.FillColor = fillColor;
			D2DColor lineColor = D2DColor.Transparent;
			data.LineColor = lineColor;
			crosshairPriceRect = D2DRect.NaN;
			crosshairBarRect = D2DRect.NaN;
		}

		/// <summary>
		/// Returns an empty string when no symbol is given, and otherwise the symbol's price text
		/// for MidPrice.
		/// </summary>
		public string FormatPriceLabel(SymbolSelection symbolSelection)
		{
			if (symbolSelection == null)
			{
				return string.Empty;
			}
			return symbolSelection.GetPriceString(MidPrice);
		}

		/// <summary>
		/// Fills a four-slot format: the Code character as a string, StartTime formatted twice with
		/// two different patterns, and EndTime formatted with a third pattern.
		/// </summary>
		public string BuildSummary()
		{
			string format = ClusterSummary.DecodeString(null, 2, 4L, 361120438);
			object[] array = new object[4];
			array[0] = new string(Code, 1);
			int num = 1;
			DateTime dateTime = StartTime;
			array[num] = ChartStateSerializer.FormatDate<string>(ref dateTime, StockChartDX.SupportResistanceZonesLengthExtensions.Ⴗ(2, null, 1213823518), 83, 106);
			int num2 = 2;
			dateTime = StartTime;
			array[num2] = ChartStateSerializer.FormatDate<string>(ref dateTime, SpeedLinesOverlay.DecodeString(2051959321, 8, null), 149, 172);
			int num3 = 3;
			dateTime = EndTime;
			array[num3] = dateTime.ToString(SpeedLinesOverlay.DecodeString(2051959312, 1, null));
			return string.Format(format, array);
		}

		public string FormatPriceWithSymbol(SymbolSelection symbolSelection)
		{
			if (symbolSelection == null)
			{
				return string.Empty;
			}
			// Combines the one-character Code with the symbol's price string for MidPrice.
			return string.Format(StockChartDX.AreaOpacityEnumExtensions.Ⴍ(1694473497, null, 7), (object)new string(Code, 1), (object)symbolSelection.GetPriceString(MidPrice));
		}

		public string FormatBlockSize(SymbolSelection symbolSelection)
		{
			if (symbolSelection == null)
			{
				return string.Empty;
			}
			double blockSize = symbolSelection.OrdersQuantityBlockSize;
			// Any block size that this check rejects is replaced with 1.0, so Volume is then
			// passed to the helper together with a block size of 1.
			if (!PointAndFigureRenderer.IsValidPriceValue(blockSize, 887, 810))
			{
				blockSize = 1.0;
			}
			double d = StockChartDX.EquiVolumeShadowParameters.Ⴜ(Volume, blockSize, 963, 963);
			// The invariant culture keeps the output the same whatever the machine's regional
			// settings are.
			return d.ToString(OverlayBase.ႳႤ(null, 888769108, 5), (IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
