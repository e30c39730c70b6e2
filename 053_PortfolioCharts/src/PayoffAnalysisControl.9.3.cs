/*
 * Sets up the control's shared colors and defines three nested helpers: a snapshot of analysis
 * points and ranges, a singleton of per-point accessor methods, and a work state that ties a host
 * control to its strategy contexts. Each static constructor attaches a resource resolver before
 * doing anything else. Every accessor forwards one analysis point to an outside helper with a
 * fixed pair of arguments and returns its double result. The redraw request posts a message to the
 * host's chart handle only when a focus attempt reports failure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace PortfolioCharts
{
	internal sealed partial class PayoffAnalysisControl : System.Windows.Forms.UserControl
	{
		[System.Security.SecuritySafeCritical]
		static PayoffAnalysisControl()
		{
			// Runs before the three color assignments below, so they all execute with the resolver
			// already attached.
			ChartPartControl.AttachResourceResolver();
			ActiveColor = ChartPartControl3.ResolveColor('Ŋ', 'ų');
			GridColor = HedgeSettingsForm.GetDefaultColor(518, 522);
			// Unlike the other two colors, this one is a fixed value rather than the result of a
			// helper call.
			FallbackColor = System.Drawing.Color.Silver;
		}

		/// <summary>
		/// Holds one analysis run's data: a flat point list, the current and base payoff ranges,
		/// the active and initial input parameter types, and point lists grouped under a string key
		/// per strategy.
		/// </summary>
		private sealed class AnalysisSnapshot
		{
			public System.Collections.Generic.List<galdaLio.AnalysisPointData> Points;

			public galdaLio.Analysis.PayoffRange CurrentRange;

			public galdaLio.Analysis.PayoffRange BaseRange;

			public galdaLio.Analysis.InputParameterType ParameterType;

			public galdaLio.Analysis.InputParameterType InitialParameterType;

			public Dictionary<string, List<galdaLio.AnalysisPointData>> PointsByStrategy;

			[System.Security.SecuritySafeCritical]
			static AnalysisSnapshot()
			{
				SimulationOptions.RegisterResourceResolver();
			}

			public AnalysisSnapshot()
			{
				// A new snapshot starts on the analysis date as its initial parameter type;
				// ParameterType itself keeps its default until assigned.
				InitialParameterType = galdaLio.Analysis.InputParameterType.AnalisysDate;
				// Creating the dictionary here means a new snapshot has an empty PointsByStrategy
				// rather than null. The point list and both ranges keep their defaults until
				// assigned.
				PointsByStrategy = new Dictionary<string, List<galdaLio.AnalysisPointData>>();
			}
		}

		[Serializable]
		internal sealed class ExpiryKeyCache
		{
			/// <summary>
			/// Single shared instance, created in the static constructor after the resolver is
			/// attached.
			/// </summary>
			public static readonly PayoffAnalysisControl.ExpiryKeyCache Instance;

			/// <summary>
			/// Each delegate field starts null and has the signature of one of the instance methods
			/// below. For example, StrategyContextSelector matches SelectStrategyContext and
			/// DateSelector matches NormalizeDate.
			/// </summary>
			public static Func<System.Collections.Generic.KeyValuePair<string, galdaLio.Strategies.StrategyContext>, galdaLio.Strategies.StrategyContext> StrategyContextSelector;

			public static Action<galdaLio.AnalysisPointData> PointSink;

			public static Func<galdaLio.AnalysisPointData, double> PointValueOne;

			public static Func<galdaLio.AnalysisPointData, double> PointValueTwo;

			public static Func<galdaLio.AnalysisPointData, double> PointValueThree;

			public static Func<galdaLio.AnalysisPointData, double> PointValueFour;

			public static Func<galdaLio.AnalysisPointData, double> PointValueFive;

			public static Func<galdaLio.AnalysisPointData, double> PointValueSix;

			public static Func<galdaLio.AnalysisPointData, double> PointValueSeven;

			public static Func<galdaLio.AnalysisPointData, double> PointValueEight;

			public static Func<galdaLio.AnalysisPointData, double> PointValueNine;

			public static Func<System.DateTime, System.DateTime> DateSelector;

			public static Func<galdaLio.AnalysisPointData, double> PointValueTen;

			public static Func<galdaLio.AnalysisPointData, double> PointValueEleven;

			public static Func<galdaLio.AnalysisPointData, double> PointValueTwelve;

			public static Func<galdaLio.AnalysisPointData, double> PointValueThirteen;

			public static Func<galdaLio.AnalysisPointData, double> PointValueFourteen;

			public static Func<System.DateTime, System.DateTime> DateSelectorTwo;

			[System.Security.SecuritySafeCritical]
			static ExpiryKeyCache()
			{
				ChartPartControl.AttachResourceResolver();
				Instance = new PayoffAnalysisControl.ExpiryKeyCache();
			}

			public ExpiryKeyCache()
			{
			}

			/// <summary>
			/// Discards the key. For a pair of a strategy name and its context, only the context is
			/// returned.
			/// </summary>
			internal galdaLio.Strategies.StrategyContext SelectStrategyContext(System.Collections.Generic.KeyValuePair<string, galdaLio.Strategies.StrategyContext> m)
			{
				return m.Value;
			}

			internal void ProcessPoint(galdaLio.AnalysisPointData m)
			{
				PayoffColorPanel.ClearPoints<galdaLio.AnalysisPointData>(m, 'Ħ', 'ű');
			}

			/// <summary>
			/// A, F and J go through GetUnderlyingPriceValue; B, G and K through GetAnalysisDate;
			/// C, H and L through GetVolatility; D, E, I, M and N through ComputeRiskRate. Methods
			/// that share a helper differ only in their fixed argument pair.
			/// </summary>
			internal double GetPointValueA(galdaLio.AnalysisPointData m)
			{
				return CorrelationSettingsControl.GetUnderlyingPriceValue<galdaLio.AnalysisPointData>(m, 635, 'ɩ');
			}

			internal double GetPointValueB(galdaLio.AnalysisPointData m)
			{
				return SimulationAnalysisView.GetAnalysisDate<galdaLio.AnalysisPointData>(m, 'ɕ', 571);
			}

			internal double GetPointValueC(galdaLio.AnalysisPointData m)
			{
				return PortfolioSettingsPanel4.GetVolatility<galdaLio.AnalysisPointData>(m, '@', 20);
			}

			internal double GetPointValueD(galdaLio.AnalysisPointData m)
			{
				return HistoryMeshDialog.ComputeRiskRate<galdaLio.AnalysisPointData>(m, 351, 266);
			}

			internal double GetPointValueE(galdaLio.AnalysisPointData m)
			{
				return HistoryMeshDialog.ComputeRiskRate<galdaLio.AnalysisPointData>(m, 0, 86);
			}

			internal double GetPointValueF(galdaLio.AnalysisPointData m)
			{
				return CorrelationSettingsControl.GetUnderlyingPriceValue<galdaLio.AnalysisPointData>(m, 107, 'y');
			}

			internal double GetPointValueG(galdaLio.AnalysisPointData m)
			{
				return SimulationAnalysisView.GetAnalysisDate<galdaLio.AnalysisPointData>(m, 'ν', 979);
			}

			internal double GetPointValueH(galdaLio.AnalysisPointData m)
			{
				return PortfolioSettingsPanel4.GetVolatility<galdaLio.AnalysisPointData>(m, 'ǣ', 439);
			}

			internal double GetPointValueI(galdaLio.AnalysisPointData m)
			{
				return HistoryMeshDialog.ComputeRiskRate<galdaLio.AnalysisPointData>(m, 316, 361);
			}

			/// <summary>
			/// Returns the date unchanged, Kind included, so no rounding or time-zone shift takes
			/// place.
			/// </summary>
			internal System.DateTime NormalizeDate(System.DateTime m)
			{
				return m;
			}

			internal double GetPointValueJ(galdaLio.AnalysisPointData m)
			{
				return CorrelationSettingsControl.GetUnderlyingPriceValue<galdaLio.AnalysisPointData>(m, 801, '̳');
			}

			internal double GetPointValueK(galdaLio.AnalysisPointData m)
			{
				return SimulationAnalysisView.GetAnalysisDate<galdaLio.AnalysisPointData>(m, '\u0080', 238);
			}

			internal double GetPointValueL(galdaLio.AnalysisPointData m)
			{
				return PortfolioSettingsPanel4.GetVolatility<galdaLio.AnalysisPointData>(m, 'ń', 272);
			}

			internal double GetPointValueM(galdaLio.AnalysisPointData m)
			{
				return HistoryMeshDialog.ComputeRiskRate<galdaLio.AnalysisPointData>(m, 710, 659);
			}

			internal double GetPointValueN(galdaLio.AnalysisPointData m)
			{
				return HistoryMeshDialog.ComputeRiskRate<galdaLio.AnalysisPointData>(m, 653, 731);
			}

			/// <summary>
			/// Identity, like NormalizeDate.
			/// </summary>
			internal System.DateTime NormalizeExpiryDate(System.DateTime m)
			{
				return m;
			}
		}

		private sealed partial class AnalysisWorkState
		{
			public PayoffAnalysisControl Host;

			public Dictionary<string, galdaLio.Strategies.StrategyContext> StrategyContexts;

			public PayoffAnalysisControl.AnalysisSnapshot State;

			public Action RefreshAction;

			public AnalysisWorkState()
			{
			}

			/// <summary>
			/// Host must be set before this is called, because the fallback path reads
			/// Host.ChartHandle.
			/// </summary>
			internal void RequestRedraw()
			{
				if (!PieChartSettingsPanel.TryFocusControl<System.Windows.Forms.Control>(Host, 544, 628))
				{
					// Reached only when the focus attempt returns false. Both message parameters
					// are zero, so the message carries nothing beyond its code.
					beeUI.UIExtensions.PostMessage(Host.ChartHandle, 1025u, IntPtr.Zero, IntPtr.Zero);
				}
			}
		}
	}
}
