/*
 * Thin static pass-throughs that each read or write one property, or call one method, on an object
 * passed in as a generic argument, so ChartPartControl3 reaches formatter, chart, slider,
 * portfolio, underlying and payoff types through one call apiece. None of these methods keeps
 * state or needs a particular call order. No method here reads its trailing key1 and key2
 * arguments, so any values may be passed.
 */
using System.Drawing;
using System.Security;

using IxroLio.UI;

namespace PortfolioCharts
{
	#region class ChartPartControl3

	internal sealed partial class ChartPartControl3 : AbstractPartControl
	{
		/// <summary>
		/// The cast goes through object, so a specifier that is not a string throws
		/// InvalidCastException at run time, while a null specifier is assigned as null.
		/// </summary>
		[SecuritySafeCritical]
		internal static void ApplyFormatSpecifier<T0, T1>(T1 formatter, T0 specifier, short key1, int key2) where T0 : class where T1 : Nevron.Dom.NValueFormatter
		{
			formatter.FormatSpecifier = (string)(object)specifier;
		}

		/// <summary>
		/// Returns White for every pair of characters, since neither argument is read.
		/// </summary>
		[SecuritySafeCritical]
		internal static Color ResolveColor(char key1, char key2)
		{
			return Color.White;
		}

		[SecuritySafeCritical]
		internal static bool IsSeriesEnabled<T0>(T0 series, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
		{
			return series.Enabled;
		}

		/// <summary>
		/// Reads the slider's Maximum rather than a thumb position, so a slider spanning 0 to 50
		/// yields 50 wherever its thumb sits.
		/// </summary>
		[SecuritySafeCritical]
		internal static double GetSliderValue<T0>(T0 slider, short key1, int key2) where T0 : Nevron.UI.WinForm.Controls.NRangeSlider
		{
			return slider.Maximum;
		}

		/// <summary>
		/// Writes the same property that GetSliderValue reads back.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetSliderMaximum<T0>(T0 slider, double maximum, char key1, short key2) where T0 : Nevron.UI.WinForm.Controls.NRangeSlider
		{
			slider.Maximum = maximum;
		}

		[SecuritySafeCritical]
		internal static double GetSecurityValue<T0>(T0 security, int key1, char key2) where T0 : galdaLio.Security
		{
			return security.PointValue;
		}

		[SecuritySafeCritical]
		internal static galdaLio.Portfolio.PortfolioViewMarginsHistogramSettings GetMarginsHistogramSettings<T0>(T0 settings, char key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewSettings
		{
			return settings.MarginsHistogram;
		}

		[SecuritySafeCritical]
		internal static void ExportPayoffImage<T0>(T0 payoff, int key1, int key2) where T0 : IxroLio.Payoff.Controls.ctlCombinedPayoff
		{
			payoff.SaveAsImage();
		}

		[SecuritySafeCritical]
		internal static System.DateTime GetOptionExpiry<T0>(T0 selection, char key1, short key2) where T0 : DataFeed.OptionChainTradingClassExpirySelection
		{
			return selection.Expiry;
		}

		[SecuritySafeCritical]
		internal static void SetSimulationMode<T0>(T0 parameters, galdaLio.Portfolio.PortfolioSimulationMode mode, int key1, short key2) where T0 : galdaLio.Portfolio.PortfolioSimulationParameters
		{
			parameters.Mode = mode;
		}

		[SecuritySafeCritical]
		internal static double GetPointXValue<T0>(T0 point, char key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPoint
		{
			return point.XValue;
		}

		[SecuritySafeCritical]
		internal static void SetFixedRate<T0>(T0 exchangeInfo, double rate, short key1, int key2) where T0 : galdaLio.Strategies.StrategyMonetaryExchangeInfo
		{
			exchangeInfo.FixedRate = rate;
		}

		[SecuritySafeCritical]
		internal static void SetForwardRiskFreeRate<T0>(T0 forward, double rate, char key1, short key2) where T0 : galdaLio.Underlyings.UnderlyingForward
		{
			forward.RiskFreeRate = rate;
		}

		[SecuritySafeCritical]
		internal static void AbortUnderlyingDownload<T0>(T0 underlying, int key1, int key2) where T0 : galdaLio.Underlyings.Underlying
		{
			underlying.AbortDownloadThread();
		}

		/// <summary>
		/// Kept apart from SetForwardRiskFreeRate because each constraint names a different
		/// underlying type with its own RiskFreeRate property.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetFutureRiskFreeRate<T0>(T0 future, double rate, char key1, short key2) where T0 : galdaLio.Underlyings.UnderlyingFuture
		{
			future.RiskFreeRate = rate;
		}

		/// <summary>
		/// Takes the histogram settings that GetMarginsHistogramSettings returns from a view
		/// settings object.
		/// </summary>
		[SecuritySafeCritical]
		internal static Color GetTheoreticalColor<T0>(T0 settings, int key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewMarginsHistogramSettings
		{
			return settings.TheoreticalColor;
		}
	}

	#endregion
}
