/*
 * Forwards four chart events to handler delegates stored on the control, and gives the type a
 * static default location of (-1, -1). A nested holder exposes static delegate fields whose
 * signatures match its instance methods: styling a strip line, an identity map, reading a point's
 * value, and copying a label text from a point's tag. ContextBinding stores an owner control and a
 * StrategyContext so that ApplyStrategy can run later with no arguments.
 */
using IxroLio.UI;
using OpenInterest;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using static IxroLio.OpenInterest.Resources.CtlTradingClassExpiry;

namespace IxroLio.OpenInterest.Charts
{
	public partial class CtlDistribution : AbstractPartControl
	{
		/// <summary>
		/// Runs once before the type is first used, so every instance sees the same
		/// DefaultLocation.
		/// </summary>
		static CtlDistribution()
		{
			DefaultLocation = new Point(-1, -1);
		}

		private void ResetChartStyle()
		{
			AssemblyResolver.ResetChart<Chart>(chartGex, 423, 'Ǐ');
		}

		private void ReloadData()
		{
			// Reloading only clears the chart; nothing is repopulated here.
			ClearChart();
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			// Copying the delegate to a local before the null check keeps a concurrent unsubscribe
			// from causing a null invocation.
			EventHandler eventHandler = beginHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		private void OnRangeChanged(object sender, EventArgs e)
		{
			EventHandler eventHandler = chartClickHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		private void OnDataChanged(object sender, EventArgs e)
		{
			// The handler is read from chartState on every event, so chartState must be non-null.
			EventHandler eventHandler = chartState.RefreshHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		private void OnTotalChanged(object sender, EventArgs e)
		{
			EventHandler eventHandler = exportHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		[Serializable]
		private sealed class ChartCallbacks
		{
			public static readonly ChartCallbacks Instance = new ChartCallbacks();

			public static Action<StripLine, Color> StripStyle;

			public static Func<double, double> IdentityMap;

			public static Func<DataPoint, double> PointValue;

			public static Action<DataPoint, Label> PointLabelUpdater;

			internal void StyleStripLine(StripLine stripLine, Color color)
			{
				// A null strip line is ignored rather than throwing.
				if (stripLine == null)
				{
					return;
				}
				IxroLio.OpenInterest.Resources.CtlViewOpenInterest.SetStripLineColors<StripLine>(stripLine, color, 873, '̟');
				IxroLio.OpenInterest.Resources.CtlViewOpenInterest.SetStripLineColors<StripLine>(stripLine, color, 84, '#');
				IxroLio.OpenInterest.Resources.CtlViewOpenInterest.SetStripLineColors<StripLine>(stripLine, color, 539, 'ɣ');
				// After the three helper calls, the border and text colours are set directly to
				// the same colour.
				stripLine.BorderColor = color;
				stripLine.ForeColor = color;
			}

			internal double PassThrough(double value)
			{
				return value;
			}

			internal double SelectValue(DataPoint point)
			{
				return IxroLio.OpenInterest.Resources.CtlViewOpenInterest.GetXValue(point, 518, 608);
			}

			internal void SetPointLabel(DataPoint point, Label label)
			{
				if (point == null || label == null)
				{
					return;
				}
				// The as cast turns a tag of any other type into null, which leaves the label
				// unchanged.
				Tuple<double, double, string> info = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.GetElementTag<ChartElement>(point, 835, 871) as Tuple<double, double, string>;
				if (info == null)
				{
					return;
				}
				// Only the string item is used; the two doubles are ignored.
				label.Text = info.Item3;
			}
		}

		private sealed class ContextBinding
		{
			public CtlDistribution Owner;

			public StrategyContext Context;

			internal void RunWithContext()
			{
				// Owner must be set before this runs, or the call throws NullReferenceException.
				Owner.ApplyStrategy(Context);
			}
		}
	}
}
