/*
 * Describes one line series on a chart. Level, Minimum, Maximum, StrokeColor and Region are stored
 * in an inner SeriesState object, while Offset and Color are kept in this class's own fields. The
 * nested ItemBucket groups line segments with a side, a shape and a scale.
 */
using System.Collections.Generic;
using unvell.D2DLib;


namespace ChartRendering
{
	internal sealed class LineSeriesView
	{
		internal sealed class ItemBucket
		{
			internal List<LineSegment> Items;

			internal AnchorSide Source;

			internal AnchorShape Context;

			internal float Scale;

			/// <summary>
			/// The constructor sets nothing, so Items stays null until a caller assigns a list.
			/// </summary>
			internal ItemBucket()
			{
			}
		}

		private double offset;

		private unvell.D2DLib.D2DColor color;

		/// <summary>
		/// Created once in the constructor; each forwarding property reads or writes this same
		/// instance.
		/// </summary>
		private OverlayBase.SeriesState state;

		public int Level
		{
			get
			{
				int num = state.Level;
				return num;
			}
			set
			{
				LineSeriesView lineSeriesView = this;
				int num = value;
				lineSeriesView.state.Level = num;
			}
		}

		public double Minimum
		{
			get
			{
				double result = state.Minimum;
				return result;
			}
			set
			{
				LineSeriesView lineSeriesView = this;
				double num = value;
				lineSeriesView.state.Minimum = num;
			}
		}

		public double Maximum
		{
			get
			{
				return state.Maximum;
			}
			set
			{
				LineSeriesView lineSeriesView = this;
				double num = value;
				lineSeriesView.state.Maximum = num;
			}
		}

		public double Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}

		/// <summary>
		/// Uses only Minimum and Maximum and ignores Offset, so Minimum 10 and Maximum 20 give 15.
		/// </summary>
		public double GetMidpoint()
		{
			return (Minimum + Maximum) * 0.5;
		}

		public unvell.D2DLib.D2DColor Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}

		public unvell.D2DLib.D2DColor StrokeColor
		{
			get
			{
				unvell.D2DLib.D2DColor result = state.StrokeColor;
				return result;
			}
			set
			{
				LineSeriesView lineSeriesView = this;
				unvell.D2DLib.D2DColor strokeColor = value;
				lineSeriesView.state.StrokeColor = strokeColor;
			}
		}

		public unvell.D2DLib.D2DRect Region
		{
			get
			{
				return state.Region;
			}
			set
			{
				LineSeriesView lineSeriesView = this;
				unvell.D2DLib.D2DRect region = value;
				lineSeriesView.state.Region = region;
			}
		}

		public LineSeriesView()
		{
			// Only StrokeColor is set here, to transparent. The other SeriesState values, Offset
			// and Color keep whatever default they start with.
			state = new OverlayBase.SeriesState();
			unvell.D2DLib.D2DColor strokeColor = unvell.D2DLib.D2DColor.Transparent;
			state.StrokeColor = strokeColor;
		}
	}
}
