// Stands in for the MS Chart library (System.Windows.Forms.DataVisualization) under Mono, whose own copy throws
// NotImplementedException: series and their data points, values stored as given and read back.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class DataPointCustomProperties : ChartNamedElement
	{
		public string AxisLabel { get; set; } = "";

		public GradientStyle BackGradientStyle { get; set; }

		public ChartHatchStyle BackHatchStyle { get; set; }

		public Color BackImageTransparentColor { get; set; }

		public Color BackSecondaryColor { get; set; }

		public Color BorderColor { get; set; }

		public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;

		public int BorderWidth { get; set; } = 1;

		public Color Color { get; set; }

		public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);

		public string CustomProperties { get; set; } = "";

		public bool IsValueShownAsLabel { get; set; }

		public bool IsVisibleInLegend { get; set; } = true;

		public string Label { get; set; } = "";

		public int LabelAngle { get; set; }

		public Color LabelForeColor { get; set; } = Color.Black;

		public string LegendText { get; set; } = "";

		public Color MarkerBorderColor { get; set; }

		public int MarkerBorderWidth { get; set; } = 1;

		public Color MarkerColor { get; set; }

		public Color MarkerImageTransparentColor { get; set; }

		public int MarkerSize { get; set; } = 5;

		public MarkerStyle MarkerStyle { get; set; }

		public string ToolTip { get; set; } = "";
	}

	public partial class DataPoint : DataPointCustomProperties
	{
		internal DataPoint()
		{
			YValues = new double[1];
		}

		internal DataPoint(double xValue, double yValue)
		{
			XValue = xValue;
			YValues = new double[] { yValue };
		}

		public double XValue { get; internal set; }

		public double[] YValues { get; internal set; }

		public bool IsEmpty { get; set; }
	}

	public partial class DataPointCollection : ChartElementCollection<DataPoint>
	{
		private readonly Series series;

		internal DataPointCollection(Series series) : base(null)
		{
			this.series = series;
		}

		internal override Chart Owner => series.Owner;

		public int AddXY(double xValue, double yValue)
		{
			Add(new DataPoint(xValue, yValue));
			return Count - 1;
		}

		public int AddXY(object xValue, params object[] yValue)
		{
			DataPoint point = new DataPoint();
			if (xValue is string text)
			{
				point.AxisLabel = text;
			}
			else
			{
				point.XValue = ToDouble(xValue);
			}
			point.YValues = new double[yValue.Length == 0 ? 1 : yValue.Length];
			for (int i = 0; i < yValue.Length; i++)
			{
				point.YValues[i] = ToDouble(yValue[i]);
			}
			Add(point);
			return Count - 1;
		}

		public int AddY(double yValue)
		{
			Add(new DataPoint(0.0, yValue));
			return Count - 1;
		}

		public DataPoint Add(params double[] y)
		{
			DataPoint point = new DataPoint();
			point.YValues = y.Length == 0 ? new double[1] : (double[])y.Clone();
			Add(point);
			return point;
		}

		internal static double ToDouble(object value)
		{
			if (value == null || value is DBNull)
			{
				return 0.0;
			}
			if (value is DateTime date)
			{
				return date.ToOADate();
			}
			if (value is TimeSpan span)
			{
				return span.TotalDays;
			}
			return Convert.ToDouble(value);
		}
	}

	public partial class Series : DataPointCustomProperties
	{
		public Series()
		{
			Points = new DataPointCollection(this);
		}

		public Series(string name) : this()
		{
			Name = name;
		}

		public DataPointCollection Points { get; }

		public Color ShadowColor { get; set; }

		public string ChartArea { get; set; } = "";

		public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;

		public bool Enabled { get; set; } = true;

		public bool IsXValueIndexed { get; set; }

		public string Legend { get; set; } = "";

		public ChartValueType XValueType { get; set; }

		public ChartValueType YValueType { get; set; }

		public AxisType XAxisType { get; set; }

		public AxisType YAxisType { get; set; }

		public int YValuesPerPoint { get; set; } = 1;

		public SmartLabelStyle SmartLabelStyle { get; } = new SmartLabelStyle();

		// Points stand at their index (from 1) when the series is indexed or holds no X values, else at their X value.
		internal bool IsIndexed()
		{
			if (IsXValueIndexed)
			{
				return true;
			}
			foreach (DataPoint point in Points)
			{
				if (point.XValue != 0.0)
				{
					return false;
				}
			}
			return true;
		}

		internal double XOf(int index, bool indexed)
		{
			return indexed ? index + 1 : Points[index].XValue;
		}
	}

	public class SmartLabelStyle
	{
		public LabelOutsidePlotAreaStyle AllowOutsidePlotArea { get; set; }

		public Color CalloutLineColor { get; set; } = Color.Black;

		public Color CalloutBackColor { get; set; } = Color.Transparent;
	}

	public partial class SeriesCollection : ChartNamedElementCollection<Series>
	{
		internal SeriesCollection(Chart owner) : base(owner, "Series")
		{
		}
	}
}
