/*
 * Sets up shared static state for the series control and defines two nested holders. The static
 * constructor calls BloombergCurrencyForm.Initialize and zeroes a thread-safe shared value.
 * ChartState carries range numbers and date-keyed values per period, and ControlContext pairs an
 * owning control with one ChartState.
 */
using calneVo;
using beeCorrelation;
using IxroLio.Portfolio.Resources;
using beeHistoricalData;
using elbeRen;
using galdaLio;
using galdaLio.Analysis;
using IxroLio.UI;
using Nevron.Chart;
using Nevron.Presentation;
using System;
using System.Collections.Concurrent;
using SuperGridLib = DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
	internal sealed partial class SeriesPartControl : AbstractPartControl
	{
		/// <summary>
		/// Runs once per type before first use, so SharedValue starts at zero for every instance.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		static SeriesPartControl()
		{
			BloombergCurrencyForm.Initialize();
			SharedValue = new ThreadSafeObject<double>(0);
		}


		/// <summary>
		/// Only raises the m_autoSize flag and never clears it here.
		/// </summary>
		private void OnLayoutChanged(object sender, EventArgs e)
		{
			m_autoSize = true;
		}

		private sealed class ChartState
		{
			public double Minimum;
			public double Maximum;
			public double Total;
			public double Offset;
			public double Scale;
			public double Step;
			/// <summary>
			/// Concurrent dictionaries allow writes from several threads, and writing an existing
			/// date replaces its value.
			/// </summary>
			public ConcurrentDictionary<DateTime, double> DailyValues = new ConcurrentDictionary<DateTime, double>();
			public ConcurrentDictionary<DateTime, double> WeeklyValues = new ConcurrentDictionary<DateTime, double>();
			public ConcurrentDictionary<DateTime, double> MonthlyValues = new ConcurrentDictionary<DateTime, double>();
			public ConcurrentDictionary<DateTime, double> QuarterlyValues = new ConcurrentDictionary<DateTime, double>();
			public ConcurrentDictionary<DateTime, double> YearlyValues = new ConcurrentDictionary<DateTime, double>();
			public ConcurrentDictionary<DateTime, double> CumulativeValues = new ConcurrentDictionary<DateTime, double>();
			/// <summary>
			/// The default caption is fetched through AttributeReader.GetString whenever a
			/// ChartState is constructed.
			/// </summary>
			public string Caption = AttributeReader.GetString('í', 0, typeof(AlertsPartControl.LambdaCache), 1188599060);

			public ChartState()
			{
			}

			/// <summary>
			/// A nested type's static constructor does not trigger the outer one, so ChartState
			/// also calls Initialize itself.
			/// </summary>
			[System.Security.SecuritySafeCritical]
			static ChartState()
			{
				BloombergCurrencyForm.Initialize();
			}
		}

		private sealed partial class ControlContext
		{
			/// <summary>
			/// Both fields start null until assigned.
			/// </summary>
			public SeriesPartControl Owner;
			public SeriesPartControl.ChartState Data;

			public ControlContext()
			{
			}
		}
	}
}
