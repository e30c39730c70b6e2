/*
 * Exposes single-member operations on UI controls, chart templates, grid panels, workflow forms,
 * strategy contexts and portfolio data as static generic methods, each forwarding to exactly one
 * property or method of its first argument or a framework static. The generic constraints fix
 * which member each call reaches, so callers pass the concrete type without a cast. The token and
 * tokenKey parameters on every such wrapper are never read. Two nested classes carry state: one
 * filters currency entries by name, the other groups the series and controls behind a chart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Portfolio;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Payoff;
using IxroLio.UI.Controls;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;
using Nevron.UI.WinForm.Controls;
using SymbolManagerConnector;
using IxroLio.Payoff.Controls;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class BloombergUnderlyingFactory
	{
		[SecuritySafeCritical]
		internal static Color GetBackColor<T0>(T0 control, int token, char tokenKey) where T0 : Control
		{
			return control.BackColor;
		}

		[SecuritySafeCritical]
		internal static void LogWarning<T0, T1>(T0 logger, T1 message, short token, char tokenKey) where T0 : Logger
		{
			logger.Warn(message);
		}

		[SecuritySafeCritical]
		internal static void SetCloseButtonAlwaysVisible<T0>(T0 tabControl, bool visible, int token, short tokenKey) where T0 : SuperTabControl
		{
			tabControl.CloseButtonOnTabsAlwaysDisplayed = visible;
		}

		/// <summary>
		/// T1 is constrained only to class, so the cast through object is checked at run time: a
		/// panel of any other type throws InvalidCastException, and a null panel casts to null and
		/// then fails when ApplyTemplate is called.
		/// </summary>
		[SecuritySafeCritical]
		internal static void ApplyDataSettingsTemplate<T0, T1>(T1 panel, T0 settings, int token, char tokenKey) where T0 : PortfolioViewHistoryDataSettings where T1 : class
		{
			((CtlPortfolioHistoryDataInfoPanel)(object)panel).ApplyTemplate(settings);
		}

		[SecuritySafeCritical]
		internal static void SetSizeType<T0>(T0 style, SizeType sizeType, int token, short tokenKey) where T0 : TableLayoutStyle
		{
			style.SizeType = sizeType;
		}

		[SecuritySafeCritical]
		internal static Color GetCrossedDownBarColor<T0>(T0 template, int token, short tokenKey) where T0 : PayoffChartTemplate
		{
			return template.CrossedDownBarColor;
		}

		/// <summary>
		/// Returns the application domain of the calling thread, read fresh on each call.
		/// </summary>
		[SecuritySafeCritical]
		internal static AppDomain GetCurrentDomain(int token, int tokenKey)
		{
			return AppDomain.CurrentDomain;
		}

		[SecuritySafeCritical]
		internal static void SetShowRowDirtyMarker<T0>(T0 panel, bool show, short token, int tokenKey) where T0 : GridPanel
		{
			panel.ShowRowDirtyMarker = show;
		}

		[SecuritySafeCritical]
		internal static void SetExecutor<T0, T1>(T1 form, T0 executor, short token, int tokenKey) where T0 : WorkflowExecutor where T1 : frmEditStrategyAlert
		{
			form.Executor = executor;
		}

		/// <summary>
		/// Reads the maximum profit in the asset's currency, as the property name states; the value
		/// comes straight from the context with no conversion here.
		/// </summary>
		[SecuritySafeCritical]
		internal static double GetMaxProfit<T0>(T0 context, char token, char tokenKey) where T0 : StrategyContext
		{
			return context.MaxProfit_AssetCurrency;
		}

		[SecuritySafeCritical]
		internal static string GetCorrelationMainUnderlying<T0>(T0 data, short token, char tokenKey) where T0 : PortfolioData
		{
			return data.CorrelationMainUnderlying;
		}

		[SecuritySafeCritical]
		internal static void SetNotionalMode<T0>(T0 security, NotionalMode mode, short token, int tokenKey) where T0 : galdaLio.Security
		{
			security.NotionalMode = mode;
		}

		/// <summary>
		/// className reaches the style through a runtime cast to string: a null stays null, and any
		/// other non-string reference throws InvalidCastException.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetElementClass<T0, T1>(T1 style, T0 className, int token, short tokenKey) where T0 : class where T1 : ElementStyle
		{
			style.Class = (string)(object)className;
		}

		[SecuritySafeCritical]
		internal static void ApplyRiskRewardTemplate<T0, T1>(T0 chart, T1 template, char token, short tokenKey) where T0 : ctlXHistoryRiskReward where T1 : PayoffChartTemplate
		{
			chart.ApplyTemplate(template);
		}

		[SecuritySafeCritical]
		internal static Color GetDarkRedColor(int token, int tokenKey)
		{
			return Color.DarkRed;
		}

		/// <summary>
		/// Holds the name used by MatchesCurrencyName, so one instance can serve as a predicate
		/// over currency dictionary entries.
		/// </summary>
		private sealed class CurrencyFilter
		{
			/// <summary>
			/// Must be set before MatchesCurrencyName runs, since that method compares each entry's
			/// name against it.
			/// </summary>
			public string TargetName;

			public CurrencyFilter()
			{
			}

			/// <summary>
			/// Returns the result of ctlGreeksHistogram.AreEqual on the entry's description name
			/// and TargetName, and false for an entry whose description is null.
			/// </summary>
			internal bool MatchesCurrencyName(KeyValuePair<int, CurrencyDescription> entry)
			{
				// Checked first so a null description returns false instead of throwing when its
				// Name is read.
				if (entry.Value == null)
				{
					return false;
				}
				return IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.AreEqual(entry.Value.Name, TargetName, 650, 744);
			}
		}

		/// <summary>
		/// Groups the six data series, a series-to-series lookup, a busy flag and the hosting
		/// controls of one chart, so they can be held and passed as a single object.
		/// </summary>
		internal sealed class ChartControls
		{
			internal System.Windows.Forms.DataVisualization.Charting.Series PrimarySeries;

			internal System.Windows.Forms.DataVisualization.Charting.Series SecondarySeries;

			internal System.Windows.Forms.DataVisualization.Charting.Series TertiarySeries;

			internal System.Windows.Forms.DataVisualization.Charting.Series QuaternarySeries;

			internal System.Windows.Forms.DataVisualization.Charting.Series QuinarySeries;

			internal System.Windows.Forms.DataVisualization.Charting.Series SenarySeries;

			/// <summary>
			/// Maps one series to another; nothing in this class fills it, so entries come from
			/// whichever code builds the chart.
			/// </summary>
			internal Dictionary<System.Windows.Forms.DataVisualization.Charting.Series, System.Windows.Forms.DataVisualization.Charting.Series> SeriesMap;

			internal ThreadSafeBool isBusy;

			internal Control hostControl;

			internal IContainer components;

			internal System.Windows.Forms.ToolTip toolTip;

			internal NHRangeSlider rangeSlider;

			internal PanelEx panel;

			internal ChartControls()
			{
			}
		}
	}
}
