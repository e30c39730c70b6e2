/*
 * Static generic helpers that each make exactly one call on a chart, grid, market-data, script or
 * dialog object: they read one property, assign one property or invoke one method, and pass the
 * result back unchanged. Each type parameter is constrained to a concrete library type, so the
 * body binds directly to that type's member. The helpers keep no state and do not touch the
 * control instance, so they can be called in any order.
 */
#define NET
#define CONTROL


using IxroLio.UI;

using System.Windows.Forms;


using System.Drawing.Drawing2D;

using System.Net.Sockets;




using calneVo;
using galdaLio;
using galdaLio.Strategies;

using System.Windows.Forms.DataVisualization.Charting;
using MinMaxDouble = System.Collections.Generic.KeyValuePair<double, double>;
using MinMaxInteger = System.Collections.Generic.KeyValuePair<int, int>;
using DateInterval = System.Collections.Generic.KeyValuePair<System.DateTime, System.DateTime>;


using System.Xml.Schema;

using System.Xml.XPath;
using System.Xml.Serialization;

using DateBarDouble = System.Collections.Generic.KeyValuePair<System.DateTime, System.Collections.Generic.KeyValuePair<double, double>>;
using DataFeed;

using beeTheoreticals;

using PrinoTec.EasyScript;
using zalneBex;
using Montecarlo;

using DevComponents.DotNetBar.SuperGrid.Style;
namespace IxroLio.Volatility.Controls.Charts
{	
	public partial class CtlRealTimeImpliedVolatility : AbstractPartControl // UserControl
	{
		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.DataVisualization.Charting.ElementPosition GetInnerPlotPosition<T0>(T0 chartArea, char key, int salt) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
		{
			return chartArea.InnerPlotPosition;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetStripLineInterval<T0>(T0 stripLine, double interval, char key, char salt) where T0 : System.Windows.Forms.DataVisualization.Charting.StripLine
		{
			// Both properties get the same value, so the first strip is offset by one interval
			// from the axis start. For example, an interval of 5 puts strips at 5, 10, 15 rather
			// than 0, 5, 10.
			stripLine.IntervalOffset = interval;
			stripLine.Interval = interval;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetDataPointLegendText<T0, T1>(T0 properties, T1 text, short key, int salt) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties where T1 : class
		{
			// The cast through object accepts a null or string argument. Any other runtime type
			// for T1 throws InvalidCastException before LegendText is assigned.
			properties.LegendText = (string)(object)text;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetControlEnabled<T0>(T0 marker, bool enabled, char key, int salt) where T0 : beeUI.HorizontalValueMarker
		{
			marker.Enabled = enabled;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsSecurityDisposed<T0>(T0 security, int key, int salt) where T0 : galdaLio.Security
		{
			return security.IsDisposed;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsBidExpired<T0>(T0 security, char key, char salt) where T0 : galdaLio.Security
		{
			return security.BidExpired;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetOptionStrike<T0>(T0 option, int key, char salt) where T0 : galdaLio.Options.Option
		{
			return option.Strike;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetLegendCellText<T0, T1>(T1 cell, T0 text, int key, short salt) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.LegendCell
		{
			// As with the legend-text helper, the text must be null or a string at run time, or
			// the cast throws.
			cell.Text = (string)(object)text;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Reflection.Assembly GetRequestingAssembly<T0>(T0 args, int key, int salt) where T0 : System.ResolveEventArgs
		{
			// During an AssemblyResolve event this property can be null when the runtime cannot
			// tell which assembly triggered the load, so callers must allow for that.
			return args.RequestingAssembly;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.DialogResult ShowCommonDialog<T0>(T0 dialog, int key, char salt) where T0 : System.Windows.Forms.CommonDialog
		{
			// ShowDialog is called with no owner window. It blocks until the dialog closes and
			// returns the button result, such as OK or Cancel.
			return dialog.ShowDialog();
		}

		[System.Security.SecuritySafeCritical]
		internal static System.DateTime ConvertFromOADate(double oaDate, short key, short salt)
		{
			// The argument is an OLE Automation date, the day-count format the chart control uses
			// for DateTime X values. The fractional part is the time of day, so .5 means noon.
			// Values outside the supported range make FromOADate throw ArgumentException.
			return System.DateTime.FromOADate(oaDate);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBackGradientStyle<T0>(T0 properties, System.Windows.Forms.DataVisualization.Charting.GradientStyle style, short key, short salt) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
		{
			properties.BackGradientStyle = style;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetFieldValue<T0>(T0 field, int index, char key, short salt) where T0 : PrinoTec.EasyScript.TaSdkField
		{
			return field[index];
		}

		[System.Security.SecuritySafeCritical]
		internal static void FillBarValues<T0>(T0 bar, ref System.DateTime date, ref double open, ref double high, ref double low, ref double close, ref double volume, short key, short salt) where T0 : DataFeed.BarInterface
		{
			// The ref parameters are passed on as out, so their incoming values are ignored and
			// every one of the six is overwritten by GetValues.
			bar.GetValues(out date, out open, out high, out low, out close, out volume);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetRowHeaderIndexOffset<T0>(T0 panel, int offset, char key, char salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			panel.RowHeaderIndexOffset = offset;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetMarketSessionTimesMode<T0>(T0 settings, galdaLio.Strategies.StrategyMarketSessionTimesMode mode, short key, short salt) where T0 : galdaLio.Strategies.StrategySettings
		{
			settings.MarketSessionTimesMode = mode;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetFormattedValue<T0, T1>(T0 args, T1 value, char key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs where T1 : class
		{
			// The formatted value must be null or a string at run time, or the cast throws before
			// the grid sees it.
			args.FormattedValue = (string)(object)value;
		}
	}
}
